using System;
using System.Windows.Forms;

namespace Infragistics.WebUI.UltraWebListbar.Design
{
	/// <summary>
	/// The Style Presets dialog: lists the presets the listbar has and applies the chosen one on OK.
	/// </summary>
	public class AutoFormat : Form
	{
		private ListBox presets = new ListBox();
		private UltraWebListbar listbar;

		public AutoFormat()
		{
			Text = "Style Presets";
			presets.Dock = DockStyle.Fill;
			presets.Items.AddRange(Enum.GetNames(typeof(ViewType)));
			presets.SelectedIndex = 0;

			Controls.Add(presets);
			ControlDesigner.AddOkCancel(this, new EventHandler(OnOkClick));
		}

		/// <summary>
		/// The listbar the chosen preset is applied to; the list starts at its current view.
		/// </summary>
		public UltraWebListbar UltraWebListbar
		{
			get { return listbar; }
			set
			{
				listbar = value;
				presets.SelectedItem = listbar.ViewType.ToString();
			}
		}

		/// <summary>
		/// Applies the chosen preset: its view and the default styles of that view.
		/// </summary>
		private void OnOkClick(object sender, EventArgs e)
		{
			listbar.ViewType = (ViewType)Enum.Parse(typeof(ViewType), (string)presets.SelectedItem);
			listbar.SetDefaultViewStyles();
		}
	}
}
