using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing.Design;
using System.Security.Permissions;

namespace Infragistics.WebUI.UltraWebListbar
{
	#region HeaderAppearance



	/// <summary>
	/// Holds the three header looks: expanded, collapsed and hover. Its saved state is a
	/// four-element array: its own bag, then expanded, collapsed and hover.
	/// </summary>
	public class HeaderAppearance : IStateManager
	{
		private HeaderStyle expandedStyle;
		private HeaderStyle hoverStyle;
		private HeaderStyle collapsedStyle;

		// ViewState-persistence support
		private bool		isTrackingViewState;
		private StateBag _viewState;

		public HeaderAppearance()
		{
			expandedStyle = new HeaderStyle();
			// The default indicator images are set after construction but before tracking starts,
			// so on their own they are not saved; a change made after tracking begins is.
			expandedStyle.ExpansionIndicatorImage = "uparrows_white.gif";
			((IStateManager)expandedStyle).TrackViewState();

			collapsedStyle = new HeaderStyle();
			collapsedStyle.ExpansionIndicatorImage = "downarrows_white.gif";
			((IStateManager)collapsedStyle).TrackViewState();

			hoverStyle = new HeaderStyle();
			((IStateManager)hoverStyle).TrackViewState();
		}


		#region Appearance
		/// <summary>
		/// The expanded HeaderStyle
		/// </summary>
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]    
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public HeaderStyle ExpandedAppearance
		{
			get{return expandedStyle;}
			set{expandedStyle = value;}
		}
		
		/// <summary>
		/// The collapsed HeaderStyle
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]    
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedCategory("LC_Appearance")]
		public HeaderStyle CollapsedAppearance
		{
			get{return collapsedStyle;}
			set{collapsedStyle = value;}
		}

		/// <summary>
		/// The hover <see cref="HeaderStyle"/>
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]    
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public HeaderStyle HoverAppearance
		{
			get{return hoverStyle;}
			set{hoverStyle = value;}			
		}
		#endregion Appearance

		#region Helper Properties
		/// <summary>
		/// True only when no look sets an image or a style.
		/// </summary>
		internal bool IsEmpty
		{
			get
			{
				return !HasCollapsedStyle() && !HasExpandedStyle() && !HasHoverStyle();
			}
		}

		internal bool HasExpandedStyle()
		{
			return ExpandedAppearance != null && !ExpandedAppearance.IsEmpty;
		}

		internal bool HasCollapsedStyle()
		{
			return CollapsedAppearance != null && !CollapsedAppearance.IsEmpty;
		}
		
		internal bool HasHoverStyle()
		{
			return HoverAppearance != null && !HoverAppearance.IsEmpty;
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
		/// The savable ViewState for this HeaderAppearance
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
		/// Computes the HeaderAppearance info from saved view state
		/// </summary>
		/// <param name="savedState">
		/// Object which contains saved view state values.
		/// </param>
		/// <remarks>
		/// applies the state inforrmation to itself
		/// </remarks>
		void IStateManager.LoadViewState(object savedState) 
		{
			// Saved state must be an array of exactly four entries; any other length throws. A
			// null entry leaves that part as it is.
			object[] state = null;

			if (savedState == null)
				return;

			state = (Object[])savedState;

			if (state.Length != 4)
				throw new ArgumentException("Invalid ViewState");

			if (state[0] != null) 
				((IStateManager)this.ViewState).LoadViewState(state[0]);

			if (state[1] != null) 
				((IStateManager)this.ExpandedAppearance).LoadViewState(state[1]);

			if (state[2] != null) 
				((IStateManager)this.CollapsedAppearance).LoadViewState(state[2]);

			if (state[3] != null) 
				((IStateManager)this.HoverAppearance).LoadViewState(state[3]);
		}

		/// <summary>
		/// Returns the current view state for the HeaderAppearance
		/// </summary>
		/// <returns>
		/// Object containing the HeaderAppearance's current viewstate.
		/// </returns>
		object IStateManager.SaveViewState() 
		{
			object[] state = new Object[4];
			
			// Marking every key dirty means the bag's full contents are saved, not just what
			// changed after tracking began.
			this.SetDirty();

			if (this._viewState != null)
				state[0] = ((IStateManager)this._viewState).SaveViewState();

			// A look with no image and no style saves null, and on load keeps whatever it was
			// built with.
			if (this.HasExpandedStyle())
				state[1] = ((IStateManager)this.ExpandedAppearance).SaveViewState();
			
			if (this.HasCollapsedStyle())				
				state[2] = ((IStateManager)this.CollapsedAppearance).SaveViewState();

			if (this.HasHoverStyle())				
				state[3] = ((IStateManager)this.HoverAppearance).SaveViewState();
			
			return state;
		}

		/// <summary>
		/// Signals the HeaderAppearance to start tracking changes made to its view state.
		/// </summary>
		void IStateManager.TrackViewState() 
		{
			// Only looks that already hold a value start tracking here; an empty look tracks only
			// if it was set to track elsewhere, as the constructor does.
			IsTrackingViewState = true;

			if (this._viewState != null)
				((IStateManager)this._viewState).TrackViewState();

			if (this.HasExpandedStyle())
				((IStateManager)this.ExpandedAppearance).TrackViewState();

			if (this.HasCollapsedStyle())
				((IStateManager)this.CollapsedAppearance).TrackViewState();

			if (this.HasHoverStyle())
				((IStateManager)this.HoverAppearance).TrackViewState();
		}
		#endregion IStateManager implementation



	}

	#endregion HeaderAppearance
}
