using System;
using System.Web.UI;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The naming container a group's template is instantiated in (UltraWebListbar.CreateChildControls).
	/// It joins itself to its group so that the renderers render it in place of the group's items.
	/// </summary>
	public class TemplateGroup : Control, INamingContainer
	{
		public TemplateGroup(Group group)
		{
			group.templateGroup = this;
		}
	}
}
