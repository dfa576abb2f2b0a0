/*
 * Design-time drop-down editor that offers "left", "center" and "right" as text values. EditValue
 * fetches the Windows Forms editor service, stores it in edSvc, builds the list box and shows it
 * as a drop-down. A click, or Enter (turned into a click), calls CloseDropDown through that stored
 * service. The selected entry becomes the new value, and if nothing is selected the incoming value
 * is returned unchanged.
 */
namespace Infragistics.WebUI.UltraWebListbar
{
	using System;
	using System.Windows.Forms;
	using System.Windows.Forms.Design;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Web.UI.Design;
	
	using Infragistics.WebUI.Shared;

	public sealed class TextAlignEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService edSvc = null;

		/// <summary>
		/// The UITypeEditor overrides
		/// </summary>
		public TextAlignEditor()
		{}


		private ListBox CreateListBox(ITypeDescriptorContext context, object value)
		{
			ListBox listBox = new TextAlignEditorListBox(this);
			listBox.Click += new EventHandler(OnListClick);
			// FillValues adds the same three fixed entries whatever the context or current value,
			// so nothing is preselected.
			FillValues(listBox, context, (string) value);
			return listBox;
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (context != null && context.Instance != null && provider != null)
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService));
				if (edSvc != null)
				{
					ListBox listBox = CreateListBox(context, value);
					// DropDownControl returns only after CloseDropDown is called, so SelectedItem
					// is read after the user has chosen.
					edSvc.DropDownControl(listBox);
					if (listBox.SelectedItem != null)
						value = listBox.SelectedItem;
					listBox.Dispose();
				}
			}
			return value;
		}

		private void FillValues(ListBox listBox, ITypeDescriptorContext context, string value)
		{
			listBox.Items.Add("left");
			listBox.Items.Add("center");
			listBox.Items.Add("right");
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// A drop-down is offered only when there is an instance being edited; otherwise the
			// base edit style applies.
			if (context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.DropDown;
			}
			return base.GetEditStyle (context);
		}

		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}

		private void OnListClick(object sender, EventArgs e)
		{
			if (edSvc != null)
			{
				edSvc.CloseDropDown();
			}
		}


		private class TextAlignEditorListBox : ListBox
		{
			private TextAlignEditor editor;

			internal TextAlignEditorListBox(TextAlignEditor editor)
			{
				this.editor = editor;
				Visible = true;
				IntegralHeight = false;
				BorderStyle = BorderStyle.None;
			}

			/// <summary>
			/// Treating Enter as an input key routes it to OnKeyDown instead of the host's default
			/// handling. OnKeyDown turns it into a Click, which closes the drop-down through
			/// OnListClick.
			/// </summary>
			protected override bool IsInputKey(Keys keyData)
			{
				if (keyData == Keys.Enter)
				{
					return true;
				}
				return base.IsInputKey (keyData);
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Enter)
				{
					this.OnClick(EventArgs.Empty);
				}
				else
				{
					base.OnKeyDown (e);
				}
			}

		}

	}
}
