/*
 * Turns a listbar's groups, items and settings into HTML tables, divs and inline JavaScript for
 * browsers that get this down-level output. RenderGroups builds the markup. It writes every group
 * button twice, once in a top table and once in a bottom table, and shows each copy depending on
 * where the group sits relative to the selected group. It then writes one items div per group, and
 * only the selected group's div is visible. RenderPostJavaScript writes the client state as nested
 * JavaScript arrays built by RenderListbarPropsArray, RenderGroupsArray, RenderGroupProps,
 * RenderItemsArray and RenderItemProps. The element ids these arrays carry follow the same
 * patterns as the ids written into the markup.
 */
using System;
using System.Drawing;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Infragistics.WebUI.Shared;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using System.ComponentModel.Design;
using Infragistics.WebUI.Design;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar  
{	
    /// <summary>
    ///    <para>
    ///       The RenderDownLevelListbarIE class is used to generate the html and
    ///       javascript for the listbar control.  This rendering class will be used for all
    ///       non-Microsoft IE 4 browsers.
    ///    </para>
    /// </summary>

	public class RenderDownLevelListbarIE : LbarRendererBase
	{
        /// <summary>
        /// Has no fields of its own; every method reads its settings and writes its output through
        /// base-class members such as rp, iw, w and iwl.
        /// </summary>
        public RenderDownLevelListbarIE( RenderProps props ) : base( props )  
		{
		}
        /// <summary>
        /// Used to render the "Standard" JavaScript that is common among all the rendering classes for the UltraWebListbar. 
        /// </summary>
		public override void RenderGeneralJavaScript( Page page )
		{
			// this is used to resolve the file name if it contains a path 
			StringBuilder sb = new StringBuilder();

			// Builds a single external script tag; its src is taken from the configured JavaScript
			// file name.
			sb.Append(" ");
			sb.Append(newLine);
			sb.Append("<script Language=\"javascript\" ");
			
			string fileName = this.rp.JavaScriptFileName;
			// Only the text after the last dot is dropped, so "listbar.js" becomes "listbarIE4.js"
			// and a name without a dot gets "IE4.js" appended whole.
			int pos = fileName.LastIndexOf(".");
			if (pos >= 0)
				fileName = fileName.Substring(0, pos);
			// When nothing is left of the name, no src attribute is written and the tag stays
			// empty.
			if (fileName != null && fileName.Length> 0)
				sb.Append("src=\"" + fileName + "IE4.js\"");
			
			sb.Append("></script>" + Utils.newLine);

			// Registering under the fixed key "IGListbarJS" keeps the tag to one copy per page,
			// however many listbars render.
			page.RegisterClientScriptBlock("IGListbarJS", sb.ToString());
		}
        /// <summary>
        /// Used to render the Specific JavaScript that is specific to the rendering class. (This method is for handling the defalt rendering of files when a postback has not occurred
        /// </summary>
		public override void RenderSpecificJavaScript()
		{
			this.iw("<script Language=\"javascript\"> <!--" + newLine);
			
			// Declares a global named after the control ID that holds the server UniqueID, so
			// client script can build names that match postback field names such as the hidden
			// input.
			this.iw("	var " + this.rp.UltraWebListbar.ID + "UniqueID = \"" + this.rp.UltraWebListbar.UniqueID + "\";" + newLine);
			this.iw("--> " + newLine + "</script>" + newLine);
		}
    	/// <summary>
    	///  Used to render the Specific JavaScript that is specific to the rendering class.  (This method is for handling the rendering of files after a postback
    	/// </summary>

		public override void RenderPostJavaScript()
		{
			this.iw("<script Language=\"javascript\"> <!--" + newLine);
			
			this.indent();
			
			this.iw("var " + this.rp.UltraWebListbar.ID + "UniqueID = \"" + this.rp.UltraWebListbar.UniqueID + "\";" + newLine);
			// Both arrays are written before the getListbarById line, so they already exist when
			// that line runs in the browser.
			this.RenderListbarPropsArray();
			this.RenderGroupsArray();

			// Call to the getListbarById method
			this.iwl("var " + LBarID + "_obj=iglbar_getListbarById(\"" + LBarID + "\");");

			this.outdent();
			
			this.iw("//--> " + newLine + "</script>" + newLine);


		}
		/// <summary>
		/// Method used to reset the properties that are non Render JavaScript Method with real values.  This is called from RenderPostJavaScript.
		/// </summary>
		private void RenderListbarPropsArray()
		{
			// The array is positional, so the order of its nine values is its format: bar width as
			// a string, selected group index, selected item index within that group, header click
			// action as an integer, enabled, then the four postback flags.
			this.iw(LBarID + "_propsArray=[");
			this.w("\"" + this.rp.BarWidth + "\",");
			this.w(this.rp.SelectedGroup + ",");
			// Gives the selected item's position in the selected group's Items, so SelectedGroup
			// must be a valid index into Groups.
			this.w(this.rp.Groups[this.rp.SelectedGroup].Items.index(this.rp.SelectedItem) +",");
			this.w((int)this.rp.HeaderClickAction + ",");
			this.w((this.rp.UltraWebListbar.Enabled ? "true" : "false") + ",");
			this.w((this.rp.UltraWebListbar.PostBackGroup ? "true" : "false") + ",");
			this.w((this.rp.UltraWebListbar.PostBackItem ? "true" : "false") + ",");
			this.w((this.rp.UltraWebListbar.PostBackGroupExpanded ? "true" : "false") + ",");
			// The last value has no trailing comma, so that no empty slot is left at the end of
			// the array.
			this.w(this.rp.UltraWebListbar.PostBackGroupCollapsed ? "true" : "false");
			this.wl("];");
		}

		/// <summary>
		/// Method used to re set the Groups array with real values.  This is called from Render PostJavaScript.
		/// </summary>
		private void RenderGroupsArray()
		{
			this.iw(this.LBarID + "_groupsArray=[");
			// Writes one iglbar_ListbarGroup constructor per group, with commas only between them;
			// with no groups the result is "[]".
			for (int i=0; i<this.rp.groups.Count; i++)
			{
				RenderGroupProps(this.rp.Groups[i]);
				if (i<this.rp.Groups.Count - 1)
				{
					this.w(",");
				}
			}
			this.wl("];");
		}

		/// <summary>
		/// Method used to reset the Renderproperties to real values.  This is called after a postback to RenderPostJavaScript.
		/// </summary>
		private void RenderGroupProps(Group g)
		{
			string targetFrame = g.TargetFrame;
			this.w( "new iglbar_ListbarGroup(");
			
			// The client id is LBarID, an underscore, then the group ID.
			this.w ("\"" + this.LBarID + "_" + g.ID + "\",");
			// Text, key, URLs and frame are escaped with JavaScriptStringEncode because they sit
			// inside double-quoted JavaScript strings; the resolved style class names are written
			// as they are.
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(g.Text) + "\",");
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(g.Key) + "\",");
			this.w ((g.Enabled ? "true" : "false") + ",");
			this.w ("\"" + this.ResolveGroupStyleClassName(g) + "\",");
			// Three button class names follow, in the order default, hover, selected, each looked
			// up by the group's index in Groups.
			this.w ("\"" + ResolveGroupButtonStyleClassName(this.rp.Groups.index(g), StyleType.Default) + "\",");
			this.w ("\"" + ResolveGroupButtonStyleClassName(this.rp.Groups.index(g), StyleType.Hover) + "\",");
			this.w ("\"" + ResolveGroupButtonStyleClassName(this.rp.Groups.index(g), StyleType.Selected) + "\",");
			this.w ((int)g.ResolveItemIconStyle() + ",");
			this.w ((int)g.ResolveItemSelectionStyle() + ",");
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(g.TargetUrl) + "\",");

			// An empty target frame, or the literal "default", points the group at
			// LBarID_InnerFrame, the id of the iframe that RenderGroups writes when the bar is
			// narrower than 100%.
			if (targetFrame == null || targetFrame.Length <= 0 || targetFrame == "default")
				targetFrame = this.LBarID + "_InnerFrame";

			this.w ("\"" + HttpUtility.JavaScriptStringEncode(targetFrame) + "\",");
			// The group's items go in as the final constructor argument, as a nested array.
			this.RenderItemsArray(g.Items);

			this.wl(")");
		}

		/// <summary>
		/// Method used to set the Rendering of the Items Array used for re-rendering after a postback RenderPostJavaScript.
		/// </summary>
		private void RenderItemsArray(Items items)
		{
			// Writes the group's items as comma-separated iglbar_Item constructors, with no comma
			// after the last; a group without items gives "[]".
			this.w("[");
			for (int i=0; i< items.Count; i++)
			{
				RenderItemProps(items[i]);

				if (i < items.Count -1)
				{
					this.w(",");
				}
			}
			this.w("]");
		}
		/// <summary>
		/// Method used to set the rendering of the properties to real values. Called from the RenderItemsArray method. Used for re-rendering after a postback  RenderPostJavaScript.
		/// </summary>
		private void RenderItemProps(Item item)
		{
			this.w( "new iglbar_Item(");
			
			// The id is LBarID, group index and item ID joined by underscores, such as
			// "Bar1_2_Item5" for the item with ID Item5 in group 2. RenderItem gives the item's
			// div the same id, so each array entry and its markup share one id.
			this.w ("\"" + LBarID + "_" + item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup) + "_" + item.ID + "\",");
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(item.Text) + "\",");
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(item.Key) + "\",");
			// Item class names are resolved from the group index and the item's index within its
			// group, for the default, hover and selected states in that order.
			this.w ("\"" + this.ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup), item.ownerItems.index(item), StyleType.Default) + "\",");
			this.w ("\"" + this.ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup), item.ownerItems.index(item), StyleType.Hover) + "\",");
			this.w ("\"" + this.ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup), item.ownerItems.index(item), StyleType.Selected) + "\",");
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(item.TargetUrl) + "\",");			
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(item.TargetFrame) + "\",");			
			// Image paths go through getRelativePath before encoding, while RenderItem builds its
			// image from ImageDirectory instead.
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(this.getRelativePath(item.Image)) + "\",");
			this.w ("\"" + HttpUtility.JavaScriptStringEncode(this.getRelativePath(item.SelectedImage)) + "\",");
			this.w (item.Enabled ? "true" : "false");

			this.w(")");
		}

    	/// <summary>
    	/// Method to render the groups and items of the listbar.
    	/// </summary>
		protected override void RenderGroups()
		{
			ShowTrial();

			// A disabled listbar gets the bare "disabled" attribute on its outer table.
			string isDisabled = (this.rp.serverListbar.Enabled ? "" : "disabled");

			// The hidden input's name uses UniqueID, which posts back under the control's
			// naming-container name, while its id uses LBarID for client lookups.
			this.iw("<input type=\"hidden\" name=\"" + this.rp.UltraWebListbar.UniqueID + "_hidden\" id=\"" + LBarID + "_hidden\" />");
			this.iw("<table cellpadding=0 cellspacing=0 " + isDisabled + " onselectstart='javascript:{return false;}' ");
			if (this.rp.UltraWebListbar.ToolTip != null && this.rp.UltraWebListbar.ToolTip.Length > 0)
			{
				this.w("title=\"" + HttpUtility.HtmlAttributeEncode(this.rp.UltraWebListbar.ToolTip) + "\" ");
			}
			if (this.rp.UltraWebListbar.CssClass != null && this.rp.UltraWebListbar.CssClass.Length > 0)
			{
				this.w(" class=\"" + rp.UltraWebListbar.CssClass + "\" ");
			}
			// The style attribute stays open after writeStyles so that the entries from the
			// control's Attributes.CssStyle can be appended before it is closed.
			this.w("width=\"" + this.rp.serverListbar.Width + "\" id=\"" + this.rp.serverListbar.ID + "\" style=\"" + writeStyles(this.rp.Style, "") );

			if (this.rp.UltraWebListbar.Attributes.CssStyle != null)
			{
				foreach (string key in this.rp.UltraWebListbar.Attributes.CssStyle.Keys)
				{
					this.w( key + ":" +
						this.rp.UltraWebListbar.Attributes.CssStyle[key] + ";");
				}
			}

            this.wl("\" >");
			this.indent();
			
			this.iwl("<tr style=\"width:100%;height:100%;\">");
			this.indent();			
			
			//tbl_OuterMargins
			Unit barWidth = this.rp.UltraWebListbar.BarWidth;

			// The first cell holds the whole bar at BarWidth. A second cell for the iframe is
			// added only when BarWidth is not 100%.
			this.iwl("<td Cellpadding=0 CellSpacing=0 width='" + barWidth + "' height='100%'>");
			this.indent();
			
			Style tmpStyle = new Style();
			//tbl_FillToBottom

			this.iwl("<table style='width:100%;height:100%;' cellpadding=0 cellspacing=0>");
			this.indent();

			this.iwl("<tr style=\"width:100%;height:100%\">");
			this.indent();

			this.iwl("<td style=\"width:100%;height:100%\">");
			this.indent();
			
			this.iwl("<table border=\"0\" width=\"100%\" height=\"100%\" cellspacing=0 cellpadding=0>");
			this.indent();
			
			//first dummy row - for collapsing
			this.iwl("<tr valign=\"top\">");
			this.indent();
			this.iwl("<td style=\"width:100%;\" valign=\"top\">");
			this.indent();
			this.iwl("<table border=\"0\" style=\"width:100%\" cellpadding=0 cellspacing=0>");//tbl_TopGroups		
			this.indent();

			// Every group is written into the top table; RenderGroup hides the ones that belong
			// below the selected group.
			for (int i=0; i<this.rp.Groups.Count; i++)
				RenderGroup("top", this.rp.Groups[i]);
			
			this.outdent();
			this.iwl("</table>");
			this.outdent();
			this.iwl("</td>");
			this.outdent();
			this.iwl("</tr>");
			// In the designer, an empty listbar gets a placeholder label so that the control stays
			// visible.
			if (this.rp.UltraWebListbar.Site != null && this.rp.UltraWebListbar.Site.DesignMode && this.rp.Groups.Count <= 0)
			{
				this.iwl("<div style='font-size:10' align='center'>Infragistics <br> UltraWebListbar</div>");
			}
			this.iwl("<tr valign=\"top\" >");
			this.indent();
			// The items row height comes from the selected group's GroupStyle. It falls back to
			// DefaultGroupStyle when that height is Unit.Empty.
			Unit height = this.rp.Groups[this.rp.SelectedGroup] != null ? this.rp.UltraWebListbar.Groups[this.rp.UltraWebListbar.SelectedGroup].GroupStyle.Height : Unit.Empty;
			if (height == Unit.Empty)
				height = this.rp.UltraWebListbar.DefaultGroupStyle.Height;
			this.iwl("<td height=\"" + height.ToString() + "\">");			
			this.indent();

			//tbl_ItemsWrapper
			this.iwl("<table style=\"height:100%; width:100%\" cellspacing=0 cellpadding=0>");
			this.indent();
			this.iwl("<tr style=\"height:100%\" valign=\"top\">");
			this.indent();
			this.iwl("<td style=\"height:100%\" >");
			this.indent();

			// The items table uses the selected group's resolved class name, replaced by the
			// style's own CssClass when it has one.
			string itemClass = ResolveGroupStyleClassName(this.rp.Groups[this.rp.SelectedGroup]);

			Style style = this.ResolveGroupStyle(this.rp.Groups[this.rp.SelectedGroup]);
			if (HasCssClass(style))
				itemClass = style.CssClass;
			
			this.iw("<table id='" + LBarID + "_Items' class=" + itemClass);
			this.w(" style=\"");
			
			// Inline styles are written only when the style carries a CssClass or when the
			// designer shows an empty listbar; otherwise only the fixed height and width follow.
			if (HasCssClass(style) || this.rp.UltraWebListbar.Site != null && this.rp.UltraWebListbar.Site.DesignMode && this.rp.Groups.Count <= 0)
				this.w(writeStyles(style, ""));

			this.w(";height:100%;width:100%;\" cellspacing=0 cellpadding=0>\n");
			this.indent();
			this.iwl("<tr style=\"height:100%\" valign=\"top\">");
			this.indent();
			this.iwl("<td style=\"height:100%\">");
			this.indent();
			// All groups' item divs are written here; RenderItems shows only the selected group's
			// div.
			for (int i=0; i<this.rp.Groups.Count; i++)
			{
				this.RenderItems(this.rp.Groups[i]);
			}
			this.outdent();
			this.iwl("</td>");
			this.outdent();
			this.iwl("</tr>");
			this.outdent();
			this.iwl("</table>");
			this.outdent();
			this.iwl("</td>");
			this.outdent();
			this.iwl("</tr>");
			this.outdent();
			this.iwl("</table>");
			this.outdent();
			this.iwl("</td>");
			this.outdent();
			this.iwl("</tr>");
						
			string display = "none";
			
			// The bottom group row is hidden when there are no groups or when the last group is
			// selected. For example, with 3 groups and SelectedGroup 2, 2 + 1 == 3, so display is
			// none.
			if (this.rp.Groups.Count > 0)
			{
				display = this.rp.serverListbar.SelectedGroup + 1 == this.rp.Groups.Count ? "none" : "''";
			}

			this.iwl("<tr id=\"" + LBarID + "_BotGroup\" style=\"display:" + display + "\" valign=\"bottom\">");
			this.indent();
			this.iwl("<td style=\"width:100%\" valign=\"bottom\">");
			this.indent();
			this.iwl("<table border=\"0\" style=\"width:100%;\" cellpadding=0 cellspacing=0>");//tbl_BottomGroups
			this.indent();
			// Every group is written again in the bottom table, and here RenderGroup shows only
			// groups after the selected one.
			for (int i=0; i<this.rp.Groups.Count; i++)
				this.RenderGroup("bottom", this.rp.Groups[i]);

			this.iwl("</table>");
			this.outdent();
			this.iwl("</td>");
			this.outdent();
			this.iwl("</tr>");
			
			this.outdent();
			this.iwl("</table>");	

			this.outdent();
			this.iwl("</td>");
			this.outdent();
			this.iwl("</tr>");
			this.outdent();
			this.iwl("</table>");
			this.outdent();
			this.iwl("</td>");
					
			// At full width there is no room beside the bar, so no content frame is written.
			if (this.rp.BarWidth != new Unit("100%"))
			{
				this.iwl("<td valign=top style=\"width:100%;height:" + this.rp.UltraWebListbar.Height + ";\">");
				this.indent();
			
				string action = "";

				// The iframe's initial src is the selected item's TargetUrl, but only when that
				// item targets the default frame. Otherwise the src stays empty, because the
				// item's page belongs in some other frame.
				if (this.rp.SelectedItem != null)
				{
					string targetFrame = this.rp.SelectedItem.TargetFrame;
					if (targetFrame == null || targetFrame.Length <= 0 || targetFrame == "default")
					{
						action = this.rp.UltraWebListbar.SelectedItem.TargetUrl;
					}
				}

				this.iwl("<iframe id=\"" + LBarID + "_InnerFrame\" src='" + HttpUtility.HtmlAttributeEncode(action)
					+ "' width=\"100%\" height=\"100%\"></IFRAME>");
				this.outdent();
				this.iwl("</td>");
			}
								
			this.iwl("</tr>");		
			this.outdent();

			this.iwl("</table>");
		}

    	/// <summary>
    	/// Method to render a single group button.
    	/// </summary>
		protected override void RenderGroup(string pos, Group group)
		{
			// The group's position in Groups decides both its visibility and which button style it
			// gets.
			int ind = this.rp.Groups.index(group);
			string display = "display: none;";
			Style style;
			string styleClass = "";

			// Groups up to and including the selected one show in the top table, and later groups
			// show in the bottom table. With four groups and SelectedGroup 1, groups 0 and 1 show
			// at the top and groups 2 and 3 at the bottom.
			if (ind <= this.rp.UltraWebListbar.SelectedGroup)
			{
				if ( pos == "top" )
				{
					display = "display: \"\";";
				}
			}
			else
			{
				if ( pos == "bottom" )
				{
					display = "display: \"\";";
				}
			}
			
			this.indent();			

			// Only the selected group's button gets the Selected style; the rest get Default. In
			// both cases the style's own CssClass wins over the resolved class name.
			if (this.rp.UltraWebListbar.SelectedGroup != ind)
			{
				style = ResolveGroupButtonStyle(group, StyleType.Default);

				styleClass = ResolveGroupButtonStyleClassName(ind, StyleType.Default);

				if (HasCssClass(style))
					styleClass = style.CssClass;
			}
			else
			{
				style = ResolveGroupButtonStyle(group, StyleType.Selected);
				styleClass = this.ResolveGroupButtonStyleClassName(ind, StyleType.Selected);

				if (HasCssClass(style))
					styleClass = style.CssClass;
			}
				
			// The row, cell and text ids all contain the group ID and the position ("top" or
			// "bottom"), so the two copies of a button never share an id.
			this.iwl("<tr style='" + display + "' id=\"" + LBarID + "_" + group.ID + "_" + pos + "_tr\"");
			this.iwl(" onClick='javascript:iglbar_groupButtonClicked(event,this)'>");
			this.iwl("<td id=\"" + LBarID + "_" + group.ID + "_" + pos + "\"");

			// Full inline styles are written in the designer or when the style names a CssClass;
			// otherwise only the style's height and 100% width are set.
			if(this.rp.UltraWebListbar.Site != null && this.rp.UltraWebListbar.Site.DesignMode || HasCssClass(style))
				this.iwl(" style=\"" + writeStyles(style, "") + "\"");
			else
				this.iwl("style=\"height:" + style.Height + ";width:100%;\"");

			this.iwl(" class=" + styleClass
				+ " onmouseover='javascript:iglbar_groupButtonMouseOver(event,this)'");

			this.iwl(" onmouseout='javascript:iglbar_groupButtonMouseOut(event,this)' align=" + group.TextAlign + ">");
			this.iwl("<div id=\"" + LBarID + "_" + group.ID + "_text_" + pos 
				+ "\" " + (this.rp.UltraWebListbar.NoWrap ? "nowrap" : "") + ">");

			// The group text is HTML-encoded because it is written as element content.
			this.iwl(HttpUtility.HtmlEncode(group.Text));
			this.iwl("</div>");
			this.iwl("</td>");
			this.outdent();
		}

    	/// <summary>
    	/// Method to render the Items of the ListBar.
    	/// </summary>
		protected override void RenderItems(Group group)
		{
			Items items = group.Items;

			// The group's index goes into the div id LBarID_Items_index and decides whether the
			// div is shown.
			int ind = this.rp.Groups.index(group);

			string display = "display:none;";

			// Only the selected group's items div is visible at first.
			if (this.rp.UltraWebListbar.SelectedGroup == ind)
			{
				display = "display: \"\";";
			}

			this.iwl("<div " + (group.Enabled ? "" : "disabled") + " style='overflow:auto;width:100%;height:100%;"
				+ display + "' id=\"" + LBarID + "_Items_" + this.rp.Groups.index(group) + "\">");
			
			this.indent();
			// A group that has a template renders it instead of its Items collection.
			if( group.Template != null && group.templateGroup != null)
			{
                // In the designer, a group that loads a user control shows a labeled placeholder
                // box in place of the control.
                if (group.UserControlUrl != null && group.UserControlUrl.Length > 0 &&  this.rp.UltraWebListbar.Site != null && this.rp.UltraWebListbar.Site.DesignMode)
                {
                    string content = "<div style=\"height:100%;width:100%;background-color:" + System.Drawing.ColorTranslator.ToHtml( System.Drawing.SystemColors.Control) +";borderstyle:outset;borderwidth:2px;font-size:xxsmall;\">UserControl - " + group.UserControlUrl + "</div>";
			    	this.iwl(content);
                }
                else
                {
					// The template group renders straight into the same output writer, so its
					// markup lands inside this div.
					group.templateGroup.RenderControl(this.o);
                }
			}
			else
			{
				for (int i=0; i<items.Count; i++)
				{				
					RenderItem(ind, items[i]);
				}
			}
			this.outdent();
			this.iwl("</div>");			
		}
		
    	/// <summary>
    	/// Method to render a single Item.
    	/// </summary>
		protected override void RenderItem(int ind, Item item)
		{
			bool smallIcon;
			bool doNotShowSelection;
			bool selected = false;

			string targetFrame = item.TargetFrame;

			// A group-level selection style overrides the listbar's, unless the group's value is
			// NotSet. With IconOnlySelection, neither the text div nor the image gets the selected
			// class.
			if (rp.Groups[ind].ItemSelectionStyle == ItemSelectionStyle.NotSet)
				doNotShowSelection = (rp.UltraWebListbar.ItemSelectionStyle == ItemSelectionStyle.IconOnlySelection);
			else
				doNotShowSelection = (rp.Groups[ind].ItemSelectionStyle == ItemSelectionStyle.IconOnlySelection);

			// Icon size follows the same rule: the group's setting first, then the listbar's when
			// the group's is NotSet.
			if(rp.Groups[ind].ItemIconStyle == ItemIconStyle.NotSet)
				smallIcon = (rp.UltraWebListbar.ItemIconStyle == ItemIconStyle.Small);
			else
				smallIcon = (rp.Groups[ind].ItemIconStyle == ItemIconStyle.Small);
			
			// Selection is decided by reference equality with the listbar's SelectedItem.
			if (item == this.rp.UltraWebListbar.SelectedItem)
				selected = true;

			Style defaultStyle	= this.ResolveItemStyle(rp.Groups[ind], item, StyleType.Default);
			Style selectedStyle = this.ResolveItemStyle(rp.Groups[ind], item, StyleType.Selected);
			
			// A style that names a CssClass supplies the class, and its inline styles are written
			// as well; otherwise the class name is resolved from the group and item indexes.
			string defaultCssClass	= HasCssClass(defaultStyle)	? defaultStyle.CssClass		: ResolveItemStyleClassName(ind, rp.Groups[ind].Items.index(item), StyleType.Default);
			string selectedCssClass = HasCssClass(selectedStyle)? selectedStyle.CssClass	: ResolveItemStyleClassName(ind, rp.Groups[ind].Items.index(item), StyleType.Selected);

			this.iw("<div class=");

			if (selected && doNotShowSelection == false)
			{
				this.w(selectedCssClass);
				if (HasCssClass(selectedStyle))
					this.wl(" style=\"" + writeStyles(selectedStyle, "") + "\"");
			}
			else
			{
				this.w(defaultCssClass);
				if (HasCssClass(defaultStyle))
					this.wl(" style=\"" + writeStyles(defaultStyle, "") + "\"");
			}

			this.iwl(" onmouseover='javascript:iglbar_itemMouseOver(event,this)'");
			this.iwl(" onmouseout='javascript:iglbar_itemMouseOut(event,this)'");
			this.iwl(" onmousedown='javascript:iglbar_itemClicked(event,this)'");
			this.iwl(" align=\"" + this.ResolveItemAlign(item) + "\" id=\"" + LBarID + "_"
				+ ind + "_" + item.ID + "\"");
			
			if(rp.serverListbar.NoWrap)
				this.w(" nowrap ");

			this.iwl(">");
			
			this.indent();

			// The default image path is ImageDirectory followed by the item's Image. The selected
			// image replaces it without the directory prefix, and only while this item is
			// selected.
			string image = this.rp.ImageDirectory + item.Image;

			if (item.SelectedImage != null && item.SelectedImage.Length > 0)
			{
				if (this.rp.SelectedItem == item)
				{
					image = item.SelectedImage;
				}
			}

			// When Image is empty, the path equals ImageDirectory alone and no img tag is written.
			// For example, "/img/" plus "" gives "/img/".
			if (image != null && image.Length > 0 && image != rp.ImageDirectory)
			{
				this.iwl("<img");

				// Under IconOnlySelection the img gets no class attribute at all.
				if (!doNotShowSelection)
				{
					this.iw("class=");

					if (selected)
					{
						this.w(selectedCssClass);
						if (HasCssClass(selectedStyle))
							this.wl(" style=\"" + writeStyles(selectedStyle, "") + "\"");
					}
					else
					{
						this.w(defaultCssClass);
						if (HasCssClass(defaultStyle))
							this.wl(" style=\"" + writeStyles(defaultStyle, "") + "\"");
					}
				}

				this.iwl(" id=\"" + LBarID + "_" + ind + "_" + item.ID + "_img\" " + this.writeItemImage(item));
				this.iwl(" align=\"" + this.rp.serverListbar.ImageTextAlignToString( this.rp.serverListbar.ImageTextAlign ) + "\">");
			}

			// Large icons put the text on its own line under the image.
			if (!smallIcon)
				this.iwl("<br>");

			// Anchors are written only when RenderAnchors is on and the item has a TargetUrl.
			// Their onclick passes the listbar id, the item's element id and the postBackItem flag
			// to iglbar_itemClickedDL.
			if (this.rp.serverListbar.RenderAnchors 
				&& item.TargetUrl != null && item.TargetUrl.Length > 0)
			{
				this.iwl("<a href=\"" + HttpUtility.HtmlAttributeEncode(item.TargetUrl) + "\" target=\"" 
					+ HttpUtility.HtmlAttributeEncode(item.TargetFrame) +"\" onclick='javascript:iglbar_itemClickedDL(\"" 
					+ this.LBarID + "\",\"" + this.LBarID + "_" + ind + "_" + item.ID + "\"," 
					+ (this.postBackItem ? "true" : "false") + ")'>");
			}

			this.iwl(HttpUtility.HtmlEncode(item.Text));

			// This uses the same test as the opening tag, so a closing anchor is written exactly
			// when an opening one was.
			if (this.rp.serverListbar.RenderAnchors && item.TargetUrl != null && item.TargetUrl.Length > 0)
			{
				this.iwl("</a>");
			}

			this.outdent();

			this.iwl("</div>");
		}
	}
}
