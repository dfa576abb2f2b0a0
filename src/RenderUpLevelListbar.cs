/*
 * Builds the uplevel HTML markup and client script for one listbar. RenderGeneralJavaScript
 * registers two shared script includes once per page. RenderSpecificJavaScript writes the
 * per-control variable and, for AutoScroll only, the scroll script. RenderGroups writes the nested
 * table layout: group buttons above and below the item area, one item container per group, and an
 * iframe when the bar is narrower than 100%. RenderPostJavaScript then writes the props, groups
 * and events arrays and looks up the client object. Element IDs are built from LBarID, group ID
 * and position, and the markup and the script arrays must agree on them.
 */
namespace Infragistics.WebUI.UltraWebListbar
{
	using System;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.HtmlControls;
	using System.Web.UI.WebControls;
	using System.Text;

	/// <summary>
	/// Renderer for uplevel browsers - renders html version of UltraWebListbar control
	/// </summary>
	public class RenderUpLevelListbar:LbarRendererBase
	{
		
		/// <summary>
		/// RenderUpLevelListbar constructor
		/// </summary>
		/// <param name="props">The renderproperties class for the listbar being rendered</param>
		public RenderUpLevelListbar(RenderProps props)
			:base(props)
		{
		}
		
		/// <summary>
		/// Render the general javascript, called once per page regardless of the number of listbars
		/// </summary>
		/// <param name="page">The page for which we are receiving the call</param>
		public override void RenderGeneralJavaScript(System.Web.UI.Page page)
		{
			// The fixed keys "IGCSOM" and "IGListbarJS" make RegisterClientScriptBlock keep a
			// single copy of each include per page, however many listbars call this. The common
			// file is registered first so that it is emitted ahead of the listbar script.
			page.RegisterClientScriptBlock("IGCSOM", "<script language=\"javascript\" src=\"" + rp.JavaScriptFileNameCommon + "\"></script>");
			System.Text.StringBuilder code = new System.Text.StringBuilder();
	
			code.Append("<script Language=\"javascript\" src=\"");
			code.Append(rp.JavaScriptFileName + "\">");
			code.Append("</script>\r\n");
			page.RegisterClientScriptBlock("IGListbarJS", code.ToString());
		}
			
		/// <summary>
		/// Render the client script thats specific to the listbar being rendered
		/// </summary>
		/// 
		public override void RenderSpecificJavaScript()
		{
			// Declares a page-global variable named after the control ID that holds the server
			// UniqueID, so client script can use the naming-container-qualified name; for example,
			// ID "Bar1" gives var Bar1UniqueID.
			iw("<script Language=\"javascript\">" + newLine);

			iw("\tvar " + rp.UltraWebListbar.ID + "UniqueID = \"" + rp.UltraWebListbar.UniqueID + "\";" + newLine);

			iw("</script>" + newLine);

			StringBuilder code = new StringBuilder();
			// Only AutoScroll writes the scroll include and defines ig_initScroll.
			// RenderPostJavaScript uses the same KeepInView test before assigning that function to
			// window.onscroll, so the two must stay in step.
			if ( rp.KeepInView == Infragistics.WebUI.UltraWebListbar.KeepInView.AutoScroll )
			{
				code.Append("<script Language=\"javascript\" src=\""  + JavaScriptDirectory + "ig_weblistbarASC.js\">\r\n");
				code.Append("</script>\r\n");
								
				code.Append("<script Language=\"javascript\">\r\n");
				code.Append("function ig_initScroll(){iglbar_autoScroll(ig.getElementById(\"" + LBarID + "\"));}");
				code.Append("</script>\r\n");
			}

			wl(code.ToString());
		}

		/// <summary>
		/// Render the client script that must be rendered last
		/// </summary>
		public override void RenderPostJavaScript()
		{
			// The script body is wrapped in an HTML comment, and indent/outdent bracket the array
			// lines so they nest one level inside the script tag.
			iw("<script Language=\"javascript\"> <!--" + newLine);
			indent();

			// The three arrays come before the lookup line so that they are already defined when
			// iglbar_getListbarById runs later in the same script block.
			RenderListbarPropsArray();
			RenderGroupsArray();
			RenderEventArray();

			iwl("var " + LBarID + "_obj=null;");
			iwl(LBarID + "_obj=iglbar_getListbarById(\"" + LBarID + "\");");

			// Assigning window.onscroll replaces any handler the page set there earlier.
			if ( rp.KeepInView == Infragistics.WebUI.UltraWebListbar.KeepInView.AutoScroll )
				iwl("window.onscroll=ig_initScroll;"); 
			
			outdent();
			iw("--> " + newLine + "</script>" + newLine);
		}
	
