/*
 * Renders the listbar's HTML on the server and holds the resolution logic that concrete renderers
 * share. VisitObjects is the entry point. It copies the postback flags, clears the trial flag, and
 * then calls the abstract RenderSpecificJavaScript, RenderGroups and RenderPostJavaScript in that
 * order. Subclasses draw the groups and can call RenderItem for each item. The Resolve methods
 * pick each state's image, style or class by falling back from item to group to listbar defaults;
 * when rp.MergeStyles is set, they layer those levels into one new Style instead. writeCSS emits
 * rules under generated class names that are the same strings the Resolve*ClassName methods
 * return, so any change to the naming must be made in both places.
 */
namespace Infragistics.WebUI.UltraWebListbar
{
    using System;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Resources;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.Design;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.UltraWebListbar;
    using Style = Infragistics.WebUI.Shared.Style;


    /// <summary>
    /// Abstract base for listbar renderers. Subclasses supply the group, item and script output,
    /// and this class supplies per-item markup, appearance fallback rules and the stylesheet.
    /// </summary>
    public abstract class LbarRendererBase : RendererBase
    {
        /// <summary>
        /// Prefix for every generated CSS class name and element id in this class. Two listbars on
        /// one page therefore get distinct names as long as their IDs differ.
        /// </summary>
        internal string LBarID;

	    /// <summary>
	    /// Hooks a subclass must implement. Only RenderSpecificJavaScript, RenderGroups and
	    /// RenderPostJavaScript are called here, from VisitObjects. The others are left for the
	    /// subclass or its caller to invoke.
	    /// </summary>
	    protected abstract void RenderGroups();
	    protected abstract void RenderGroup(string pos, Group group);
	    protected abstract void RenderItems(Group group);
        public abstract void RenderGeneralJavaScript(Page p);
        public abstract void RenderSpecificJavaScript();
        public abstract void RenderPostJavaScript();

        /// <summary>
        /// Render properties passed to the constructor, read by nearly every method below. The
        /// constructor dereferences it immediately to read the control ID, so a null argument
        /// throws there.
        /// </summary>
        internal RenderProps rp = null;

        /// <summary>
        /// Refreshed from the control at the start of each VisitObjects. Before the first call they
        /// hold false.
        /// </summary>
        internal bool postBackGroup = false;
        internal bool postBackItem = false;

        public LbarRendererBase( RenderProps rp )
        {
            this.rp = rp;

            // The ID is captured once. Renaming the control afterwards does not change the prefix
            // this renderer uses.
            LBarID = rp.UltraWebListbar.ID;
       }
       
        /// <summary>
        /// Writes the trial notice once per control and rendering while the control holds a trial
        /// licence.
        /// </summary>
        internal void ShowTrial()
        {
            // The cast throws if the control does not implement IUltraLicensedComponent. A null
            // license is treated like a trial, because the early return needs a non-null license
            // that is not a trial.
            UltraLicense license = ((IUltraLicensedComponent)rp.UltraWebListbar).License;
            if ( rp.UltraWebListbar.TrialShown || ( license != null && !license.IsTrial ) )
                return;

            // The flag is set before the notice is written, so a second call in the same render
            // returns at once. VisitObjects clears it at the start of each render.
            rp.UltraWebListbar.TrialShown = true;
            iwl( "<div style=\"font-family:Verdana;font-size:8pt;\">UltraWebListbar - trial version</div>" );
        }

        /// <summary>
        /// Emits one item. ind indexes rp.Groups and item must belong to that group. The output is
        /// an opening div, or a table for inset text with an icon, carrying class, inline style,
        /// mouse handlers and id. It then emits an optional icon, an optional bullet list, an
        /// optional anchor around the encoded text, and closing tags chosen by the same conditions
        /// that chose the opening ones.
        /// </summary>
        protected virtual  void RenderItem( int ind, Item item )
        {
            ItemIconStyle Istyle;
            bool isLarge;
            bool itemSelected = false;
            bool itemImage = false;

            string target = "";
            string selClass;
            string iconVerticalAlign = "";

            // rp.Groups[ind] is read again further down. It is the same group as grp, so the two
            // forms are interchangeable.
            Group grp = rp.Groups[ ind ];

            // The group's ImageTextAlign wins unless it is NotSet; otherwise the listbar's value
            // is used. The result drives the icon's valign and align attributes.
            ImageTextAlign ita = ResolveImageTextAlign( grp );

            target = item.TargetFrame;

            bool useSelectedStyle = false;
            // A group whose ItemSelectionStyle is NotSet uses the listbar setting. Only IconOnlySelection
            // keeps the selected look off the row.
            if ( grp.ItemSelectionStyle == ItemSelectionStyle.NotSet )
            {
                useSelectedStyle = ( rp.UltraWebListbar.ItemSelectionStyle != ItemSelectionStyle.IconOnlySelection );

            }
            else
            {
                useSelectedStyle = ( rp.Groups[ ind ].ItemSelectionStyle != ItemSelectionStyle.IconOnlySelection );
            }

            // The icon style falls back from group to listbar the same way. isLarge is true only
            // for Large, so Small, inset-text and bullet styles all take the non-large paths
            // below.
            if ( rp.Groups[ ind ].ItemIconStyle == ItemIconStyle.NotSet )
            {
                isLarge = ( rp.UltraWebListbar.ItemIconStyle == ItemIconStyle.Large );
                Istyle = rp.UltraWebListbar.ItemIconStyle;
            }
            else
            {
                isLarge = ( rp.Groups[ ind ].ItemIconStyle == ItemIconStyle.Large );
                Istyle = rp.Groups[ ind ].ItemIconStyle;
            }

            // items, like groups, have 3 states, normal, over, and selected
            if ( item == rp.UltraWebListbar.SelectedItem )
            {
                itemSelected = true;
            }


            // resolve the styles here, rather than eye balling it later.

            Style def = ResolveItemStyle( rp.Groups[ ind ], item, StyleType.Default );
            // def and selSt are resolved once here and reused for both the outer element and the
            // img tag.
            Style selSt = ResolveItemStyle( rp.Groups[ ind ], item, StyleType.Selected );
            
            // The selected image replaces Image only when it is non-empty and this item is
            // rp.SelectedItem. writeItemImage applies the same choice when it builds the src
            // attribute.
            string itemImageText = item.Image;
            if( item.SelectedImage != null && item.SelectedImage.Length > 0 && rp.SelectedItem == item )
                itemImageText = item.SelectedImage;

            // itemImage controls whether an icon is drawn, whether a line break follows it, and
            // whether the table wrapper is used.
            itemImage = ( ( itemImageText != null && itemImageText.Length > 0 ) );

            // get the classes 
            string defClass = HasCssClass( def ) ? def.CssClass : ResolveItemStyleClassName( ind, grp.Items.index( item ), StyleType.Default );
            // A style's own CssClass wins; otherwise the generated name is used. For example, with
            // LBarID "LB", group 0 and item 3 having its own default style without a class, the
            // result is "LB03def". writeItemStyles emits the matching rule.
            selClass = HasCssClass( selSt ) ? selSt.CssClass : ResolveItemStyleClassName( ind, grp.Items.index( item ), StyleType.Selected);

            //if there aren't any frames cause this to go nowhere
            //lets have it target the internal frame
            if ( target == null || target.Length <= 0 || target == "default" )
            {
                target = LBarID + "_InnerFrame";
            }

            // This condition chooses a table with an icon cell and a text cell over a plain div.
            // The same test is repeated when closing the tags, so both places must change
            // together.
            if ( Istyle == ItemIconStyle.SmallWithInsetText && itemImage != false )
            {
                // The class attribute is completed by the writes that follow. The tag stays open
                // until the id attribute adds the closing bracket.
                iwl( "<table cellpadding=\"0\" cellspacing=\"8px\" class=" );
            }
            else
            {
                iw( "<div width=\"100%\" class=" );
            }

            // The row shows the selected look only when the item is selected and the selection
            // style is not IconOnlySelection. In the IconOnlySelection case, the img tag below
            // carries the selected class instead.
            if ( itemSelected && useSelectedStyle != false  )
            {
                // place the class...
                w( selClass );

                // inline any styles
                if ( HasCssClass( selSt ) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode ) )
                {
                    // Rules with generated names come from writeCSS. A style that names its own
                    // CssClass gets no generated rule, so its properties travel inline here. In
                    // design mode they are always inlined.
                    wl(" style=\"" + writeStyles( selSt, "") + "\"");
                }
            }
            else
            {
                // place the class...
                w( defClass );

                // inline any styles
                if ( HasCssClass( def ) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode ) )
                {
                    wl(" style=\"" + writeStyles( def, "") + "\"");
                }
            }

