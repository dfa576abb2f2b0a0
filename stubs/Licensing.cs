// Stand-in for the maker's licensing: there is no key and no licence store, so the provider hands out a
// trial licence and never a full one.
using System;
using System.ComponentModel;

namespace Infragistics.WebUI.Shared
{
	public enum ProductType
	{
		Component = 0,
		Suite = 1
	}

	/// <summary>
	/// A product that a licensed component is sold with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
	}

	public class UltraProductInfo : UltraProductInfoBase
	{
		public UltraProductInfo(string name, string registryName, string productCode, Guid id, bool isSuite, ProductType type, byte majorVersion, byte minorVersion)
		{
		}
	}

	/// <summary>
	/// Names a licensed component and the products it is licensed with.
	/// </summary>
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		protected UltraLicenseAttributeBase(string componentName)
		{
			this.componentName = componentName;
		}

		public string ComponentName
		{
			get { return componentName; }
		}

		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// The licence a component was given. Only the provider below makes one, and always a trial.
	/// </summary>
	public sealed class UltraLicense : License
	{
		private string componentName;
		private bool trial;

		internal UltraLicense(string componentName, bool trial)
		{
			this.componentName = componentName;
			this.trial = trial;
		}

		public string ComponentName
		{
			get { return componentName; }
		}

		/// <summary>
		/// True for a trial licence: the component shows its trial notice.
		/// </summary>
		public bool IsTrial
		{
			get { return trial; }
		}

		public override string LicenseKey
		{
			get { return trial ? "Trial" : componentName; }
		}

		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// A component that holds an <see cref="UltraLicense"/>.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		UltraLicense License { get; }
	}

	/// <summary>
	/// Gives every component a trial licence named after its licence attribute.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			UltraLicenseAttributeBase attribute = (UltraLicenseAttributeBase)Attribute.GetCustomAttribute(type, typeof(UltraLicenseAttributeBase));
			return new UltraLicense(attribute != null ? attribute.ComponentName : type.Name, true);
		}
	}
}