		/// <summary>
		/// Writes a positional array: bar width as a string, selected group index, the selected
		/// item's index inside the selected group, view type, enabled flag, and whether group
		/// swapping is allowed. The client reads these by position, so the order cannot change.
		/// </summary>
		private void RenderListbarPropsArray()
		{
			iw(LBarID + "_propsArray=[");		
			w("\"" + rp.BarWidth + "\",");	
			w(rp.SelectedGroup + ",");	
			
			// Get the index of the selected item
			w(rp.Groups[rp.SelectedGroup].Items.index(rp.SelectedItem).ToString() + ",");
			
			// The enum is cast to int so the client receives its numeric value rather than its
			// name.
			w(((int)rp.ViewType).ToString() + ",");	
			w((rp.UltraWebListbar.Enabled ?  "true" : "false") + ",");		
			w((  rp.AllowGroupMoving == AllowGroupMoving.GroupSwapping ? "true" : "false")  + ",");	
			wl("];");
		}
		
		/// <summary>
		/// Writes one iglbar_ListbarGroup constructor call per group, with commas only between
		/// entries; an empty collection yields an empty array.
		/// </summary>
		private void RenderGroupsArray()
		{
			iw(LBarID + "_groupsArray=[");
			for(int i = 0; i<rp.groups.Count; i++ )
			{
				RenderGroupProps(rp.Groups[i]);
				if ( i < rp.Groups.Count-1 )
					w(",");
			}
			wl("];");
		}

		/// <summary>
		/// Constructor arguments are positional: element ID, escaped text and key, enabled flag,
		/// group class, button classes for default, hover and selected, icon and selection styles
		/// as ints, target URL, target frame, and then the nested items array.
		/// </summary>
		private void RenderGroupProps(Group g)
		{
			string targetframe = g.TargetFrame;

			w("new iglbar_ListbarGroup(");
			w("\"" + LBarID + "_" + g.ID + "\",");
			w("\"" + JsString(g.Text) + "\",");
			w("\"" + JsString(g.Key) + "\",");
			w((g.Enabled ?  "true" : "false") + ",");
			w("\"" + ResolveGroupStyleClassName(g) + "\",");
			w("\"" + ResolveGroupButtonStyleClassName(rp.Groups.index(g),StyleType.Default) + "\",");
			w("\"" + ResolveGroupButtonStyleClassName(rp.Groups.index(g),StyleType.Hover) + "\",");
			w("\"" + ResolveGroupButtonStyleClassName(rp.Groups.index(g),StyleType.Selected) + "\",");
			w((int)g.ResolveItemIconStyle() + ",");
			w((int)g.ResolveItemSelectionStyle() +",");
			w("\"" + JsString(g.TargetUrl) + "\",");
			// A null, empty or "default" target frame falls back to the inner iframe that
			// RenderGroups writes; for LBarID "Bar1", that is "Bar1_InnerFrame".
			if (targetframe == null || targetframe.Length <= 0 || targetframe == "default")
				targetframe = LBarID + "_InnerFrame";
			w("\"" + JsString(targetframe) + "\",");

			RenderItemsArray(g.Items);

			wl(")");						
		}
		
		/// <summary>
		/// Writes the items as a nested array literal inside the group constructor call,
		/// comma-separated with no trailing comma.
		/// </summary>
		private void RenderItemsArray(Items items)
		{
			w("[");
			for(int i = 0; i<items.Count; i++ )
			{
				RenderItemProps(items[i]);
				if ( i < items.Count-1 )
					w(",");
			}
			w("]");
		}

