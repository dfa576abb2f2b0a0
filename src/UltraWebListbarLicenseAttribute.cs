using System;

using Infragistics.WebUI.Shared;

namespace Infragistics.WebUI.UltraWebListbar
{
	#region UltraWebListbar License Infrastructure
	/// <summary>
	/// Internal assembly-level license attribute that lists the products
	/// the UltraWebListbar assembly is licensed with.
	/// </summary>
	[AttributeUsage( AttributeTargets.Assembly | AttributeTargets.Class )]
	internal sealed class UltraWebListbarLicenseAttribute : UltraLicenseAttributeBase
	{
        static Infragistics.WebUI.Shared.UltraProductInfoBase[] products;

		/// <summary>
		/// The constructor.
		/// </summary>
		internal UltraWebListbarLicenseAttribute( string componentName ) : base( componentName )
		{
		}        

        static UltraWebListbarLicenseAttribute()
        {
            // NetAdvantage for ASP.NET only.
            UltraProductInfoBase ignuiANA = new Infragistics.WebUI.Shared.UltraProductInfo(
                        "NetAdvantage",
                        "Infragistics.NET.Advantage",
                        "8409",
                        new System.Guid( "2353EDA0-6995-4113-807F-9EB2D7E31649" ),
                        true,
                        (ProductType)1,
                        (byte)4,
                        (byte)1 );

            products = new UltraProductInfoBase[] { ignuiANA };
        }
		/// <summary>
		/// Overrides the get accessor to return the LicensedWithproducts attribute info.
		/// </summary>
		public override UltraProductInfoBase[] LicensedWithProducts
		{ 
            get
            {
                return products;
            }
		}

	}
	#endregion

}
