// Stand-in for the maker's shared assembly: the keyed object and collection bases of the listbar's groups and items.
using System;
using System.Collections;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// An object that can be looked up by a string key.
	/// </summary>
	public abstract class KeyedObjectBase
	{
		private string key;

		/// <summary>
		/// The key the object is found by.
		/// </summary>
		public virtual string Key
		{
			get { return key; }
			set { key = value; }
		}
	}

	/// <summary>
	/// A list of keyed objects; derived collections add and remove through the Internal methods.
	/// </summary>
	public abstract class KeyedObjectCollectionBase : CollectionBase
	{
		/// <summary>
		/// Whether the collection refuses changes.
		/// </summary>
		public virtual bool IsReadOnly
		{
			get { return true; }
		}

		protected override void OnValidate(object value)
		{
			base.OnValidate(value);
			if (IsReadOnly)
				throw new NotSupportedException("The collection is read-only.");
		}

		protected int InternalAdd(KeyedObjectBase obj)
		{
			return List.Add(obj);
		}

		protected void InternalInsert(int index, KeyedObjectBase obj)
		{
			List.Insert(index, obj);
		}

		protected void InternalRemove(KeyedObjectBase obj)
		{
			List.Remove(obj);
		}

		protected void InternalClear()
		{
			Clear();
		}
	}
}
