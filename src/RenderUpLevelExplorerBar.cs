/*
 * Renders an explorer-style listbar as HTML, along with inline JavaScript that rebuilds the same
 * structure on the client. RenderGroups writes a hidden outer div and calls RenderGroup for each
 * group in VisibleIndex order. RenderGroup writes the header table and then calls RenderItems for
 * the body row. RenderPostJavaScript emits the props, groups and event arrays, describing each
 * group, header style and item by the element ids that the HTML uses. RenderGroup and RenderItems
 * share the colspan field, so the items cell spans every header cell. Netscape 6 is special-cased:
 * group moving, the expand effect and the header corner cells are dropped for it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Text;

namespace Infragistics.WebUI.UltraWebListbar
{
	public class RenderUpLevelExplorerBar : LbarRendererBase
	{
		/// <summary>
		/// Number of cells in the current group's header row. RenderGroup resets it to 1 for the
		/// header cell and adds one for each corner-image cell it writes; RenderItems reads it
		/// afterwards.
		/// </summary>
		private int colspan = 1;

		public RenderUpLevelExplorerBar( RenderProps props ):
			base( props )
		{
		}

		public override void RenderGeneralJavaScript( System.Web.UI.Page page )
		{
			// ASP.NET ignores a client script block whose key is already registered on the page,
			// so several listbars on one page emit each of these script tags only once.
			page.RegisterClientScriptBlock( "IGCSOM"
				,"<script language=\"javascript\" src=\"" + rp.JavaScriptFileNameCommon + "\"></script>"
				);

			StringBuilder sb = new StringBuilder();
			sb.Append( "<script Language=\"javascript\" src=\"" );
			sb.Append( rp.JavaScriptFileName + "\">" );
			sb.Append( "</script>\r\n" );
			page.RegisterClientScriptBlock( "IGListbarJS"
				, sb.ToString()
				);
		}		
		
		public override void RenderSpecificJavaScript()
		{		
			// The same UniqueID variable is also written by RenderPostJavaScript.
			iw( "<script Language=\"javascript\">" + newLine );	
			iw( "\tvar " + this.rp.UltraWebListbar.ID + "UniqueID = \"" + this.rp.UltraWebListbar.UniqueID + "\";" + newLine );
			iw( "</script>" + newLine );

			StringBuilder sb = new StringBuilder();
			// The auto-scroll script and ig_initScroll are emitted only for AutoScroll;
			// RenderPostJavaScript hooks ig_initScroll to window.onscroll under the same
			// condition. Otherwise sb stays empty.
			if( this.rp.KeepInView == KeepInView.AutoScroll )
			{
				sb.Append( "<script Language=\"javascript\" src=\"" + this.JavaScriptDirectory + "ig_weblistbarASC.js" + "\">\r\n"	);
				sb.Append( "</script>\r\n" );
				sb.Append( "<script Language=\"javascript\">\r\n" );
				sb.Append( "function ig_initScroll(){iglbar_autoScroll(ig.getElementById(\"" + this.LBarID + "\"));}" );
				sb.Append( "</script>\r\n" );
			}
			wl( sb.ToString() );
		}


		public override void RenderPostJavaScript()
		{
			iw( "<script Language=\"javascript\"> <!--" + newLine );			
			indent();
			iw( "var " + this.rp.UltraWebListbar.ID + "UniqueID = \"" + this.rp.UltraWebListbar.UniqueID + "\";" + newLine );
			// The three arrays are named with the LBarID prefix, the same id passed to
			// iglbar_getListbarById below, and they are written before that call.
			RenderListbarPropsArray();
			RenderGroupsArray();
			RenderEventArray();
			
			iwl( "var " + this.LBarID + "_obj=null;" );
			iwl( this.LBarID + "_obj=iglbar_getListbarById(\"" + this.LBarID + "\");" );
			outdent();

			//Add some js to ensure floating behaviors
			if( this.rp.AllowGroupMoving == AllowGroupMoving.GroupSwapping )
			{
				// This is false only when the browser is "Netscape" and the version is exactly 6;
				// for example, Netscape 7 or any other browser passes. The same test guards the
				// moving flag in the props array and the onmousedown handler in RenderGroup.
				if( this.rp.Browser != "Netscape" || this.rp.BrowserVersion != 6 )
					iwl( "document.onmousemove=iglbar_MoveGroup;" );
			}

			if( this.rp.KeepInView == KeepInView.AutoScroll )
				iwl( "window.onscroll=ig_initScroll;" );

			iw( "--> " + newLine + "</script>" + newLine );
		}

		/// <summary>
		/// Writes eight positional values: the width as a string, the selected group index, the
		/// selected item's index within that group, the view type, enabled, the group-moving flag
		/// as 1 or 0, the header click action, and the expand effect. Enums are written as their
		/// integer values.
		/// </summary>
		private void RenderListbarPropsArray()
		{
			//Render the Listbar props (required)
			iw( LBarID + "_propsArray=[" );
			w( "\"" + rp.BarWidth + "\"," ); //width
			w( rp.SelectedGroup +"," );//currently selected group
			w( rp.Groups[rp.SelectedGroup].Items.index(rp.SelectedItem) + "," );//currently selected item
			w( ((int)rp.ViewType).ToString() + "," );//view type
			w( (rp.UltraWebListbar.Enabled ? "true":"false") + "," );//enabled
			w( ((rp.AllowGroupMoving == AllowGroupMoving.GroupSwapping && (rp.Browser != "Netscape" || rp.BrowserVersion != 6) ) ? "1" : "0")  + "," );//allow_group_moving
			w( ((int)rp.HeaderClickAction).ToString() + "," );//click_action_global
			// Netscape 6 always receives ExpandEffect.None, whatever GroupExpandEffect is set to.
			w( (rp.Browser != "Netscape" || rp.BrowserVersion != 6 ? ((int)rp.GroupExpandEffect).ToString() : ((int)ExpandEffect.None).ToString()) );//group_expand_effect
			wl( "];" );
		}

		private void RenderGroupsArray()
		{
			//Render the Groups (required)
			iw( LBarID + "_groupsArray=[" );
			
			// A comma is written after every entry except the last; with three groups, commas
			// follow entries 0 and 1. With no groups the result is an empty array.
			for( int i=0; i<rp.groups.Count; i++ )
			{
				RenderGroupProps( rp.Groups[i] );
				
				if( i < ( rp.Groups.Count - 1 ) )
					w(",");
			}

			wl( "];" );
		}

		private void RenderGroupProps( Group g )
		{
			// Argument order is positional: element id, text, key, enabled, style class, header
			// object, item icon style, item selection style, expanded, target URL, target frame,
			// and the items array.
			w( "new iglbar_ExplorerBarGroup(" );
			// The group's element id uses group.ID, which matches the ids RenderGroup gives the
			// header row.
			w( "\"" + LBarID + "_" + g.ID + "\"," );
			//specific properties
			w( "\"" + EscapeJsString( g.Text ) + "\"," );
			w( "\"" + EscapeJsString( g.Key ) + "\"," );
			w( (g.Enabled ? "true":"false") + "," );
			w( "\"" + ResolveGroupStyleClassName(g) + "\"," );

			//RenderHeader - part of the Group's rendering - a new iglbar_Header object must accompany every Group
			RenderHeader( g );
			w( "," );
			w( ((int)g.ResolveItemIconStyle()) + "," );
			w( ((int)g.ResolveItemSelectionStyle()) + "," );
			w( (g.Expanded ? "true":"false") + "," );
			w( "\"" + EscapeJsString( g.TargetUrl ) + "\"," );
			w( "\"" + EscapeJsString( g.TargetFrame ) + "\"," );
			//Items Array in Group
			RenderItemsArray( g.Items );

			// Each group's constructor call ends its own output line.
			wl( ")" );
		}

		private void RenderHeader( Group group )
		{
			// Three header styles are written, in the order Expanded, Collapsed, Hover. They are
			// followed by the ids of the expand indicator, header image and the left and right
			// corner images, which are the same ids RenderGroup assigns to those elements.
			w( "new iglbar_Header(" );
			//3 iglbar_HeaderStyle objects
			RenderHeaderAppearance( group, StyleType.Expanded );	w( "," );
			RenderHeaderAppearance( group, StyleType.Collapsed );	w( "," );
			RenderHeaderAppearance( group, StyleType.Hover );	
			w( ",\"" + LBarID + "_" + group.ID + "_xpandImage\"," );
			w( "\"" + LBarID + "_" + group.ID + "_image\"," );
			w( "\"" + LBarID + "_" + group.ID + "_leftImage\"," );
			w( "\"" + LBarID + "_" + group.ID + "_rightImage\")" );
		}

		private void RenderHeaderAppearance( Group group, StyleType type )
		{
			// Each header style carries, for the given StyleType: class name, expansion indicator,
			// header image, left corner image and right corner image.
			w( "new iglbar_HeaderStyle(" );
			w( "\"" + ResolveHeaderStyleClassName( group, type ) + "\"," );
			w( "\"" + ResolveHeaderExpansionIndicator(group, type ) + "\"," );
			w( "\"" + ResolveHeaderImage( group, type ) + "\"," );
			w( "\"" + ResolveHeaderLeftCornerImage( group, type ) + "\"," );
			w( "\"" + ResolveHeaderRightCornerImage( group, type ) + "\")" );
		}

		private void RenderItemsArray( Items items )
		{
			w( "[" );

			for( int i=0; i<items.Count; i++ )
			{
				RenderItemProps( items[i] );

				if( i < ( items.Count - 1 ) )
					w(",");
			}

			w( "]" );
		}

		private void RenderItemProps( Item item )
		{
			w( "new iglbar_Item(" );	
			// Unlike groups, an item's id uses its group's position in the collection rather than
			// group.ID. For example, item ID "x" in the group at index 1 becomes LBarID + "_1_x".
			w( "\"" + LBarID + "_" + item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup) + "_" + item.ID + "\"," );
			w( "\"" + EscapeJsString( item.Text ) + "\"," );
			w( "\"" + EscapeJsString( item.Key ) + "\"," );
			// Three class names are resolved per item, for Default, Hover and Selected, each
			// located by group index and item index.
			w( "\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),
				item.ownerItems.index(item),
				StyleType.Default) + "\"," );
			w( "\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),
				item.ownerItems.index(item),StyleType.Hover) + "\"," );
			w( "\"" + ResolveItemStyleClassName(item.ownerItems.ownerGroup.ownerGroups.index(item.ownerItems.ownerGroup),
				item.ownerItems.index(item),StyleType.Selected) + "\"," );
			w( "\"" + EscapeJsString( item.TargetUrl ) + "\"," );
			w( "\"" + EscapeJsString( item.TargetFrame ) + "\"," );
			// Image paths go through getRelativePath and are not passed through EscapeJsString.
			w( "\"" + getRelativePath(item.Image) + "\"," );
			w( "\"" + getRelativePath(item.SelectedImage) + "\"," );
			w( (item.Enabled) ? "true" : "false" );
			w( ")" );
		}

		private static string EscapeJsString( string s )
		{
			// A null value is returned as null; C# concatenation then turns it into an empty
			// string between the quotes.
			if( s == null )
				return s;
			// Makes text safe to place inside a quoted JavaScript string: backslashes, both quote
			// kinds and CR/LF get backslash escapes. Angle brackets become \x3C and \x3E so the
			// text cannot close the surrounding script element; for example, a"</b> becomes
			// a\"\x3C/b\x3E.
			StringBuilder sb = new StringBuilder( s.Length );
			foreach( char c in s )
			{
				switch( c )
				{
					case '\\': sb.Append( "\\\\" ); break;
					case '"': sb.Append( "\\\"" ); break;
					case '\'': sb.Append( "\\'" ); break;
					case '\r': sb.Append( "\\r" ); break;
					case '\n': sb.Append( "\\n" ); break;
					case '<': sb.Append( "\\x3C" ); break;
					case '>': sb.Append( "\\x3E" ); break;
					default: sb.Append( c ); break;
				}
			}
			return sb.ToString();
		}

		private void RenderEventArray()
		{
			// Sixteen [handler, postback] pairs read by position. Only the four After* group and
			// item events take their postback flag from the control; every other event is written
			// as false.
			iwl( LBarID + "_eventArray=[" );
			w( "[\"" + rp.ClientSideEvents.AfterGroupSelected + "\"," + (rp.UltraWebListbar.PostBackGroup? "true":"false") + "]," );
			w( "[\"" + rp.ClientSideEvents.AfterGroupCollapsed + "\"," + (this.rp.UltraWebListbar.PostBackGroupCollapsed? "true":"false") + "]," );
			w( "[\"" + rp.ClientSideEvents.AfterGroupExpanded + "\"," + (this.rp.UltraWebListbar.PostBackGroupExpanded? "true":"false") + "]," );
			w( "[\"" + rp.ClientSideEvents.AfterItemSelected + "\"," + ( this.rp.UltraWebListbar.PostBackItem ? "true":"false") + "]," );
			w( "[\"" + rp.ClientSideEvents.BeforeGroupSelected + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.BeforeGroupCollapsed + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.BeforeGroupExpanded + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.BeforeItemSelected + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.InitializeListbar + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.MouseOver + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.MouseOut + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.BeforeGroupMove + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.AfterGroupMove + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.GroupDrag + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.HeaderClick + "\",false]," );
			w( "[\"" + rp.ClientSideEvents.HeaderDoubleClick + "\",false]" );
			wl( "];" );
		}
		#region Rendering
		protected override void RenderGroups()
		{
			// A disabled server listbar gets a bare disabled attribute on the outer div.
			string strDisabled = rp.serverListbar.Enabled ? "" : "disabled";
			writeCSS();

			ShowTrial();

			//render hidden input for client control persistence (not viewstate)
			iwl( "<input type=\"hidden\" name=\"" + this.rp.UltraWebListbar.UniqueID + "_hidden\"" +
				" id=\"" + this.rp.UltraWebListbar.UniqueID + "_hidden\"" +
				" />"
				);

			// onselectstart calls iglbar_killEvent on the outer div.
			iw( "<div " + strDisabled + " onselectstart='javascript:iglbar_killEvent(event)' " );
			if( this.rp.UltraWebListbar.ToolTip != null && this.rp.UltraWebListbar.ToolTip.Length > 0 )
				w( "title=\""+HttpUtility.HtmlAttributeEncode( this.rp.UltraWebListbar.ToolTip )+"\" " );
			if( this.rp.UltraWebListbar.CssClass != null && this.rp.UltraWebListbar.CssClass.Length > 0 )
				w( " class=\"" + this.rp.UltraWebListbar.CssClass + "\" " );

			w( "width=\"" + rp.serverListbar.Width + "\" "
				+ "id=\"" + rp.serverListbar.ID + "\" "
				+ "style=\"" + writeStyles( rp.Style, "" ) );

			// Outside the designer, meaning no Site or DesignMode false, the outer div starts with
			// display:none; in the designer it stays visible.
			if( this.rp.UltraWebListbar.Site == null || this.rp.UltraWebListbar.Site.DesignMode == false )
				w( "display:none;" );

			// Inline CSS from the control's Attributes is appended inside the same style
			// attribute, after the styles from writeStyles.
			if( this.rp.UltraWebListbar.Attributes.CssStyle != null )
			{
				foreach( string key in this.rp.UltraWebListbar.Attributes.CssStyle.Keys )
					w( key + ":" + this.rp.UltraWebListbar.Attributes.CssStyle[key] + ";" );
			}

			wl( "\" >" );

			// A full-size table and cell wrap the groups; the file's own comment ties this to
			// Safari.
			iw( "<table width=\"100%\" height=\"100%\" style=\"width:100%;height:100%;\" cellpadding=\"0\" cellspacing=\"0\" border=\"0\">" );
			indent();
			//Table for browser independency - Safari requires this!
			iwl( "<tr style=\"height:100%;width:100%\" width=\"100%\">" );
			indent();
			iwl( "<td valign=\"top\" width=\"100%\" style=\"width:100%;height:100%\" >" );
			indent();

			// Groups are placed in the array slot given by their VisibleIndex, so render order
			// follows VisibleIndex and not collection order. For example, A with index 1 and B
			// with index 0 renders B first. Each VisibleIndex must be distinct and within 0 to
			// Count-1.
			Group[] sortedGroups = new Group[(uint)this.rp.Groups.Count];

			//sort the collection by the VisibleIndex property
			for( int i=0;i<this.rp.Groups.Count;i++ )
			{
				sortedGroups[ this.rp.Groups[i].VisibleIndex ] = this.rp.Groups[i];
			}

			foreach( Group g in sortedGroups )
				RenderGroup( "",g );

			outdent();
			iwl("");
			outdent();
			iwl("");
			outdent();
			iwl( "</table>" );

			iwl( "</div>" );
		}

		protected override void RenderGroup( string pos, Group group )
		{
			// The field is shared across groups, so it is reset here before the corner cells are
			// counted again.
			colspan = 1;
			rp.groups.index( group );

			iw( "<table id=\"" + LBarID + "_"+ group.ID + "_group\" " 
				+ ((group.ToolTip != null && group.ToolTip.Length > 0)? "title=\"" + HttpUtility.HtmlAttributeEncode( group.ToolTip ) + "\" ":" ")
				+ ((group.Enabled == false)? "disabled":"" ) + " " );

			// Text selection is blocked in the header only for groups that are not template
			// groups.
			if( group.Template == null || group.templateGroup == null )
				w( "onselectstart='javascript:{return false;}' " );

			wl( " style=\" " + "margin-bottom:" 
				+ rp.GroupSpacing
				+ ";width:100%;\""
				+ " cellpadding=\"0\" cellspacing=\"0\" border=\"0\" >" );

			

			indent();
			// A height style is written on the header row only when the resolved header style has
			// a non-empty Height.
			iw( "<tr id=\"" + LBarID + "_" + group.ID + "\"" 
				+ ((ResolveGroupHeaderStyle (group) .Height.IsEmpty) ? "" : (" style=\"height:" + ResolveGroupHeaderStyle (group).Height.ToString() + ";\""))
				+ " width=\"100%\""
				);

			// Mouse-down pickup for group swapping is wired only with GroupSwapping and a browser
			// other than Netscape 6, matching the flag written in the props array.
			if( rp.AllowGroupMoving == AllowGroupMoving.GroupSwapping )
			{
				if ( rp.Browser != "Netscape" || rp.BrowserVersion != 6 )
					w(" onmousedown=\"javascript:iglbar_pickupGroup(event,this)\" " );
			}

			wl( ">" );
			indent();

			//Header Left Column
			string imageFile;
			// Each corner cell rendered adds one to colspan; with both corner images present, the
			// items cell gets a colspan of 3.
			imageFile = ResolveHeaderLeftCornerImage( group );
			//This view will not work in Netscape 6, the cells must be directly sibling elements
			if( imageFile != null && imageFile.Length > 0 )
			{
				if( rp.Browser != "Netscape" || rp.BrowserVersion != 6 )
				{
					colspan++;
					iwl("<td style=\"height:100%\">");
					indent();
					iwl("<img width=\"5px\" height=\"100%\" vspace=\"0\" hspace=\"0\" border=\"0\" src=\"" + imageFile + "\" id=\"" + LBarID + "_" + group.ID + "_leftImage\" />");
					outdent();
					iwl("");
				}
			}

			//Header
			iwl("<td width=\"100%\" >");
			indent();
			iw( "<table cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" border=\"0\" id=\"" + LBarID + "_" + group.ID + "_header\" " );
			// Inline header styles are written in the designer or when HasCssClass returns true
			// for the resolved header style.
			if( ( rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode == true ) || this.HasCssClass( ResolveGroupHeaderStyle( group ) ) )
				w( " style=\"" + writeStyles( ResolveGroupHeaderStyle( group ) ,"") + "\"" );

			w( " onmouseover='javascript:iglbar_groupHeaderMouseOver(event,this)' ondblclick='javascript:iglbar_headerDoubleClick(event,this)' onclick='javascript:iglbar_headerClick(event,this)' onmouseout='javascript:iglbar_groupHeaderMouseOut(event,this)'" );
				
			wl( " class=" + ResolveHeaderStyleClassName( group ) + " >" );
			indent();

			iwl( "<tr width=\"100%\" style=\"height:" + ResolveGroupHeaderStyle (group).Height + ";\">" );
			indent();

			// The header image sits in an absolutely positioned div. Netscape gets no bottom/left
			// offsets and instead shifts the image up with a relative top of -10.
			imageFile = ResolveHeaderImage( group );
			if( imageFile != null && imageFile.Length > 0 )
			{
				iwl( "<td valign=\"top\" align=\"left\" style=\"position:relative;\">" );
				
				indent();
				iwl( "<div style=\"position:absolute;" + ( rp.Browser == "Netscape" ? "" : "bottom:0;left:0;" ) + "\" id=\"" + LBarID + "_" + group.ID + "_imagediv\">"
					+ "<img align=absbottom "
					+ ( rp.Browser == "Netscape" ? "style=\"position:relative;top:-10;\"" : "" )
					+ " id=\"" + LBarID + "_" + group.ID + "_image\""
					+ " src=\"" + imageFile + "\" />" 
					+ "</div>"
					);
				outdent();
				iwl( "" );
			}
			
			iwl( "<td valign=\"middle\" align=\"" + group.TextAlign + "\" width=\"100%\" id=\"" + LBarID + "_" + group.ID + "_text\">" );
			indent();
			// Group text is HTML-encoded in the markup, while the JavaScript array carries it
			// through EscapeJsString instead.
			iwl( HttpUtility.HtmlEncode( group.Text ) );
			outdent();
			iwl( "" );
			
			iwl( "<td valign=\"top\" align=\"right\">" );
			indent();
			// The expand indicator toggles the group on click and passes mousedown to
			// iglbar_killEvent, so pressing it does not reach the row's group-pickup handler.
			iwl( "<img align=\"absmiddle\" onmousedown='javascript:{return iglbar_killEvent(event);}' "
				+ "onclick='javascript:iglbar_toggleGroup(event,this)' "
				+ "src=\"" + ResolveHeaderExpansionIndicator( group ) + "\""
				+ " id=\"" + LBarID + "_" + group.ID + "_xpandImage\" />" );

			outdent();
			iwl( "" );
			
			outdent();
			iwl( "" );
			outdent();
			iwl( "</table>" );
			outdent();
			iwl( "" );

			//Header Right Column
			imageFile = ResolveHeaderRightCornerImage( group );
			//This view will not work in Netscape 6, the cells must be directly sibling elements
			if( imageFile != null && imageFile.Length > 0 )
			{
				// This is the same Netscape 6 rule as for the left corner; skipping the cell also
				// leaves colspan unchanged.
				if( rp.Browser != "Netscape" || rp.BrowserVersion != 6 )
				{
					colspan++;
					iwl("<td style=\"height:100%;\">");
					indent();
					iwl("<img height=\"100%\" width=\"5px\" src=\"" + imageFile + "\" id=\"" + LBarID + "_" + group.ID + "_rightImage\" />");
					outdent();
					iwl("");
				}
			}

			iwl( "" );

			outdent();


			//Items
			RenderItems( group );

			iwl( "</table>" );
			
		}

		protected override void RenderItems( Group group )
		{
			Items items = group.Items;
			// This is computed once and passed to every RenderItem call below.
			int parentIndex = rp.Groups.index( group );

			string display = "display:none;";
			if( group.Expanded == true )
				display = "display:'';";

			// The row's display style follows group.Expanded. Its id ends in _items, and its cell
			// spans colspan columns, which is the header cell plus any corner-image cells
			// RenderGroup counted.
			iwl( "<tr style=\"" + display + "\" id=\"" + LBarID + "_" + group.ID + "_items\" >" );
			indent();

			//additional columns will exist for the left or right corner images
			iwl( "<td colspan=\"" + colspan + "\" "
				 + "class=\"" + ResolveGroupStyleClassName( group ) + "\" "
				 + ( ( rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode == true ) || this.HasCssClass( ResolveGroupStyle( group ) )
				 ? "style=\"" + this.writeStyles( ResolveGroupStyle( group ) ,"") + "\"" : "" )
				 + " >" );

			indent();
			iwl( "<div style=\"width:100%;height:100%;\">" );

			//UserControl
			if( group.UserControlUrl != null && 
				group.UserControlUrl.Length > 0 && 
				rp.UltraWebListbar.Site != null && 
				rp.UltraWebListbar.Site.DesignMode == true )
			{
				// In the designer only, a group with a UserControlUrl shows a placeholder box with
				// the URL in the system control colour. At run time such a group falls through to
				// the template or item branches.
				iwl( "<div style=\"height:100%;width:100%;background-color:" 
					+ System.Drawing.ColorTranslator.ToHtml( System.Drawing.SystemColors.Control ) 
					+ ";font-size:8pt;padding:4px;border-style:outset;border-width:1px;\"><b>UserControl</b> - " 
					+ group.UserControlUrl 
					+ "</div>" );
			}
			else if( group.Template != null && group.templateGroup != null )
			{
				// A template group's content is rendered through its templateGroup control into
				// the writer o, and its item list is not written.
				group.templateGroup.RenderControl( o );
			}
			else
			{
				// Items are written in collection order; unlike groups, they are not re-sorted.
				for(int i=0;i<items.Count;i++)
				{
					RenderItem( parentIndex, items[i] );
				}
			}
			
			outdent();
			iwl( "</div>" );
			iwl( "" );

			outdent();
			iwl( "" );
		}
		#endregion 
	}
}
