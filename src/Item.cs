using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// This represents an item (entry) on the bar.
	/// </summary>
		public class Item : Infragistics.WebUI.Shared.KeyedObjectBase , IStateManager
	{
		/// <summary>
		/// An item on the bar. Its saved state is a five-element array: the bag, hover style,
		/// selected style, default style, then Key.
		/// </summary>
		private Infragistics.WebUI.Shared.Style selectedStyle;
		private Infragistics.WebUI.Shared.Style defaultStyle;
		private Infragistics.WebUI.Shared.Style hoverStyle;
        
		private	bool			isTrackingViewState;
		private	StateBag		_viewState;
		internal Items ownerItems=null;
		#region Constructors


		/// <summary>
		/// Create a new Item.
		/// </summary>
		public Item()
		{
			#region Set Item defaults
			// The default text is written into the bag. If tracking has not started yet, it is
			// only saved once SetDirty marks it.
			this.Text	=	SR.GetString("ItemTextDefault");
			this.SelectedStyle = new Infragistics.WebUI.Shared.Style();
			this.DefaultStyle = new Infragistics.WebUI.Shared.Style();
			this.HoverStyle = new Infragistics.WebUI.Shared.Style();
			#endregion
            

		}

		/// <summary>
		/// Create an Item
		/// </summary>
		/// <param name="text">The text of the Item</param>
		/// <param name="image">The image of the Item</param>
		public Item(string text, string image): this()
		{			
			this.Image	= image;			
			this.Text	= text;			
		}

		/// <summary>
		/// Create an Item
		/// </summary>
		/// <param name="text">The text of the Item</param>
		/// <param name="image">The image of the Item</param>
		/// <param name="key">The key of the item.</param>
		public Item(string text, string image, string key):this(text,image)
		{
			Key = key;
		}

		/// <summary>
		/// Create an Item
		/// </summary>
		/// <param name="text">The text of the Item</param>
		/// <param name="img">Path to the bitmap in the Item</param>
		/// <param name="style">The style of the Item</param>
		public Item(string text, string img, Infragistics.WebUI.Shared.Style style) : this(text,img)
		{
			// The given style replaces the default style set by this(); a null argument leaves
			// DefaultStyle null, and HasDefaultStyle then returns false.
			this.DefaultStyle = style;
		}

		#endregion Constructors

		#region Properties

		/// <summary>
		/// The tooltip text of the Item
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string ToolTip
		{
			get
			{
				object stateObj = this.ViewState["tooltip"];
				return (stateObj != null) ?  (string)stateObj : "";
			}
			set
			{
				this.ViewState["tooltip"] = value;
			}
		}

		/// <summary>
		/// Gets/Sets whether or not the item is enabled for interaction.
		/// </summary>
		[NotifyParentProperty(true)]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(true)]
		public bool Enabled
		{
			get
			{
				object stateObj = this.ViewState["enabled"];
				// A missing value means enabled, so items are enabled unless set false on purpose.
				return (stateObj == null || (bool)stateObj);  
			}
			set
			{
				this.ViewState["enabled"] = value;
			}
		}		

        /// <summary>
        /// Gets/Sets how the image is aligned.
        /// </summary>
		[Editor(typeof(TextAlignEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedCategory("LC_Appearance")]
        [DefaultValue("")]        
        public string Align
        {
            get
            {
                object attribObj = this.ViewState["align"];
                return (attribObj != null) ?  (string)attribObj : ""  ;
            }
            set
            {
                this.ViewState["align"] =  value;
            }
        }

		/// <summary>
		/// Gets/Sets the image of the Item.
		/// </summary>
		
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]		
		public string Image
		{
			get
			{
				object stateObj = this.ViewState["image"];
				return (stateObj != null) ?  (string)stateObj : ""  ;
			}
			set
			{
				this.ViewState["image"] = value;
			}
		}

        /// <summary>
        /// Gets/Sets the selected image of the Item.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		[Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(System.Drawing.Design.UITypeEditor))]		
		public string SelectedImage
		{
			get
			{
				object stateObj = this.ViewState["selectedImage"];
				return (stateObj != null) ?  (string)stateObj : "";  
			}
			set
			{
				this.ViewState["selectedImage"] = value;
			}
		}

        /// <summary>
        /// Gets/Sets the target URL of the Item.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string TargetUrl
		{
			get
			{
				object stateObj = this.ViewState["targetUrl"];
				return (stateObj != null) ?  (string)stateObj : "";  
			}
			set
			{
				this.ViewState["targetUrl"] = value;
			}
		}

        /// <summary>
        /// Gets/Sets the target frame of the Item.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue("")]
		public string TargetFrame
		{
			get
			{
				object stateObj = this.ViewState["targetFrame"];
				return (stateObj != null) ?  (string)stateObj : "";  
			}
			set
			{
				this.ViewState["targetFrame"] = value;
			}
		}

        /// <summary>
        /// Gets/Sets the text of the Item.
        /// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(null)]
		public string Text
		{
			get
			{
				object stateObj = this.ViewState["text"];
				// A text explicitly set to null reads back as an empty string.
				return (stateObj != null) ?  (string)stateObj : "";  
			}
			set
			{
				this.ViewState["text"] = value;
			}
		}

        /// <summary>
        /// Gets/Sets the user-defined variable that temporarily persists information for the item.
        /// </summary>
		[LocalizedCategory("LC_Data")]
		[DefaultValue(null)]
		[TypeConverter(typeof(Infragistics.WebUI.Design.TagConverter))]
		public object Tag
		{
			get
			{
				// Tag is stored in the bag, so it has to be a type the view state can serialize,
				// or saving fails.
				return this.ViewState["tag"];
			}
			set
			{
				this.ViewState["tag"] = value;
			}
		}

		#endregion Properties

		#region Base Class Overrides
		/// <summary>
		/// Returns the unique identifier for the item
		/// </summary>
		/// <returns>The string is of the form "Item - (Text)"</returns>
		public override string ToString()
		{
			return "Item - \"" + this.Text + "\"";
		}
		#endregion Base Class Overrides

		#region Properties
		/// <summary>
		/// The unique identifier for the item
		/// </summary>
		[DefaultValue("Item")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string ID
		{
			// The ID comes from the item's position, so it changes when items before it are added
			// or removed. It requires ownerItems to be set; an item not in any collection throws
			// here.
			get{ return "Item_" + ownerItems.index(this);}
		}

		/// <summary>
		/// The parent control
		/// </summary>
		[Browsable(false)] 
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
		public UltraWebListbar Control
		{

			get
			{
				// An item not yet added to a collection has no control and returns null.
				if (ownerItems == null )
					return null;
				else
					return ownerItems.ownerGroup.Control;
			}
		}


  		/// <summary>
		/// The selected appearance of the object.
		/// </summary>	
		[NotifyParentProperty(true)]	
		[TypeConverter(typeof(ExpandableObjectConverter))]
        [LocalizedCategory("LC_Appearance")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[DefaultValue("")]
		public Infragistics.WebUI.Shared.Style SelectedStyle
		{
			get{return selectedStyle;}
			set{selectedStyle = value;}
		}
		
		/// <summary>
		/// The default appearance of the item
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		public Infragistics.WebUI.Shared.Style DefaultStyle
		{
			get{return defaultStyle;}
			set{defaultStyle = value;}
		}

		/// <summary>
		/// The HoverStyle
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[DefaultValue("")]
		public Infragistics.WebUI.Shared.Style HoverStyle
		{
			get{return hoverStyle;}
			set{hoverStyle = value;}
		}
		#endregion Properties

		#region Helper Properties
		/// <summary>
		/// Mirrors the HeaderStyle check: a CSS class alone counts as a style being present.
		/// </summary>
		private bool HasCssClass(Infragistics.WebUI.Shared.Style style)
		{
			return style.CssClass != null && style.CssClass.Length > 0;
		}
		internal bool HasDefaultStyle()
		{
			if (DefaultStyle == null)
				return false;
			else
				return (!DefaultStyle.IsEmpty()) || HasCssClass(DefaultStyle);
		}

		internal bool HasHoverStyle()
		{
			if (HoverStyle == null)
				return false;
			else
				return (!HoverStyle.IsEmpty()) || HasCssClass(HoverStyle);
		}

		internal bool HasSelectedStyle()
		{
			if (SelectedStyle == null)
				return false;
			else
				return (!SelectedStyle.IsEmpty()) || HasCssClass(SelectedStyle);
		}
		#endregion Helper Properties

		#region Reset
		/// <summary>
		/// This method can be called to revert the saved viewstate settings for the 
		/// current object. Note that reset is not automatically called on all children,
		/// so it must be called appropriately from any custom editor. Also note that
		/// this method will not cause a change in the appearance of the item unless
		/// the control is rendered after the call.
		/// </summary>
		public void Reset()
		{
			_viewState = null;
		}
		#endregion Reset

		#region ViewState-persistence support
		/// <summary>
		/// IsTrackingViewState protected accessor
		/// </summary>
		/// <remarks>
		/// sets/gets isTrackingViewState protected field
		/// </remarks>
		protected bool IsTrackingViewState
		{
			set { isTrackingViewState = value; }
			get { return isTrackingViewState;  }
		}

		/// <summary>
		/// The savable ViewState for this Item
		/// </summary>
		/// <remarks>
		/// sets/gets _viewState protected field
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected StateBag ViewState
		{
			// automatically return an empty collection
			get 
			{
				// The bag is made lazily; one made after tracking began starts tracking so later
				// changes are saved.
				if(_viewState == null) 
				{
					_viewState = new StateBag(false);
					if(IsTrackingViewState) 
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}

		internal void SetDirty()
		{
			if (_viewState != null)
			{
				System.Collections.ICollection keys = this._viewState.Keys;
				foreach (string key in keys)
				{
					this._viewState.SetItemDirty(key, true);
				}
			}
		}

		#endregion ViewState-persistence support

		#region IStateManager implementation
		bool IStateManager.IsTrackingViewState 
		{
			get { return IsTrackingViewState; }
		}

		/// <summary>
		/// Computes the Item info from saved view state
		/// </summary>
		/// <param name="savedState">
		/// Object which contains saved view state values.
		/// </param>
		/// <remarks>
		/// applies the state inforrmation to itself
		/// </remarks>
		void IStateManager.LoadViewState(object savedState) 
		{
			object[] state = null;

			if(savedState == null)
				return;

			state = (Object[])savedState;

			// Accepts only the five-element layout, Key being the last element; any other length
			// throws.
			if(state.Length != 5) // Added a Key element
				throw new ArgumentException("Invalid ViewState");

			if(state[0] != null) 
				((IStateManager)this.ViewState).LoadViewState(state[0]);

			if(state[1] != null) 
				((IStateManager)this.HoverStyle).LoadViewState(state[1]);

			if(state[2] != null) 
				((IStateManager)this.SelectedStyle).LoadViewState(state[2]);

			if(state[3] != null) 
				((IStateManager)this.DefaultStyle).LoadViewState(state[3]);

			// Key is kept apart from the bag and restored only when it was saved as non-null.
			if(state[4] != null) 
				this.Key = (string)state[4];
		}

		/// <summary>
		/// Returns the current view state for the Item
		/// </summary>
		/// <returns>
		/// Object containing the Item's current viewstate.
		/// </returns>
		object IStateManager.SaveViewState() 
		{
			// Unlike the header types, no SetDirty is called here. Only bag values changed while
			// tracking are saved, unless a caller marks the item dirty first.
			object[] state = new Object[5]; // Added a Key element

			if (this._viewState != null)
				state[0] = ((IStateManager)this._viewState).SaveViewState();
			
			if (this.HasHoverStyle())
				state[1] = ((IStateManager)this.HoverStyle).SaveViewState();
			
			if (this.HasSelectedStyle())
				state[2] = ((IStateManager)this.SelectedStyle).SaveViewState();
			
			if (this.HasDefaultStyle())
				state[3] = ((IStateManager)this.DefaultStyle).SaveViewState();
			
			// Key is always written, even when it is null, and a null Key is skipped on load.
			state[4] = this.Key;

			return state;
		}

		/// <summary>
		/// Signals the Item to start tracking changes made to its view state.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			IsTrackingViewState = true;

			if(this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();			

			// Every style tracks, even an empty one, so later changes to it are saved.
			if (this.HoverStyle != null)
				((IStateManager)this.HoverStyle).TrackViewState();
			
			if (this.SelectedStyle != null)
				((IStateManager)this.SelectedStyle).TrackViewState();
			
			if (this.DefaultStyle != null)
				((IStateManager)this.DefaultStyle).TrackViewState();
		}
		#endregion IStateManager implementation
	}
}
