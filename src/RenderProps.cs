/*
 * Holds the listbar's display settings and carries them across postbacks. Simple settings live in
 * a lazily created StateBag and return a built-in default while their key is unset. Richer parts,
 * such as the default styles, groups, client events and header appearance, are separate objects
 * that each manage their own state. The IStateManager methods gather all of these into one fixed
 * 13-slot array, so the slot order in SaveViewState and LoadViewState must stay the same. The two
 * SetDefault methods apply a preset look by writing both to the owning control and to these
 * default styles.
 */
namespace Infragistics.WebUI.UltraWebListbar {
    using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Web.UI;
	using System.Web;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Style = Infragistics.WebUI.Shared.Style;
	
    /// <summary>
    /// The RenderProps class holds information about how the Listbar will be displayed.
    /// </summary>
    [Serializable()]
    public class RenderProps: IStateManager {
		//CLASS MEMBERS
		// This variables are accessible within the same namespace
		internal UltraWebListbar serverListbar = null;

		/// <summary>
		/// Unlike the other default styles, this one is a bare field with no wrapping property, so
		/// callers use it directly; it is saved and loaded in slot 3.
		/// </summary>
		internal Style	DefaultGroupButtonStyle = new Style();
		/// <summary>
		/// Created in the constructor from the owning listbar, and later replaced by the Groups
		/// setter or rebuilt through slot 8 on load.
		/// </summary>
		internal Groups	groups;
		private Style	defaultItemStyle = new Style();
		private Style	defaultItemSelectedStyle = new Style();
		private Style	defaultItemHoverStyle = new Style();
		private Style	defaultGroupButtonSelectedStyle = new Style();
		private Style	defaultGroupButtonHoverStyle = new Style();
		private Style	defaultGroupStyle = new Style();	
		private Style	style = new Style();
		/// <summary>
		/// Created with the object and never replaced, because the ClientSideEvents property has no
		/// setter.
		/// </summary>
		private ClientSideEvents clientSideEvents = new ClientSideEvents();
		/// <summary>
		/// Stays null until the DefaultGroupHeaderAppearance getter first reads it and creates an
		/// instance.
		/// </summary>
		private HeaderAppearance headerAppearance;

		// State Management Members
        private bool	isTrackingViewState = false;
		/// <summary>
		/// Stays null until the ViewState getter first runs; SetDirty and SaveViewState check for
		/// null so they never force it into being.
		/// </summary>
		private StateBag _viewState;

		/// <summary>
		/// Constructor initializing with defalt values
		/// </summary>
		public RenderProps(UltraWebListbar lbar) {
			serverListbar = lbar;
			groups = new Groups(lbar);
		}
		
		//procedure to set the defaults : when explorer bar style is set
		internal void SetDefaultExplorerBarStyles()
		{
			// The explorer-bar preset removes the control's own border, so only the group borders
			// set below are drawn.
			serverListbar.BorderStyle = BorderStyle.None;
			serverListbar.BorderWidth = new Unit("0px");
			
			DefaultItemHoverStyle.Font.Bold = true;
			DefaultItemHoverStyle.BorderColor = Color.Empty;
			DefaultItemHoverStyle.BorderStyle=  BorderStyle.None;
			DefaultItemHoverStyle.Font.Bold = true;
			
			DefaultItemSelectedStyle.BorderColor = Color.Empty;
			DefaultItemSelectedStyle.BorderStyle=  BorderStyle.None;
			DefaultItemSelectedStyle.Font.Bold = true;
			
			DefaultItemStyle.Cursor = Cursors.Hand;
			DefaultItemStyle.BorderColor = Color.Empty;
			DefaultItemStyle.BorderStyle = BorderStyle.None;
			
			// Each group gets a white body with a 1px solid blue border and fills the full
			// available height.
			DefaultGroupStyle.BackColor = Color.White;		
			DefaultGroupStyle.BorderWidth = new Unit("1px");
			DefaultGroupStyle.BorderStyle = BorderStyle.Solid;
			DefaultGroupStyle.BorderColor = Color.Blue;
			DefaultGroupStyle.Height = new Unit("100%");

			// Reading DefaultGroupHeaderAppearance creates the appearance object if needed, so
			// these assignments never see a null.
			DefaultGroupHeaderAppearance.ExpandedAppearance.Style.Font.Name = "Verdana";			
            DefaultGroupHeaderAppearance.ExpandedAppearance.Style.BackColor = Color.Blue;
			DefaultGroupHeaderAppearance.ExpandedAppearance.Style.ForeColor = Color.White;
			DefaultGroupHeaderAppearance.ExpandedAppearance.Style.Height = Unit.Percentage(100);
			
			DefaultGroupHeaderAppearance.HoverAppearance.Style.Font.Bold = true;

			DefaultGroupHeaderAppearance.CollapsedAppearance.Style.BackColor = Color.LightGray;
            DefaultGroupHeaderAppearance.CollapsedAppearance.Style.ForeColor = Color.Black;

			// This goes through the ViewState-backed property, so if tracking is already on it is
			// marked dirty and saved with the page.
			ItemIconStyle = ItemIconStyle.Small;			
			
		}

