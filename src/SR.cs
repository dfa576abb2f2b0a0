/*
 * Supplies localized strings from the "Infragistics.WebUI.UltraWebListbar.Strings" resources in
 * this assembly. The two attributes treat their constructor text as a resource key and resolve it
 * through SR.GetString. SR creates a single lazily built instance that holds the ResourceManager,
 * and every GetString overload funnels into the culture-and-args form.
 */
namespace Infragistics.WebUI.UltraWebListbar
{
	using System;
	using System.Resources;
	using System.Globalization;

	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		public LocalizedCategoryAttribute(string category)
			: base(category)
		{
		}

		/// <summary>
		/// CategoryAttribute calls this with its key and shows the returned text; a null return
		/// keeps the key.
		/// </summary>
		protected override string GetLocalizedString(string value)
		{
			return SR.GetString(value);
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple=false, Inherited=true)]
	internal sealed class LocalizedDescriptionAttribute : System.ComponentModel.DescriptionAttribute
	{
		private bool loaded = false;

		public LocalizedDescriptionAttribute(string description)
			: base(description)
		{
		}

		public override string Description
		{ 
			get
			{
				// The flag makes the lookup happen on first read only; after that,
				// DescriptionValue holds the localized text, not the key.
				if (!loaded)
				{
					loaded = true;
					base.DescriptionValue = SR.GetString(base.Description);
				}
				return base.Description;
			}
		}
	}


	internal sealed class SR
	{
		private static SR loader = null;
		private ResourceManager resources = null;

		private SR()
		{
			string resourceNamespace = "Infragistics.WebUI.UltraWebListbar.Strings";
			resources = new ResourceManager(resourceNamespace, this.GetType().Assembly);
		}

		/// <summary>
		/// Double-checked locking on typeof(SR): the inner null test stops two threads that passed
		/// the outer test from each creating an instance.
		/// </summary>
		private static SR GetLoader()
		{
			if (loader == null)
			{
				System.Type tySR = typeof(SR);
				System.Threading.Monitor.Enter(tySR);
				try
				{
					if (loader == null)
					{
						loader = new SR();
					}
				}
				finally
				{
					System.Threading.Monitor.Exit(tySR);
				}
			}
			return loader;
		}

		public static string GetString(string name)
		{
			return GetString(null, name);
		}

		public static string GetString(string name, params object[] args)
		{
			return GetString(null, name, args);
		}

		public static string GetString(CultureInfo culture, string name)
		{
			return GetString(culture, name, (object[]) null);
		}

		/// <summary>
		/// A null culture lets ResourceManager use the current UI culture. The text goes through
		/// string.Format only when arguments are supplied.
		/// </summary>
		public static string GetString(CultureInfo culture, string name, params object[] args)
		{
			SR sys = GetLoader();
			if (sys == null)
			{
				return null;
			}
			string str = sys.resources.GetString(name, culture);
			if ((args != null) && (args.Length > 0))
			{
				str = string.Format(str, args);
			}
			return str;
		}
	}
}
