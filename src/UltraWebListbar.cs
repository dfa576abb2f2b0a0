using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Specialized;
using Infragistics.WebUI.Shared;
using Infragistics.WebUI.Design;

namespace Infragistics.WebUI.UltraWebListbar
{
	using System.Web.UI.Design;


	/// <summary>
	/// UltraWebListbar is a custom control that provides Outlook shortcut-style layout and expando functionality.
	/// </summary>
	[ 
	// Designer
	ToolboxData("<{0}:UltraWebListbar runat=server></{0}:UltraWebListbar>"),
	Designer(typeof(UltraWebListbarDesigner)),

	// Events
	DefaultEvent("GroupClicked"),
	
	// Properties
	DefaultProperty("Groups"),
	LicenseProvider(typeof(UltraLicenseProvider)),
	UltraWebListbarLicense("UltraWebListbar"), IntellisenseTargetNamespace("http://schemas.infragistics.com/ASPNET/WebControls/UltraWebListbar") ]

	public class UltraWebListbar : WebControl, IPostBackEventHandler, IPostBackDataHandler, IUltraLicensedComponent,INamingContainer, IGetClientSideEvents
	{
		private LbarRendererBase				renderer;
		internal			 RenderProps		rp = null;
		private				 string				postData = null;

		internal static string					mruImageDirectory;

		private UltraLicense					license = null;
		internal bool							TrialShown = false;
		internal UltraWebListbarDesigner		designer = null;


		/// <summary>
		/// Creates the listbar with the default listbar styles.
		/// </summary>
		public UltraWebListbar()
		{
			license = LicenseManager.Validate( typeof(UltraWebListbar), this ) as UltraLicense;
			rp = new RenderProps( this );
			rp.Style = new Infragistics.WebUI.Shared.Style();
			this.ViewType = ViewType.Listbar;
			SetDefaultListbarStyles();
			Height = new Unit( "200px" );
			Width = new Unit( "124px" );
			base.PreRender += new EventHandler( PreRenderLBar );
		}


		/// <summary>
		/// Releases the license held by the control.
		/// </summary>
		public override void Dispose()
		{
			if( license != null )
			{
				license.Dispose();
				license = null;
			}
			base.Dispose();
		}

	    #region Properties

		UltraLicense IUltraLicensedComponent.License
		{
			get 
			{
				return license; 
			}
		}


		/// <summary>
		/// Appears identical to any other webcontrols About Property.  A dialog will display information regarding the Control
		/// </summary>
		[
		Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)),
		EditorBrowsable(EditorBrowsableState.Never),
		ParenthesizePropertyName(true),
		LocalizedDescription("LD_UltraWebListbar_P_Aboutgetreturn"),
		LocalizedCategory("LC_Design"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		DesignOnly(true)
		]

		public object About 
		{
			get 
			{
				return null;
			}
		}
 

		/// <summary>
		/// Gets/Sets the currently selected item.
		/// </summary>
		[
		Browsable(false),
		DefaultValue((string)null),
		Description("A reference to the currently selected item."),
		NotifyParentProperty(true)
		]
		public Item SelectedItem  
		{
			get
			{
				return rp.SelectedItem;
			}
			set
			{
				rp.SelectedItem = value;
			}
		}

		/// <summary>
		/// Indicates whether we should postback the item() event.
		/// </summary>
		internal bool PostBackItem
		{
			get 
			{
				// Postback for an event is requested only while a server handler is attached to
				// it.
				return ( ItemClicked != null );
			}
		}


		/// <summary>
		/// Indicates whether we should postback the group clicked event.
		/// </summary>
		internal bool PostBackGroup
		{
			get 
			{
				return ( GroupClicked != null );
			}
		}


		/// <summary>
		/// Indicates whether we should postback the group collapsed event.
		/// </summary>
		internal bool PostBackGroupCollapsed 
		{
			get 
			{
				return ( GroupCollapsed != null );
			}
		}


		/// <summary>
		/// Indicates whether we should postback the group expanded event.
		/// </summary>
		internal bool PostBackGroupExpanded 
		{
			get 
			{
				return ( GroupExpanded != null );
			}
		}