		//procedure to set the defaults: when listbar style is set
		internal void SetDefaultListbarStyles()
		{
			
			// The listbar preset gives the control a 4px ridge border, in contrast to the
			// borderless explorer-bar preset.
			serverListbar.BorderStyle = BorderStyle.Ridge;
			serverListbar.BorderWidth = new Unit("4px");
			DefaultItemHoverStyle.BorderStyle = BorderStyle.Outset;
			DefaultItemHoverStyle.Cursor = Cursors.Hand;
			DefaultItemHoverStyle.BorderWidth = new Unit("1px");
			
			DefaultItemStyle.BorderStyle = BorderStyle.Solid;
			DefaultItemStyle.BorderWidth = new Unit("1px");
			DefaultItemStyle.Cursor = Cursors.Hand;
			
			DefaultItemSelectedStyle.BorderWidth = new Unit("1px");
			DefaultItemSelectedStyle.BorderStyle = BorderStyle.Inset;
			DefaultItemSelectedStyle.Cursor = Cursors.Hand;
			
			// Group buttons use the system menu colour, drawn outset when idle and hovered and
			// inset when selected, so they look like pressed buttons.
			DefaultGroupButtonStyle.BackColor = SystemColors.Menu;			
			DefaultGroupButtonStyle.BorderStyle = BorderStyle.Outset;
			DefaultGroupButtonStyle.BorderWidth = new Unit("1px");
			DefaultGroupButtonStyle.Cursor = Cursors.Hand;
			
			DefaultGroupButtonSelectedStyle.BorderStyle = BorderStyle.Inset;
			DefaultGroupButtonSelectedStyle.Cursor = Cursors.Hand;
			DefaultGroupButtonSelectedStyle.BorderWidth = new Unit("1px");
			DefaultGroupButtonSelectedStyle.BorderStyle = BorderStyle.Inset;
			
			DefaultGroupButtonHoverStyle.BackColor = SystemColors.Menu;
			DefaultGroupButtonHoverStyle.BorderWidth = new Unit("1px");
			DefaultGroupButtonHoverStyle.BorderStyle = BorderStyle.Outset;
			DefaultGroupButtonHoverStyle.BorderColor = SystemColors.Control;
			DefaultGroupButtonHoverStyle.Cursor = Cursors.Hand;
			
			DefaultGroupStyle.BorderWidth = new Unit("1px");
			DefaultGroupStyle.BackColor = Color.FromArgb(74, 101, 123);
			DefaultGroupStyle.BorderStyle = BorderStyle.Inset;
			DefaultGroupStyle.BorderColor = Color.DarkGray;
			DefaultGroupStyle.Height = new Unit("100%");

			DefaultItemStyle.BorderColor = Color.FromArgb(74, 101, 123);

			// The getter already falls back to FullRowSelection, but writing it stores the key
			// explicitly so it is kept in view state.
			ItemSelectionStyle = ItemSelectionStyle.FullRowSelection;
			ItemIconStyle = ItemIconStyle.Large;	
		}

