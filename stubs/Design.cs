// Stand-in for the maker's design-time assembly: the About box, the property editors the listbar names,
// and the helper that stands in for the IDE's document.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Windows.Forms;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Shows a licensed component's name, assembly version and licence state.
	/// </summary>
	public class AboutDialog : Form
	{
		private Label info = new Label();

		public AboutDialog(IUltraLicensedComponent component)
		{
			UltraLicense license = component.License;
			Text = "About";
			info.Dock = DockStyle.Fill;
			info.Text = (license != null ? license.ComponentName : component.GetType().Name) + Environment.NewLine
				+ "Version " + component.GetType().Assembly.GetName().Version + Environment.NewLine
				+ (license == null ? "Not licensed" : license.IsTrial ? "Trial licence" : "Licensed");
			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;
			Controls.Add(info);
			Controls.Add(ok);
			AcceptButton = ok;
		}
	}
}

namespace Infragistics.WebUI.Design
{
	public class AboutDialogEditor : UITypeEditor
	{
	}

	public class StyleEditor : UITypeEditor
	{
	}

	public class FilePathUIEditor : UITypeEditor
	{
	}

	public class ClientSideEventEditor : UITypeEditor
	{
	}

	public class TagConverter : TypeConverter
	{
	}

	/// <summary>
	/// Joins a designer to its document. The IDE's document is not here, so the helper keeps the
	/// document's state itself: whether the Intellisense xmlns attribute and the shared reference are in it.
	/// </summary>
	public class DesignerHelper
	{
		private bool xmlnsPresent;
		private bool sharedReferenceAdded;

		private DesignerHelper()
		{
		}

		public static DesignerHelper GetIntegrationHelper(System.Web.UI.Design.ControlDesigner designer, IWebFormReferenceManager referenceManager)
		{
			return new DesignerHelper();
		}

		public bool IsXMLNSAttributePresent
		{
			get { return xmlnsPresent; }
		}

		public void AddXMLNSTag()
		{
			xmlnsPresent = true;
		}

		public void RemoveXMLNSTag()
		{
			xmlnsPresent = false;
		}

		public void AddSharedReferenceToDocument()
		{
			sharedReferenceAdded = true;
		}
	}
}
