// Stand-in for the maker's shared assembly: the HTML writer that the listbar renderers derive from.
using System;
using System.Drawing;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// Shared text helpers.
	/// </summary>
	public sealed class Utils
	{
		public static readonly string newLine = "\r\n";

		private Utils()
		{
		}
	}

	/// <summary>
	/// Border values given apart from a style; unset values are empty.
	/// </summary>
	public class BorderDetails
	{
		public Color Color = Color.Empty;
		public BorderStyle Style = BorderStyle.NotSet;
		public Unit Width = Unit.Empty;

		public bool IsEmpty()
		{
			return Color.IsEmpty && Style == BorderStyle.NotSet && Width.IsEmpty;
		}
	}

	/// <summary>
	/// Writes indented HTML to the output it renders to, and the CSS text of styles.
	/// </summary>
	public abstract class RendererBase
	{
		/// <summary>
		/// The writer of the rendering in progress.
		/// </summary>
		protected HtmlTextWriter o;
		protected string newLine = Utils.newLine;
		private int indentLevel;

		/// <summary>
		/// Writes the objects of the control.
		/// </summary>
		public abstract void VisitObjects(HtmlTextWriter output);

		public virtual void Render(HtmlTextWriter output)
		{
			o = output;
			indentLevel = 0;
			VisitObjects(output);
		}

		protected void indent()
		{
			indentLevel++;
		}

		protected void outdent()
		{
			if (indentLevel > 0)
				indentLevel--;
		}

		protected void w(string text)
		{
			o.Write(text);
		}

		protected void wl()
		{
			o.Write(newLine);
		}

		protected void wl(string text)
		{
			o.Write(text);
			o.Write(newLine);
		}

		protected void iw(string text)
		{
			o.Write(new string('\t', indentLevel));
			o.Write(text);
		}

		protected void iwl(string text)
		{
			iw(text);
			o.Write(newLine);
		}

		/// <summary>
		/// The CSS text of a style (colours, font, border, size and cursor), followed by extra.
		/// </summary>
		protected string writeStyles(Style style, string extra)
		{
			StringBuilder s = new StringBuilder();
			if (style != null)
			{
				if (!style.BackColor.IsEmpty)
					s.Append("background-color:" + ColorTranslator.ToHtml(style.BackColor) + ";");
				if (!style.ForeColor.IsEmpty)
					s.Append("color:" + ColorTranslator.ToHtml(style.ForeColor) + ";");
				FontInfo f = style.Font;
				if (f.Names.Length > 0)
					s.Append("font-family:" + string.Join(",", f.Names) + ";");
				if (!f.Size.IsEmpty)
					s.Append("font-size:" + f.Size.ToString() + ";");
				if (f.Bold)
					s.Append("font-weight:bold;");
				if (f.Italic)
					s.Append("font-style:italic;");
				if (f.Underline || f.Strikeout || f.Overline)
					s.Append("text-decoration:" + (f.Underline ? "underline " : "") + (f.Overline ? "overline " : "") + (f.Strikeout ? "line-through" : "") + ";");
				WriteBorder(s, style, null, false);
				if (!style.Width.IsEmpty)
					s.Append("width:" + style.Width.ToString() + ";");
				if (!style.Height.IsEmpty)
					s.Append("height:" + style.Height.ToString() + ";");
				if (style.Cursor != Cursors.NotSet)
					s.Append("cursor:" + (style.Cursor == Cursors.Hand ? "pointer" : style.Cursor.ToString().ToLowerInvariant()) + ";");
			}
			if (extra != null)
				s.Append(extra);
			return s.ToString();
		}

		/// <summary>
		/// Writes the border given by the details; returns whether anything was written.
		/// </summary>
		protected virtual bool WriteBorder(StringBuilder s, Style style, BorderDetails bd, bool onePixel)
		{
			if (bd == null || bd.IsEmpty())
				return false;
			if (!bd.Color.IsEmpty)
				s.Append("border-color:" + ColorTranslator.ToHtml(bd.Color) + ";");
			if (bd.Style != BorderStyle.NotSet)
				s.Append("border-style:" + bd.Style.ToString().ToLowerInvariant() + ";");
			if (onePixel)
				s.Append("border-width:1px;");
			else if (!bd.Width.IsEmpty)
				s.Append("border-width:" + bd.Width.ToString() + ";");
			return true;
		}
	}
}