		/// <summary>
		/// Returns if the viewstate is being tracked
		/// </summary>
		protected bool IsTrackingViewState {
			// Backs the explicit IStateManager.IsTrackingViewState and is set by TrackViewState.
			get { return isTrackingViewState; }
			set { isTrackingViewState = value; }
		}

		/// <summary>
		/// gets the Viewstate of this instance
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		protected System.Web.UI.StateBag ViewState {
			get {
				// StateBag(false) makes keys case sensitive, so "itemIconStyle" and
				// "ItemIconStyle" would be different entries. If tracking started before the bag
				// existed, it tracks at once so later writes are recorded as dirty.
				if(_viewState == null) {
					_viewState = new System.Web.UI.StateBag(false);
					if(IsTrackingViewState) 
						((IStateManager)_viewState).TrackViewState();	
				}
				return _viewState;
			}
		}

		/// <summary>
		/// Marks all the properties contained as dirty to get the new values
		/// from the users.
		/// </summary>
		internal void SetDirty() {
			// Marks every key already in the bag as dirty, so the next SaveViewState writes all of
			// them and not only the values changed since tracking began. If no bag exists, nothing
			// is done.
			if (_viewState != null) {
                System.Collections.ICollection keys = _viewState.Keys;
                foreach (string key in keys) {
                    _viewState.SetItemDirty(key, true);
                }
			}
		}

		bool IStateManager.IsTrackingViewState {
			get {
				return IsTrackingViewState;
			}
		}	


        /// <summary>
        /// Before reading any saved data, it keeps the current groups in groups.oldGroups when
        /// there are any. This snapshot is taken even when savedState turns out to be null.
        /// </summary>
        void IStateManager.LoadViewState(object savedState) {
			if (groups != null && (groups.Count > 0)) {
				groups.oldGroups = new ArrayList(groups);
			}
			object[] savedArray = null;
			if (savedState == null) return;
			savedArray = (object[])savedState;
			// Only the 13-slot layout written by SaveViewState is accepted; any other length
			// throws ArgumentException.
			if (savedArray.Length!=13) throw new ArgumentException("Invalid ViewState");
			// A null slot means nothing was saved for that part, so the live object keeps its
			// current values.
			if (savedArray[0] != null) 
				((IStateManager)ViewState).LoadViewState(savedArray[0]);
			if (savedArray[1] != null) 
				((IStateManager)DefaultGroupButtonHoverStyle).LoadViewState(savedArray[1]);
			if (savedArray[2] != null) 
				((IStateManager)DefaultGroupButtonSelectedStyle).LoadViewState(savedArray[2]);
			if (savedArray[3] != null) 
				((IStateManager)DefaultGroupButtonStyle).LoadViewState(savedArray[3]);
			if (savedArray[4] != null) 
				((IStateManager)DefaultGroupStyle).LoadViewState(savedArray[4]);
			if (savedArray[5] != null) 
				((IStateManager)DefaultItemHoverStyle).LoadViewState(savedArray[5]);
			if (savedArray[6] != null) 
				((IStateManager)DefaultItemSelectedStyle).LoadViewState(savedArray[6]);
			if (savedArray[7] != null) 
				((IStateManager)DefaultItemStyle).LoadViewState(savedArray[7]);
			// Groups must be loaded before slot 9, because the SelectedItem getter indexes into
			// Groups to find the item.
			if (savedArray[8] != null) 
				((IStateManager)Groups).LoadViewState(savedArray[8]);
			// The SelectedItem getter reads its position from the StateBag that slot 0 just
			// loaded, then resolves it through the groups from slot 8.
			if (savedArray[9] != null) 
				((IStateManager)SelectedItem).LoadViewState(savedArray[9]);
			if (savedArray[10] != null) 
				((IStateManager)Style).LoadViewState(savedArray[10]);
            if (savedArray[11] != null)
                ((IStateManager)ClientSideEvents).LoadViewState(savedArray[11]);
            if (savedArray[12] != null)
                ((IStateManager)DefaultGroupHeaderAppearance).LoadViewState(savedArray[12]);
            
		}
		
