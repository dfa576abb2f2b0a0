/*
 * Holds the Group objects of an UltraWebListbar, gives each one a back-reference to this
 * collection as it is inserted, and carries the whole list through ASP.NET view state.
 * SaveViewState stores one entry per group, in order, in an ArrayList. LoadViewState clears the
 * list and rebuilds that many new groups in the same order, taking each group's template by
 * position from oldGroups. Rebuilt groups begin tracking only if TrackViewState ran on the
 * collection first.
 */
using System;
using System.Web.UI;
using System.Collections;

namespace Infragistics.WebUI.UltraWebListbar
{
	/// <summary>
	/// The collection of groups on the bar.
	/// </summary>
	[PersistenceMode(PersistenceMode.InnerProperty)]
	public class Groups : Infragistics.WebUI.Shared.KeyedObjectCollectionBase, IStateManager, System.Collections.IEnumerable
	{
		/// <summary>
		/// Read only by LoadViewState, where entry i supplies Template and templateGroup to the
		/// group rebuilt at position i.
		/// </summary>
		internal ArrayList oldGroups;
		private bool _isTrackingViewState = false;
		private Infragistics.WebUI.Shared.Style groupStyle = new Infragistics.WebUI.Shared.Style();
		private UltraWebListbar control = null;

		/// <summary>
		/// Nothing in this class sets this to false, so SaveViewState always writes every group.
		/// </summary>
		private bool _saveAll = true;

		public Groups(UltraWebListbar owner)
		{
			control = owner;

		}
		public UltraWebListbar Control { get { return control; }}
        

		/// <summary>
		/// Runs after any insert into the base list, so groups added through base-class paths also
		/// get their owner set. In design mode the type descriptor cache for Group is refreshed.
		/// </summary>
		protected override void OnInsertComplete(int i, object val)
		{
			((Group)val).ownerGroups = this;

			if (Control != null && Control.Site != null && Control.Site.DesignMode)
				System.ComponentModel.TypeDescriptor.Refresh( typeof( Group ) );
		}

		public Group this[int index] 
		{ 
			get 
			{
				// An index out of range gives null rather than throwing: with 3 groups, this[3]
				// and this[-1] are both null.
				if (index >= Count || index < 0)
					return null;
				else
					return (Group)List[index]; 
			}
			set 
			{
			}
		}

		public override bool IsReadOnly
		{
			get 
			{
				return false;
			}
		}

		/// <summary>
		/// Scans in list order and stops at the first key that matches exactly, so the earliest of
		/// any duplicate keys wins. With no match the loop ends at i == Count and null is returned.
		/// </summary>
		public Group FromKey(string key)
		{
			int i = 0;
			for (i = 0;i<Count;i++)
			{
				if (this[i].Key == key)
					break;
			}
			if (i >= Count || i < 0)
				return null;
			else
				return (Group)List[i]; 
		}

		public Group Add(Group group)
		{
			// A null group is not added, and null is returned.
			if (group == null)
				return null;
			group.ownerGroups = this;
			InternalAdd(group);
			return group;
		}

		public Group Insert(int index, Group group)
		{
			if (group == null)
				return null;
			group.ownerGroups = this;
			InternalInsert(index,group);
			return group;
		}

		public Group Add(string text)
		{
			return Add(new Group(text));
		}

		public Group Add(string text, string key)
		{
			return Add(new Group(text,key));
		}
        
		public Group Add(string text, Infragistics.WebUI.Shared.Style style)
		{
			return Add(new Group(text, style));
		}

		public Group Insert(int index,string text)
		{			
			return Insert(index,new Group(text));
		}

		public Group Insert(int index, string text, Infragistics.WebUI.Shared.Style style)
		{
			return Insert(index,new Group(text, style));
		}

		public void Remove(Group group)
		{
			InternalRemove(group);
		}

		/// <summary>
		/// Each group's items are emptied before the groups themselves are removed.
		/// </summary>
		public void Clear()
		{
			foreach (Group g in this)
				g.Items.Clear();

			InternalClear();
		}

		internal int index(Group group)
		{
			return List.IndexOf(group);
		}

		internal void setReferences(UltraWebListbar lbar)
		{
			control = lbar;
			// Re-points every group at this collection, then lets each group refresh its own
			// references.
			for (int i = 0;i<List.Count;i++)
			{
			    this[i].ownerGroups = this;
				this[i].setReferences();
			}
		}

		#region Strongly typed enumerator
		/// <summary>
		/// class Enumerator
		/// </summary>
		private class GroupEnumerator : System.Collections.IEnumerator 
		{
			private Groups theGroups;
			private int location;

			public GroupEnumerator (Groups theGroups) 
			{
				this.theGroups = theGroups;
				location = -1;
			}

			/// <summary>
			/// Starts at -1, so the first MoveNext lands on index 0. Count is read on every call,
			/// so a list that shrinks during a loop ends the loop early.
			/// </summary>
			public bool MoveNext() 
			{
                location++;

				if (location >= theGroups.Count)
					return false;

				return true;
			}
            
			public object Current 
			{
				get 
				{
                    if (location >= theGroups.Count)
                        return null;

                    return theGroups[location];
				}
			}
            
			public void  Reset() 
			{
				location = -1;
			}
		}
		#endregion //Strongly typed enumerator

		public System.Collections.IEnumerator GetEnumerator() {
			return new GroupEnumerator(this);
		}

		#region IStateManager implementation

		bool IStateManager.IsTrackingViewState
		{
			get
			{
				return _isTrackingViewState;
			}
		}

		void IStateManager.LoadViewState(object savedState)
		{

			if (savedState == null)
				return;
	
			ArrayList array = (ArrayList)savedState;
                   
			int cnt = array.Count;
			// A saved list with no entries leaves the current groups in place.
			if (cnt > 0)
			{
				this.Clear();
                   
			}

			for (int i = 0;i<cnt;i++)
			{
				Group g = new Group();
            
				// Tracking starts before the state is loaded, so the loaded values are tracked as
				// changes.
				if (_isTrackingViewState)
					((IStateManager)g).TrackViewState();
            
				this.Add(g);

                ((IStateManager)g).LoadViewState(array[i]);
                if (oldGroups != null && oldGroups.Count > i && oldGroups[i] != null)
                {
                    g.Template = ((Group)(oldGroups[i])).Template;
                    g.templateGroup = ((Group)(oldGroups[i])).templateGroup;
                }
            }
		}

		void IStateManager.TrackViewState()
		{
			_isTrackingViewState = true;

			foreach (Group g in this.InnerList)
			{
				((IStateManager)g).TrackViewState();
			}
		}

		object IStateManager.SaveViewState()
		{
			if (_saveAll)
			{
				if (this.InnerList.Count == 0)
                    return null;
			
				ArrayList array = new ArrayList(this.Count);
			
				for (int i = 0; i <Count;i++)
				{
					Group g = (Group)List[i];
            
					// Marks every stored value dirty so that the group's full state is written,
					// not only what changed since tracking began.
					g.SetDirty();
            
					array.Add(((IStateManager)g).SaveViewState());
				}
            
				if (array.Count > 0)
					return array;
                
			}
			return null;

		}
		#endregion
	}
}