            iwl(" onmouseover='javascript:iglbar_itemMouseOver(event,this)'");
            iwl( " onmouseout='javascript:iglbar_itemMouseOut(event,this)'");
            iwl( " onmousedown='javascript:iglbar_itemClicked(event,this)'");

            // The inset-text table skips the align attribute. ResolveItemAlign uses the item's
            // Align if set, else the owning group's ItemAlign.
            if ( Istyle != ItemIconStyle.SmallWithInsetText )
                iwl(" align=\"" + ResolveItemAlign( item ) + "\" ");

            
            // The nowrap and disabled attributes are bare HTML attributes added to the open tag. A
            // disabled item still receives the mouse handlers written above.
            if ( rp.serverListbar.NoWrap )
            {
                w(" nowrap ");
            }

            if ( !item.Enabled )
            {
                w( " disabled " );
            }

            // The tooltip is HTML-encoded so quotes and angle brackets in it cannot end the title
            // attribute early.
            if ( item.ToolTip != null && item.ToolTip.Length > 0 )
                w(" title=\"" + HttpUtility.HtmlEncode( item.ToolTip ) + "\" ");

            // The id has the form LBarID_groupIndex_itemID, for example "LB_0_5". The icon's id
            // appends "_img" to it. This line also closes the opening tag.
            iwl(" id=\"" + LBarID + "_" + ind + "_" + item.ID  + "\">" );
            indent();        