		/// <summary>
		/// The array always has 13 entries, even when every part has nothing to save; null entries
		/// are skipped on load.
		/// </summary>
		object IStateManager.SaveViewState() {
            object[] savedState = new object[13];
			// Slot 0 is filled only if the bag was ever created, so an untouched bag stays null
			// and is not created just to save it.
			if (_viewState != null) savedState[0] =
				    ((IStateManager)ViewState).SaveViewState();
			savedState[1] =
				    ((IStateManager)DefaultGroupButtonHoverStyle).SaveViewState();
			savedState[2] =
				((IStateManager)DefaultGroupButtonSelectedStyle).SaveViewState();
			savedState[3] =
				((IStateManager)DefaultGroupButtonStyle).SaveViewState();
			savedState[4] =
				((IStateManager)DefaultGroupStyle).SaveViewState();
			savedState[5] =
				((IStateManager)DefaultItemHoverStyle).SaveViewState();
			savedState[6] =
				((IStateManager)DefaultItemSelectedStyle).SaveViewState();
			savedState[7] =
				((IStateManager)DefaultItemStyle).SaveViewState();
			savedState[8] =
				((IStateManager)Groups).SaveViewState();
			// Slot 9 is filled only when the stored position resolves to an item; otherwise it
			// stays null.
			if (SelectedItem != null) savedState[9] =
				((IStateManager)SelectedItem).SaveViewState();
			savedState[10] =
				((IStateManager)Style).SaveViewState();
            savedState[11] =
                ((IStateManager)ClientSideEvents).SaveViewState();
            savedState[12] =
                ((IStateManager)DefaultGroupHeaderAppearance).SaveViewState();
			return savedState;
		}
		
        
        /// <summary>
        /// The flag is set first, so a StateBag created later by the ViewState getter also starts
        /// out tracking.
        /// </summary>
        void IStateManager.TrackViewState() {
            IsTrackingViewState = true;
			if (_viewState != null)
			   ((IStateManager)_viewState).TrackViewState();
			if (DefaultGroupButtonHoverStyle != null)
				((IStateManager)DefaultGroupButtonHoverStyle).TrackViewState();
			if (DefaultGroupButtonSelectedStyle != null)
				((IStateManager)DefaultGroupButtonSelectedStyle).TrackViewState();
			if (DefaultGroupButtonStyle != null)
				((IStateManager)DefaultGroupButtonStyle).TrackViewState();
			if (DefaultGroupStyle != null)
				((IStateManager)DefaultGroupStyle).TrackViewState();
			if (DefaultItemHoverStyle != null)
				((IStateManager)DefaultItemHoverStyle).TrackViewState();
			if (DefaultItemSelectedStyle != null)
				((IStateManager)DefaultItemSelectedStyle).TrackViewState();
			if (DefaultItemStyle != null)
				((IStateManager)DefaultItemStyle).TrackViewState();
			if (Groups != null)
				((IStateManager)Groups).TrackViewState();
			if (SelectedItem != null)
				((IStateManager)SelectedItem).TrackViewState();
			if (Style != null)
				((IStateManager)Style).TrackViewState();
            
            if(ClientSideEvents != null)
                ((IStateManager)ClientSideEvents).TrackViewState();
            
            if (DefaultGroupHeaderAppearance != null)
                ((IStateManager)DefaultGroupHeaderAppearance).TrackViewState();

		}
        
		//PROPERTIES
		
		// Default Access properties
        internal Style Style {
            // Recreates an empty Style if the field was set to null, so callers never receive
            // null.
            get { 
				if(style == null) style = new Style();
				return style;
			}
			set	{ style = value; }
		}
		
