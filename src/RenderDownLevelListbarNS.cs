namespace Infragistics.WebUI.UltraWebListbar 
{
	using System;
	using System.Text;
	using System.Drawing;
	using System.Web;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using System.Web.UI.HtmlControls;
	using Infragistics.WebUI.Shared;
	
	/// <summary>
	/// Rendering for down-level clients.
	/// </summary>
	public class RenderDownLevelListbarNS : LbarRendererBase
	{
		/// <summary>
		/// Creates a new instance of the RenderDownLevelListbarNS class.
		/// </summary>
		public RenderDownLevelListbarNS( RenderProps props )
			: base( props )
		{}

		/// <summary>
		/// Outputs the general client-side JavaScript.
		/// </summary>
		public override void RenderGeneralJavaScript( System.Web.UI.Page page )	
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(" ");
			sb.Append( newLine );
			sb.Append( "<script Language=\"javascript\" " );						
			string fileName = this.rp.JavaScriptFileName;
			int index = fileName.LastIndexOf(".");
			if ( index >= 0 )
				fileName = fileName.Substring(0,index);
			if ( fileName != null && fileName.Length> 0 )
			{	
				sb.Append("src=\"" + fileName + "NS4.js\"");						
			}
			sb.Append("></script>\r\n");						
			page.RegisterClientScriptBlock("IGListbarJS",sb.ToString());	
		}
		
		/// <summary>
		/// Outputs the object specific client-side JavaScript.
		/// </summary>
		public override void RenderSpecificJavaScript()
		{
				iw( "<script Language=\"javascript\"> <!--" + newLine );						
				iw("\tvar " + rp.UltraWebListbar.ID + "UniqueID = \"" + rp.UltraWebListbar.UniqueID + "\";" + newLine);
				iw( "--> " + newLine + "</script>" + newLine );						
		}
		
		public override void RenderPostJavaScript()
		{
		}

		/// <summary>
		/// Renders a listbar using all HTML.
		/// </summary>
		protected override void RenderGroups()
		{	
			ShowTrial();
			string thisdisabled = (this.rp.serverListbar.Enabled==true?"":"disabled"); 
			string hint = ( this.rp.UltraWebListbar.ToolTip != null && this.rp.UltraWebListbar.ToolTip.Length > 0 ) ? "title=\"" + this.rp.UltraWebListbar.ToolTip  + "\" " : " ";
			
			// The control's enabled state must be enforced, by disabling the elements' interactions, 
			// if applicable.
			this.iwl( "<table " + thisdisabled + " " + hint + " id=\"" 
						+ rp.serverListbar.ID + "\" Cellpadding=0 CellSpacing=0 border=\"" 
						+ rp.Style.BorderWidth +  "\" borderstyle=\"" + rp.Style.BorderStyle + "\" bordercolor=\""
						+ ColorTranslator.ToHtml( rp.UltraWebListbar.BorderColor ) + "\" width=\"" + rp.UltraWebListbar.Width.ToString() + "\" height=\"" +  rp.UltraWebListbar.Height.ToString() + "\">");
			indent();									
			iwl( "<tr valign=\"top\" style=\"height:100%\" width=\"" + rp.UltraWebListbar.Width + "\">" );		

			indent();
			iwl("<td>");	
			indent();
			iwl( "<table border=\"0\" height=100% width=\"100%\" cellpadding=0 cellspacing=0>");
			indent();
			// Render the highest-level groups (0 to this.SelectedGroup) at the top
			// of the container.
			for (int i = 0; i < rp.Groups.Count; i++)
			{
				if ( i <= rp.SelectedGroup )
				{
					RenderGroup( "top", rp.Groups[ i ] );
				}
			}
			outdent();
			iwl( "</table>");							
			outdent();
			iwl("");
			outdent();
			iwl("");

			// Render the Selected Group.
			for (int i = 0; i < rp.Groups.Count; i++)
			{
				if ( i == rp.SelectedGroup )
				{
					RenderItems( rp.Groups[ i ] );
				}
			}
						
			iwl( "<tr style=\"height:100%\" valign=\"bottom\" width=\"" + rp.UltraWebListbar.Width + "\">");											
			indent();
			iwl("<td>");
			indent();
			iwl( "<table height=100% border=\"0\" width=\"100%\" cellpadding=0 cellspacing=0>");
			indent();
			for (int i = 0; i < rp.Groups.Count; i++)
			{
				// Render the groups after the selected one, at the ending part of the control.
				if ( i > rp.SelectedGroup )
				{
					RenderGroup( "bottom", rp.Groups[ i ] );										
				}
			}
			outdent();
			iwl( "</table>");							
			outdent();
			iwl("");
			outdent();
			iwl("");
			iwl("</table>");							


		}
		
		/// <summary>
		/// Renders a single group in our listbar.
		/// </summary>
		protected override void RenderGroup( string pos, Group group )
		{	
			int i = rp.Groups.index(group);
			string styleName;
			Infragistics.WebUI.Shared.Style style;
			if ( group.ButtonStyle != null && ! ( group.ButtonStyle.IsEmpty() ))
			{
				styleName = rp.serverListbar.ID + rp.Groups.index(group) + "def";
				style = group.ButtonStyle;
			}
			else
			{
				styleName = rp.serverListbar.ID + "defGroup";
				style = rp.serverListbar.DefaultGroupButtonStyle;	
			}

			if ( rp.Groups.index( group ) == rp.UltraWebListbar.SelectedGroup )
			{
				if ( group.ButtonSelectedStyle != null && ! ( group.ButtonSelectedStyle.IsEmpty() ))
				{
					styleName = rp.serverListbar.ID + rp.Groups.index(group) + "sel";
					style = group.ButtonSelectedStyle;
				}
				else
				{
					styleName = rp.serverListbar.ID + "selGroup";
					style = rp.DefaultGroupButtonSelectedStyle;
				}
			}

			indent();						
			iwl( "<tr width=\"100%\">" );
			indent();
			iwl("<td>");
			indent();

			iwl( "<table width=\"100%\" id=\"" + rp.UltraWebListbar.ID + "_" + pos + group.ID 
				+ "\" cellpadding=0 cellspacing=0" );
			iwl( "borderstyle=\"" + style.BorderStyle + "\" bordercolor=\""
				+ ColorTranslator.ToHtml(style.BorderColor)
				+ "\" border=\"" + style.BorderWidth +  "\">");
			indent();

			// Since css3 borders don't work in NS4, we must render the border separately. If we
			// already rendered the component's border, then we should restore the outer table's border
			// to zero, to prevent thick borders rendering.
			Infragistics.WebUI.Shared.Style newstyle =
				new Infragistics.WebUI.Shared.Style();
			newstyle.CopyFrom( style );
			newstyle.BorderColor = Color.Empty;
			newstyle.BorderWidth = Unit.Empty;
			newstyle.BorderStyle = BorderStyle.NotSet;
			newstyle.Width = new Unit( "100%" );

			iwl("<tr style='" + writeStyles( newstyle, "" ) + "'>" ); 
			indent();
			iwl("<td>");
			indent();

			// The control's enabled state must be enforced, by disabling the elements' interactions, 
			// if applicable.
			string url = ( group.TargetUrl != null && group.TargetUrl.Length > 0 ) ? group.TargetUrl : "#";
			string target = ( group.TargetFrame != null && group.TargetFrame.Length > 0 ) ? " target=\"" + group.TargetFrame  + "\" " : "";

			iwl( "<a href=\"" + url + "\" " + target + " onclick=" + "'javascript:iglbar_groupButtonClickedDL(\"" 
						+ rp.UltraWebListbar.ID + "\",\"" + rp.UltraWebListbar.ID + "_" + group.ID +"\",true);'>" );
			indent();
			iw("<div style='" + writeStyles( newstyle, "" ) + "' width=100% align=" + group.TextAlign +">") ;			

			// By default, IE and NS do not render anchor text with
			// decorations, so include it here to make the Appearance consistent
			// across clients.
			if ( ! rp.RenderAnchors  )
				w("<span style=\"text-decoration:none;\">");
			w( HttpUtility.HtmlEncode( group.Text ) );
			if ( ! rp.RenderAnchors )
				w("</span>");
			w("</div>")	;		
			wl("</a>");			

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
		}
				
		protected override void RenderItems( Group group )
		{
			Items items = group.Items;
			int i = rp.Groups.index( group );
			Infragistics.WebUI.Shared.Style groupstyle = ResolveGroupStyle(group);

			iwl( "<tr " + ( group.Enabled == true ? "" : "disabled" ) + " valign='top'  id=\""
				+ rp.UltraWebListbar.ID + "_Items_" + rp.Groups.index(group) + "\">" );
			indent();
			iwl( "<td height=\"100%\" style=\"background:" + ColorTranslator.ToHtml(groupstyle.BackColor) + ";\">" );
			indent();
			
			if ( group.Template != null && group.templateGroup != null )
			{

				group.templateGroup.RenderControl(o);
			}
			else
				for( int j=0;j<items.Count;j++ )
				{
					RenderItem(i,items[j]);
				}							

			outdent();
			outdent();
			iwl( "" );
			outdent();			
			iwl( "" );
		}
		
		/// <summary>
		/// Render an item using only HTML.
		/// </summary>
		protected override void RenderItem( int ind, Item item )
		{
			bool isSmall, isSelectable;

			// Items are considered selectable when they do not have a target frame.
			if ( rp.Groups[ ind ].ItemSelectionStyle == ItemSelectionStyle.NotSet ?
				rp.UltraWebListbar.ItemSelectionStyle == ItemSelectionStyle.IconOnlySelection : rp.Groups[ ind ].ItemSelectionStyle == ItemSelectionStyle.IconOnlySelection )
				isSelectable = false;
			else
				isSelectable = true; 
				
			if ( rp.Groups[ ind ].ItemIconStyle == ItemIconStyle.NotSet ?
				rp.UltraWebListbar.ItemIconStyle == ItemIconStyle.Small : rp.Groups[ ind ].ItemIconStyle == ItemIconStyle.Small )
				isSmall = true;
			else
				isSmall = false;
			
			string styleName = rp.serverListbar.ID + ind + rp.Groups[ind].Items.index(item) + "def";
			if ( item == rp.SelectedItem )
			{
				styleName = rp.serverListbar.ID + ind + rp.Groups[ind].Items.index(item) + "sel";
				if ( item.SelectedStyle !=null && ! ( item.SelectedStyle.IsEmpty() ))
				{
					styleName = rp.serverListbar.ID + ind + "selItem" ;
				}
				else if ( rp.Groups[ind].DefaultItemSelectedStyle != null && ! rp.Groups[ind].DefaultItemSelectedStyle.IsEmpty() )
				{
					styleName = rp.serverListbar.ID + "defItem";
				}
			}
			else if ( item.DefaultStyle !=null && ! ( item.DefaultStyle.IsEmpty() ))
			{
				styleName = rp.serverListbar.ID + ind + "defItem";
				if ( rp.Groups[ind].DefaultItemStyle != null && ! rp.Groups[ind].DefaultItemStyle.IsEmpty() )
				{
					styleName = rp.serverListbar.ID + "defItem";
				}				
			}
             
			// The control's enabled state must be enforced, by disabling the elements' interactions, 
			// if applicable.
	
			string url = ( item.TargetUrl != null && item.TargetUrl.Length > 0 ) ? item.TargetUrl : "#";
			string target = ( item.TargetFrame != null && item.TargetFrame.Length > 0 ) ? " target=\"" + item.TargetFrame  + "\" " : " ";

			if ( isSelectable )
			{			
				iw( "<a href=\"" + url + "\" " + target + " onclick=" + "'iglbar_itemClickedDL(\"" + rp.UltraWebListbar.ID + "\",\"" + rp.UltraWebListbar.ID + "_" + ind + "_" + item.ID + "\"," +  (rp.UltraWebListbar.PostBackItem?"true":"false") + ")'>" );
			}

			// Nav4 Style processing bugs are treating links as spans, so we have to help NS4
			// determine which type of style to get from the stylesheet.
			w("<div" + (! rp.RenderAnchors?" style=\"text-decoration:none;\"":"" )); 
				w(" align=\"" + ResolveItemAlign(item) 
					+ "\" id=\"" + rp.UltraWebListbar.ID + "_" 
					+ ind + "_" + item.ID + "\"");
			if ( isSmall && rp.serverListbar.NoWrap)
				w( " nowrap ");		
			w(">") ;		

			string image = item.Image;

			// The control's enabled state must be enforced, by disabling the elements' interactions, 
			// if applicable.
			if ( ! isSelectable )
			{			
				w( "<a href=\"" + url + "\" " + target + " onclick=" + "'iglbar_itemClickedDL(\"" + rp.UltraWebListbar.ID + "\",\"" + rp.UltraWebListbar.ID + "_" + ind + "_" + item.ID + "\"," +  (rp.UltraWebListbar.PostBackItem?"true":"false") + ")'>" );
			}

			// Check for SelectedImage
			if ( item == rp.SelectedItem && item.SelectedImage != null && item.SelectedImage.Length > 0 )
			{
				image = item.SelectedImage;

			}

			if ( image != null && image.Length > 0 )
			{
				w( "<img id=\"" + rp.UltraWebListbar.ID + "_" + ind + "_" + item.ID + "_img\" src='" 
					+ getRelativePath(image) + "' border=0" );
				w( " align=\""+rp.serverListbar.ImageTextAlignToString( rp.serverListbar.ImageTextAlign ) + "\">" );
			}
			if ( ! isSmall )
			{
				iwl( "<br>");
			}

			// By default, IE and NS do not render anchor text with
			// decorations, so include it here to make the Appearance consistent
			// across clients.
			if ( ! rp.RenderAnchors  )
				w("<span style=\"text-decoration:none;\">");
			w( HttpUtility.HtmlEncode( item.Text ) );
			if ( ! rp.RenderAnchors )
				w("</span>");

			// The control's enabled state must be enforced, by disabling the elements' interactions, 
			// if applicable.
			if ( ! isSelectable )
				wl( "</a>" );

			outdent();			
			w("</div>");
			if ( isSelectable )
				wl( "</a>" );
		}
	}
	
}
