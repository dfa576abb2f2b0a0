/*
 * Provides a design-time drop-down editor for a string property that holds a cursor name.
 * EditValue gets the editor service, builds a list box of fixed names, and shows it with
 * DropDownControl. A mouse click or the Enter key closes the list through OnListClick, and the
 * selected item becomes the new value. The edSvc field links EditValue and the click handler, so
 * it is set before the list is shown.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.WebUI.UltraWebListbar
{
	public sealed class CursorUIEditor : System.Drawing.Design.UITypeEditor
	{

		/// <summary>
		/// Assigned on each EditValue call and read by OnListClick to close the drop-down; null
		/// before the first edit.
		/// </summary>
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;
		public CursorUIEditor()
		{			
		}

		private ListBox CreateListBox(ITypeDescriptorContext context, object value)
		{			
			CursorEditorListBox lb = new CursorEditorListBox(this);
			lb.Click += new EventHandler(OnListClick);
			this.FillValues(lb, context, (string)value);
			return lb;
		}

		#region UI Editor

		[System.Runtime.InteropServices.ComVisible(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without an instance or a provider, no list is shown and value is returned unchanged.
			if(context != null && context.Instance != null && provider != null)
			{				
				this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(this.edSvc != null)
				{					
					ListBox lb = this.CreateListBox(context, value);		
					this.edSvc.DropDownControl(lb);
					// DropDownControl blocks until the list closes, so SelectedItem is read only
					// after a click or Enter. If the list closes without a pick, SelectedItem is
					// null and the old value stays.
					if (lb.SelectedItem != null)
						value = lb.SelectedItem;
					lb.Dispose();
				}
			}			
			return value;
		}

		private void FillValues(ListBox listBox, ITypeDescriptorContext context, string value)
		{
			// The list always holds these eight names, whatever the current value is.
			listBox.Items.Add("auto");
			listBox.Items.Add("hand");
			listBox.Items.Add("default");
			listBox.Items.Add("move");
			listBox.Items.Add("crosshair");
			listBox.Items.Add("text");
			listBox.Items.Add("wait");
			listBox.Items.Add("help");
		}

		[System.Runtime.InteropServices.ComVisible(false)]
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// The drop-down style applies only when a real instance is being edited; otherwise the
			// base style is used.
			if(context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle (context);
		}
		
		[System.Runtime.InteropServices.ComVisible(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{			
			return false;
		}

		private void OnListClick(object sender, EventArgs e)
		{
			if(this.edSvc != null)
				this.edSvc.CloseDropDown();
		}
		#endregion

		
		private class CursorEditorListBox : ListBox
		{
			private CursorUIEditor editor ;

			internal CursorEditorListBox(CursorUIEditor editor)
			{
				this.editor = editor;
				this.Visible = true;
				this.IntegralHeight = false;
				this.BorderStyle = BorderStyle.None;
			}
			protected override bool IsInputKey(Keys keyData)
			{
				// Treating Return as an input key lets it reach OnKeyDown rather than being
				// handled as a dialog key.
				if(keyData == Keys.Return)
					return true;
				return base.IsInputKey (keyData);
			}
			protected override void OnKeyDown(KeyEventArgs e)
			{				
				if(e.KeyCode == Keys.Return)
				{
					// Raising Click runs OnListClick, so Enter closes the list the same way a
					// mouse click does.
					this.OnClick(EventArgs.Empty);					
				}
				else
					base.OnKeyDown (e);
			}
			
		}
	}
}