		internal UltraWebListbar UltraWebListbar
		{
			get { return this.serverListbar; } 
			set { this.serverListbar = value; }
		}
        
        internal HeaderAppearance DefaultGroupHeaderAppearance {
            get { 
                if (this.headerAppearance == null)
                    this.headerAppearance = new HeaderAppearance();
				return this.headerAppearance;
			}
			set	{ this.headerAppearance = value; }
        }

        /// <summary>
        /// Read-only: the events object made at construction is the one always saved, loaded and
        /// tracked.
        /// </summary>
        internal ClientSideEvents ClientSideEvents{
            get { return this.clientSideEvents;} 
        }
        
				
		internal Style DefaultItemStyle {
            get { return this.defaultItemStyle; }
			set	{ this.defaultItemStyle = value; }
		}
		
		internal Style DefaultGroupStyle {
			get { return this.defaultGroupStyle; }
			set	{ this.defaultGroupStyle = value;}
		}
		
		internal Style DefaultItemSelectedStyle {
			get { return this.defaultItemSelectedStyle; }	
			set	{ this.defaultItemSelectedStyle = value;}
		}
		
		internal Style DefaultItemHoverStyle {
			get { return this.defaultItemHoverStyle; }
			set	{ this.defaultItemHoverStyle = value; }
		}
		
		internal Style DefaultGroupButtonSelectedStyle {
			get { return this.defaultGroupButtonSelectedStyle; }
			set	{ this.defaultGroupButtonSelectedStyle = value; }
		}

		internal Style DefaultGroupButtonHoverStyle {
			get { return this.defaultGroupButtonHoverStyle; }
			set	{ this.defaultGroupButtonHoverStyle = value;  }
		}
		
		internal Groups Groups{
			get { return this.groups; }
			set  { this.groups = value; }	
		}

		/// <summary>
		/// The selection is stored as a Point of indexes, with X as the group's index in its Groups
		/// and Y as the item's index in its Items. For example, the third item of the second group
		/// is stored as (1, 2) and read back as Groups[1].Items[2]. Because it is kept by position,
		/// reordering groups or items changes which item it resolves to.
		/// </summary>
		internal Item SelectedItem {
			get { 
				object val = ViewState["SelectedItem"];
				if (val == null) return null;
				Point pt = (Point)val;
				Group g = this.Groups[pt.X];
				return g.Items[pt.Y];
			}
			set { 
				if (value != null) {
					// The setter walks the item's ownerItems, its ownerGroup and that group's
					// ownerGroups, so the item must already be in an Items collection of a group;
					// Items.Add and Insert set ownerItems.
					ViewState["SelectedItem"] = new Point(value.ownerItems.ownerGroup.ownerGroups.index(value.ownerItems.ownerGroup),
						value.ownerItems.index(value));
				}
				else 
					ViewState["SelectedItem"] = null;
			}
		}


		internal HeaderClickAction HeaderClickAction{
			get 
			{ 
				// As in the properties that follow, an unset key returns the default without
				// storing it, so defaults add nothing to the saved state.
				object val = ViewState["HeaderClickAction"];
				if (val != null) return (HeaderClickAction) val;
				return HeaderClickAction.ExpandOnDoubleClick;
			}	
			set {ViewState["HeaderClickAction"]=value ;}
		}

		
		internal ExpandEffect GroupExpandEffect{
			get 
			{ 
				object val = ViewState["GroupExpandEffect"];
				if (val != null) return (ExpandEffect) val;
				return ExpandEffect.Slide;
			}
			set {ViewState["GroupExpandEffect"]=value ;}
		}

        internal AllowGroupMoving AllowGroupMoving{
			get 
			{ 
				object val = ViewState["AllowGroupMoving"];
				if (val != null) return (AllowGroupMoving) val;
				return AllowGroupMoving.None;
			}
			set {ViewState["AllowGroupMoving"]=value ;}
		}

