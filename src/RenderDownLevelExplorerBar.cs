/*
 * Renders an explorer-bar listbar as nested HTML tables plus client script, taking one path when
 * rp.Browser is exactly "Netscape" and another for every other browser. Script is written in three
 * stages: a registered include whose file name is built from rp.JavaScriptFileName, an inline
 * variable holding the control's UniqueID, and a post block that serializes the listbar, group,
 * header and item settings into JavaScript constructor calls. Markup flows from RenderGroups to
 * RenderGroup, RenderItems and RenderItem, with groups ordered by VisibleIndex. The markup and the
 * script arrays build the same element ids from LBarID, so the two must be changed together.
 */
using System;
using System.Text;
using System.Web;
using System.Drawing;
using System.Xml.Serialization;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	public class RenderDownLevelExplorerBar : LbarRendererBase
	{
		/// <summary>
		/// Read only as the colspan of each group's items cell in RenderItems, and nothing in this
		/// class changes it from 1.
		/// </summary>
		private int colspan = 1;
		public RenderDownLevelExplorerBar(RenderProps props):base(props) {}

		private bool IsNetscape() {
			return rp.Browser == "Netscape";
		}

		/// <summary>
		/// Registered under the fixed key "IGListbarJS", so the page writes the include only once
		/// no matter how many listbars call this.
		/// </summary>
		public override void RenderGeneralJavaScript(System.Web.UI.Page page) {
			StringBuilder sb = new StringBuilder();

			sb.Append(" ");
			sb.Append(newLine);

			sb.Append("<script Language=\"javascript\" ");

			string scriptSrc = rp.JavaScriptFileName;
			// Drops the text from the last dot onward and appends a browser suffix, so "x.js"
			// becomes "xNS4.js" on Netscape and "xIE4.js" otherwise. A name without a dot is used
			// whole, and an empty name leaves the tag with no src.
			int indexOfDot = scriptSrc.LastIndexOf(".");
			if (indexOfDot >= 0) scriptSrc = scriptSrc.Substring(0,indexOfDot);
			
			if (scriptSrc != null && scriptSrc.Length > 0) {
				sb.Append("src=\"" + scriptSrc + (IsNetscape() ? "NS4.js\"" : "IE4.js\""));
			}
			
			sb.Append("></script>\r\n");

			page.RegisterClientScriptBlock("IGListbarJS", sb.ToString());
		}

		/// <summary>
		/// Declares a global variable named after the control ID that holds its UniqueID, so client
		/// code can find the server-side name.
		/// </summary>
		public override void RenderSpecificJavaScript() {
			iw("<script Language=\"javascript\"> <!--" + newLine);
			iw("\tvar " + rp.UltraWebListbar.ID + "UniqueID = \"" + rp.UltraWebListbar.UniqueID + "\";" + newLine);
			iw("--> " + newLine + "</script>" + newLine);
		}

		public override void RenderPostJavaScript() {
			// Netscape gets no post block at all, and so none of the property arrays below.
			if (IsNetscape()) return;

			iw("<script Language=\"javascript\"> <!--" + newLine);
			indent();
			iw("var " + rp.UltraWebListbar.ID + "UniqueID = \"" + rp.UltraWebListbar.UniqueID + "\";" + newLine);
			if (!IsNetscape()) {
				RenderListbarPropsArray();
				RenderGroupsArray();
			}
			// Written after the props and groups arrays, so the client lookup comes after both
			// arrays exist.
			iwl("var " + this.LBarID + "_obj=" + "iglbar_getListbarById(\"" + LBarID + "\");");
			outdent();
			iw("//--> " + newLine + "</script>" + newLine);
		}

		/// <summary>
		/// Values are positional: bar width as a string, selected group index, selected item index
		/// within that group, header click action as an int, then enabled and four postback flags.
		/// The order has to match what the client script reads. rp.SelectedGroup is used as an
		/// index into rp.Groups, so it must name an existing group.
		/// </summary>
		private void RenderListbarPropsArray() {
			iw(LBarID + "_propsArray=[");
			w("\"" + rp.BarWidth + "\",");
			w(rp.SelectedGroup + ",");
			w(rp.Groups[rp.SelectedGroup].Items.index(rp.SelectedItem) + ",");
			w(((int)rp.HeaderClickAction) + ",");
			w((rp.UltraWebListbar.Enabled ? "true" : "false") + ",");
			w((rp.UltraWebListbar.PostBackGroup ? "true" : "false") + ",");
			w((rp.UltraWebListbar.PostBackItem ? "true" : "false") + ",");
			w((rp.UltraWebListbar.PostBackGroupExpanded ? "true" : "false") + ",");
			w((rp.UltraWebListbar.PostBackGroupCollapsed ? "true" : "false"));
			wl("];");
		}

		private void RenderGroupsArray() {
			iw(LBarID + "_groupsArray=[");
			// Writes a comma only between entries, so there is no trailing comma and an empty
			// collection produces "[]".
			for (int i=0; i<rp.Groups.Count; i++) {
				RenderGroupProps(rp.Groups[i]);
				if (i < rp.Groups.Count-1) w(",");
			}
			wl("];");
		}

		/// <summary>
		/// Arguments in order: element id, text, key, enabled, group class, header object, icon
		/// style, selection style, expanded, target URL, target frame and items array. Free text
		/// goes through JavaScriptStringEncode so quotes or backslashes cannot end the string
		/// literal early.
		/// </summary>
		private void RenderGroupProps(Group g) {

			w("new iglbar_ExplorerBarGroup(");

			w("\"" + LBarID + "_" + g.ID + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(g.Text) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(g.Key) + "\",");
			w((g.Enabled ? "true" : "false") + ",");
			w("\"" + ResolveGroupStyleClassName(g) + "\",");

			RenderHeader(g);
			w(",");

			w(((int)g.ResolveItemIconStyle()) + ",");
			w(((int)g.ResolveItemSelectionStyle()) + ",");
			w((g.Expanded ? "true" : "false") + ",");
			w("\"" + HttpUtility.JavaScriptStringEncode(g.TargetUrl) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(g.TargetFrame) + "\",");

			RenderItemsArray(g.Items);
			wl(")");

		}

		/// <summary>
		/// Passes three header styles in the order expanded, collapsed and hover, then the ids of
		/// the expansion image and header image, which match the "_xpandImage" and "_image" ids
		/// RenderGroup writes.
		/// </summary>
		private void RenderHeader(Group group) {
			w("new iglbar_Header(");
			RenderHeaderAppearance(group, StyleType.Expanded);
			w(",");
			RenderHeaderAppearance(group, StyleType.Collapsed);
			w(",");
			RenderHeaderAppearance(group, StyleType.Hover);
			w(",\"" + LBarID + "_" + group.ID + "_xpandImage\",");
			w("\"" + LBarID + "_" + group.ID + "_image\")");
		}

		private void RenderHeaderAppearance(Group group, StyleType type) {
			w("new iglbar_HeaderStyle(");
			w("\"" + ResolveHeaderStyleClassName(group, type) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(ResolveHeaderExpansionIndicator(group, type)) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(ResolveHeaderImage(group, type)) + "\")");
		}

		/// <summary>
		/// Uses the same comma-between-entries rule as RenderGroupsArray, written inline without a
		/// line break.
		/// </summary>
		private void RenderItemsArray(Items items) {
			w("[");
			for (int i=0; i<items.Count; i++) {
				RenderItemProps(items[i]);
				if (i < items.Count-1) w(",");
			}
			w("]");
		}

		private void RenderItemProps(Item item) {
			w("new iglbar_Item(");
			// The id uses the group's position in its owning collection rather than the group's
			// ID, giving LBarID_groupIndex_itemID, which is the same id RenderItem puts on the
			// item's div.
			w("\"" + LBarID + "_" + item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup) + "_" + item.ID + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(item.Text) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(item.Key) + "\",");

			// Three class names are resolved from the group index and item index, for the default,
			// hover and selected states.
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),item.ownerItems.index(item),StyleType.Default) + "\",");
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),item.ownerItems.index(item),StyleType.Hover) + "\",");
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),item.ownerItems.index(item),StyleType.Selected) + "\",");

			w("\"" + HttpUtility.JavaScriptStringEncode(item.TargetUrl) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(item.TargetFrame) + "\",");
			// Image paths go through getRelativePath before encoding, for both the normal and the
			// selected image.
			w("\"" + HttpUtility.JavaScriptStringEncode(getRelativePath(item.Image)) + "\",");
			w("\"" + HttpUtility.JavaScriptStringEncode(getRelativePath(item.SelectedImage)) + "\",");
			w((item.Enabled ? "true" : "false"));
			w(")");
		}

		/*************************************************/
		// my renderers //
		/*************************************************/
		protected override void RenderGroups() {
			// Becomes a bare "disabled" attribute on the outer div when the server listbar is
			// disabled.
			string strDisabled = rp.serverListbar.Enabled ? "" : "disabled";

			writeCSS();
			ShowTrial();

			// The name uses UniqueID and the id uses LBarID, so the posted value is keyed to this
			// control while script reaches the field by its client id.
			iwl("<input type=\"hidden\" name=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" id=\"" + LBarID + "_hidden\" />");
			iw("<div " + strDisabled + " ");
			if (rp.UltraWebListbar.ToolTip != null && rp.UltraWebListbar.ToolTip.Length > 0)
				w("title=\"" + HttpUtility.HtmlAttributeEncode(rp.UltraWebListbar.ToolTip) + "\" ");
			w("width=\"" + rp.serverListbar.Width + "\" id=\"" + rp.serverListbar.ID + "\" style=\"" + writeStyles(rp.Style,"") );
			wl("\" >");

			// On Netscape group spacing goes into the outer table's cellspacing. Elsewhere
			// cellspacing is 0 and each group table adds the spacing through margin-bottom.
			string cellspacing = IsNetscape() ? rp.GroupSpacing.ToString() : "0";
			iw("<table width=\"" + rp.UltraWebListbar.Width + "\" cellspacing=\"" + cellspacing + "\" cellpadding=\"0\" border=\"0\">");
			indent();
			iwl("<tr style=\"height:100%;width:100%\" width=\"100%\">");
			indent();
			iwl("<td valign=\"top\" width=\"100%\" style=\"width:100%;height:100%\" >");
			indent();

			// Slots groups by VisibleIndex: if group A has VisibleIndex 1 and B has 0, B renders
			// first. Every slot is filled only when the indexes are distinct and lie in
			// 0..Count-1.
			Group[] visGroups = new Group[rp.Groups.Count];
			for (int i=0; i<rp.Groups.Count; i++) {
				visGroups[rp.Groups[i].VisibleIndex] = rp.Groups[i];
			}

			foreach (Group visGroup in visGroups) {
				RenderGroup("",visGroup);
			}

			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>");
			iwl("</div>");
		}

		protected override void RenderGroup(string pos, Group group) {
			int ind = rp.groups.index(group);
			iw("<table width=\"" + rp.UltraWebListbar.Width.ToString() + "\" id=\"" + LBarID + "_" + group.ID + "_group\" " + (group.Enabled ? "" : "disabled") + " ");
			wl(" style=\" margin-bottom:" + rp.GroupSpacing + ";\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\" >");
			indent();
			// The row gets a height style only when the resolved header style has an explicit
			// height.
			iw("<tr id=\"" + LBarID + "_" + group.ID + "\"" + (ResolveGroupHeaderStyle(group).Height.IsEmpty ? "" : " style=\"height:" + ResolveGroupHeaderStyle(group).Height.ToString() + ";\"") + " width=\"100%\"");
			wl(">");
			indent();
			iwl("<td width=\"100%\" >");
			indent();

			iw("<table cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" border=\"0\" id=\"" + LBarID + "_" + group.ID + "_header\" ");

			// Inline header styles are written only at design time or when HasCssClass reports
			// true for the resolved header style.
			if(rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode || HasCssClass(ResolveGroupHeaderStyle(group)))
				w(" style=\"" + writeStyles(ResolveGroupHeaderStyle(group),"") + "\"");

			// Outside Netscape, hover, click and double-click on the header are handled by client
			// functions, while the Netscape path relies on anchors instead.
			if (!IsNetscape()) {
				w(" onmouseover='javascript:iglbar_groupHeaderMouseOver(event,this)' ondblclick='javascript:iglbar_headerDoubleClick(event,this)' onclick='javascript:iglbar_headerClick(event,this)' onmouseout='javascript:iglbar_groupHeaderMouseOut(event,this)'");
			}
			
			wl(" class=" + ResolveHeaderStyleClassName(group) + " >");


			indent();
			iwl("<tr width=\"100%\" style=\"height:" + ResolveGroupHeaderStyle(group).Height + ";\">");

			indent();

			string currentHeaderImage = ResolveHeaderImage(group);
			// A header image cell is written only when the resolved image is non-empty, and the
			// image takes its height from the header style.
			if (currentHeaderImage != null && currentHeaderImage.Length > 0) {
				iwl("<td valign=\"top\" align=\"left\" >");
				indent();
				iwl("<img height=\"" + ResolveGroupHeaderStyle(group).Height + "\" id=\"" + LBarID + "_" + group.ID + "_image\" src=\"" + HttpUtility.HtmlAttributeEncode(currentHeaderImage) + "\" />");
				outdent();
				iwl("");
			} 
			iwl("<td valign=\"middle\" align=\"" + group.TextAlign +"\" width=\"100%\" id=\"" + LBarID + "_" + group.ID + "_text\">");
			indent();
			// Falls back to "#" when no URL is set, and the target attribute is added only when a
			// frame is named.
			string tarUrl = group.TargetUrl != null && group.TargetUrl.Length > 0 ? HttpUtility.HtmlAttributeEncode(group.TargetUrl) : "#";
			string tarFrame = group.TargetFrame != null && group.TargetFrame.Length > 0 ? "target=\"" + HttpUtility.HtmlAttributeEncode(group.TargetFrame) + "\" " : "";

			// Anchors are always written on Netscape and otherwise only when RenderAnchors is set.
			// The span turns off underlining when Netscape forces an anchor that was not
			// requested.
			if (IsNetscape() || rp.RenderAnchors) {
				iw("<a href='" + tarUrl  + "' " + tarFrame + ">");
			}

			if (IsNetscape() && !rp.RenderAnchors) w("<span style=\"text-decoration:none;\">");
			w(HttpUtility.HtmlEncode(group.Text));
			if (IsNetscape() && !rp.RenderAnchors) w("</span>");

			if (IsNetscape() || rp.RenderAnchors) {
				w("</a>");
			}
			outdent();
			wl("");
			
			iwl("<td valign=\"top\" align=\"right\">");
			indent();

			// On Netscape the expansion image is wrapped in a link that calls iglbar_expandGroupDL
			// with the opposite of the current Expanded value. Other browsers toggle on the client
			// through the image's onclick.
			if (IsNetscape()) {
				iwl("<a href=\"#\" onclick='javascript:iglbar_expandGroupDL(\"" + LBarID + "\",\"" + LBarID + "_" + group.ID + "\"," + (group.Expanded ? "false" : "true") +  ");'>");
			}

			iw("<img align=\"middle\" src=\"" + HttpUtility.HtmlAttributeEncode(ResolveHeaderExpansionIndicator(group)) + "\" id=\"" + LBarID + "_" + group.ID + "_xpandImage\" ");
			if (!IsNetscape()) w("onclick='javascript:iglbar_toggleGroup(event,this)'");
			else w("border=\"0\" ");
			wl("/>");

			if (IsNetscape()) iwl("</a>");

			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>");

			outdent();
			iwl("");
			iwl("");
			outdent();

			// Netscape omits the items of collapsed groups entirely. Other browsers always render
			// them and hide them with display:none, so the client can show them without a round
			// trip.
			if (!IsNetscape() || group.Expanded) {
				RenderItems(group);
			}

			if (IsNetscape()) {
				// Netscape gets a spacer row because it has no margin-bottom spacing between
				// groups.
				iwl("<tr><td height=\"" + rp.GroupSpacing + "\">&nbsp;</td></tr>");
			}
	
			iwl("</table>");
		}

		protected override void RenderItems(Group group) {
			Items items = group.Items;

			int ind = rp.Groups.index(group);

			// Collapsed groups start hidden, and expanded ones get an empty display value so the
			// row shows normally.
			string disp = "display:none;";
			if (group.Expanded) disp = "display:'';";

			iwl("<tr style=\"" + disp + "\" id=\"" + LBarID + "_" + group.ID + "_items\" >");
			indent();
			iwl("<td colspan=\"" + colspan + "\" class=\"" + ResolveGroupStyleClassName(group) + "\" " + (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode ? "style=\"" + writeStyles(ResolveGroupStyle(group),"") + "\"" : "") + " >");
			indent();

			// At design time a user-control group shows a grey placeholder with the control's URL.
			// Otherwise an instantiated template renders straight into the output, and only when
			// neither applies are the items written one by one.
			if (group.UserControlUrl != null && group.UserControlUrl.Length > 0 && rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) {
				iwl("<div style=\"height:100%;width:100%;background-color:" + ColorTranslator.ToHtml(SystemColors.Control) + ";font-size:8pt;padding:4px;border-style:outset;border-width:1px;\"><b>UserControl</b> - " + HttpUtility.HtmlEncode(group.UserControlUrl) + "</div>");
			} else if  (group.Template != null && group.templateGroup != null) {
				group.templateGroup.RenderControl(o);
			} else {
				for (int i=0; i<items.Count; i++) {
					RenderItem(ind, items[i]);
				}
			}

			outdent();
			iwl("");
			outdent();
			iwl("");
		}


		/// <summary>
		/// A group's own selection and icon styles win, and NotSet falls back to the listbar's
		/// values. With full-row selection the selected class goes on the item div; otherwise the
		/// div keeps the default class and the selected class moves to the item's image.
		/// </summary>
		protected override void RenderItem(int ind, Item item) {
			ItemIconStyle istyle;
			bool usesLargeIcon;
			bool useDefaultSelectionStyle;

			bool isSelected = false;
			string target = item.TargetFrame;

			if (rp.Groups[ind].ItemSelectionStyle == ItemSelectionStyle.NotSet) {
				useDefaultSelectionStyle = rp.UltraWebListbar.ItemSelectionStyle == ItemSelectionStyle.FullRowSelection;
			} else {
				useDefaultSelectionStyle = rp.Groups[ind].ItemSelectionStyle == ItemSelectionStyle.FullRowSelection;
			}

			if (rp.Groups[ind].ItemIconStyle == ItemIconStyle.NotSet) {
				usesLargeIcon = rp.UltraWebListbar.ItemIconStyle == ItemIconStyle.Large;
				istyle = rp.UltraWebListbar.ItemIconStyle;
			} else {
				usesLargeIcon = rp.Groups[ind].ItemIconStyle == ItemIconStyle.Large;
				istyle = rp.Groups[ind].ItemIconStyle;
			}

			// Selection is decided by comparing references with the listbar's SelectedItem.
			if (item == rp.UltraWebListbar.SelectedItem) isSelected = true;

			Style defItemStyle = ResolveItemStyle(rp.Groups[ind], item, StyleType.Default);
			Style selectedItemStyle = ResolveItemStyle(rp.Groups[ind], item, StyleType.Selected);
			
			// A CssClass set explicitly on the resolved style is used as is; otherwise a class
			// name is generated from the group and item indexes.
			string cssDefaultName = HasCssClass(defItemStyle) ? defItemStyle.CssClass : ResolveItemStyleClassName(ind,rp.Groups[ind].Items.index(item),StyleType.Default);
			string cssSelectedName = HasCssClass(selectedItemStyle) ? selectedItemStyle.CssClass : ResolveItemStyleClassName(ind,rp.Groups[ind].Items.index(item),StyleType.Selected);

			if (target == null || target.Length <= 0 || target == "default")
				target = this.LBarID + "_InnerFrame";
			
			iw("<div width=\"100%\" class=");
			if (isSelected && useDefaultSelectionStyle != false) {
				w(cssSelectedName);
				if (HasCssClass(selectedItemStyle) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) )
					wl((" style=\"" + writeStyles(selectedItemStyle, "") + "\""));
			} else {
				w(cssDefaultName);
				if (HasCssClass(defItemStyle) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) )
					wl(" style=\"" + writeStyles(defItemStyle, "") + "\"");
			}

			if (!IsNetscape()) {
				iwl(" onmouseover='javascript:iglbar_itemMouseOver(event,this)'");
				iwl(" onmouseout='javascript:iglbar_itemMouseOut(event,this)'");
				iwl(" onmousedown='javascript:iglbar_itemClicked(event,this)'");
			}

			// The same LBarID_groupIndex_itemID id is built for the script item objects, which
			// lets client code match the two.
			iwl(" align=\"" + ResolveItemAlign(item) + "\" id=\"" + LBarID + "_" + ind + "_" + item.ID + "\"");
			if (rp.serverListbar.NoWrap)
				w(" nowrap ");
			if (!item.Enabled) {
				w(" disabled ");
			}
			iwl(">");
			indent();

			// Images are written only for the Large and Small icon styles. SelectedImage replaces
			// Image when it is set and the item is rp.SelectedItem.
			if (istyle == ItemIconStyle.Large || istyle == ItemIconStyle.Small) {
	
				string img = item.Image;
				if (item.SelectedImage != null && item.SelectedImage.Length > 0 && rp.SelectedItem == item ) img = item.SelectedImage;

				if (img != null && img.Length > 0) {
					iwl("<img ");
					if (! useDefaultSelectionStyle) {
						iw("class=");
						if (isSelected) {
							w(cssSelectedName);
							if (HasCssClass(selectedItemStyle) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) )
								wl((" style=\"" + writeStyles(selectedItemStyle, "") + "\""));
						} else {
							w(cssDefaultName);
							if (HasCssClass(defItemStyle) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) )
								wl(" style=\"" + writeStyles(defItemStyle, "") + "\"");
						}
					}
					w(" id=\"" + LBarID + "_" + ind + "_" + item.ID + "_img\" " + writeItemImage(item));
					wl(" align=\"" + rp.serverListbar.ImageTextAlignToString(rp.serverListbar.ImageTextAlign) + "\">");
				}
			}

			// For large icons the line break puts the text under the image.
			if (usesLargeIcon) iwl("<br>");

			// Disk, Circle and Square become a one-entry bullet list, and the enum name is used
			// directly as the list-style-type.
			if (istyle == ItemIconStyle.Disk || istyle == ItemIconStyle.Circle || istyle == ItemIconStyle.Square) {
				iw("<UL style=\"MARGIN-TOP: 0px; MARGIN-BOTTOM: 0px; PADDING-BOTTOM: 0px; PADDING-TOP: 0px\">");
				w("<LI style=\"MARGIN-TOP: 0px; MARGIN-BOTTOM: 0px; PADDING-BOTTOM: 0px; PADDING-TOP: 0px;list-style-type:" + istyle.ToString()  + ";\" type=" + istyle.ToString()  + ">");
			}

			string tarUrl = item.TargetUrl != null && item.TargetUrl.Length > 0 ? HttpUtility.HtmlAttributeEncode(item.TargetUrl) : "#";
			string tarFrame = item.TargetFrame != null && item.TargetFrame.Length > 0 ? "target=\"" + HttpUtility.HtmlAttributeEncode(item.TargetFrame) + "\" " : "";
			// An anchor is written when RenderAnchors is on and the item has a URL, and always on
			// Netscape. Its onclick passes the postBackItem flag to iglbar_itemClickedDL.
			if ((rp.serverListbar.RenderAnchors && item.TargetUrl != null && item.TargetUrl.Length > 0) || IsNetscape() ) {
				iwl("<a href=\"" + tarUrl + "\" "  + tarFrame + " onclick='javascript:iglbar_itemClickedDL(\"" + LBarID + "\",\"" + LBarID + "_" + ind + "_" + item.ID + "\"," + (postBackItem ? "true" : "false") + ")'>");
			}

			if (IsNetscape() && !rp.RenderAnchors) w("<span style=\"text-decoration:none;\">");
			iwl(HttpUtility.HtmlEncode(item.Text));
			if (IsNetscape() && !rp.RenderAnchors) w("</span>");

			if ((rp.serverListbar.RenderAnchors && item.TargetUrl != null && item.TargetUrl.Length > 0) || IsNetscape() ) {
				iwl("</a>");
			}
			// Closes the bullet list opened above under the same icon-style test, so the opening
			// and closing tags stay paired.
			if (istyle == ItemIconStyle.Disk || istyle == ItemIconStyle.Circle || istyle == ItemIconStyle.Square) {
				iwl("</li></ul>");
			}

			outdent();
			iwl("</div>");
		}
		
	}
}