		/// <summary>
		/// These are the attributes that will be applied the the tab holding the Groups.
		/// </summary>
		[
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		DefaultValue((string)null),
		TypeConverter(typeof(ExpandableObjectConverter)),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Default Group"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)
		]
		public Infragistics.WebUI.Shared.Style DefaultGroupStyle   
		{
			get 
			{
				return rp.DefaultGroupStyle;
			}
			set 
			{
				rp.DefaultGroupStyle = value;
			}
		}


		/// <summary>
		/// The directory the listbar icons and arrows are located.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue("/ig_common/weblistbar2/"),
		NotifyParentProperty(true)
		]
		public string ImageDirectory   
		{
			get 
			{
				return rp.ImageDirectory;
			}
			set 
			{
				rp.ImageDirectory = value;
			}
		}


		/// <summary>
		/// The expandable area area of the Listbar will be in view if a group is selected (uplevel only).
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebListbar_KeepInView"),
		NotifyParentProperty(true),
		DefaultValue(KeepInView.No)]
		public KeepInView KeepInView   
		{
			get 
			{
				return rp.KeepInView;
			}
			set 
			{
				rp.KeepInView = value;
			}
		}


		/// <summary>
		/// Determines the effect used in ExplorerBar view when expanding/collapsing a group.
		/// </summary>
		[
		DefaultValue(ExpandEffect.Slide),
		NotifyParentProperty(true),
		LocalizedCategory("LC_Behavior"),
		Description("Gets or sets the effect used when an ExplorerBar group is expanded or collapsed.")
		]
		public ExpandEffect GroupExpandEffect   
		{
			get 
			{
				return rp.GroupExpandEffect;
			}
			set 
			{
				rp.GroupExpandEffect = value;
			}
		}


		/// <summary>
		/// Determine whether a group can be expanded by clicking or double clicking the header area.
		/// </summary>
		[
		DefaultValue(HeaderClickAction.ExpandOnDoubleClick),
		NotifyParentProperty(true),
		LocalizedCategory("LC_Behavior"),
		Description("Determine whether a group can be expanded by clicking or double clicking the header area.")]
		public HeaderClickAction HeaderClickAction   
		{
			get 
			{
				return rp.HeaderClickAction;
			}
			set 
			{
				rp.HeaderClickAction = value;
			}
		}


		/// <summary>
		/// The View Type of the Listbar - Either the Explorer Bar (Angled) Style or the Listbar (Non-Angled) Style.
		/// </summary>
		[
		DefaultValue(ViewType.Listbar),
		NotifyParentProperty(true),
		LocalizedCategory("LC_Behavior")]
		public ViewType ViewType   
		{
			get 
			{
				return rp.ViewType;
			}
			set 
			{
				bool changed = rp.ViewType != value;
				rp.ViewType = value;

				// The view's default styles are applied when the view really changes.
				if( changed )
					SetDefaultViewStyles();
			}
		}


		/// <summary>
		/// The style that will be applied to each group header.
		/// </summary>
		[
		LocalizedCategory("LC_Default Group"),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public HeaderAppearance DefaultGroupHeaderAppearance 
		{
			get 
			{
				return rp.DefaultGroupHeaderAppearance;
			}
			set 
			{
				rp.DefaultGroupHeaderAppearance = value;
			}
		}

	
		/// <summary>
		/// The space between each group.  For ExplorerBar view.
		/// </summary>
		public Unit GroupSpacing
		{
			get 
			{
				return rp.GroupSpacing;
			}
			set 
			{
				rp.GroupSpacing = value;
			}
		}


		/// <summary>
		/// Allows a group to be dragged from one place to another within the listbar.  (Uplevel only)
		/// </summary>
		[
		DefaultValue(AllowGroupMoving.None),
		NotifyParentProperty(true),
		LocalizedCategory("LC_Behavior")
		]
		public AllowGroupMoving AllowGroupMoving
		{
			get 
			{
				return rp.AllowGroupMoving;
			}
			set 
			{
				rp.AllowGroupMoving = value;
			}
		}


		/// <summary>
		/// True means each group with uses the default style will render styles together instead of each individual style.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		NotifyParentProperty(true),
		DefaultValue(false)
		]
		public bool MergeStyles
		{
			get 
			{
				return rp.MergeStyles;
			}
			set 
			{
				rp.MergeStyles = value;
			}
		}


		/// <summary>
		/// Sets the default properties for the listbar.  This is automatically called when changing this.ViewType.
		/// <seealso cref="UltraWebListbar.ViewType">UltraWebListbar.ViewType</seealso>
		/// </summary>
		public void SetDefaultListbarStyles()
		{
			rp.SetDefaultListbarStyles();
		}


		/// <summary>
		/// Sets the default properties for the ExplorerBar.  This is automatically called when changing this.ViewType.
		/// <seealso cref="UltraWebListbar.ViewType">UltraWebListbar.ViewType</seealso>
		/// </summary>
		public void SetDefaultExplorerBarStyles()
		{
			rp.SetDefaultExplorerBarStyles(); 
		}


		/// <summary>
		/// Sets the default properties of the current view: the ExplorerBar's or the listbar's.
		/// </summary>
		internal void SetDefaultViewStyles()
		{
			if( ViewType == ViewType.ExplorerBar )
				SetDefaultExplorerBarStyles();
			else
				SetDefaultListbarStyles();
		}


		/// <summary>
		/// Allows only one row to be rendered.
		/// </summary>
		[
		NotifyParentProperty(true),
		DefaultValue(false),
		LocalizedCategory("LC_Behavior")
		]
		public bool NoWrap
		{
			get 
			{
				return rp.NoWrap;
			}
			set 
			{
				rp.NoWrap = value;
			}
		}


		/// <summary>
		/// The JavaScript common file which contains the Listbar .js file.
		/// </summary>
		[
		LocalizedCategory("LC_JavaScriptFiles"),
		NotifyParentProperty(true),
		DefaultValue("/ig_common/scripts/ig_csom.js")
		]
		public string JavaScriptFileNameCommon
		{
			get 
			{
				return rp.JavaScriptFileNameCommon;
			}
			set 
			{
				rp.JavaScriptFileNameCommon = value;
			}
		}


		/// <summary>
		/// Holds the location of the .js file required to run the Listbar.  This file will be loaded once per page, not per control.
		/// </summary>
		[
		LocalizedCategory("LC_JavaScriptFiles"),
		NotifyParentProperty(true),
		DefaultValue( "/ig_common/weblistbar2/ig_weblistbar.js")
		]
		public string JavaScriptFilename
		{
			get 
			{
				return rp.JavaScriptFileName;
			}
			set 
			{
				rp.JavaScriptFileName = value;
			}
		}




		/// <summary>
		/// When set to UpLevel, .js should be downloaded client side, otherwise the control will convert itself to an server side control (renders the same, 
		/// but no clientside events).  You shouldn't worry about this property if you are simply using the control.  Mainly to be used by developers.
		/// </summary>
		[
		DefaultValue(typeof(BrowserTarget), "Auto"),
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraWebListbar_P_BrowserTarget")
		]
		public BrowserTarget BrowserTarget
		{
			get 
			{
				return rp.BrowserTarget;
			}
			set 
			{
				rp.BrowserTarget = value;
			}
		}


		/// <summary>
		/// All client side events attributes will be set on this property.  Name of the client side script function, 
		/// and any additional client side events.
		/// </summary>
		[
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Behavior"),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public ClientSideEvents ClientSideEvents
		{
			get 
			{
				return rp.ClientSideEvents;
			}
		}


		/// <summary>
		/// True means if a hyper link is specified, that it will be rendered as an anchor tag.  Default is false, which means the text
		/// will be clickable and rendered as a span tag.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		DefaultValue(false)
		]
		public bool RenderAnchors   
		{
			get 
			{
				return rp.RenderAnchors;
			}
			set 
			{
				rp.RenderAnchors = value;
			}
		}


		/// <summary>
		/// Determines alignment of image relative to text (browser dependent).
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue(typeof(ImageTextAlign), "middle")
		]
		public ImageTextAlign ImageTextAlign
		{
			get
			{
				return rp.ImageTextAlign;
			}
			set 
			{
				rp.ImageTextAlign = value;
			}
		}


		/// <summary>
		/// Applies to all the items unless its specified at the item level.
		/// </summary>
		[
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Default Item"),
		DefaultValue(""),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style DefaultItemStyle
		{
			get 
			{
				return rp.DefaultItemStyle;
			}
			set 
			{
				rp.DefaultItemStyle = value;
			}
		}


		/// <summary>
		/// The style that will be applied to the selected item in the Listbar.
		/// </summary>
		[
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Default Item"),
		DefaultValue(""),
		NotifyParentProperty(true),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style DefaultItemSelectedStyle
		{
			get 
			{
				return rp.DefaultItemSelectedStyle;
			}
			set 
			{
				rp.DefaultItemSelectedStyle = value;
			}
		}


		/// <summary>
		/// The style that will be applied when the mouse is hovering a item in the Listbar.
		/// </summary>
		[
		LocalizedCategory("LC_Default Item"),
		DefaultValue(""),
		NotifyParentProperty(true),
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter))
		]
		public Infragistics.WebUI.Shared.Style DefaultItemHoverStyle
		{
			get 
			{
				return rp.DefaultItemHoverStyle;
			}
			set 
			{
				rp.DefaultItemHoverStyle = value;
			}
		}


		/// <summary>
		/// The style that will be applied to the scroller buttons (ExplorerBar).  For the left and right arrows of the Listbar refer
		/// to the style properties in the group class.
		/// </summary>
		[
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Default Group"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DefaultValue("") 
		]
		public Infragistics.WebUI.Shared.Style DefaultGroupButtonStyle
		{
			get 
			{
				return rp.DefaultGroupButtonStyle;
			}
			set 
			{
				rp.DefaultGroupButtonStyle = value;
			}
		}


		/// <summary>
		/// The style that will be applied to a selected scroller button.
		/// </summary>
		[
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		PersistenceMode(PersistenceMode.InnerProperty),
		LocalizedCategory("LC_Default Group"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DefaultValue("")
		]
		public Infragistics.WebUI.Shared.Style DefaultGroupButtonSelectedStyle
		{
			get 
			{
				return rp.DefaultGroupButtonSelectedStyle;
			}
			set 
			{
				rp.DefaultGroupButtonSelectedStyle = value;
			}
		}


		/// <summary>
		/// The style that will be applied when the mouse hovering over a scroller button.
		/// </summary>
		[
		Editor(typeof(StyleEditor), typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedCategory("LC_Default Group"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		PersistenceMode(PersistenceMode.InnerProperty),
		TypeConverter(typeof(ExpandableObjectConverter)),
		DefaultValue("")
		]
		public Infragistics.WebUI.Shared.Style DefaultGroupButtonHoverStyle
		{
			get 
			{
				return rp.DefaultGroupButtonHoverStyle;
			}
			set 
			{
				rp.DefaultGroupButtonHoverStyle = value;
			}
		}


		/// <summary>
		/// The item of the Listbar which is currently expanded.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue(0)
		]
		public int SelectedGroup
		{
			get 
			{
				// If the stored index has no matching group, the getter resets it to 0 as a side
				// effect before returning it.
				if( rp.Groups != null && this.Groups[rp.SelectedGroup ] != null )
					return rp.SelectedGroup;
				else
					rp.SelectedGroup = 0;
				
				return rp.SelectedGroup;
			}
			set 
			{
				// Indices past the last group are rejected only when the collection has at least
				// one group. With no groups, any value that is not negative is accepted.
				if ((rp.Groups != null && rp.Groups.Count > 0 && rp.Groups.Count-1 < value) || value < 0)
					throw new ArgumentOutOfRangeException("SelectedGroup", value, "The specified Group does not exist.");
					
				rp.SelectedGroup = value;
			}
		}


		/// <summary>
		/// Fixed width of the bar that holds the groups.  If its not specified, then it will take the entire width of the browser.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		DefaultValue(typeof(Unit), ""),
		]
		public Unit BarWidth     
		{
			get 
			{
				return rp.BarWidth;
			}
			set 
			{
				// If its anything but an empty unit, make sure the unit type is a percentage.
				if( value != Unit.Empty && value.Type != UnitType.Percentage )
				{
					try
					{
						value = Unit.Percentage( value.Value );
					}
					catch( ArgumentOutOfRangeException )
					{	// If the exact value is out of range, just make it 100.
						value = Unit.Percentage( 100 );
					}
				}

				rp.BarWidth = value;
			}
		}


		/// <summary>
		/// Allows you to control the hot zone that will post back events.
		/// </summary>
		[
		LocalizedCategory("LC_Default Item"),
		DefaultValue(ItemSelectionStyle.FullRowSelection)
		]
		public ItemSelectionStyle ItemSelectionStyle
		{
			get
			{
				return rp.ItemSelectionStyle;
			}
			set 
			{
				// If they specify not set, then keep the old value.
				rp.ItemSelectionStyle = ( value != ItemSelectionStyle.NotSet ) ? value : rp.ItemSelectionStyle;
			}
		}


		/// <summary>
		/// Applies to all the icons in the group.
		/// </summary>
		[
		LocalizedCategory("LC_Default Item"),
		DefaultValue(ItemIconStyle.Large)
		]
		public ItemIconStyle ItemIconStyle     
		{
			get 
			{
				return rp.ItemIconStyle;
			}
			set 
			{
				// If they specify not set, then keep the old value.
				rp.ItemIconStyle = ( value != ItemIconStyle.NotSet ) ? value : rp.ItemIconStyle;
			}
		}


		/// <summary>
		/// These are the groups that will be available for the listbar.
		/// </summary>
		[
		LocalizedCategory("LC_Data"),
		DefaultValue(""),
		PersistenceMode(PersistenceMode.InnerProperty)
		]
		public Groups Groups    
		{
			get 
			{
				return rp.Groups;
			}
		}
		#endregion Properties

	    #region Events

		/// <summary>
		/// Event is fired when a group is expanded.
		/// </summary>
		public event GroupExpandedEventHandler GroupExpanded;

		/// <summary>
		/// Event is fired when a group is collapsed.
		/// </summary>
		public event GroupCollapsedEventHandler GroupCollapsed;

		/// <summary>
		/// Event is fired when a item is clicked.
		/// </summary>
		public event ItemClickedEventHandler ItemClicked;

		/// <summary>
		/// Event is fired when a group is clicked.
		/// </summary>
		public event GroupClickedEventHandler GroupClicked;
		#endregion Events

		#region Methods

		/// <summary>
		/// This will bind the Collections (Groups/Items) to their data sources (if provided)
		/// </summary>
		public override void DataBind() 
		{		
			// Prior to doing the actual data-binding, we need to
			// make sure the control tree is instantiated
			EnsureChildControls();
			base.DataBind();
		}


		/// <summary>
		/// Searches the current naming container for a server control with the specified id parameter.
		/// </summary>
		/// <param name="id">The identifier for the control to be found.</param>
		public override	Control	FindControl(string id)
		{
			// Also searches the instantiated templates

			Control ctl = base.FindControl(id);
			if(ctl != null)
				return ctl;
			else
				foreach (Control group in this.Controls)
					if (group is TemplateGroup)
					{
						if ((ctl = group.FindControl(id)) != null)
							return ctl;
					}
			return null;
		}


		/// <summary>
		/// This will create the TemplateGroup controls for each of the groups.
		/// </summary>
		protected override void CreateChildControls()
		{
			// Clear controls collection so child controls don't end up rendering twice
			this.Controls.Clear();
			
			//create the TemplateGroup objects for each Group containing userControl data
			bool newUserControl = false;
			for(int i = 0; i < Groups.Count; i++)
			{
				// User controls apply only to the entire group, not to each item
				// in the group
				if (this.Groups[i].UserControlUrl != null && this.Groups[i].UserControlUrl.Length > 0 && this.Page != null && this.rp.UltraWebListbar.Context != null)
				{
					// create the template from provided User Control
					// creation and caching are done by ASP.NET
					this.Groups[i].Template = this.Page.LoadTemplate(this.Groups[i].UserControlUrl);
					// Once set, this flag stays true for every later group in the loop, so later
					// template groups are also searched for a UserControl.
					newUserControl = true;
				}
			
				// Create child controls of UltraWebListbar
				if (this.Groups[i].Template != null)
				{
					TemplateGroup instantiatedGroup = new TemplateGroup(this.Groups[i]);
					this.Groups[i].Template.InstantiateIn(instantiatedGroup);
					this.Controls.Add(instantiatedGroup);
					
					// associate controls within the TemplateGroup with the WeblistbarGroup
					if (newUserControl && instantiatedGroup.Controls.Count > 0)
					{
						// find the UserControl instance in the controls collection
						// and copy it's reference to the WeblistbarGroup control
						foreach(Control child in instantiatedGroup.Controls)
						{
							if (child is UserControl)
							{
								this.Groups[i].userControl = (UserControl)child;
								break;
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Widens the protected base method so that internal callers can build the child controls.
		/// </summary>
		internal void EnsureChildControls()
		{
			base.EnsureChildControls();
		}


		internal string ImageTextAlignToString( ImageTextAlign align )
		{
			switch( align )
			{
				case ImageTextAlign.Bottom:
					return "Bottom";
				case ImageTextAlign.Middle:
					return "Middle";
				case ImageTextAlign.Top:
					return "Top";
				case ImageTextAlign.AbsMiddle:
					return "absmiddle";
				case ImageTextAlign.AbsBottom:
					return "absbottom";
				// Any other value is rendered as "middle".
				default:
					return "middle";
			}
		}


		private Group GroupFromAddress( string grp )
		{
			string[] groupInfo = grp.Split('_');

			// Group addresses are split on '_' with the group index in field 1, e.g. "x_3" selects
			// Groups[3]; a short field 1 or a non-numeric value throws rather than returning null.
			return this.Groups[ short.Parse( groupInfo[1] ) ];
		}


		private Group GroupFromId( string groupId )
		{
			string[] groupInfo = groupId.Split('_');

			// Group ids carry the group index in field 2, one position later than in an address,
			// e.g. "a_b_2" selects Groups[2].
			return this.Groups[ short.Parse( groupInfo[2] ) ];
		}


		private Item ItemFromAddress( string itm )
		{
			string[] itemInfo = itm.Split('_');

			// Item addresses hold the group index in field 1 and the item index in field 3, e.g.
			// "g_1_i_4" selects Groups[1].Items[4].
			return this.Groups[ short.Parse( itemInfo[1] ) ].Items[ short.Parse( itemInfo[3] ) ];
		}
		#endregion Methods

		#region Underlying Form
		/// <summary>
		/// The control style is shared with the render properties, so WebControl style settings
		/// reach the renderer.
		/// </summary>
		protected override System.Web.UI.WebControls.Style CreateControlStyle()
		{
			return rp.Style;
		}


		public virtual void RaisePostDataChangedEvent()
		{
		}



		/// <summary>
		/// Applies the client state posted in the control's hidden field.
		/// </summary>
		public bool LoadPostData(string postDataKey,NameValueCollection values) 
		{
			// The Listbar item should have posted the "Move", or "Text entered" data.
			postData = values[this.UniqueID + "_hidden"];

			if( postData != null && postData.Length > 0 )
			{
				// Entries in the hidden field are separated by \x01 and their fields by \x02;
				// field 0 names the action, and unrecognised actions fall through to the default
				// case and are skipped.
				foreach( string selection in postData.Split( '\x01' ) )
				{
					string[] valueData = selection.Split( '\x02' );
					string valueType = valueData[0];

					switch( valueType )
					{
						case "SelectGroup": // when a group is selected
							// The posted group id is resolved to a Group and turned back into an
							// index, so assigning SelectedGroup goes through its range check.
							SelectedGroup = rp.groups.index( GroupFromId( valueData[1] ) );
							break;
						case "SelectItem": // when an item is selected
							SelectedItem = ItemFromAddress( valueData[1] );
							break;
						case "ItemTextChanged": // when an item's text is changed
						{
							Item tempItem =	ItemFromAddress( valueData[1] );

							// The continue moves on to the next posted entry without applying the
							// text.
							if( tempItem == null )
								continue;

							tempItem.Text = valueData[2];
							break;
						}
						case "GroupTextChanged": // when a group's text is changed
						{
							Group tempGroup = GroupFromId( valueData[1] );
							if( tempGroup == null )
								continue;

							tempGroup.Text = valueData[2];
							break;
						}
						case "GroupSwapped": // when a group is swapped around
						{
							// We are just going to shove the visibleIndex property back to each group.
							for( int i = 0; i < this.Groups.Count; i++ )
							{
								int visIndex = -1;
								try
								{
									if( valueData.Length > i + 1 )
										visIndex = Convert.ToInt16( valueData[ i + 1 ] );
								}
								catch( FormatException )	// this will just ignore any bad entries and not set the value.
								{
								}
								this.Groups[i].visibleIndex = visIndex;
							}
							break;
						}
						case "ExpandGroup":
						{
							// Field i + 1 holds the expanded flag for group i. A missing or
							// unparsable field leaves that group's Expanded value unchanged; it is
							// not reset.
							for( int i = 0; i < this.Groups.Count; i++ )
							{
								bool expanded;
								try
								{
									expanded = Convert.ToBoolean( valueData[ i+1 ] );
									this.Groups[i].Expanded = expanded;
								}
								catch( FormatException ) // this will just ignore any bad entries and not set the value.
								{
								}
								catch( IndexOutOfRangeException ) // this will just ignore any bad entries and not set the value.
								{
								}
							}
						}
							break;
						default:
							break;
					}
				}

				// Returns true whenever any hidden data was posted, even if no entry matched a
				// known action.
				return true;
			}

			return false;
		}


		public void RaisePostBackEvent(string eventArgument)
		{
			// The event argument has the form "<id or address>:<action>". An argument without a
			// ':' has no field 1, so indexing selectionData[1] throws IndexOutOfRangeException.
			string[] selectionData = eventArgument.Split(':');

			if(selectionData[0] != null)
			{
				// If its a selected single 
				if(selectionData[1] != null && selectionData[1] == "GroupSelected")
				{
					Group group = GroupFromId( selectionData[0] );
					SelectedGroup = this.Groups.index( group );
					OnGroupClicked(group);
				}
				else if(selectionData[1] != null && selectionData[1] == "ItemSelected")
				{
					// For item clicks the same address gives both the owning group (field 1) and
					// the item (fields 1 and 3).
					Group group = GroupFromAddress( selectionData[0] );
					Item item = ItemFromAddress( selectionData[0] );

					// The group is selected before the item, and both are set before ItemClicked
					// is raised, so handlers see the new selection.
					SelectedGroup = this.Groups.index( group );
					SelectedItem = item;

					OnItemClicked(item);
				}
				else if(selectionData[1] != null && selectionData[1] == "GroupExpanded")
				{
					Group group = GroupFromId( selectionData[0] );
					// Expanded is set before the event is raised, so handlers already see the new
					// state.
					group.Expanded = true;

					OnGroupExpanded(group);
				}
				else if(selectionData[1] != null && selectionData[1] == "GroupCollapsed")
				{
					Group group = GroupFromId( selectionData[0] );
					group.Expanded = false;

					OnGroupCollapsed(group);
				}
			}
		}
		#endregion Underlying Form

		#region Serialization
		protected override void TrackViewState()
		{
			// Tell the base class to track its ViewState
			base.TrackViewState();

			((IStateManager)this.rp).TrackViewState();
		}

		/// <summary>
		/// State is stored as a two-element array [base, render properties]. Null is returned only
		/// when both parts are null, and LoadViewState depends on this layout.
		/// </summary>
		protected override Object SaveViewState()
		{
			// Save the base class' ViewState
			object baseState = base.SaveViewState(); 

			// Save the render properties' ViewState
			object savedState = ((IStateManager)this.rp).SaveViewState();

			// Combine the base controls ViewState and the render properties'
			// ViewState together
			if(  baseState != null || savedState != null )
			{
				object[] state = new Object[2];
				state[0] = baseState;
				state[1] = savedState;
				return state;
			}

			return null;
		}

		protected override void LoadViewState(object savedState)
		{
			Object baseState = null;
			object[] myState = null;

			if(savedState != null)
			{
				// Because we saved an array in SaveViewState, cast 
				// savedState to an array. 
				myState = (object[])savedState;
				// Anything but a two-element array means the state was not produced by
				// SaveViewState.
				if (myState.Length != 2)
				{
					throw new ArgumentException("Invalid ViewState");
				}

				// Extract the base class' ViewState
				baseState = myState[0];
			}

			// Pass the base class' ViewState to the base class for processing.
			base.LoadViewState(baseState);

			if (myState != null && myState[1] != null)
			{
				// Extract the render properties' ViewState
				((IStateManager)rp).LoadViewState(myState[1]);
			}
			
			// Back-references are restored after loading, because the loaded render properties and
			// groups must point at this control instance.
			rp.UltraWebListbar = this;
			this.rp.Groups.setReferences(this);
		}
		#endregion Serialization

		string IGetClientSideEvents.GetClientSideControlName()
		{
			return base.ID;
		}

		object IGetClientSideEvents.GetClientSideEvents()
		{
			return this.ClientSideEvents;
		}


		protected virtual void OnGroupExpanded(Group group)
		{
			if(GroupExpanded != null)
				GroupExpanded(this, new WebListbarGroupEvent(group));
		}
		
	    
		protected virtual void OnGroupCollapsed(Group group)
		{
			if(GroupCollapsed != null)
				GroupCollapsed(this, new WebListbarGroupEvent(group));
		}
        
		protected virtual void OnItemClicked(Item item)
		{
			if(ItemClicked != null)
				ItemClicked(this, new WebListbarItemEvent(item));
		}

		protected virtual void OnGroupClicked(Group grp)
		{
			if(GroupClicked != null)
				GroupClicked(this, new WebListbarGroupEvent(grp));
		}	    

	
		/// <summary>
		/// An explicit BrowserTarget wins. With Auto, only IE or Netscape with major version 5 or
		/// higher get the up-level renderer; everything else gets down level.
		/// </summary>
		private LbarRendererBase getRenderer() 
		{
			// The browser type and integer version are stored in the RenderProps class
			
			if( this.BrowserTarget == BrowserTarget.DownLevel )
			{
				// Forcing down level sets the browser to Netscape, so the Listbar view uses the
				// Netscape down-level renderer.
				rp.Browser			= "Netscape";
				renderer			= GetDownLevelRenderer();
			}
			else if( this.BrowserTarget == BrowserTarget.UpLevel )
			{
				renderer			= GetUpLevelRenderer();
			}
			else	// Auto, attempt to determine the browser type and set the BrowserTarget accordantly.
			{
				// During design time we want to be IE5.0
				if( this.Page == null || (this.Page != null && this.Page.Site != null && this.Page.Site.DesignMode ) )
				{
					// At design time, or when there is no page, an up-level renderer is returned
					// directly and is not cached in the renderer field.
					return new RenderUpLevelListbar( rp );
				}

				string browser = this.Page.Request.Browser.Browser;
				string browserversion = this.Page.Request.Browser.Version;
				// Only the text before the first '.' is used, e.g. "5.5" gives 5. A version whose
				// major part is not a number throws a FormatException.
				int majorBrowserVersion = Convert.ToInt32( browserversion.Split('.')[0] );

				if( browser == "IE" || browser == "Netscape" )
				{
					rp.Browser			= browser;
					rp.BrowserVersion	= majorBrowserVersion;

					if( majorBrowserVersion >= 5 )
					{
						renderer = GetUpLevelRenderer();
					}
					else
					{
						renderer = GetDownLevelRenderer();
					}
				}
				else
				{
					renderer = GetDownLevelRenderer();
				}
			}

			return renderer;
		}


		private LbarRendererBase GetDownLevelRenderer()
		{
			// An unknown ViewType leaves the previously stored renderer, which may be null.
			switch( this.ViewType )
			{
				case ViewType.Listbar:
					if( rp.Browser == "IE" )
						renderer = new RenderDownLevelListbarIE( rp );
					else
						renderer = new RenderDownLevelListbarNS( rp );
					break;

				case ViewType.ExplorerBar:
					renderer = new RenderDownLevelExplorerBar( rp );
					break;
			}
			return renderer;
		}


		private LbarRendererBase GetUpLevelRenderer()
		{
			switch( this.ViewType )
			{
				case ViewType.Listbar:
					renderer = new RenderUpLevelListbar( rp );
					break;

				case ViewType.ExplorerBar:
					renderer = new RenderUpLevelExplorerBar( rp );
					break;
			}
			return renderer;
		}


		/// <summary>
		/// Runs on every PreRender. It registers the control so that both LoadPostData and
		/// RaisePostBackEvent are called on the next postback, and it emits the shared script.
		/// </summary>
		public void PreRenderLBar(Object sender, EventArgs e) 
		{
			if( renderer == null) 
				renderer = getRenderer();
			
			// So we know which webcontrol caused the page to be submitted.
			rp.Name = this.UniqueID; 

			if(this.Page != null) 
			{
				this.Page.RegisterRequiresRaiseEvent(this);
				this.Page.RegisterRequiresPostBack(this);
				this.Page.GetPostBackEventReference(this);
				renderer.RenderGeneralJavaScript(this.Page);
			}
		}


		protected override void Render(HtmlTextWriter output) 
		{
			// The renderer is created lazily, in case PreRender did not run, for example in the
			// designer.
			if( renderer == null)
				renderer = getRenderer();

			// Create the child controls
			base.EnsureChildControls();

			renderer.Render(output);
		}
	}
}