		/// <summary>
		/// Position, Left and Top are read live from the control's inline CSS and are not kept in
		/// this object's state.
		/// </summary>
		internal string Position{
			get {return UltraWebListbar.Attributes.CssStyle["POSITION"]; }
		}
		internal string Left{
			get {return UltraWebListbar.Attributes.CssStyle["LEFT"];}
		}
		internal string Top{
			get {return UltraWebListbar.Attributes.CssStyle["TOP"];}
		}
		
		internal KeepInView KeepInView{
			get 
			{ 
				object val = ViewState["KeepInView"];
				if (val != null) return (KeepInView) val;
				return KeepInView.No;
			}
			set {ViewState["KeepInView"]=value ;}
		}


		internal ViewType ViewType
		{
			get 
			{ 
				object val = ViewState["ViewType"];
				if (val != null) return (ViewType) val;
				return ViewType.Listbar;
			}
			set {ViewState["ViewType"]=value ;}
		}

		internal Unit GroupSpacing
		{
			get 
			{ 
				object val = ViewState["GroupSpacing"];
				if (val != null) return (Unit) val;
				return Unit.Pixel(0);
			}
			set {ViewState["GroupSpacing"]=value ;}
		}

		internal bool MergeStyles
		{
			get 
			{ 
				object val = ViewState["MergeStyles"];
				// An unset key reads as false; only a stored true turns it on.
				return val != null && (bool)val; 
			}
			set 
			{
                ViewState["MergeStyles"] = value; 
			}
		}

		internal ItemIconStyle ItemIconStyle
		{
			get 
			{ 
				// The key starts with a lowercase letter, and it must match exactly because the
				// StateBag is case sensitive.
				object val = ViewState["itemIconStyle"];
				if (val != null) return (ItemIconStyle) val;
				return ItemIconStyle.Large;
			}
			set {ViewState["itemIconStyle"]=value ;}
		}

		internal ItemSelectionStyle ItemSelectionStyle
		{
			get 
			{ 
				object val = ViewState["itemSelectionStyle"];
				if (val != null) return (ItemSelectionStyle) val;
				return ItemSelectionStyle.FullRowSelection;
			}
			set {ViewState["itemSelectionStyle"]=value ;}
		}

		internal BrowserTarget BrowserTarget
		{
			get 
			{ 
				object val = ViewState["browserTarget"];
				if (val != null) return (BrowserTarget) val;
				return BrowserTarget.Auto;
			}
			set {ViewState["browserTarget"]=value ;}
		}

		// Browser defaults
		
		internal string Name
		{
			get 
			{ 
				object val = ViewState["name"];
				if (val != null) return (string) val;
				return "UltraWebListbar1";
			}
			set {ViewState["name"]=value ;}
		}

		internal string Browser
		{
			get 
			{ 
				object val = ViewState["browser"];
				if (val != null) return (string) val;
				return "ie5";
			}
			set {ViewState["browser"]=value ;}
		}

		/// <summary>
		/// When unset it defaults to 4, which goes with the "ie5" default for Browser.
		/// </summary>
		internal int BrowserVersion
		{
			get 
			{ 
				object val = ViewState["browserVersion"];
				if (val != null) return (int) val;
				return 4;
			}
			set {ViewState["browserVersion"]=value ;}
		}

		internal int Indentation
		{
			get 
			{ 
				object val = ViewState["indentation"];
				if (val != null) return (int) val;
				return 20;
			}
			set {ViewState["indentation"]=value ;}
		}

		internal int CellPadding
		{
			get 
			{ 
				object val = ViewState["cellPadding"];
				if (val != null) return (int) val;
				return 2;
			}
			set {ViewState["cellPadding"]=value ;}
		}

		internal int CellSpacing
		{
			get 
			{ 
				object val = ViewState["cellSpacing"];
				if (val != null) return (int) val;
				return 0;
			}
			set {ViewState["cellSpacing"]=value ;}
		}

