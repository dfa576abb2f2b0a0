/*
 * Turns Web Forms border settings into CSS text for listbar rendering. The abstract renderer
 * extends the shared renderer and makes subclasses resolve image URLs. It overrides border
 * writing: when no border details are given, the Style's own border color, style and width are
 * appended as CSS declarations. Otherwise the shared base class writes the border.
 */
using System;
using System.Drawing;
using System.Text;
using System.Web.UI.WebControls;

using Infragistics.WebUI.Shared;
using Style = Infragistics.WebUI.Shared.Style;

namespace Infragistics.WebUI.UltraWebListbar
{
	#region RendererBase
	public abstract class RendererBase : Infragistics.WebUI.Shared.RendererBase
	{
        #region getRelativePath
        /// <summary>
        /// Subclasses define how an image URL is made relative; no body is given here.
        /// </summary>
        protected internal abstract string getRelativePath(string imageUrl);
        #endregion //getRelativePath

		/// <summary>
		/// Maps a BorderStyle to its CSS keyword; NotSet and any unlisted value give an empty
		/// string.
		/// </summary>
		internal static string borderStyleToString( BorderStyle bs )
		{
			switch ( bs )
			{
				case BorderStyle.NotSet:
					return "";

				case BorderStyle.None:
					return "none";

				case BorderStyle.Dashed:
					return "dashed";

				case BorderStyle.Dotted:
					return "dotted";

				case BorderStyle.Groove:
					return "groove";

				case BorderStyle.Double:
					return "double";

				case BorderStyle.Inset:
					return "inset";

				case BorderStyle.Outset:
					return "outset";

				case BorderStyle.Ridge:
					return "ridge";

				case BorderStyle.Solid:
					return "solid";

				default:
					return "";
			}
		}

		#region WriteBorder

		// Override WriteBorder to use the border values from the Style.
		//
		protected override bool WriteBorder( StringBuilder s, Style style,
			BorderDetails bd, bool onePixel )
		{
			// A null or empty BorderDetails makes the Style's own border properties the source.
			if ( null == bd || bd.IsEmpty( ) )
			{
				// An empty or Transparent color writes no border-color at all.
				if ( Color.Empty != style.BorderColor )
				{
					// Convert any ASP colors to legal HTML before writing the string
					if ( !style.BorderColor.Equals(Color.Transparent) )
					{
						String border = ColorTranslator.ToHtml(style.BorderColor);

						s.Append( " border-color:" + border + ";" + newLine );
					}
				}

				if ( BorderStyle.NotSet != style.BorderStyle )
				{
					string border = borderStyleToString( style.BorderStyle );
					s.Append( " border-style:" + border + ";" + newLine );
				}

				if ( Unit.Empty != style.BorderWidth )
				{
					s.Append( " border-width:" + style.BorderWidth.ToString( ) + ";" + newLine  );
				}

				// Returns true even when nothing was appended, such as when all three properties
				// are unset.
				return true;
			}

			// Explicit border details are handled by the shared base implementation.
			return base.WriteBorder( s, style, bd, onePixel );
		}

		#endregion // WriteBorder
	}

	#endregion
}
