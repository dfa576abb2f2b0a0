/*
 * Round-trips the listbar's view state the way a postback does: one instance records its changes,
 * saves them, and ObjectStateFormatter turns them into text and back before a second instance
 * loads them. The test then checks that groups, items, keys, per-element styles, default styles,
 * the selection and the settings all come back.
 */
using System.Drawing;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.UltraWebListbar;
using Xunit;

namespace UltraWebListbar.Tests
{
	public class StateTests
	{
		/// <summary>
		/// Opens the control's view-state methods to the test, as the page calls them.
		/// </summary>
		private class Page : Infragistics.WebUI.UltraWebListbar.UltraWebListbar
		{
			public void Track() { TrackViewState(); }
			public object Save() { return SaveViewState(); }
			public void Load(object state) { LoadViewState(state); }
		}

		[Fact]
		public void GroupsItemsStylesSelectionAndSettingsChangedInCodeSurviveAPostback()
		{
			var before = new Page();
			// Tracking starts before the changes so that they are recorded and saved.
			before.Track();
			Group group = before.Groups.Add("Mail", "mail");
			group.Items.Add("Inbox");
			Item sent = group.Items.Add("Sent");
			before.Groups.Add("Notes").Expanded = false;
			group.ButtonStyle.ForeColor = Color.Navy;
			sent.HoverStyle.Font.Bold = true;
			before.DefaultItemStyle.BackColor = Color.Yellow;
			before.SelectedItem = sent;
			// SelectedGroup is an index, so 1 means the second group, "Notes".
			before.SelectedGroup = 1;
			before.BarWidth = Unit.Percentage(30);
			before.HeaderClickAction = HeaderClickAction.ExpandOnClick;

			// The state goes to the page and back as text, as in a postback.
			var formatter = new ObjectStateFormatter();
			var after = new Page();
			// The receiving instance tracks before loading, in the same order as the sending one.
			after.Track();
			after.Load(formatter.Deserialize(formatter.Serialize(before.Save())));

			Assert.Equal(new[] { "Mail", "Notes" }, new[] { after.Groups[0].Text, after.Groups[1].Text });
			Assert.Equal("mail", after.Groups[0].Key);
			Assert.Equal("Sent", after.Groups[0].Items[1].Text);
			Assert.False(after.Groups[1].Expanded);
			Assert.Equal(Color.Navy, after.Groups[0].ButtonStyle.ForeColor);
			Assert.True(after.Groups[0].Items[1].HoverStyle.Font.Bold);
			Assert.Equal(Color.Yellow, after.DefaultItemStyle.BackColor);
			// The restored selection must be the rebuilt item object itself, not an equal copy.
			Assert.Same(after.Groups[0].Items[1], after.SelectedItem);
			Assert.Equal(1, after.SelectedGroup);
			Assert.Equal(Unit.Percentage(30), after.BarWidth);
			Assert.Equal(HeaderClickAction.ExpandOnClick, after.HeaderClickAction);
		}
	}
}