		internal string ImageDirectory
		{
			get 
			{ 
				object val = ViewState["imageDirectory"];
				if (val != null) return (string) val;
				return "/ig_common/weblistbar2/";
			}
			set 
			{
				// A null value is ignored, so the earlier setting stays. Backslashes become
				// forward slashes and a trailing slash is added to non-empty values, so
				// "images\lb" is stored as "images/lb/". An empty string is stored as it is, and
				// the getter then returns "" instead of the default folder.
				string val = value;
				if (val == null) return;
				val = val.Replace('\\', '/');
				if (val != null && val.Length > 0 && !val.EndsWith("/")) val += "/";
				ViewState["imageDirectory"]=val;
			}
			
		}

		internal bool NoWrap
		{
			get 
			{ 
				object val = ViewState["noWrap"];
				return val != null && (bool)val;
			}
			set 
			{
                ViewState["noWrap"] = value; 
			}
		}

		internal bool RenderAnchors
		{
			get 
			{ 
				object val = ViewState["renderAnchors"];
				return val != null && (bool)val;
			}
			set 
			{
                ViewState["renderAnchors"] = value;
			}
		}

		internal ImageTextAlign ImageTextAlign
		{
			get 
			{ 
				object val = ViewState["imageTextAlign"];
				if (val != null) return (ImageTextAlign) val;
				return ImageTextAlign.Middle;
			}
			set 
			{
                ViewState["imageTextAlign"] = value; 
			}
		}

		internal int SelectedGroup
		{
			get 
			{ 
				object val = ViewState["selectedGroup"];
				if (val != null) return (int) val;
				// An unset value means the first group, index 0.
				return 0;
			}
			set {ViewState["selectedGroup"]=value ;}
		}

		internal Unit BarWidth
		{
			get 
			{ 
				object val = ViewState["barWidth"];
				if (val != null) return (Unit) val;
				// When unset, the bar takes the full width of its container.
				return Unit.Percentage(100);
			}
			
			set 
			{
                ViewState["barWidth"] = value; 
			}
		}

		internal string JavaScriptFileName
		{
			get 
			{ 
				// Stored under "JSFile", not under the property's name.
				object val = ViewState["JSFile"];
				if (val == null) return "/ig_common/weblistbar2/ig_weblistbar.js";
				return (string) val;		
			}
			set {ViewState["JSFile"]=value ;}
		}

        internal string JavaScriptFileNameCommon
        {
			get 
			{ 
                // Unlike most keys here, this one matches the property name exactly.
                object val = ViewState["JavaScriptFileNameCommon"];
				if (val == null) 
                    return "/ig_common/scripts/ig_csom.js";
				return (string) val;		
			}
            set { ViewState["JavaScriptFileNameCommon"] = value; }
        }
		
		/// <summary>
		/// returns a descriptive string for the object
		/// </summary>
		/// <returns>returns a descriptive string for the object</returns>
		public override string ToString() {
			// Every alignment leads to the same text, so the result does not depend on
			// ImageTextAlign.
			switch (ImageTextAlign) {
				case ImageTextAlign.Bottom: return "WebUI.UltraWebListbar Properties";
				case ImageTextAlign.Middle: 
				case ImageTextAlign.Top:
				case ImageTextAlign.AbsMiddle:
				case ImageTextAlign.AbsBottom:
				default: return "WebUI.UltraWebListbar Properties";
			}
		}
		/// <summary>
		/// Returns the text for the current ImageTextAlign setting. The two Abs values give
		/// lowercase text, and any value not matched falls back to "middle".
		/// </summary>
		private string ImageTextAlignToString(ImageTextAlign align) {
			switch (ImageTextAlign) {
				case ImageTextAlign.Bottom: return "Bottom";
				case ImageTextAlign.Middle: return "Middle";
				case ImageTextAlign.Top: return "Top";
				case ImageTextAlign.AbsMiddle: return "absmiddle";
				case ImageTextAlign.AbsBottom: return "absbottom";
				default: return "middle";
			}
		}
    }
}
