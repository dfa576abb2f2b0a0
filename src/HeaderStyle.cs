using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel;
using System.Security.Permissions;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// Header Appearance
	/// </summary>
	public class HeaderStyle : IStateManager
	{
		/// <summary>
		/// One header look: four image paths in the state bag and a style. Saved state is a
		/// two-element array: the bag, then the style.
		/// </summary>
		private Infragistics.WebUI.Shared.Style style;

		// ViewState-persistence support
		private bool		isTrackingViewState;
		private StateBag _viewState;

		public HeaderStyle()
		{
			style = new Infragistics.WebUI.Shared.Style();
		}

        /// <summary>
        /// Gets the style of the element.
        /// </summary>
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
		[TypeConverter(typeof(ExpandableObjectConverter))]          
		[Editor(typeof(Infragistics.WebUI.Design.StyleEditor), typeof(UITypeEditor))]
		public Infragistics.WebUI.Shared.Style Style
		{
			get{return style;}
			set{style = value;}
		}

        /// <summary>
        /// Image used in the header section.
        /// </summary>
        [Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		public string Image
		{
			get
			{
				// A missing image reads as an empty string, so a getter never returns null and the
				// Has checks give the same answer either way.
				object stateObj = this.ViewState["Image"];
				return (stateObj != null) ?  (string)stateObj : "";
			}
			set
			{
				this.ViewState["Image"] = value;
			}
		}

        /// <summary>
        /// Image used to display the expansion indication.
        /// </summary>
        [Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		public string ExpansionIndicatorImage
		{
			get
			{
				object stateObj = this.ViewState["ExpansionIndicatorImage"];
				return (stateObj != null) ?  (string)stateObj : "";
			}
			set
			{
				this.ViewState["ExpansionIndicatorImage"] = value;
			}
		}

        /// <summary>
        /// Left corner image for the header.
        /// </summary>
        [Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		public string LeftCornerImage
		{
			get
			{
				object stateObj = this.ViewState["LeftCornerImage"];
				return (stateObj != null) ?  (string)stateObj : "";
			}
			set
			{
				this.ViewState["LeftCornerImage"] = value;
			}
		}

        /// <summary>
        /// Right corner image for the header.
        /// </summary>
        [Editor(typeof(Infragistics.WebUI.Design.FilePathUIEditor), typeof(UITypeEditor))]
		[DefaultValue("")]
		[LocalizedCategory("LC_Appearance")]
		public string RightCornerImage
		{
			get
			{
				object stateObj = this.ViewState["RightCornerImage"];
				return (stateObj != null) ?  (string)stateObj : "";
			}
			set
			{
				this.ViewState["RightCornerImage"] = value;
			}
		}

		internal bool IsEmpty
		{
			get
			{
				// A look counts as empty only when it has no image of any kind, no style values
				// and no CSS class.
				return (!HasImage() && !HasLeftCorner() && !HasRightCorner() && !HasExpansionIndicator() && !HasStyle());
			}
		}

		#region Helper Properties
		internal bool HasImage()
		{
			return (Image != null) && Image.Length > 0;
		}

		internal bool HasLeftCorner()
		{
			return (LeftCornerImage != null) && LeftCornerImage.Length > 0;
		}

		internal bool HasRightCorner()
		{
			return (RightCornerImage != null) && RightCornerImage.Length > 0;
		}
		internal bool HasExpansionIndicator()
		{
			return (ExpansionIndicatorImage != null) && ExpansionIndicatorImage.Length > 0;
		}

		private bool HasCssClass(Infragistics.WebUI.Shared.Style style)
		{
			// A CSS class alone may not make the style non-empty, so it is checked on its own.
			return style.CssClass != null && style.CssClass.Length > 0;
		}
		internal bool HasStyle()
		{
			return (!Style.IsEmpty() || HasCssClass(Style));
		}
		#endregion Helper Properties

		#region Base Class Overrides
		/// <summary>
		/// Returns an empty string
		/// </summary>
		/// <returns>An empty string</returns>
		public override string ToString()
		{
			return "";
		}
		#endregion Base Class Overrides

		#region Reset
		/// <summary>
		/// This method can be called to revert the saved viewstate settings
		/// for the current object. Note that reset is not automatically called
		/// on all children, so it must be called appropriately from any custom 
		/// editor. Also note that this method will not cause a change in the 
		/// appearance of the control unless the control is rendered after the call.
		/// </summary>
		public void Reset()
		{
			// Dropping the bag discards all four image paths at once; the next read makes a new,
			// empty bag.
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
		/// The savable ViewState for this HeaderStyle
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
				// The bag is made on first use. If tracking has already begun it starts tracking
				// at once, so values set afterwards are saved.
				if (_viewState == null) 
				{
					_viewState = new StateBag(false);
					if (IsTrackingViewState) 
					{
						((IStateManager)_viewState).TrackViewState();
					}
				}
				return _viewState;
			}
		}

		/// <summary>
		/// Marks every key in the bag dirty so SaveViewState writes all of them. Does nothing when
		/// no bag exists yet.
		/// </summary>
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
		/// Computes the HeaderStyle info from saved view state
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

			if (savedState == null)
				return;

			state = (Object[])savedState;

			// Only a two-element array is accepted; anything else throws ArgumentException.
			if (state.Length != 2)
				throw new ArgumentException("Invalid ViewState");

			if (state[0] != null) 
				((IStateManager)this.ViewState).LoadViewState(state[0]);

			if (state[1] != null) 
				((IStateManager)this.Style).LoadViewState(state[1]);

		}

		/// <summary>
		/// Returns the current view state for the HeaderStyle
		/// </summary>
		/// <returns>
		/// Object containing the HeaderStyle's current viewstate.
		/// </returns>
		object IStateManager.SaveViewState() 
		{
			// Dirtying first makes the save hold every stored value, even ones set before tracking
			// began.
			this.SetDirty();

			object[] state = new Object[2];

			if (this._viewState != null)
				state[0] = ((IStateManager)this._viewState).SaveViewState();

			// An empty style is saved as null and is left untouched on load.
			if (this.HasStyle())
				state[1] = ((IStateManager)this.Style).SaveViewState();
			
			return state;
		}

		/// <summary>
		/// Signals the HeaderStyle to start tracking changes made to its view state.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			IsTrackingViewState = true;

			if (this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();

			// The style tracks even while it is empty, so values set on it later are saved.
			if (this.Style != null)
				((IStateManager)this.Style).TrackViewState();
		}

		#endregion IStateManager implementation

	}
}
