// Stand-in for the maker's shared assembly: the client-side event and Intellisense contracts.
using System;

namespace Infragistics.WebUI.Shared
{
	/// <summary>
	/// A control whose client-side events a designer can list.
	/// </summary>
	public interface IGetClientSideEvents
	{
		string GetClientSideControlName();
		object GetClientSideEvents();
	}

	/// <summary>
	/// The arguments a client-side event handler is called with.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class ClientSideEventArgumentsAttribute : Attribute
	{
		private string arguments;

		public ClientSideEventArgumentsAttribute(string arguments)
		{
			this.arguments = arguments;
		}

		public string Arguments
		{
			get { return arguments; }
		}
	}

	/// <summary>
	/// The XML namespace of a control's markup schema, for HTML Intellisense.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class IntellisenseTargetNamespaceAttribute : Attribute
	{
		private string targetNamespace;

		public IntellisenseTargetNamespaceAttribute(string targetNamespace)
		{
			this.targetNamespace = targetNamespace;
		}

		public string TargetNamespace
		{
			get { return targetNamespace; }
		}
	}
}
