namespace Infragistics.WebUI.UltraWebListbar
{	
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Web.UI;
	using System.Web.UI.WebControls;
	using Infragistics.WebUI.Shared;
	using Style = Infragistics.WebUI.Shared.Style;
	
	/// <summary>
	/// The Items class represents navpanes and labels and their contents
	/// </summary>
	[Serializable()]
	public class Items: KeyedObjectCollectionBase, IStateManager, System.Collections.IEnumerable
	{				
		// members referring to parent collection or items.
		private bool	_isTrackingViewState = false;
		/// <summary>
		/// Back-reference to the owning group. RenderProps.SelectedItem walks
		/// item.ownerItems.ownerGroup to turn an item into a group index.
		/// </summary>
		internal Group		ownerGroup = null;
		
		// inxtial state of tracking for render properties.
		private bool	_saveAll = true;
		
		// constructor
		/// <summary>
		/// Creates a new Items collection
		/// </summary>
		/// <param name="owner">refers to parent group object</param>
		public Items(Group owner) : base()
		{
			ownerGroup = owner;
		}
		
		/// <summary>
		/// gets the Item at the specified index
		/// </summary>
		public Item this[int index] { 
			get  {
				// An out-of-range index returns null instead of throwing, so callers must check
				// for null.
				if (index >= Count || index < 0) return null;
				return (Item)List[index];
			}
			set {
				
				
			}
		}
		
		/// <summary>
		/// Adds the specified instance of Item to the current Item collection
		/// </summary>
		/// <param name="item">reference to the Item to add</param>
		/// <returns>reference to Item added to the collection</returns>
		public Item Add(Item item)	
		{
			if (item == null) return null;
			// The owner link is set before the item enters the list. OnInsertComplete sets it
			// again for inserts that go through the base list directly.
			item.ownerItems = this;

			InternalAdd(item);
			return item;
		}

		/// <summary>
		/// Inserts a new before the item at the specified index
		/// </summary>
		/// <param name="index">index to add the Item at</param>
		/// <param name="item">Item to add</param>
		/// <returns>Item added</returns>
		public Item Insert(int index, Item item)
		{
			if (item == null) return null;
			item.ownerItems = this;

			InternalInsert(index, item);
			return item;
		}
		
		/// <summary>
		/// Adds new Item with the specified string as the Text to the collection.
		/// </summary>
		/// <param name="text">string to be used as text for the new Item</param>
		/// <returns>Item that is added to the collection</returns>
		public Item Add(string text)		
		{
			return Add(new Item(text, ""));
		}

		/// <summary>
		/// Adds a new Item to the collection with the specified Key.
		/// </summary>
		/// <param name="text">string to be used as Text for the new item</param>
		/// <param name="key">string to be used as key for the new Item</param>
		/// <returns>Item added to the collection</returns>
		public Item Add(string text, string key)		
		{
			return Add(new Item(text, "", key));
		}
		
		/// <summary>
		/// Adds a new Item with the specified style to the collection.
		/// </summary>
		/// <param name="text">string to be used as Text for the new Item</param>
		/// <param name="style">Style to be applied to this new Item </param>
		/// <returns>Item that was added to the collection</returns>
		public Item Add(string text, Style style)
		{
			return Add(new Item(text, null, style));
		}

		/// <summary>
		/// Inserts a new Item with the specified Text at the specified index in the collection.
		/// </summary>
		/// <param name="index">index where to insert the Item</param>
		/// <param name="text">string to be used as the text of the new Item</param>
		/// <returns>Item that was inserted into the collection</returns>
		public Item Insert(int index, string text)
		
		{
			return Insert(index, text, null);
		}

		/// <summary>
		/// Inserts a new Item with the specified text and style at the specified index in the collection.
		/// </summary>
		/// <param name="index">index where to insert the Item</param>
		/// <param name="text">string to be used as the text of the new Item</param>
		/// <param name="style">style to be applied to the new Item</param>
		/// <returns>Item that was added to the collection</returns>
		public Item Insert(int index, string text, Style style)
		
		{
			return Insert(index, new Item(text, null, style));
		}
		
