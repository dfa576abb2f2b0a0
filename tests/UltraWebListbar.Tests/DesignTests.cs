/*
 * Tests the listbar's design-time behaviour: the AutoFormat preset dialog, the defaults a ViewType
 * change applies, the drop-down type editors, design-mode rendering, the designer's property
 * filter and the localized property attributes. The WinForms parts are driven by finding child
 * controls by type and clicking or selecting in them. Private state such as the listbar's "rp"
 * field and the designer's component is reached through reflection. HasExplorerDefaults is the one
 * check the preset and ViewType tests share for whether the explorer-bar defaults were applied.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.WebUI.UltraWebListbar;
using Infragistics.WebUI.UltraWebListbar.Design;
using Xunit;
using Listbar = Infragistics.WebUI.UltraWebListbar.UltraWebListbar;

namespace UltraWebListbar.Tests
{
	/// <summary>
	/// Design-time parts; the WinForms ones need a display (the tests run under xvfb-run).
	/// </summary>
	public class DesignTests
	{
		private static bool HasExplorerDefaults(Listbar bar)
		{
			// A new bar fails this check, as the cancelled case below asserts, so a true result
			// means the explorer-bar defaults were written into the bar.
			return bar.DefaultGroupStyle.BackColor == Color.White && bar.BorderStyle == System.Web.UI.WebControls.BorderStyle.None;
		}

		/// <summary>
		/// Each call uses a fresh bar, so a preset applied by one call cannot leak into another.
		/// Single() throws if the dialog has more than one ListBox, more than one FlowLayoutPanel
		/// or more than one button with that caption, so a change to the dialog's layout fails here
		/// first.
		/// </summary>
		private static Listbar ChooseStylePreset(string preset, string button)
		{
			var bar = new Listbar();
			using (var dialog = new AutoFormat())
			{
				dialog.UltraWebListbar = bar;
				dialog.Show();
				dialog.Controls.OfType<ListBox>().Single().SelectedItem = preset;
				// The button is matched by its Text, so the "OK" and "Cancel" arguments must equal
				// the captions exactly.
				dialog.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == button).PerformClick();
			}
			// The dialog is disposed by now, so the returned bar shows only what the click wrote
			// into it.
			return bar;
		}

		[Fact]
		public void StylePresetsApplyTheChosenViewOnOkOnly()
		{
			Listbar chosen = ChooseStylePreset("ExplorerBar", "OK");
			Assert.Equal(ViewType.ExplorerBar, chosen.ViewType);
			Assert.True(HasExplorerDefaults(chosen));

			// Cancel must leave the bar in its default Listbar view with none of the explorer-bar
			// defaults.
			Listbar cancelled = ChooseStylePreset("ExplorerBar", "Cancel");
			Assert.Equal(ViewType.Listbar, cancelled.ViewType);
			Assert.False(HasExplorerDefaults(cancelled));
		}

		[Fact]
		public void SettingViewTypeAppliesTheViewDefaultsOnlyWhenItChanges()
		{
			var bar = new Listbar();
			bar.ViewType = ViewType.ExplorerBar;
			Assert.True(HasExplorerDefaults(bar));

			bar.DefaultGroupStyle.BackColor = Color.Red;
			// Assigning the view the bar already has must not re-apply its defaults, so the red
			// set just before has to survive.
			bar.ViewType = ViewType.ExplorerBar;
			Assert.Equal(Color.Red, bar.DefaultGroupStyle.BackColor);

			// A real change back re-applies the Listbar defaults, and a Ridge border is one of
			// them.
			bar.ViewType = ViewType.Listbar;
			Assert.Equal(System.Web.UI.WebControls.BorderStyle.Ridge, bar.BorderStyle);
		}

		/// <summary>
		/// Shows the drop-down list by picking one of its entries and clicking it, or with no entry
		/// closes it unpicked, as Escape or a click elsewhere does.
		/// </summary>
		private class PickingEditorService : IWindowsFormsEditorService, IServiceProvider
		{
			/// <summary>
			/// A null pick stands for a dismissed drop-down: nothing is selected and nothing is
			/// clicked.
			/// </summary>
			private readonly string pick;
			/// <summary>
			/// Set by CloseDropDown; the test asserts that the editor closes the drop-down itself
			/// after a pick.
			/// </summary>
			public bool Closed;

			public PickingEditorService(string pick)
			{
				this.pick = pick;
			}

			public void DropDownControl(System.Windows.Forms.Control control)
			{
				// The cast expects each editor to drop down a ListBox; any other control throws
				// InvalidCastException here.
				var list = (ListBox)control;
				if (pick == null)
					return;
				list.SelectedItem = pick;
				// OnClick is protected, so it is invoked through reflection to raise Click on the
				// list as a user's click would.
				typeof(System.Windows.Forms.Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { EventArgs.Empty });
			}

			public void CloseDropDown()
			{
				Closed = true;
			}

			public DialogResult ShowDialog(Form dialog)
			{
				return DialogResult.None;
			}

			public object GetService(Type serviceType)
			{
				// Hands itself out as the editor service so EditValue can find it through the
				// provider; every other request gets null.
				return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
			}
		}

		[Theory]
		[InlineData(typeof(CursorUIEditor), "move")]
		[InlineData(typeof(TextAlignEditor), "right")]
		public void DropDownEditorsReturnThePickedValueOrKeepTheOldOne(Type editorType, string pick)
		{
			var editor = (System.Drawing.Design.UITypeEditor)Activator.CreateInstance(editorType);
			var service = new PickingEditorService(pick);
			var context = new TypeDescriptorContext(new Listbar());

			Assert.Equal(System.Drawing.Design.UITypeEditorEditStyle.DropDown, editor.GetEditStyle(context));
			// Starting from "auto", the editor must return exactly the picked entry, for example
			// "move" for the cursor editor.
			Assert.Equal(pick, editor.EditValue(context, service, "auto"));
			Assert.True(service.Closed);
			// With no pick, nothing is clicked, so the old value "auto" must come back unchanged.
			Assert.Equal("auto", editor.EditValue(context, new PickingEditorService(null), "auto"));
		}

		/// <summary>
		/// Reports DesignMode as true while offering no container and no services.
		/// </summary>
		private class DesignSite : ISite
		{
			public DesignSite(IComponent component)
			{
				Component = component;
			}

			public IComponent Component { get; private set; }
			public IContainer Container { get { return null; } }
			public bool DesignMode { get { return true; } }
			public string Name { get; set; }
			public object GetService(Type serviceType) { return null; }
		}

		[Fact]
		public void RenderersInDesignModeWriteTheDesignTimeMarkup()
		{
			Listbar bar = RenderTests.TwoGroups();
			bar.ViewType = ViewType.ExplorerBar;
			// Gives group 1 a user-control URL so the design-time placeholder text for it can be
			// checked.
			bar.Groups[1].UserControlUrl = "Note.ascx";
			bar.Site = new DesignSite(bar);
			var rp = (RenderProps)typeof(Listbar).GetField("rp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar);
			var text = new System.IO.StringWriter();
			// The explorer-bar renderer is called directly with the control's private render
			// properties, bypassing RenderControl.
			new RenderUpLevelExplorerBar(rp).Render(new System.Web.UI.HtmlTextWriter(text));
			string html = text.ToString();

			Assert.Contains("<b>UserControl</b> - Note.ascx", html);
			Assert.DoesNotContain("display:none;\" >", html);
			Assert.Contains("Item 0a", html);
		}


		/// <summary>
		/// The designer can neither be constructed nor initialised on Mono, so it is made without its
		/// constructor and its component is given to it the way Initialize would keep it.
		/// </summary>
		[Fact]
		public void DesignerHidesThePropertiesOfTheOtherView()
		{
			var bar = new Listbar();
			// GetUninitializedObject runs no constructor and no field initialisers, so the
			// designer holds only the component set on the next line.
			var designer = (UltraWebListbarDesigner)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(UltraWebListbarDesigner));
			// The field name "_component" belongs to the runtime's ComponentDesigner, so this line
			// depends on that implementation.
			typeof(ComponentDesigner).GetField("_component", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(designer, bar);
			// Rebuilds the property table on every call, so each assertion sees the filter applied
			// to the bar's current ViewType.
			Func<string[]> shown = () =>
			{
				var properties = new System.Collections.Hashtable();
				foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(typeof(Listbar)))
					properties[property.Name] = property;
				((IDesignerFilter)designer).PostFilterProperties(properties);
				return properties.Keys.Cast<string>().ToArray();
			};

			Assert.DoesNotContain("AllowGroupMoving", shown());
			Assert.DoesNotContain("HeaderClickAction", shown());
			Assert.Contains("DefaultGroupButtonStyle", shown());

			// In the explorer view AllowGroupMoving becomes visible and DefaultGroupButtonStyle is
			// hidden, the reverse of the Listbar view.
			bar.ViewType = ViewType.ExplorerBar;
			Assert.Contains("AllowGroupMoving", shown());
			Assert.DoesNotContain("DefaultGroupButtonStyle", shown());
		}

		[Fact]
		public void CategoriesAndDescriptionsAreLocalizedFromStrings()
		{
			PropertyDescriptor keepInView = TypeDescriptor.GetProperties(typeof(Listbar))["KeepInView"];
			Assert.Equal("Behavior", keepInView.Category);
			// Both the category and the description must match the strings exactly.
			Assert.Equal("Keeps the bar in view while the page scrolls (AutoScroll).", keepInView.Description);
		}
	}
}
