// Stand-in for the maker's shared assembly: the Style and Cursors types that the listbar imports.
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// The mouse cursors a <see cref="Style"/> can ask for.
	/// </summary>
	public enum Cursors
	{
		NotSet,
		Auto,
		Hand,
		Default,
		Move,
		Crosshair,
		Text,
		Wait,
		Help
	}

	/// <summary>
	/// A web control style with a mouse cursor.
	/// </summary>
	public class Style : System.Web.UI.WebControls.Style
	{
		/// <summary>
		/// The mouse cursor shown over the element.
		/// </summary>
		[DefaultValue(Cursors.NotSet)]
		[NotifyParentProperty(true)]
		public Cursors Cursor
		{
			get
			{
				object val = ViewState["Cursor"];
				return val != null ? (Cursors)val : Cursors.NotSet;
			}
			set
			{
				ViewState["Cursor"] = value;
			}
		}

		/// <summary>
		/// True when neither a web control style value nor a cursor is set.
		/// </summary>
		public new bool IsEmpty()
		{
			return base.IsEmpty && Cursor == Cursors.NotSet;
		}

		public override void CopyFrom(System.Web.UI.WebControls.Style s)
		{
			base.CopyFrom(s);
			Style other = s as Style;
			if (other != null && other.Cursor != Cursors.NotSet)
				Cursor = other.Cursor;
		}

		public override void MergeWith(System.Web.UI.WebControls.Style s)
		{
			base.MergeWith(s);
			Style other = s as Style;
			if (other != null && Cursor == Cursors.NotSet)
				Cursor = other.Cursor;
		}

		public override void Reset()
		{
			base.Reset();
			ViewState.Remove("Cursor");
		}

		/// <summary>
		/// Every value set is saved, whether or not it was set while tracking.
		/// </summary>
		protected override object SaveViewState()
		{
			TrackViewState();
			SetDirty();
			return base.SaveViewState();
		}
	}
}
