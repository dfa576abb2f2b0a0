/*
 * Checks how the listbar reads the client state from its hidden form field by calling LoadPostData
 * with a hand-built collection, so no Page is needed.
 */
using System.Collections.Specialized;
using System.Web.UI;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;

namespace UltraWebListbar.Tests
{
	/// <summary>
	/// The rules of the client state posted in the hidden field, applied without a page.
	/// </summary>
	public class PostDataTests
	{
		private static bool Post(Infragistics.WebUI.UltraWebListbar.UltraWebListbar bar, params string[] entries)
		{
			var values = new NameValueCollection();
			values["LB_hidden"] = string.Join("\u0001", entries);
			return ((IPostBackDataHandler)bar).LoadPostData("LB", values);
		}

		[Fact]
		public void UnreadableExpandAndSwapFieldsLeaveTheGroupAsItIsOrAtItsOwnPlace()
		{
			var bar = RenderTests.TwoGroups();
			bar.Groups.Add("Group 2");

			// The entries mix readable and unreadable fields, and the call must still report that
			// post data was loaded.
			Assert.True(Post(bar, "ExpandGroup\u0002false\u0002maybe", "GroupSwapped\u00021\u0002x\u00020"));
			Assert.Equal(new[] { false, true, true }, new[] { bar.Groups[0].Expanded, bar.Groups[1].Expanded, bar.Groups[2].Expanded });
			Assert.Equal(new[] { 1, 1, 0 }, new[] { bar.Groups[0].VisibleIndex, bar.Groups[1].VisibleIndex, bar.Groups[2].VisibleIndex });
			// With no hidden field posted, LoadPostData must return false.
			Assert.False(((IPostBackDataHandler)bar).LoadPostData("LB", new NameValueCollection()));
		}
	}
}