		/// <summary>
		/// Removes the specified Item from the collection.
		/// </summary>
		/// <param name="item">Reference to the Item which is to be removed</param>
		public void Remove(Item item) 
		{
			InternalRemove(item);
		}

		/// <summary>
		/// Call this method to clear the Collection.
		/// </summary>
		public void Clear()
		{
			InternalClear();
		}
		
		/// <summary>
		/// returns the Index of the specified Item
		/// </summary>
		/// <param name="item"></param>
		/// <returns></returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal int index(Item item) { return List.IndexOf(item); }
		
		/// <summary>
		/// Runs after every insert into the underlying list, so each item points back at this
		/// collection however it was added.
		/// </summary>
		protected override void OnInsertComplete(int i, object val) {
			((Item)val).ownerItems = this;
		}
		
		public override bool IsReadOnly
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Finds the item with the specified key. The comparison is case sensitive.
		/// If no item is found, the null relference is returned.
		/// </summary>
		/// <param name="key">string to search in the collection</param>
		/// <returns>reference to Item</returns>
		public Item FromKey(string key) {
			// When nothing matches, the loop ends with i == Count and the range check returns
			// null. With duplicate keys the first match in list order wins.
			int i;
			for (i=0; i<Count; i++) 
				if (this[i].Key == key) break; 
			if (i >= Count || i < 0) return null;
			return (Item)List[i];
		}

		/// <summary>
		/// Re-points every item's ownerItems at this collection.
		/// </summary>
		internal void setReferences() {
			for (int i=0; i<List.Count; i++) {
				this[i].ownerItems = this;
			}
		}
		
		/// <summary>
		/// Returns the enumerator for the collection
		/// </summary>
		/// <returns>reference to ItemEnumerator</returns>
		public System.Collections.IEnumerator GetEnumerator() {
			return new ItemEnumerator(this); 
		}
		
		/// <summary>
		/// Walks the live collection by index and does not detect changes made during enumeration.
		/// Current is null once past the end.
		/// </summary>
		private class ItemEnumerator: System.Collections.IEnumerator {
			private Items theItems;
			private int location;
			
			public ItemEnumerator(Items theItems) {
				this.theItems = theItems;
				location = -1;
			}
			public bool MoveNext() {
				location++;
				if (location >= theItems.Count) {
					return false;
				} else {
					return true;
				}
			}
			public object Current {
				get {
					if (location >= theItems.Count) {
						return null;
					} else {
						return theItems[location];
					}
				}
			}
			public void Reset() {
				location = -1;
			}
		}
		
		bool IStateManager.IsTrackingViewState {
			get {return _isTrackingViewState;}
		}

		/// <summary>
		/// The saved state is an ArrayList holding one entry per item, in collection order. An
		/// empty list leaves the current items in place; a non-empty one replaces them all.
		/// </summary>
		void IStateManager.LoadViewState(object savedState) {
			if (savedState == null) return;
			ArrayList arrayState = (ArrayList)savedState;

			int cnt = arrayState.Count;
			if(cnt > 0) Clear();
			for (int i=0; i<cnt; i++) {
				Item item = new Item();
				// Tracking starts before Add and LoadViewState, so the values loaded afterwards
				// are tracked and get saved again.
				if(_isTrackingViewState)
					((IStateManager)item).TrackViewState();				
				Add(item);
				((IStateManager)item).LoadViewState(arrayState[i]);
			}
		}

		void IStateManager.TrackViewState() {
			_isTrackingViewState = true;
			foreach(Item item in InnerList)
				((IStateManager)item).TrackViewState();			
		}

		/// <summary>
		/// _saveAll is never cleared here, so every item is marked dirty and saves its full state,
		/// not only its changes. An empty collection saves null, which LoadViewState skips.
		/// </summary>
		object IStateManager.SaveViewState() {
			if (_saveAll) {
				if (InnerList.Count == 0) return null;
				ArrayList items = new ArrayList(Count);
				for(int i=0;i<Count;i++) {
					Item item = (Item)List[i];
					item.SetDirty();
					items.Add(((IStateManager)item).SaveViewState());				
				}
				if (items.Count > 0) return items;
			}
			return null;	
		}		
	}
}
