using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// A group of items on the bar: a button in Listbar view, an expandable header in ExplorerBar view.
	/// </summary>
	[ParseChildren(true)]
	public class Group : Infragistics.WebUI.Shared.KeyedObjectBase, IStateManager
	{
		/// <summary>
		/// Its saved state is an eleven-element array: the bag, the seven styles, the header
		/// appearance, the items, then Key.
		/// </summary>
		private Infragistics.WebUI.Shared.Style groupStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style buttonStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style buttonHoverStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style buttonSelectedStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style defaultItemStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style defaultItemHoverStyle = new Infragistics.WebUI.Shared.Style();
		private Infragistics.WebUI.Shared.Style defaultItemSelectedStyle = new Infragistics.WebUI.Shared.Style();
		private HeaderAppearance headerAppearance = new HeaderAppearance();
		private Items items;
		private ITemplate template;

		private bool isTrackingViewState;
		private StateBag _viewState;

		internal Groups ownerGroups = null;
		/// <summary>
		/// The naming container the template is instantiated in; set by TemplateGroup.
		/// </summary>
		internal TemplateGroup templateGroup = null;
		/// <summary>
		/// The user control loaded from UserControlUrl, once the listbar has built its child controls.
		/// </summary>
		internal UserControl userControl = null;

		#region Constructors
		/// <summary>
		/// Create a new Group.
		/// </summary>
		public Group()
		{
			items = new Items(this);
		}

		/// <summary>
		/// Create a Group with the given text.
		/// </summary>
		public Group(string text) : this()
		{
			this.Text = text;
		}

		/// <summary>
		/// Create a Group with the given text and key.
		/// </summary>
		public Group(string text, string key) : this(text)
		{
			Key = key;
		}

		/// <summary>
		/// Create a Group with the given text and group style.
		/// </summary>
		public Group(string text, Infragistics.WebUI.Shared.Style style) : this(text)
		{
			this.GroupStyle = style;
		}
		#endregion Constructors

		#region Properties
		/// <summary>
		/// The text of the Group.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string Text
		{
			get
			{
				object stateObj = this.ViewState["text"];
				return (stateObj != null) ? (string)stateObj : "";
			}
			set
			{
				this.ViewState["text"] = value;
			}
		}

		/// <summary>
		/// The tooltip text of the Group.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string ToolTip
		{
			get
			{
				object stateObj = this.ViewState["tooltip"];
				return (stateObj != null) ? (string)stateObj : "";
			}
			set
			{
				this.ViewState["tooltip"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether or not the group is enabled for interaction.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				object stateObj = this.ViewState["enabled"];
				return (stateObj == null || (bool)stateObj);
			}
			set
			{
				this.ViewState["enabled"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether the group is expanded (ExplorerBar view).
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Expanded
		{
			get
			{
				object stateObj = this.ViewState["expanded"];
				return (stateObj == null || (bool)stateObj);
			}
			set
			{
				this.ViewState["expanded"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the target URL of the Group.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string TargetUrl
		{
			get
			{
				object stateObj = this.ViewState["targetUrl"];
				return (stateObj != null) ? (string)stateObj : "";
			}
			set
			{
				this.ViewState["targetUrl"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the target frame of the Group.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string TargetFrame
		{
			get
			{
				object stateObj = this.ViewState["targetFrame"];
				return (stateObj != null) ? (string)stateObj : "";
			}
			set
			{
				this.ViewState["targetFrame"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the alignment of the group's text.
		/// </summary>
		[Editor(typeof(TextAlignEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("center")]
		public string TextAlign
		{
			get
			{
				object stateObj = this.ViewState["textAlign"];
				return (stateObj != null) ? (string)stateObj : "center";
			}
			set
			{
				this.ViewState["textAlign"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets the alignment of the items that set none of their own.
		/// </summary>
		[Editor(typeof(TextAlignEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("center")]
		public string ItemAlign
		{
			get
			{
				object stateObj = this.ViewState["itemAlign"];
				return (stateObj != null) ? (string)stateObj : "center";
			}
			set
			{
				this.ViewState["itemAlign"] = value;
			}
		}

		/// <summary>
		/// Alignment of the item images relative to their text; NotSet uses the listbar's.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(ImageTextAlign.NotSet)]
		public ImageTextAlign ImageTextAlign
		{
			get
			{
				object stateObj = this.ViewState["imageTextAlign"];
				return (stateObj != null) ? (ImageTextAlign)stateObj : ImageTextAlign.NotSet;
			}
			set
			{
				this.ViewState["imageTextAlign"] = value;
			}
		}

		/// <summary>
		/// The icon style of the group's items; NotSet uses the listbar's.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[DefaultValue(ItemIconStyle.NotSet)]
		public ItemIconStyle ItemIconStyle
		{
			get
			{
				object stateObj = this.ViewState["itemIconStyle"];
				return (stateObj != null) ? (ItemIconStyle)stateObj : ItemIconStyle.NotSet;
			}
			set
			{
				this.ViewState["itemIconStyle"] = value;
			}
		}

		/// <summary>
		/// How the group's selected item is shown; NotSet uses the listbar's.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[DefaultValue(ItemSelectionStyle.NotSet)]
		public ItemSelectionStyle ItemSelectionStyle
		{
			get
			{
				object stateObj = this.ViewState["itemSelectionStyle"];
				return (stateObj != null) ? (ItemSelectionStyle)stateObj : ItemSelectionStyle.NotSet;
			}
			set
			{
				this.ViewState["itemSelectionStyle"] = value;
			}
		}

		/// <summary>
		/// A user control (.ascx) shown in place of the group's items.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue("")]
		public string UserControlUrl
		{
			get
			{
				object stateObj = this.ViewState["userControlUrl"];
				return (stateObj != null) ? (string)stateObj : "";
			}
			set
			{
				this.ViewState["userControlUrl"] = value;
			}
		}

		/// <summary>
		/// The position the group is shown at (ExplorerBar view); a group never moved keeps its index.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int VisibleIndex
		{
			get
			{
				return (visibleIndex >= 0 || ownerGroups == null) ? visibleIndex : ownerGroups.index(this);
			}
			set
			{
				visibleIndex = value;
			}
		}

		/// <summary>
		/// The stored visible position, -1 when the group was never moved.
		/// </summary>
		internal int visibleIndex
		{
			get
			{
				object stateObj = this.ViewState["visibleIndex"];
				return (stateObj != null) ? (int)stateObj : -1;
			}
			set
			{
				this.ViewState["visibleIndex"] = value;
			}
		}

		/// <summary>
		/// The unique identifier for the group.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ID
		{
			get { return "Group_" + ownerGroups.index(this); }
		}

		/// <summary>
		/// The parent control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraWebListbar Control
		{
			get { return ownerGroups == null ? null : ownerGroups.Control; }
		}

		/// <summary>
		/// The items of the group.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Items Items
		{
			get { return items; }
		}

		/// <summary>
		/// The template shown in place of the group's items.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(null)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[TemplateContainer(typeof(TemplateGroup))]
		public ITemplate Template
		{
			get { return template; }
			set { template = value; }
		}

		/// <summary>
		/// The look of the group's header in ExplorerBar view.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public HeaderAppearance HeaderAppearance
		{
			get { return headerAppearance; }
			set { headerAppearance = value; }
		}

		/// <summary>
		/// The style of the area that holds the group's items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style GroupStyle
		{
			get { return groupStyle; }
			set { groupStyle = value; }
		}

		/// <summary>
		/// The style of the group's button (Listbar view).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style ButtonStyle
		{
			get { return buttonStyle; }
			set { buttonStyle = value; }
		}

		/// <summary>
		/// The style of the group's button under the mouse (Listbar view).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style ButtonHoverStyle
		{
			get { return buttonHoverStyle; }
			set { buttonHoverStyle = value; }
		}

		/// <summary>
		/// The style of the group's button while the group is selected (Listbar view).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style ButtonSelectedStyle
		{
			get { return buttonSelectedStyle; }
			set { buttonSelectedStyle = value; }
		}

		/// <summary>
		/// The style of the group's items that set none of their own.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style DefaultItemStyle
		{
			get { return defaultItemStyle; }
			set { defaultItemStyle = value; }
		}

		/// <summary>
		/// The hover style of the group's items that set none of their own.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style DefaultItemHoverStyle
		{
			get { return defaultItemHoverStyle; }
			set { defaultItemHoverStyle = value; }
		}

		/// <summary>
		/// The selected style of the group's items that set none of their own.
		/// </summary>
		[LocalizedCategory("LC_Default Item")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public Infragistics.WebUI.Shared.Style DefaultItemSelectedStyle
		{
			get { return defaultItemSelectedStyle; }
			set { defaultItemSelectedStyle = value; }
		}
		#endregion Properties

		#region Base Class Overrides
		/// <summary>
		/// Returns the unique identifier for the group
		/// </summary>
		/// <returns>The string is of the form "Group - (Text)"</returns>
		public override string ToString()
		{
			return "Group - \"" + this.Text + "\"";
		}
		#endregion Base Class Overrides

		#region Helper Methods
		/// <summary>
		/// The icon style in force: the group's, or the listbar's when the group's is NotSet.
		/// </summary>
		internal ItemIconStyle ResolveItemIconStyle()
		{
			if (ItemIconStyle != ItemIconStyle.NotSet || Control == null)
				return ItemIconStyle;
			return Control.ItemIconStyle;
		}

		/// <summary>
		/// The selection style in force: the group's, or the listbar's when the group's is NotSet.
		/// </summary>
		internal ItemSelectionStyle ResolveItemSelectionStyle()
		{
			if (ItemSelectionStyle != ItemSelectionStyle.NotSet || Control == null)
				return ItemSelectionStyle;
			return Control.ItemSelectionStyle;
		}

		/// <summary>
		/// A CSS class alone counts as a style being present, as for items.
		/// </summary>
		private static bool HasStyle(Infragistics.WebUI.Shared.Style style)
		{
			return style != null && (!style.IsEmpty() || (style.CssClass != null && style.CssClass.Length > 0));
		}

		internal bool HasGroupStyle()
		{
			return HasStyle(GroupStyle);
		}

		internal bool HasButtonStyle()
		{
			return HasStyle(ButtonStyle);
		}

		internal bool HasButtonHoverStyle()
		{
			return HasStyle(ButtonHoverStyle);
		}

		internal bool HasButtonSelectedStyle()
		{
			return HasStyle(ButtonSelectedStyle);
		}

		internal bool HasDefaultItemStyle()
		{
			return HasStyle(DefaultItemStyle);
		}

		internal bool HasDefaultItemHoverStyle()
		{
			return HasStyle(DefaultItemHoverStyle);
		}

		internal bool HasDefaultItemSelectedStyle()
		{
			return HasStyle(DefaultItemSelectedStyle);
		}

		/// <summary>
		/// Re-points the items at this group and their collection.
		/// </summary>
		internal void setReferences()
		{
			items.ownerGroup = this;
			items.setReferences();
		}
		#endregion Helper Methods

		#region ViewState-persistence support
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			get
			{
				if (_viewState == null)
				{
					_viewState = new StateBag(false);
					if (isTrackingViewState)
						((IStateManager)_viewState).TrackViewState();
				}
				return _viewState;
			}
		}

		/// <summary>
		/// Marks every value in the bag dirty so the next save writes all of them.
		/// </summary>
		internal void SetDirty()
		{
			if (_viewState != null)
			{
				foreach (string key in _viewState.Keys)
					_viewState.SetItemDirty(key, true);
			}
		}

		private IStateManager[] StateParts()
		{
			return new IStateManager[] { groupStyle, buttonStyle, buttonHoverStyle, buttonSelectedStyle,
				defaultItemStyle, defaultItemHoverStyle, defaultItemSelectedStyle, headerAppearance, items };
		}
		#endregion ViewState-persistence support

		#region IStateManager implementation
		bool IStateManager.IsTrackingViewState
		{
			get { return isTrackingViewState; }
		}

		void IStateManager.LoadViewState(object savedState)
		{
			if (savedState == null)
				return;

			object[] state = (object[])savedState;
			if (state.Length != 11)
				throw new ArgumentException("Invalid ViewState");

			if (state[0] != null)
				((IStateManager)this.ViewState).LoadViewState(state[0]);

			IStateManager[] parts = StateParts();
			for (int i = 0; i < parts.Length; i++)
			{
				if (state[i + 1] != null)
					parts[i].LoadViewState(state[i + 1]);
			}

			if (state[10] != null)
				this.Key = (string)state[10];
		}

		object IStateManager.SaveViewState()
		{
			object[] state = new object[11];

			if (_viewState != null)
				state[0] = ((IStateManager)_viewState).SaveViewState();

			IStateManager[] parts = StateParts();
			for (int i = 0; i < parts.Length; i++)
				state[i + 1] = parts[i].SaveViewState();

			state[10] = this.Key;
			return state;
		}

		void IStateManager.TrackViewState()
		{
			isTrackingViewState = true;

			if (_viewState != null)
				((IStateManager)_viewState).TrackViewState();

			foreach (IStateManager part in StateParts())
				part.TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
