/*
 * Renders listbars built in code and checks the group and item texts, the client ids and the CSS
 * class in the output. TwoGroups is also the shared fixture for the post-data and design tests.
 */
using System.IO;
using System.Web.UI;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;

namespace UltraWebListbar.Tests
{
	public class RenderTests
	{
		/// <summary>
		/// The ID "LB" is the prefix of every client id the tests look for, and the item texts
		/// follow the pattern "Item 0a".
		/// </summary>
		internal static Infragistics.WebUI.UltraWebListbar.UltraWebListbar TwoGroups()
		{
			var bar = new Infragistics.WebUI.UltraWebListbar.UltraWebListbar();
			bar.ID = "LB";
			for (int g = 0; g < 2; g++)
			{
				Group group = bar.Groups.Add("Group " + g);
				group.Items.Add("Item " + g + "a");
				group.Items.Add("Item " + g + "b");
			}
			return bar;
		}

		internal static string Render(Control control)
		{
			var text = new StringWriter();
			// RenderControl is called with no page around the control.
			control.RenderControl(new HtmlTextWriter(text));
			return text.ToString();
		}

		[Fact]
		public void ListbarCreatedInCodeRendersItsGroupsAndItems()
		{
			var bar = TwoGroups();
			bar.CssClass = "menu wide";
			string html = Render(bar);

			foreach (string text in new[] { "Group 0", "Group 1", "Item 0a", "Item 0b", "Item 1a", "Item 1b" })
				Assert.Contains(text, html);
			foreach (string id in new[] { "LB_Group_0", "LB_Group_1", "LB_0_Item_0", "LB_0_Item_1", "LB_1_Item_0", "LB_1_Item_1" })
				Assert.Contains("\"" + id, html);
			Assert.Contains(" class=\"menu wide\" ", html);
		}
	}
}