		private void RenderItemProps(Item item)
		{	
			string targetframe = item.TargetFrame;

			w("new iglbar_Item(");
			// The item's element ID joins the listbar ID, the owning group's index in its groups
			// collection, and the item ID; for a group at index 2 and item ID "x", the result is
			// "Bar1_2_x".
			w("\"" + LBarID + "_" + item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup) + "_" + item.ID + "\",");
			w("\"" + JsString(item.Text) + "\",");
			w("\"" + JsString(item.Key) + "\",");
			// Item classes are resolved from the group index and the item's position within its
			// Items, once for each of the three states.
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),item.ownerItems.index(item),StyleType.Default) + "\",");
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),item.ownerItems.index(item),StyleType.Hover) + "\",");
			w("\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),item.ownerItems.index(item),StyleType.Selected) + "\",");
			w("\"" + JsString(item.TargetUrl) + "\",");
			if (targetframe == null || targetframe.Length <= 0 || targetframe == "default")
				targetframe = LBarID + "_InnerFrame";
			w("\"" + JsString(targetframe) + "\",");
			// Image paths go through getRelativePath before escaping, so the client receives paths
			// resolved relative to the page.
			w("\"" + JsString(getRelativePath(item.Image)) + "\",");
			w("\"" + JsString(getRelativePath(item.SelectedImage)) + "\",");
			w(item.Enabled ? "true" : "false");
			w(")");
		}

		/// <summary>
		/// Escapes text for a double-quoted JavaScript literal inside an HTML script block; null
		/// becomes empty. Each character is mapped once, so a backslash is never escaped twice. The
		/// characters &lt; and &gt; become \x3C and \x3E so that text containing a closing script
		/// tag cannot end the block; for example, a"&lt;/b&gt; becomes a\"\x3C/b\x3E.
		/// </summary>
		private static string JsString(string s)
		{
			if (s == null)
				return "";
			StringBuilder sb = new StringBuilder(s.Length);
			foreach (char c in s)
			{
				switch (c)
				{
					case '\\': sb.Append("\\\\"); break;
					case '"': sb.Append("\\\""); break;
					case '\'': sb.Append("\\'"); break;
					case '\r': sb.Append("\\r"); break;
					case '\n': sb.Append("\\n"); break;
					case '<': sb.Append("\\x3C"); break;
					case '>': sb.Append("\\x3E"); break;
					default: sb.Append(c); break;
				}
			}
			return sb.ToString();
		}
		
		/// <summary>
		/// Writes 16 pairs of handler name and postback flag in a fixed order that the client
		/// indexes by position. Only AfterGroupSelected, AfterGroupCollapsed, AfterGroupExpanded
		/// and AfterItemSelected take their flag from the control's postback properties; every
		/// other entry is false.
		/// </summary>
		private void RenderEventArray()
		{
			iwl(LBarID + "_eventArray=[");
			w("[\"" + rp.ClientSideEvents.AfterGroupSelected + "\","+ (rp.UltraWebListbar.PostBackGroup?"true":"false") + "],");
			w("[\"" + rp.ClientSideEvents.AfterGroupCollapsed + "\","+ (rp.UltraWebListbar.PostBackGroupCollapsed?"true":"false") + "],");
			w("[\"" + rp.ClientSideEvents.AfterGroupExpanded + "\","+ (rp.UltraWebListbar.PostBackGroupExpanded?"true":"false") + "],");
			w("[\"" + rp.ClientSideEvents.AfterItemSelected + "\","+ (rp.UltraWebListbar.PostBackItem?"true":"false") + "],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupSelected + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupCollapsed + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupExpanded + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeItemSelected + "\",false],");
			w("[\"" + rp.ClientSideEvents.InitializeListbar + "\",false],");
			w("[\"" + rp.ClientSideEvents.MouseOver + "\",false],");
			w("[\"" + rp.ClientSideEvents.MouseOut + "\",false],");
			w("[\"" + rp.ClientSideEvents.BeforeGroupMove + "\",false],");
			w("[\"" + rp.ClientSideEvents.AfterGroupMove + "\",false],");
			w("[\"" + rp.ClientSideEvents.GroupDrag + "\",false],");
			
			w("[\"" + rp.ClientSideEvents.HeaderClick + "\",false],");
			w("[\"" + rp.ClientSideEvents.HeaderDoubleClick + "\",false]");
			wl("];");
		}

		/// <summary>
		/// Render the groups collection
		/// </summary>
		protected override void RenderGroups()
		{
			writeCSS();

			ShowTrial();

			// When the server listbar is disabled, the bare disabled attribute is added to the
			// outer table.
			string disabled = rp.serverListbar.Enabled ? "" : "disabled";
			// The hidden field's name and id are the UniqueID plus "_hidden", so its value posts
			// back under that key.
			iw("<input type=\"hidden\" name=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" id=\"" + rp.UltraWebListbar.UniqueID + "_hidden\" />");
			iw("<table cellpadding=0 cellspacing=0 " + disabled + " ");
			if ( rp.UltraWebListbar.ToolTip != null && rp.UltraWebListbar.ToolTip.Length > 0 )
				w("title=\"" + HttpUtility.HtmlEncode(rp.UltraWebListbar.ToolTip) + "\" "); 
			if ( rp.UltraWebListbar.CssClass != null && rp.UltraWebListbar.CssClass.Length > 0 )
				w(" class=\"" + rp.UltraWebListbar.CssClass + "\" "); 
			w("width=\"" + rp.serverListbar.Width + "\" "); 
			w("id=\"" + rp.serverListbar.ID + "\" ");
			// Opens the style attribute with the resolved styles, appends each Attributes.CssStyle
			// entry as key:value;, and closes the attribute in the wl call that follows.
			w("style=\"" + this.writeStyles(rp.Style, ""));

			// This will write the only style attribute collection value
			if ( this.rp.UltraWebListbar.Attributes.CssStyle != null )
			{
				foreach (string key in this.rp.UltraWebListbar.Attributes.CssStyle.Keys)
				{
					w(key + ":" + this.rp.UltraWebListbar.Attributes.CssStyle[key] + ";");
				}
			}

			

			wl("\" >" );
			indent();

			iwl("<tr style=\"width:100%;height:100%;\">"); 
			indent();
		
			// The left cell takes the bar width, while the remaining width holds the iframe cell
			// written further down.
			Unit barWidth = rp.UltraWebListbar.BarWidth;
		
			iwl("<td Cellpadding=0 CellSpacing=0 width='" + barWidth + "' height='100%'>");		
			indent();

			Infragistics.WebUI.Shared.Style groupStyle = new Infragistics.WebUI.Shared.Style();
			iwl("<table style='width:100%;height:100%;' cellpadding=0 cellspacing=0>"); 
			indent();
			iwl("<tr style=\"width:100%;height:100%\">");
			indent();
			iwl("<td style=\"width:100%;height:100%\">");
			indent();
			iwl("<table border=\"0\" width=\"100%\" height=\"100%\" cellspacing=0 cellpadding=0>"); 
			indent();
			iwl("<tr valign=\"top\">");
			indent();
			iwl("<td style=\"width:100%;\" valign=\"top\">");
			indent();
			iwl("<table border=\"0\" style=\"width:100%\" cellpadding=0 cellspacing=0 onselectstart='javascript:{return false;}'>");
			indent();

			// First pass: each group is rendered in the "top" position, where RenderGroup makes
			// visible only the groups at or before the selected index.
			for ( int i = 0; i < rp.Groups.Count; i++ )
				RenderGroup("top", rp.Groups[i]);				
			
			outdent();
			iwl("</table>"); 
			outdent();
			iwl("</td>");
			outdent();
			iwl("</tr>");
			
			if ( ( rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode ) && rp.Groups.Count <= 0 )
				iwl("<div style='font-size:10' align='center'>Infragistics <br> UltraWebListbar</div>");

			iwl("<tr valign=\"top\" >");
			indent();

			// The item area's height comes from the selected group's GroupStyle.Height, or from
			// DefaultGroupStyle.Height when that is empty.
			Unit top = rp.Groups[rp.SelectedGroup] != null ? rp.UltraWebListbar.Groups[rp.UltraWebListbar.SelectedGroup].GroupStyle.Height : Unit.Empty;
			if ( top == Unit.Empty )
				top = rp.UltraWebListbar.DefaultGroupStyle.Height;
			iwl("<td height=\"" + top.ToString() + "\">");
			indent();
			iwl("<table style=\"height:100%; width:100%\" cellspacing=0 cellpadding=0>"); 
			indent();
			iwl("<tr style=\"height:100%\" valign=\"top\">");
			indent();
			iwl("<td style=\"height:100%\" >");
			indent();
			
			// The class starts as the resolved group class name and is replaced by the style's own
			// CssClass when it has one.
			string groupClass = this.ResolveGroupStyleClassName(rp.Groups[rp.SelectedGroup]);
			groupStyle = this.ResolveGroupStyle(rp.Groups[rp.SelectedGroup]);
			if (HasCssClass(groupStyle))
				groupClass = groupStyle.CssClass;
			iw("<table id='" + LBarID + "_Items' " + (groupClass != null && groupClass.Length > 0 ? "class=" + groupClass : "") );
			w(" style=\"");
			// Full inline styles are written only when the group style carries a CSS class or the
			// control is in design mode; otherwise the table gets only 100% height and width.
			if (HasCssClass(groupStyle) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) )
			{
				w(this.writeStyles(groupStyle,"") + ";");					
			}

			w("height:100%;");
			w("width:100%;");
			w("\" cellspacing=0 cellpadding=0>\n");
			indent();
			
			iwl("<tr style=\"height:100%\" valign=\"top\">");
			indent();
			iwl("<td style=\"height:100%\">");
			indent();
			iwl("<table style=\"height:100%; width:100%\" cellspacing=0 cellpadding=0><tr valign=\"top\" style=\"height:100%;\">");
			indent();
			iwl("<td style=\"height:100%\">");
			indent();

			// Every group's item container is written, not only the selected one. RenderItems
			// hides all but the selected group, so the client can switch groups by toggling
			// display.
			for ( int i = 0 ; i<rp.Groups.Count; i++ )
				RenderItems(rp.Groups[i]);

			outdent();
			iwl("</td>");
			outdent();
			iwl("</tr>");
			outdent();
			iwl("</table>"); 
			outdent();
			iwl("</td>");
			outdent();
			iwl("</tr>");
			outdent();
			iwl("</table>"); 
			outdent();
			iwl("</td>");
			outdent();
			iwl("</tr>");

			// The bottom button row is hidden when there are no groups or when the selected group
			// is the last one. With 4 groups and group 3 selected, 3+1 equals 4, so the row is
			// hidden; with group 1 selected, it shows.
			string bottomVis = "none";
			if ( rp.Groups.Count > 0 )
				bottomVis = rp.serverListbar.SelectedGroup+1 == rp.Groups.Count ? "none" : "''";
			iwl("<tr id=\"" + LBarID + "_BotGroup\" style=\"display:" + bottomVis + "\" valign=\"bottom\">");
			indent();
			iwl("<td style=\"width:100%\" valign=\"bottom\">");
			indent();
			iwl("<table border=\"0\" style=\"width:100%;\" cellpadding=0 cellspacing=0 onselectstart='javascript:{return false;}'>");
			indent();
			// Second pass in the "bottom" position, where RenderGroup shows only the groups after
			// the selected one. Across both passes, each group's button is visible exactly once.
			for ( int i = 0; i < rp.Groups.Count; i++ )
				RenderGroup("bottom", rp.Groups[i]);				

			iwl("</table>"); 
			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>"); 
			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl("</table>"); 
			outdent();
			iwl("");


			// The iframe cell is written only when the bar width is not 100%, since a full-width
			// bar leaves no room for content beside it.
			if ( this.rp.BarWidth != new Unit("100%") )
			{
				iwl("<td valign=top style=\"width:100%;height:" + rp.UltraWebListbar.Height + ";\">");
				indent();

				// The iframe starts at the selected item's TargetUrl only when that item targets
				// the default frame; otherwise src stays empty. The URL is HTML-encoded for the
				// attribute.
				string frameSource = "";
				if ( rp.SelectedItem != null )
				{
					string targetframe = rp.SelectedItem.TargetFrame;
					if (targetframe == null || targetframe.Length <= 0 || targetframe == "default")
						frameSource = rp.UltraWebListbar.SelectedItem.TargetUrl;
				}

				iwl("<iframe id=\"" + LBarID + "_InnerFrame\" src=\"" + HttpUtility.HtmlEncode(frameSource) + "\" width=\"100%\" height=\"100%\"></IFRAME>");

				outdent();
				iwl("</td>");
			}

			iwl("</td>");	
			outdent();
			iwl("</table>");	
			writeAttributes();
		}

		internal void writeAttributes()
		{
		}

		/// <summary>
		/// Render the current group's button
		/// </summary>
		/// <param name="pos">Whether this group button is above or below the expanded items container</param>
		/// <param name="group">The group to be rendered</param>
		protected override void RenderGroup(string pos, Infragistics.WebUI.UltraWebListbar.Group group)
		{
			// Visibility depends on position and index: "top" shows groups at or before the
			// selected index, and "bottom" shows groups after it. With 3 groups and group 1
			// selected, the top pass shows 0 and 1 and the bottom pass shows 2.
			int groupIndex = rp.Groups.index(group);

			string displayVisibility = "display: none;";

			if ( groupIndex <= rp.UltraWebListbar.SelectedGroup )
			{
				if ( pos == "top" )
					displayVisibility = "display: \"\";";
			}
			else if ( pos == "bottom" )
				displayVisibility = "display: \"\";";

			
			
			Infragistics.WebUI.Shared.Style buttonStyle;
			string className="";

			indent();

			// The selected group gets its Selected button style and every other group gets
			// Default. A CssClass on the resolved style overrides the resolved class name.
			if ( rp.UltraWebListbar.SelectedGroup != groupIndex )
			{
				buttonStyle = this.ResolveGroupButtonStyle(group, StyleType.Default);
				className = this.ResolveGroupButtonStyleClassName(groupIndex, StyleType.Default);
				if (HasCssClass(buttonStyle))
					className = buttonStyle.CssClass;
			}
			else
			{
				buttonStyle = this.ResolveGroupButtonStyle(group, StyleType.Selected);
				className = this.ResolveGroupButtonStyleClassName(groupIndex, StyleType.Selected);
				if (HasCssClass(buttonStyle))
					className = buttonStyle.CssClass;
			}


			// The position in the IDs ("_top_tr", "_bottom_tr") separates the two copies of each
			// button, and the click handler receives the row element.
			iwl("<tr " + ( group.Enabled == true ? "" : "disabled" ) + " style='" + displayVisibility + "' id=\"" + LBarID + "_" + group.ID + "_" + pos + "_tr\"");
			iwl(" onClick='javascript:iglbar_groupButtonClicked(event,this)'>");
			iwl("<td id=\"" + LBarID + "_" + group.ID + "_" + pos + "\"");

			// Full styles are written in design mode or when the style has a CSS class; otherwise
			// only the button height and 100% width are written inline.
			if ( (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode) || HasCssClass(buttonStyle) ) 
				iwl(" style=\"" + this.writeStyles(buttonStyle,"") + "\"");
			else 
				iwl("style=\"height:" + buttonStyle.Height + ";width:100%;\"");


			iwl(" class=" + className + " onmouseover='javascript:iglbar_groupButtonMouseOver(event,this)'");
			iwl(" onmouseout='javascript:iglbar_groupButtonMouseOut(event,this)' align=" + group.TextAlign + ">");			
			iwl("<div id=\"" + LBarID + "_" + group.ID + "_text_"+pos + "\" " + (rp.UltraWebListbar.NoWrap ? "nowrap" : "") + ">");
			// Group text is HTML-encoded here because it lands in markup, whereas the script
			// arrays use JsString.
			iwl(HttpUtility.HtmlEncode(group.Text));
			iwl("</div>");			
			iwl("");			
			outdent();

		}

		/// <summary>
		/// Render the current groups items
		/// </summary>
		/// <param name="group">The group, which contains the items</param>
		protected override void RenderItems( Infragistics.WebUI.UltraWebListbar.Group group)
		{
			// Each group's container div has the ID LBarID_Items_index and is shown only for the
			// selected group.
			Items items = group.Items;
			int groupIndex = rp.Groups.index(group);

			string displayVisibility = "display:none;";
			if ( rp.UltraWebListbar.SelectedGroup == groupIndex )
				displayVisibility = "display: \"\";";
						
			iw("<div " + ( group.Enabled == true ? "" : "disabled" ) + " style='overflow:auto;width:100%;height:100%;" + displayVisibility + "' id=\"" + LBarID + "_Items_" + rp.Groups.index(group) + "\" ");
			// A group with a template renders its template control into the writer. In design mode
			// with a UserControlUrl set, a placeholder box naming the URL is drawn instead. Groups
			// without a template list their items through RenderItem, and only those block text
			// selection.
			if ( group.Template != null && group.templateGroup != null )
			{
				w(">");
				if ( group.UserControlUrl != null && group.UserControlUrl.Length > 0 && rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode )
					iwl("<div style=\"height:100%;width:100%;background-color:" + System.Drawing.ColorTranslator.ToHtml(System.Drawing.SystemColors.Control)  + ";borderstyle:outset;borderwidth:2px;font-size:xxsmall;\">UserControl - " + group.UserControlUrl + "</div>");
				else				
					group.templateGroup.RenderControl(o);
			}
			else
			{
				w(" onselectstart='javascript:{return false;}'>");

				for (int i=0; i<items.Count; i++)
				{
					RenderItem(groupIndex, items[i]);
				}
			}
			iwl("</div>");
		}	
	}
}
