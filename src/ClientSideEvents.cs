namespace Infragistics.WebUI.UltraWebListbar
{
    using System.ComponentModel;
    using System.Collections;
    using System.Web;
    using System.Web.UI;
    using System.Web.SessionState;
    using System.Drawing.Imaging;
    using System.Drawing.Drawing2D;
    using System.Security.Cryptography;
    using Infragistics.WebUI.Shared;
    using Infragistics.WebUI.Design;
    
    /// <summary>
    /// Persists the names of browser-side script handlers for the listbar through ASP.NET view
    /// state. The owning control is expected to call the IStateManager members in page order:
    /// TrackViewState, then LoadViewState on postback, then SaveViewState before rendering.
    /// </summary>
    public class ClientSideEvents : IStateManager
    {       
		#region IStateManager interface implementation

		private bool isTrackingViewState = false;
		private StateBag _viewState;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected StateBag ViewState 
		{
			get { 
				if ( this._viewState == null )
				{
					// The StateBag is case-sensitive (false means keys are not ignoring case), so
					// every key must be spelled exactly as the property name that uses it.
					this._viewState = new StateBag( false );
					// If tracking began before the first property was touched, the new bag must
					// start tracking too, or values set now would not be marked dirty and would be
					// lost on save.
					if (this.IsTrackingViewState)
					{
						((System.Web.UI.IStateManager)this._viewState).TrackViewState();	
					}				
				}
				return this._viewState; 
			}        
		}                

		bool System.Web.UI.IStateManager.IsTrackingViewState 
		{
			get {
				return this.IsTrackingViewState;
			}
		}

		void System.Web.UI.IStateManager.LoadViewState(object savedState) 
		{
			// A null saved state means nothing was stored last request, so the bag is not created
			// just to load nothing.
			if (savedState != null)
			{
				((System.Web.UI.IStateManager)this.ViewState).LoadViewState(savedState);	
			}
		}

		object System.Web.UI.IStateManager.SaveViewState() 
		{
			object result = null;
			// Returns null when no property was ever read or written, which lets the owner skip
			// this object entirely in its saved state.
			if (this._viewState != null)
			{
				result = ((System.Web.UI.IStateManager)this._viewState).SaveViewState();
				return result;
			}
			
			return null;
		}

		
		void System.Web.UI.IStateManager.TrackViewState() 
		{	        
			// The flag is recorded even when no bag exists yet, so a bag created later by the
			// ViewState getter still starts tracking.
			this.IsTrackingViewState = true;
			if (this._viewState != null)
			{
				((System.Web.UI.IStateManager)this._viewState).TrackViewState();	
			}		
		}
		
		/// <summary>
		/// Marks every stored handler as dirty so all of them are written by the next
		/// SaveViewState, even values set before tracking began. Does nothing if no bag exists;
		/// keys added afterwards are only saved if set while tracking.
		/// </summary>
		internal void SetDirty()
		{
			if (this._viewState != null)
			{
				ICollection keys = _viewState.Keys;

				// Only keys already in the bag are touched; a handler never assigned stays absent
				// rather than being saved as empty.
				foreach (string key in keys)
				{
					_viewState.SetItemDirty( key, true );	
				}
			}
		}
		
		protected bool IsTrackingViewState
		{
			get { return this.isTrackingViewState; }
			set { this.isTrackingViewState = value; }
		}

		#endregion
        
	    #region Client-side Event Handler Properties

        /// <summary>
		/// Used to attach to the BeforeItemSelected client-side event.
		///		Arguments - (oListbar, oItem, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oItem, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string BeforeItemSelected
		{
			get
			{
				// The key matches the property name; renaming either one alone would stop earlier
				// saved state from loading into this property.
				object val = ViewState["BeforeItemSelected"];
				if(val != null)
				{
					return (string)val;
				}
				// An unset handler reads as null, not the empty string named by DefaultValue, so
				// callers must treat null and "" alike as "no handler".
				return null;
			}
			set
			{
				// Assigning null stores null under the key; the getter then reports null again,
				// the same as never set.
				ViewState["BeforeItemSelected"] = value;
			}
		}       

		/// <summary>
		/// Used to attach to the AfterItemSelected client-side event.
		///		Arguments - (oListbar, oItem, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oItem, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string AfterItemSelected
		{
			get
			{
				// Key must stay equal to the property name so saved state keeps loading into this
				// property.
				object val = ViewState["AfterItemSelected"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["AfterItemSelected"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the BeforeGroupSelected client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string BeforeGroupSelected
		{
			get
			{
				// Key must stay equal to the property name so saved state keeps loading into this
				// property.
				object val = ViewState["BeforeGroupSelected"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["BeforeGroupSelected"] = value;
			} 
		}
		
		/// <summary>
		/// Used to attach to the AfterGroupSelected client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string AfterGroupSelected
		{
			get
			{
				// Key must stay equal to the property name so saved state keeps loading into this
				// property.
				object val = ViewState["AfterGroupSelected"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["AfterGroupSelected"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the InitializeListbar client-side event.
		///		Arguments - (oListbar, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string InitializeListbar
		{
			get
			{
				// Key must stay equal to the property name; this handler receives only the listbar
				// and event, without a group or item.
				object val = ViewState["InitializeListbar"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["InitializeListbar"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the BeforeGroupExpanded client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string BeforeGroupExpanded
		{
			get
			{
				// Key must stay equal to the property name so saved state keeps loading into this
				// property.
				object val = ViewState["BeforeGroupExpanded"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["BeforeGroupExpanded"] = value;
			} 
		}
		
		/// <summary>
		/// Used to attach to the AfterGroupExpanded client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string AfterGroupExpanded
		{
			get
			{
				object val = ViewState["AfterGroupExpanded"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["AfterGroupExpanded"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the BeforeGroupCollapsed client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string BeforeGroupCollapsed
		{
			get
			{
				object val = ViewState["BeforeGroupCollapsed"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["BeforeGroupCollapsed"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the AfterGroupCollapsed client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary> 
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string AfterGroupCollapsed
		{
			get
			{
				object val = ViewState["AfterGroupCollapsed"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["AfterGroupCollapsed"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the MouseOver client-side event.
		///		Arguments - (oListbar, oSource, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oSource, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string MouseOver
		{
			get
			{
				// The source passed to the mouse handlers may be a group or an item, which is why
				// the argument is named oSource rather than oGroup or oItem.
				object val = ViewState["MouseOver"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["MouseOver"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the MouseOut client-side event.
		///		Arguments - (oListbar, oSource, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oSource, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string MouseOut
		{
			get
			{
				object val = ViewState["MouseOut"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["MouseOut"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the BeforeGroupMove client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string BeforeGroupMove
		{
			get
			{
				object val = ViewState["BeforeGroupMove"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["BeforeGroupMove"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the AfterGroupMove client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string AfterGroupMove
		{
			get
			{
				object val = ViewState["AfterGroupMove"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["AfterGroupMove"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the GroupDrag client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string GroupDrag
		{
			get
			{
				// Key must stay equal to the property name so saved state keeps loading into this
				// property.
				object val = ViewState["GroupDrag"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["GroupDrag"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the HeaderClick client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string HeaderClick
		{
			get
			{
				object val = ViewState["HeaderClick"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["HeaderClick"] = value;
			}
		}
		
		/// <summary>
		/// Used to attach to the HeaderDoubleClick client-side event.
		///		Arguments - (oListbar, oGroup, oEvent)
		/// </summary>   
		[ClientSideEventArguments( "oListbar, oGroup, oEvent" )]
		[DefaultValue("")]
		[NotifyParentProperty(true)]
		[Editor( typeof( Infragistics.WebUI.Design.ClientSideEventEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
		public string HeaderDoubleClick
		{
			get
			{
				// Key must stay equal to the property name so saved state keeps loading into this
				// property.
				object val = ViewState["HeaderDoubleClick"];
				if(val != null)
				{
					return (string)val;
				}
				return null;
			}
			set
			{
				ViewState["HeaderDoubleClick"] = value;
			}
		}
        #endregion
    }
}
