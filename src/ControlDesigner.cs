using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The Property Builder dialog: a property grid on the listbar, with OK and Cancel.
	/// </summary>
	public class ControlDesigner : Form
	{
		private PropertyGrid grid = new PropertyGrid();

		public ControlDesigner(UltraWebListbar listbar)
		{
			Text = "Property Builder";
			Width = 420;
			Height = 520;
			grid.Dock = DockStyle.Fill;

			Controls.Add(grid);
			AddOkCancel(this, null);
			UltraWebListbar = listbar;
		}

		/// <summary>
		/// Adds the OK and Cancel buttons of the design dialogs; onOk runs when OK is clicked.
		/// </summary>
		internal static void AddOkCancel(Form form, EventHandler onOk)
		{
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			if (onOk != null)
				ok.Click += onOk;
			Button cancel = new Button();
			cancel.Text = "Cancel";
			cancel.DialogResult = DialogResult.Cancel;

			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.AutoSize = true;
			buttons.Controls.Add(ok);
			buttons.Controls.Add(cancel);

			form.Controls.Add(buttons);
			form.AcceptButton = ok;
			form.CancelButton = cancel;
		}

		/// <summary>
		/// The listbar the grid edits.
		/// </summary>
		public UltraWebListbar UltraWebListbar
		{
			get { return (UltraWebListbar)grid.SelectedObject; }
			set { grid.SelectedObject = value; }
		}
	}
}