            // Icons are drawn only for Large, Small and SmallWithInsetText. Circle, Disk and
            // Square use list bullets instead and ignore the image.
            if ( Istyle == ItemIconStyle.Large || Istyle == ItemIconStyle.Small || Istyle == ItemIconStyle.SmallWithInsetText )
            {
                // permit image text alignment
                if ( itemImage )
                {

                    // The icon cell's vertical alignment is the opposite of the text alignment.
                    // With Bottom the icon sits at the top, with Top it sits at the bottom, and
                    // Middle or NotSet leave valign off.
                    switch ( ita )
                    {
                        case ImageTextAlign.AbsBottom:
                        case ImageTextAlign.Bottom:
                            // all the icons align to the top
                            // must set here instead of the style obj code
                            // because the alignment is "opposite" (top vs. bottom)
                            iconVerticalAlign = "valign=\"top\"";
                            break;
                        case ImageTextAlign.Top:
                            iconVerticalAlign = "valign=\"bottom\"";
                            break;
                        case ImageTextAlign.Middle:
                            break;
                    }

                    // Inset text opens the row and the first cell, which holds only the icon.
                    if ( Istyle == ItemIconStyle.SmallWithInsetText )
                        iwl( "<tr><td " + iconVerticalAlign  + ">");           
                    
                    iw( "<img " );

                    // The img gets its own class only when the row itself does not carry the
                    // selected look. If the item is selected under IconOnlySelection, the selected
                    // class goes on the icon, so only the icon appears selected.
                    if ( itemSelected == false || useSelectedStyle == false )
                    {
                        w( "class=" ); 
                        if ( itemSelected)
                        {
                            // place the class...
                            w( selClass );

                            // inline any styles
                            if ( HasCssClass( selSt ) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode ) )
                            {
                                wl(" style=\"" + writeStyles( selSt, "") + "\"");
                            }
                        }
                        else
                        {
                            w( defClass );

                            // inline any styles
                            if ( HasCssClass( def ) || (rp.UltraWebListbar.Site != null && rp.UltraWebListbar.Site.DesignMode ) )
                            {
                                wl(" style=\"" + writeStyles( def, "") + "\"");
                            }
                        }
                    }

                    // writeItemImage returns the src attribute, or an empty string when no image
                    // resolves.
                    w(" id=\"" + LBarID + "_" + ind + "_" + item.ID  + "_img\" " + writeItemImage( item ));

                    // ImageTextAlign maps to an HTML align value only when it is set. NotSet
                    // leaves the attribute off.
                    if( ita != ImageTextAlign.NotSet )
                        w( " align=\"" + rp.serverListbar.ImageTextAlignToString( ita ) + "\"" );

                    wl( ">" );
                }
            }

            // Any non-Large style with an image gets a line break after the icon position. This
            // includes the bullet styles, where no icon was drawn, and inset text, where the break
            // lands inside the icon cell.
            if ( isLarge == false )
            {
                if ( itemImage )
                {
                    wl( "<br>" );
                }
            }

            // Bullet styles wrap the text in a zero-margin list. The enum name, for example
            // "Circle", serves as both the CSS list-style-type and the legacy type attribute; CSS
            // keywords are case-insensitive, so the capitalised name still works.
            if( Istyle == ItemIconStyle.Circle || Istyle == ItemIconStyle.Disk || Istyle == ItemIconStyle.Square )
            {
                iw( "<UL style=\"MARGIN-TOP: 0px; MARGIN-BOTTOM: 0px; PADDING-BOTTOM: 0px; PADDING-TOP: 0px\">" );
                w( "<LI style=\"MARGIN-TOP: 0px; MARGIN-BOTTOM: 0px; PADDING-BOTTOM: 0px; PADDING-TOP: 0px;list-style-type:"+Istyle.ToString()+";\" type=" + Istyle.ToString() + ">" );
            }
            else
            {
                // The second cell takes the remaining width and holds the text, sharing the icon
                // cell's vertical alignment.
                if( itemImage && Istyle == ItemIconStyle.SmallWithInsetText )
                {
                    iwl( "</td><td style=\"width:100%;\" " + iconVerticalAlign + ">" );
                }
            }
            
            // The anchor is emitted only when anchors are enabled, a target URL exists, and both
            // the item and its owning group are enabled. The identical test closes it below, so
            // the two must stay the same.
            if ( rp.serverListbar.RenderAnchors && item.TargetUrl != null && item.TargetUrl.Length > 0 && item.Enabled && item.ownerItems.ownerGroup.Enabled )
            {
                // The href and target are HTML-encoded. The target comes straight from the item's
                // TargetFrame.
                iwl( "<a href=\"" + HttpUtility.HtmlEncode( item.TargetUrl ) + "\" target=\"" + HttpUtility.HtmlEncode( item.TargetFrame ) + "\" onmousedown='javascript:iglbar_killEvent(event);' >" );
        
            }

            // determine if Texts should be wrapped in a div
            if ( isLarge == false )
            {
                // The text is HTML-encoded in both branches. Large icons put it in a div, a block
                // element, so it starts on its own line under the icon.
                w( HttpUtility.HtmlEncode( item.Text ) );
            }
            else
            {
                w( "<div>" + HttpUtility.HtmlEncode( item.Text ) + "</div>" );
            }

           
            if ( rp.serverListbar.RenderAnchors && item.TargetUrl != null && item.TargetUrl.Length > 0 && item.Enabled && item.ownerItems.ownerGroup.Enabled )
                wl("</a>");

            // The closing tags mirror the opening choice: the list for bullet styles, or the table
            // for inset text with an icon.
            if(Istyle == ItemIconStyle.Circle || Istyle == ItemIconStyle.Disk || Istyle == ItemIconStyle.Square )
            {
                iwl("</li></ul>");
            }
            else
            if (itemImage && Istyle == ItemIconStyle.SmallWithInsetText)
            {
                iwl("</td></tr></table>");
            }

            // Pairs with the indent call made right after the opening tag was completed.
            outdent();
            // The div was opened in every case except the inset-text table, so it is closed under
            // the negated condition.
            if (!( ( itemImage ) && Istyle == ItemIconStyle.SmallWithInsetText ) )
                iwl( "</div>" );

        }

        /// <summary>
        /// Returns the item's Align when it is non-empty; otherwise returns the owning group's
        /// ItemAlign, reached through the item's collection.
        /// </summary>
        internal string ResolveItemAlign( Item item )
        {
            if ( item.Align != null && item.Align.Length > 0 )
                return item.Align;

            return item.ownerItems.ownerGroup.ItemAlign;
        }

        /// <summary>
        /// Picks the Expanded or Collapsed state from the group's current Expanded flag.
        /// </summary>
        internal string ResolveHeaderImage( Group group )
        {
            return ResolveHeaderImage( group, group.Expanded ? StyleType.Expanded : StyleType.Collapsed );
        }

        /// <summary>
        /// The fallback order is: the group's image for the state, then the listbar default for
        /// that state, then the Expanded resolution. That ends with the listbar's expanded image
        /// whether or not it is set. For example, a collapsed group with no collapsed images
        /// anywhere but a group expanded image "hdr.gif" resolves to rp.ImageDirectory + "hdr.gif".
        /// Default and Selected fall to the expanded branch.
        /// </summary>
        internal string ResolveHeaderImage( Group group, StyleType type )
        {
            switch ( type )
            {
                case StyleType.Collapsed:
                    if( group.HeaderAppearance.CollapsedAppearance.HasImage() )
                        return getRelativePath( group.HeaderAppearance.CollapsedAppearance.Image);

                    if( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasImage() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Image );
                    
                    return ResolveHeaderImage(group, StyleType.Expanded );
                case StyleType.Hover:
                    if ( group.HeaderAppearance.HoverAppearance.HasImage() )
                        return getRelativePath( group.HeaderAppearance.HoverAppearance.Image);

                    if( rp.DefaultGroupHeaderAppearance.HoverAppearance.HasImage() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.HoverAppearance.Image );

                    return ResolveHeaderImage(group, StyleType.Expanded );
                default:
                    if( group.HeaderAppearance.ExpandedAppearance.HasImage() )
                        return getRelativePath( group.HeaderAppearance.ExpandedAppearance.Image);

                    return getRelativePath( rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Image);
            }
        }

        /// <summary>
        /// Left and right corner images resolve from the group's current Expanded flag, like the
        /// header image.
        /// </summary>
        internal string ResolveHeaderLeftCornerImage( Group group )
        {
            return ResolveHeaderLeftCornerImage( group, group.Expanded ? StyleType.Expanded : StyleType.Collapsed );
        }

        internal string ResolveHeaderRightCornerImage( Group group )
        {
            return ResolveHeaderRightCornerImage(group, group.Expanded ? StyleType.Expanded : StyleType.Collapsed);
        }

        /// <summary>
        /// Uses the same fallback order as ResolveHeaderImage, applied to the left corner.
        /// Collapsed and Hover try the group, then the default, then the expanded chain.
        /// </summary>
        internal string ResolveHeaderLeftCornerImage( Group group, StyleType type )
        {
            switch ( type )
            {
                case StyleType.Collapsed:
                    if ( group.HeaderAppearance.CollapsedAppearance.HasLeftCorner() )
                        return getRelativePath( group.HeaderAppearance.CollapsedAppearance.LeftCornerImage);

                    if( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasLeftCorner() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.LeftCornerImage );
                    
                    return ResolveHeaderLeftCornerImage(group, StyleType.Expanded);
                case StyleType.Hover:
                    if ( group.HeaderAppearance.HoverAppearance.HasLeftCorner() )
                        return getRelativePath( group.HeaderAppearance.HoverAppearance.LeftCornerImage );

                    if( rp.DefaultGroupHeaderAppearance.HoverAppearance.HasLeftCorner() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.HoverAppearance.LeftCornerImage );

                    return ResolveHeaderLeftCornerImage(group, StyleType.Expanded);
                default:
                    if( group.HeaderAppearance.ExpandedAppearance.HasLeftCorner() )
                        return getRelativePath( group.HeaderAppearance.ExpandedAppearance.LeftCornerImage);

                    return getRelativePath( rp.DefaultGroupHeaderAppearance.ExpandedAppearance.LeftCornerImage);
            }

        }

        /// <summary>
        /// Uses the same fallback pattern for the right corner. The expanded branch returns the
        /// default's image even when it is unset.
        /// </summary>
        internal string ResolveHeaderRightCornerImage( Group group, StyleType type)
        {
            switch ( type )
            {
                case StyleType.Collapsed:
                    if ( group.HeaderAppearance.CollapsedAppearance.HasRightCorner() )
                        return getRelativePath( group.HeaderAppearance.CollapsedAppearance.RightCornerImage);

                    if( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasRightCorner() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.RightCornerImage);
                    
                    return ResolveHeaderRightCornerImage(group, StyleType.Expanded );
                case StyleType.Hover:
                    if ( group.HeaderAppearance.HoverAppearance.HasRightCorner() )
                        return getRelativePath( group.HeaderAppearance.HoverAppearance.RightCornerImage );

                    if( rp.DefaultGroupHeaderAppearance.HoverAppearance.HasRightCorner() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.HoverAppearance.RightCornerImage);

                    return ResolveHeaderRightCornerImage(group, StyleType.Expanded );
                default:
                    if( group.HeaderAppearance.ExpandedAppearance.HasRightCorner() )
                        return getRelativePath( group.HeaderAppearance.ExpandedAppearance.RightCornerImage );
                    
                    return getRelativePath( rp.DefaultGroupHeaderAppearance.ExpandedAppearance.RightCornerImage );
            }
        }

        /// <summary>
        /// Resolves the expansion indicator for the group's current state.
        /// </summary>
        internal string ResolveHeaderExpansionIndicator( Group group)
        {
            return ResolveHeaderExpansionIndicator( group, group.Expanded ? StyleType.Expanded : StyleType.Collapsed );
        }

        /// <summary>
        /// The state-specific default beats the group's expanded image. For example, a collapsed
        /// group whose own collapsed indicator is unset but whose listbar default collapsed
        /// indicator is set uses the default, even if the group has an expanded indicator.
        /// </summary>
        internal string ResolveHeaderExpansionIndicator( Group group, StyleType type)
        {
            switch ( type )
            {
                case StyleType.Collapsed:
                    if ( group.HeaderAppearance.CollapsedAppearance.HasExpansionIndicator() )
                        return getRelativePath( group.HeaderAppearance.CollapsedAppearance.ExpansionIndicatorImage);

                    if( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.HasExpansionIndicator() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.ExpansionIndicatorImage );
                    
                    return ResolveHeaderExpansionIndicator(group, StyleType.Expanded );
                case StyleType.Hover:
                    if ( group.HeaderAppearance.HoverAppearance.HasExpansionIndicator() )
                        return getRelativePath( group.HeaderAppearance.HoverAppearance.ExpansionIndicatorImage );

                    if( rp.DefaultGroupHeaderAppearance.HoverAppearance.HasExpansionIndicator() )
                        return getRelativePath( rp.DefaultGroupHeaderAppearance.HoverAppearance.ExpansionIndicatorImage );
                    
                    return ResolveHeaderExpansionIndicator(group, StyleType.Expanded );
                default:
                    if( group.HeaderAppearance.ExpandedAppearance.HasExpansionIndicator() )
                        return getRelativePath( group.HeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage);
                    
                    return getRelativePath( rp.DefaultGroupHeaderAppearance.ExpandedAppearance.ExpansionIndicatorImage);
            }
        }


        /// <summary>
        /// A group's explicit ImageTextAlign overrides the listbar's; NotSet defers to it.
        /// </summary>
        internal ImageTextAlign ResolveImageTextAlign( Group g )
        {
            if ( g.ImageTextAlign != ImageTextAlign.NotSet )
                return g.ImageTextAlign;
                        
            return rp.UltraWebListbar.ImageTextAlign;
        }


        /// <summary>
        /// Resolves an item's style for Default, Hover or Selected. With MergeStyles on, the item,
        /// group and listbar layers are combined, nearest first. With it off, the first layer that
        /// reports its own style wins. Any other state returns null.
        /// </summary>
        internal Style ResolveItemStyle( Group g, Item i, StyleType st)
        {
            switch ( st )
            {
                case StyleType.Default:
                    {
                        if ( i != null && g != null )
                        {
                            if ( rp.MergeStyles )
                                return MergeStyles( MergeStyles( i.DefaultStyle, g.DefaultItemStyle ), rp.DefaultItemStyle );

                            if ( i.HasDefaultStyle())
                                return i.DefaultStyle;

                            if ( g.HasDefaultItemStyle() )
                                return g.DefaultItemStyle;
                        }
                
                        return rp.UltraWebListbar.DefaultItemStyle;
                    }
                case StyleType.Hover:
                    {
                        // The hover chain is: item hover, item default, group hover, group
                        // default, listbar hover, listbar default. Without merging, hover never
                        // falls back to a default style.
                        if ( i != null && g != null && rp.MergeStyles )
                            return MergeStyles( MergeStyles( MergeStyles( MergeStyles( MergeStyles( i.HoverStyle, i.DefaultStyle ), g.DefaultItemHoverStyle ), g.DefaultItemStyle ), rp.DefaultItemHoverStyle), rp.DefaultItemStyle );

                        if ( i.HasHoverStyle() )
                            return i.HoverStyle;

                        if( g.HasDefaultItemHoverStyle() )
                            return g.DefaultItemHoverStyle;

                        return rp.UltraWebListbar.DefaultItemHoverStyle;
                    }
                case StyleType.Selected:
                    {                  
                        // The selected chain interleaves in the same way, with each level's
                        // selected style layered above that level's default.
                        if ( i != null && g != null && rp.MergeStyles )
                            return MergeStyles( MergeStyles( MergeStyles( MergeStyles( MergeStyles( i.SelectedStyle, i.DefaultStyle ),g.DefaultItemSelectedStyle ), g.DefaultItemStyle ), rp.DefaultItemSelectedStyle), rp.DefaultItemStyle );
        
                        if ( i.HasSelectedStyle() )
                            return i.SelectedStyle;

                        if( g.HasDefaultItemSelectedStyle() )
                            return g.DefaultItemSelectedStyle;

                        return rp.UltraWebListbar.DefaultItemSelectedStyle;
                    }
            }
            return null;

        }

        /// <summary>
        /// Only a group with its own style uses it, merged with rp.DefaultGroupStyle when
        /// MergeStyles is set. Otherwise the listbar's default group style is returned.
        /// </summary>
        internal Style ResolveGroupStyle( Group g )
        {
            if ( g != null && g.HasGroupStyle() )
            {
                if ( rp.MergeStyles )
                    return MergeStyles( g.GroupStyle, rp.DefaultGroupStyle );

                return g.GroupStyle;
            }
            else
            {
                return rp.UltraWebListbar.DefaultGroupStyle;
            }
        }

        /// <summary>
        /// Resolves a group button style for Default, Hover or Selected. The merge chains put the
        /// group's state style over its base button style, then the listbar's state style, then the
        /// listbar's base style. Without merging, the group's style is used only when it is set.
        /// </summary>
        internal Style ResolveGroupButtonStyle( Group g, StyleType st )
        {
            switch ( st )
            {
                case StyleType.Default:
                {
                    if (  rp.MergeStyles )
                        return MergeStyles( g.ButtonStyle, rp.DefaultGroupButtonStyle );

                    if ( g != null && g.HasButtonStyle() )
                    {
                        return g.ButtonStyle;
                    }

                    return rp.UltraWebListbar.DefaultGroupButtonStyle;
                }
                case StyleType.Hover:
                {
                    if (  rp.MergeStyles )
                        return MergeStyles( MergeStyles( MergeStyles( g.ButtonHoverStyle, g.ButtonStyle ), rp.DefaultGroupButtonHoverStyle ), rp.DefaultGroupButtonStyle );

                    if ( g != null && g.HasButtonHoverStyle() )
                    {
                        return g.ButtonHoverStyle;
                    }

                    return rp.UltraWebListbar.DefaultGroupButtonHoverStyle;
                }
                case StyleType.Selected:
                {

                    if (  rp.MergeStyles )
                        return MergeStyles( MergeStyles( MergeStyles( g.ButtonSelectedStyle, g.ButtonStyle ), rp.DefaultGroupButtonSelectedStyle ), rp.DefaultGroupButtonStyle );

                    if ( g != null && g.HasButtonSelectedStyle() )
                    {
                        return g.ButtonSelectedStyle;
                    }

                    return rp.UltraWebListbar.DefaultGroupButtonSelectedStyle;

                }
            }
            return null;
        }

        /// <summary>
        /// Resolves the header style for the group's current state.
        /// </summary>
        internal Style ResolveGroupHeaderStyle( Group group )
        {
            return ResolveGroupHeaderStyle( group, (group.Expanded) ? StyleType.Expanded : StyleType.Collapsed);
        }
  
       /// <summary>
       /// When merging, Collapsed and Hover use the group's expanded style as a base under their
       /// own state, and the same holds at listbar level. So a header with only an expanded style
       /// set keeps that look when collapsed. Without merging, the group's state style falls back
       /// only to the same state's default. Default and Selected return null.
       /// </summary>
       internal Style ResolveGroupHeaderStyle( Group group, StyleType st)
        {
            switch ( st )
            {
                case StyleType.Collapsed:
                {
                    if ( rp.MergeStyles )
                        return MergeStyles(MergeStyles(MergeStyles( group.HeaderAppearance.CollapsedAppearance.Style, group.HeaderAppearance.ExpandedAppearance.Style), rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style), rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style);
                    
                    if ( group != null && group.HeaderAppearance.CollapsedAppearance.HasStyle() )
                        return group.HeaderAppearance.CollapsedAppearance.Style;
                
                    return rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style;
                }
                case StyleType.Hover:
                {
                    if ( rp.MergeStyles )
                        return MergeStyles( MergeStyles(MergeStyles( group.HeaderAppearance.HoverAppearance.Style, group.HeaderAppearance.ExpandedAppearance.Style ), rp.DefaultGroupHeaderAppearance.HoverAppearance.Style), rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style);
                    
                    if ( group != null && group.HeaderAppearance.HoverAppearance.HasStyle() )
                        return group.HeaderAppearance.HoverAppearance.Style;
                    
                    return rp.DefaultGroupHeaderAppearance.HoverAppearance.Style;
                }
                case StyleType.Expanded:
                {
                    if ( rp.MergeStyles )
                        return MergeStyles( group.HeaderAppearance.ExpandedAppearance.Style, rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style);
                    
                    if ( group != null && group.HeaderAppearance.ExpandedAppearance.HasStyle() )
                        return group.HeaderAppearance.ExpandedAppearance.Style;
                    
                    return rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style;
                }
            }
            return null;
        }
	
        // merges two style objects into a new style object
        private Style MergeStyles( Style primary, Style secondary )
        {
            Style merged = new Style();

            merged.CopyFrom( primary );
            merged.MergeWith( secondary );

            return merged;
        }

        /// <summary>
        /// The class name follows the group's current Expanded flag.
        /// </summary>
        protected string ResolveHeaderStyleClassName( Group group )
        {
            return ResolveHeaderStyleClassName( group, ( group.Expanded ) ? StyleType.Expanded : StyleType.Collapsed );
        }

        /// <summary>
        /// A null or empty CssClass counts as none. The style object itself must not be null.
        /// </summary>
        protected bool HasCssClass( System.Web.UI.WebControls.Style s )
        {
            return s.CssClass != null && s.CssClass.Length > 0;
        }

        /// <summary>
        /// Returns the header class for a state. A group with a relevant style uses its own
        /// CssClass or a generated name such as "LB2clps" for LBarID "LB" at index 2. Otherwise the
        /// default appearance's CssClass is used, or a listbar-wide name such as "LBclpsGroup".
        /// writeCSS writes the generated rules under the same conditions.
        /// </summary>
        internal string ResolveHeaderStyleClassName( Group group, StyleType st )
        {
            int grpInd = rp.Groups.index( group );

            switch ( st )
            {
                case StyleType.Collapsed:
                {
                    
                    if ( group != null )
                    {
                        // Collapsed also counts the expanded style because merged collapsed styles
                        // build on it. A group with only an expanded style therefore still gets
                        // its own "clps" class and rule.
                        if ( group.HeaderAppearance.CollapsedAppearance.HasStyle() || group.HeaderAppearance.ExpandedAppearance.HasStyle() )
                        {
                            if ( HasCssClass( group.HeaderAppearance.CollapsedAppearance.Style ) )
                                return group.HeaderAppearance.CollapsedAppearance.Style.CssClass;
                            else
                                return LBarID + grpInd + "clps";

                        }
                    }
                    
                    if ( HasCssClass( rp.UltraWebListbar.DefaultGroupHeaderAppearance.CollapsedAppearance.Style ) )
                        return rp.UltraWebListbar.DefaultGroupHeaderAppearance.CollapsedAppearance.Style.CssClass;
                    else
                        return LBarID + "clpsGroup";
                }
                case StyleType.Hover:
                {
                    if ( group != null )
                    {
                        if ( group.HeaderAppearance.HoverAppearance.HasStyle() || group.HeaderAppearance.ExpandedAppearance.HasStyle() )
                        {
                            if ( HasCssClass( group.HeaderAppearance.HoverAppearance.Style ) )
                                return group.HeaderAppearance.HoverAppearance.Style.CssClass;
                            else
                                return LBarID + grpInd + "hov";
                        }
                    }
                    
                    if ( HasCssClass( rp.DefaultGroupHeaderAppearance.HoverAppearance.Style ) )
                        return rp.DefaultGroupHeaderAppearance.HoverAppearance.Style.CssClass;
                    else
                        return LBarID+"hovGroup";
                }
                case StyleType.Expanded:
                {
                    if ( group != null && group.HeaderAppearance.ExpandedAppearance.HasStyle() )
                    {
                        if ( HasCssClass( group.HeaderAppearance.ExpandedAppearance.Style ) )
                            return group.HeaderAppearance.ExpandedAppearance.Style.CssClass;
                        else
                            return LBarID + grpInd + "xpnd";
                    
                    }
                    
                    if ( HasCssClass( rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style ) )
                        return rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style.CssClass;
                    else
                        return LBarID+"xpndGroup";
                }
            }

            // Default and Selected have no header class and yield an empty string.
            return "";
        }

        /// <summary>
        /// A group with its own style gets its CssClass, or a generated name such as "LB2grp". All
        /// other groups share the default style's class, or "LBgrp", which writeCSS always emits.
        /// </summary>
        protected string ResolveGroupStyleClassName( Group g )
        {
            if ( g != null && g.HasGroupStyle() )
            {
                if ( HasCssClass( g.GroupStyle ) )
                    return g.GroupStyle.CssClass;
                    
                return LBarID + rp.Groups.index( g ).ToString() + "grp";
            }

            if ( HasCssClass( rp.DefaultGroupStyle ) )
                return rp.DefaultGroupStyle.CssClass;

            return LBarID + "grp";
        }

        /// <summary>
        /// grp indexes the control's Groups. Hover and Selected get the per-group name, such as
        /// "LB1hov", when the group has either that state's style or a base button style. This
        /// mirrors writeCSS, which then writes merged or raw styles. The "hov" suffix is also used
        /// by header classes; writeCSS writes only one of the two families, chosen by ViewType.
        /// </summary>
        internal string ResolveGroupButtonStyleClassName( int grp, StyleType st )
        {
            Group g = rp.UltraWebListbar.Groups[ grp ];

            switch ( st )
            {
                case StyleType.Default:
                {
                    if ( g != null && g.HasButtonStyle() )
                    {
                        if ( HasCssClass( g.ButtonStyle ) )
                            return g.ButtonStyle.CssClass;

                        return LBarID + grp + "def";

                    }

                    if ( HasCssClass( rp.UltraWebListbar.DefaultGroupButtonStyle ) )
                        return rp.UltraWebListbar.DefaultGroupButtonStyle.CssClass;
                    else
                            return LBarID+"defGroup";
                }
                case StyleType.Hover:
                {
                    if ( g != null && ( g.HasButtonHoverStyle() || g.HasButtonStyle() ) )
                    {
                        if ( HasCssClass( g.ButtonHoverStyle ) )
                            return g.ButtonHoverStyle.CssClass;

                        return LBarID + grp + "hov";
                    }

                    if ( HasCssClass( rp.UltraWebListbar.DefaultGroupButtonHoverStyle ) )
                        return rp.UltraWebListbar.DefaultGroupButtonHoverStyle.CssClass;
                    else
                            return LBarID+"hovGroup";
                }
                case StyleType.Selected:
                {
                    if ( g != null && ( g.HasButtonSelectedStyle() || g.HasButtonStyle() ) )
                    {
                        if ( HasCssClass( g.ButtonSelectedStyle ) )
                            return g.ButtonSelectedStyle.CssClass;

                        return LBarID + grp + "sel";
                    
                    }

                    if ( HasCssClass( rp.UltraWebListbar.DefaultGroupButtonSelectedStyle ) )
                        return rp.UltraWebListbar.DefaultGroupButtonSelectedStyle.CssClass;
                    else
                        return LBarID+"selGroup";
                }
            }

            return "";
        }

        /// <summary>
        /// Resolves an item class for a state from item to group to listbar. For group 0 and item 3
        /// with LBarID "LB", an item-level style gives "LB03def", a group-level style gives
        /// "LB0defItem", and otherwise the result is the listbar default's CssClass or "LBdefItem".
        /// If the group or item is missing, the lookups fall through to the next level.
        /// </summary>
        internal string ResolveItemStyleClassName( int grp, int itm, StyleType st )
        {
            Group g = rp.UltraWebListbar.Groups[ grp ];
            Item i = null;

            if ( g != null )
            {
                i = g.Items[ itm ];
            }

            switch ( st )
            {
                case StyleType.Default:
                {
                    if ( i != null && i.HasDefaultStyle() )
                    {
                        if ( HasCssClass( i.DefaultStyle ) )
                            return i.DefaultStyle.CssClass;

                        return LBarID + grp.ToString() + itm.ToString()  + "def";
                    }
                    
                    if ( g != null && g.HasDefaultItemStyle() )
                    {
                        if ( HasCssClass( g.DefaultItemStyle ) )
                            return g.DefaultItemStyle.CssClass;

                        return LBarID + grp.ToString()  + "defItem";
                    
                    }

                    if ( HasCssClass( rp.DefaultItemStyle ) )
                        return rp.DefaultItemStyle.CssClass;

                    return LBarID+"defItem";
                }
                case StyleType.Hover:
                {
                    if ( i != null && i.HasHoverStyle() )
                    {
                        if ( HasCssClass( i.HoverStyle ) )
                            return i.HoverStyle.CssClass;

                        return LBarID + grp.ToString() + itm.ToString()  + "hov";
                                
                    }

                    if ( g != null && g.HasDefaultItemHoverStyle() )
                    {
                        if ( HasCssClass( g.DefaultItemHoverStyle ) )
                            return g.DefaultItemHoverStyle.CssClass;

                        return LBarID + grp.ToString()  + "hovItem";
                    
                    }

                    if ( HasCssClass( rp.DefaultItemHoverStyle ) )
                        return rp.DefaultItemHoverStyle.CssClass;

                    return LBarID+"hovItem";
                }
                case StyleType.Selected:
                {
                    if ( i != null && i.HasSelectedStyle() )
                    {
                        if ( HasCssClass( i.SelectedStyle ) )
                            return i.SelectedStyle.CssClass;

                        return LBarID + grp.ToString() + itm.ToString()  + "sel";
                    }

                    if ( g != null && g.HasDefaultItemSelectedStyle() )
                    {
                        if ( HasCssClass( g.DefaultItemSelectedStyle ) )
                            return g.DefaultItemSelectedStyle.CssClass;

                        return LBarID + grp.ToString()  + "selItem";
                    }

                    if ( HasCssClass( rp.DefaultItemSelectedStyle ) )
                        return rp.DefaultItemSelectedStyle.CssClass;

                    return LBarID+"selItem";
                }
            }

            // A state outside Default, Hover and Selected gets an empty class name.
            return "";
        }

        /// <summary>
        /// Renders nothing at all, not even script, when there are no render properties or no
        /// groups.
        /// </summary>
        public override void VisitObjects(HtmlTextWriter output)

        {
            if ( rp == null || rp.Groups == null || rp.Groups.Count <= 0 )
                return;

            postBackGroup = rp.UltraWebListbar.PostBackGroup;
            postBackItem = rp.UltraWebListbar.PostBackItem;

            // Clearing the flag here lets ShowTrial emit its notice once in each render.
            rp.UltraWebListbar.TrialShown = false;

            // The order matters to subclasses. Specific script is produced first, then the groups,
            // then the script that follows them.
            RenderSpecificJavaScript();

            RenderGroups();

            RenderPostJavaScript();
            
       }

        /// <summary>
        /// Builds an onclick attribute that passes the target URL to iglbar_linkTo. An item without
        /// a URL gets an empty string.
        /// </summary>
        internal protected virtual string writeItemLink(Item item)
        {
            String st = "";
            if (item.TargetUrl != null && item.TargetUrl.Length > 0)
            {
                st += "onclick=\"iglbar_linkTo('" + EncodeScriptAttributeString( item.TargetUrl ) + "')\"";
            }
            return st;
        }

        /// <summary>
        /// Escapes the value for a single-quoted script string first, then HTML-encodes it for the
        /// attribute. The browser decodes entities before running the handler, so the order
        /// matters. For example, x"y becomes x&amp;quot;y in the markup and x"y inside the script
        /// string.
        /// </summary>
        private static string EncodeScriptAttributeString(string value)
        {
            string escaped = value.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
            return HttpUtility.HtmlEncode(escaped);
        }
        /// <summary>
        /// Returns the encoded text, wrapped in an anchor to the encoded URL when the item has a
        /// TargetUrl.
        /// </summary>
        internal protected virtual string writeItemText(Item item)
        {
            StringBuilder sb = new StringBuilder();
            if (item.TargetUrl != null && item.TargetUrl.Length > 0)
            {
                sb.Append("<a href=\"");
                sb.Append(HttpUtility.HtmlEncode(item.TargetUrl));
                sb.Append("\">");
                sb.Append(HttpUtility.HtmlEncode(item.Text));
                sb.Append("</A>");
            }
            else
            {
                sb.Append(HttpUtility.HtmlEncode(item.Text));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns a src attribute for the item's image, swapping in SelectedImage for the selected
        /// item as RenderItem does. It returns an empty string when no image is set, in which case
        /// the img tag has no src.
        /// </summary>
        internal protected virtual string writeItemImage(Item item)
        {
            String st = "";
            string img = item.Image;

            if ( item == rp.SelectedItem && item.SelectedImage != null && item.SelectedImage.Length > 0 )
                img = item.SelectedImage;

            if (item != null && img != null && img.Length > 0 )
            {
                st += "src=\"" + getRelativePath(img) + "\"";
            }
            return st;
        }

        /// <summary>
        /// Names that start with ".", "/" or "\" are returned as given. Other names get
        /// rp.ImageDirectory prepended; for example "a.gif" with directory "/img/" becomes
        /// "/img/a.gif". Null or empty names come back unchanged.
        /// </summary>
        internal protected override string getRelativePath(string imageUrl)
        {
            if (imageUrl != null && imageUrl.Length > 0)
            {
                if (!imageUrl.StartsWith(".") && !imageUrl.StartsWith("/") && !imageUrl.StartsWith("\\"))
                {
                    return rp.ImageDirectory + imageUrl;
                }
            }
            return imageUrl;
        }

        /// <summary>
        /// Writes per-item rules for group grp. A rule is emitted only when the item has its own
        /// state style without a CssClass, which is exactly when ResolveItemStyleClassName returns
        /// the generated item name used as the selector. The rule body is the resolved style,
        /// merged when MergeStyles is set.
        /// </summary>
        internal void writeItemStyles( int grp )
        {
            for ( int i = 0; i < rp.Groups[ grp ].Items.Count; i++ )
            {
                Item t = rp.Groups[ grp ].Items[ i ];

                // for each item determine if we need to render a custom style
                Style s = ResolveItemStyle( rp.Groups[ grp ], t, StyleType.Default );
                string cs = ResolveItemStyleClassName( grp, i, StyleType.Default );

                if ( t.HasDefaultStyle() && !HasCssClass( t.DefaultStyle ) )
                {
                    w( "." + cs );
                    w( "{" + writeStyles( s, "") );
                    w( "}\n" );
                }

                s = ResolveItemStyle( rp.Groups[ grp ], t, StyleType.Hover );
                cs = ResolveItemStyleClassName( grp, i, StyleType.Hover );

                if ( t.HasHoverStyle() && !HasCssClass( t.HoverStyle ) )
                {
                    w( "." + cs );
                    w( "{" + writeStyles( s, "" ) );
                    w( "}\n" );
                }

                s = ResolveItemStyle( rp.Groups[ grp ], t, StyleType.Selected );
                cs = ResolveItemStyleClassName( grp, i, StyleType.Selected );

                if ( t.HasSelectedStyle() && !HasCssClass( t.SelectedStyle ) )
                {
                    w( "." + cs );
                    w( "{" + writeStyles( s, "" ) );
                    w( "}\n" );
                }
            }
        }

        /// <summary>
        /// Emits a style element containing the listbar-wide item rules, then header or button
        /// rules depending on ViewType, then per-group and per-item overrides, and finally the
        /// shared group rule. The selectors are the generated names that the class-name resolvers
        /// fall back to.
        /// </summary>
        internal void writeCSS()
        {
            wl();
            wl( "<style type=\"text/css\">" );

            
            w( "." + LBarID + "defItem");
            w( "{" + writeStyles(rp.serverListbar.DefaultItemStyle,"") );
            w( "}\n" );

            w( "." + LBarID + "selItem");
            
            // With merging, the listbar's selected and hover item rules include the listbar's
            // default item style beneath them.
            if ( rp.MergeStyles )
                w( "{" + writeStyles( MergeStyles( rp.DefaultItemSelectedStyle, rp.DefaultItemStyle), "") );
            else
                w( "{" + writeStyles(rp.serverListbar.DefaultItemSelectedStyle,"") );

            w( "}\n" );

            w( "." + LBarID+"hovItem");
            
            if ( rp.MergeStyles )
                w( "{" + writeStyles( MergeStyles( rp.DefaultItemHoverStyle, rp.DefaultItemStyle), "") );
            else
                w("{" + writeStyles(rp.serverListbar.DefaultItemHoverStyle,""));

            w( "}\n" );

		    // Explorer-bar view styles group headers by expanded, collapsed and hover state. Other
		    // views style group buttons by default, selected and hover state.
		    if ( rp.ViewType == ViewType.ExplorerBar )
            {
                w( "." + LBarID+"clpsGroup");
            
                if ( rp.MergeStyles )
                    w( "{" + writeStyles( MergeStyles( rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style, rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style), "") );
                else
                    w("{" + writeStyles(rp.DefaultGroupHeaderAppearance.CollapsedAppearance.Style,""));

                w( "}\n" );

                w( "." + LBarID+"xpndGroup");
                w("{" + writeStyles(rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style,""));
                w( "}\n" );

                w( "." + LBarID+"hovGroup");
                
                if ( rp.MergeStyles )
                    w( "{" + writeStyles( MergeStyles( rp.DefaultGroupHeaderAppearance.HoverAppearance.Style, rp.DefaultGroupHeaderAppearance.ExpandedAppearance.Style), "") );
                else
                    w("{" + writeStyles(rp.DefaultGroupHeaderAppearance.HoverAppearance.Style,""));

                w( "}\n" );
                
            }
            else
            {
                w( "." + LBarID + "defGroup");
                w("{" + writeStyles(rp.serverListbar.DefaultGroupButtonStyle,""));
                w( "}\n" );

                w( "." + LBarID + "selGroup");
                
                if ( rp.MergeStyles )
                    w( "{" + writeStyles( MergeStyles( rp.DefaultGroupButtonSelectedStyle, rp.DefaultGroupButtonStyle), "") );
                else
                    w("{" + writeStyles(rp.serverListbar.DefaultGroupButtonSelectedStyle,""));

                w( "}\n" );

                w( "." + LBarID + "hovGroup");
                
                if ( rp.MergeStyles )
                    w( "{" + writeStyles( MergeStyles( rp.DefaultGroupButtonHoverStyle, rp.DefaultGroupButtonStyle), "") );
                else
                    w("{" + writeStyles(rp.serverListbar.DefaultGroupButtonHoverStyle,""));

                w( "}\n" );
            }
            
            // i is the group index and matches the index the class-name resolvers build into names
            // such as "LB" + i + "defItem".
            for ( int i = 0; i < rp.Groups.Count; i++ )
            {
                Group g = rp.Groups[ i ];
                Style s;

                // item specific overrides
                s = g.DefaultItemStyle;

                // A group style that names its own CssClass gets no generated rule, because the
                // resolvers return that class instead.
                if ( g.HasDefaultItemStyle() && !HasCssClass( g.DefaultItemStyle ) )
                {
                    w( "."+LBarID+i+"defItem");
                    
                    if ( rp.MergeStyles )
                        w( "{" + writeStyles( MergeStyles( s, rp.DefaultItemStyle), "") );
                    else
                        w( "{" + writeStyles( s, "") );

                    w( "}\n" );
                    
                }

                s = g.DefaultItemHoverStyle;

                if ( g.HasDefaultItemHoverStyle() && !HasCssClass( g.DefaultItemHoverStyle ) )
                {
                    w( "."+LBarID+i+"hovItem");
                    // This chain puts the listbar hover layer above the group's default item
                    // layer: group hover, listbar hover, group default, listbar default.
                    if ( rp.MergeStyles )
                        w( "{" + writeStyles( MergeStyles( MergeStyles( MergeStyles( s, rp.DefaultItemHoverStyle ), g.DefaultItemStyle ), rp.DefaultItemStyle ), "") );
                    else
                        w( "{" + writeStyles( s, "") );

                    w( "}\n" );
                }

                s = g.DefaultItemSelectedStyle;

                if ( g.HasDefaultItemSelectedStyle() && !HasCssClass( g.DefaultItemSelectedStyle ) ){
                    w("."+LBarID+i+"selItem");
                    
                    if ( rp.MergeStyles )
                        w( "{" + writeStyles( MergeStyles( MergeStyles( MergeStyles( s, rp.DefaultItemSelectedStyle ), g.DefaultItemStyle ), rp.DefaultItemStyle), "") );
                    else
                        w( "{" + writeStyles( s, "") );

                    w( "}\n" );
                }

                s = ResolveGroupStyle( g );

                // Written under the same per-group name that ResolveGroupStyleClassName generates.
                // s is already the resolved group style.
                if ( g.HasGroupStyle() )
                {
                    w( "."+LBarID+i+"grp");
                    
                    if ( rp.MergeStyles )
                        w( "{" + writeStyles( MergeStyles( s, rp.DefaultGroupStyle), "") );
                    else
                        w( "{" + writeStyles( s, "") );

                    w( "}\n" );
                }

                if ( rp.ViewType == ViewType.ExplorerBar )
                {
                    s = g.HeaderAppearance.CollapsedAppearance.Style;
                   
                    // Same test as ResolveHeaderStyleClassName, so a "clps" rule exists whenever
                    // that method returns the generated collapsed name.
                    if ( g.HeaderAppearance.CollapsedAppearance.HasStyle() || g.HeaderAppearance.ExpandedAppearance.HasStyle() )
                    {
                        if ( !HasCssClass( g.HeaderAppearance.CollapsedAppearance.Style ) )
                        {
                            w( "."+LBarID+i+"clps");
                            // With merging, the resolved collapsed header style includes the
                            // expanded layers beneath it.
                            if ( rp.MergeStyles )
                                w( "{" + writeStyles( ResolveGroupHeaderStyle( g, StyleType.Collapsed), "") );
                            else
                                w( "{" + writeStyles( s, "") );

                            w( "}\n" );
                        }
                    }

                    s = g.HeaderAppearance.HoverAppearance.Style;

                    if ( g.HeaderAppearance.HoverAppearance.HasStyle() || g.HeaderAppearance.ExpandedAppearance.HasStyle() )
                    {
                        if ( !HasCssClass( g.HeaderAppearance.HoverAppearance.Style ) )
                        {
                            w( "."+LBarID+i+"hov");
                            
                            if ( rp.MergeStyles )
                                w( "{" + writeStyles( ResolveGroupHeaderStyle( g, StyleType.Hover), "") );
                            else
                                w( "{" + writeStyles( s, "") );

                            w( "}\n" );
                        }
                    }

                    s = rp.Groups[i].HeaderAppearance.ExpandedAppearance.Style;

                    if ( g.HeaderAppearance.ExpandedAppearance.HasStyle() && !HasCssClass( g.HeaderAppearance.ExpandedAppearance.Style ) )
                    {
                        w( "."+LBarID+i+"xpnd");

                        if ( rp.MergeStyles )
                            w( "{" + writeStyles( ResolveGroupHeaderStyle( g, StyleType.Expanded), "") );
                        else
                            w( "{" + writeStyles( s, "") );

                        w( "}\n" );
                    }
                }
                else
                {
                    s = g.ButtonSelectedStyle;

                    // Mirrors ResolveGroupButtonStyleClassName: a base button style alone is
                    // enough to give the group its own selected and hover rules.
                    if ( g.HasButtonSelectedStyle() || g.HasButtonStyle() )
                    {
                        if ( !HasCssClass( g.ButtonSelectedStyle ) )
                        {
                            w( "."+LBarID+i+"sel");
                            
                            if ( rp.MergeStyles )
                                w( "{" + writeStyles( ResolveGroupButtonStyle( g, StyleType.Selected), "") );
                            else
                                w( "{" + writeStyles( s, "") );

                            w( "}\n" );
                        }
                    }

                    s = g.ButtonHoverStyle;

                    if ( g.HasButtonHoverStyle() || g.HasButtonStyle() )
                    {
                        if ( !HasCssClass( g.ButtonHoverStyle ) )
                        {
                            w( "."+LBarID+i+"hov");

                            if ( rp.MergeStyles )
                                w( "{" + writeStyles( ResolveGroupButtonStyle( g, StyleType.Hover), "") );
                            else
                                w( "{" + writeStyles( s, "") );

                            w( "}\n" );
                        }
                     }

                    s = g.ButtonStyle;

                    if ( g.HasButtonStyle() && !HasCssClass( g.ButtonStyle ) )
                    {
                        w( "."+LBarID+i+"def");
                        
                        if ( rp.MergeStyles )
                            w( "{" + writeStyles( ResolveGroupButtonStyle( g, StyleType.Default), "") );
                        else
                            w( "{" + writeStyles( s, "") );

                         w( "}\n" );
                     }

                }

                // Item overrides for this group follow the group's rules inside the same style
                // element.
                writeItemStyles( i );
            }      

		    // The shared group rule is written unconditionally because ResolveGroupStyleClassName
		    // falls back to this name.
		    w( "."+LBarID+"grp");
			w("{" + writeStyles(rp.DefaultGroupStyle,"") );
			w( "}\n");
		    
            wl( "</style>" );
        }

        /// <summary>
        /// Items and group buttons use Default, Hover and Selected. Headers use Expanded, Collapsed
        /// and Hover.
        /// </summary>
        internal enum StyleType
        {
            Default,
            Hover,
            Selected,
            Expanded,
            Collapsed
        }

        /// <summary>
        /// Returns the script file URL up to and including its last "/". For example,
        /// "/scripts/lb.js" gives "/scripts/". A name with no slash gives an empty string, since
        /// LastIndexOf returns -1 and Substring(0, 0) is empty. A null or empty file name also
        /// gives an empty string.
        /// </summary>
        protected string JavaScriptDirectory
        {
            get
            {
                string fileUrl = rp.JavaScriptFileName;
                if (fileUrl == null || fileUrl.Length <= 0) return String.Empty;
                int idx = fileUrl.LastIndexOf("/");
                return fileUrl.Substring(0, idx + 1);
            }
        }
    }
}
