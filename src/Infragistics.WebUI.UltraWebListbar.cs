using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Text;
using System.IO;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Resources;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.Design;

using Infragistics.WebUI.UltraWebListbar.Design;
using Infragistics.WebUI.Shared;



namespace Infragistics.WebUI.UltraWebListbar
{
	#region WebListbarItemEvent
	/// <summary>
	/// Event data for item events: the item and optional extra data, which is null unless given.
	/// </summary>
	public class WebListbarItemEvent: EventArgs
	{
		private Item item = null;
		private Object data = null;
		internal WebListbarItemEvent(Item item)
		{
			this.item = item;
		}
		internal WebListbarItemEvent(Item item, Object data)
		{
			this.item = item;
			this.data = data;
		}
		public Item Item
		{
			get
			{
				return this.item;
			}
		}
		public Object Data
		{
			get
			{
				return this.data;
			}
		}
	}
	#endregion WebListbarItemEvent

	#region WebListbarGroupEvent
	/// <summary>
	/// Event data for group events: the group and optional extra data, which is null unless given.
	/// </summary>
	public class WebListbarGroupEvent: EventArgs
	{
		private Group group = null;
		private Object data = null;
		internal WebListbarGroupEvent(Group group)
		{
			this.group = group;
		}
		internal WebListbarGroupEvent(Group group, object data)
		{
			this.group = group;
			this.data = data;
		}
		public Group Group
		{
			get
			{
				return this.group;
			}
		}
		public Object Data
		{
			get
			{
				return this.data;
			}
		}
	}
	#endregion WebListbarGroupEvent

	#region HideFromTypeAttribute
	/// <summary>
	/// Used to hide a widget from a specific view type (listbar or explorerbar)
	/// </summary>
	[AttributeUsage(AttributeTargets.Property,Inherited=false, AllowMultiple=true)]
	internal sealed class HideFromTypeAttribute: System.Attribute
	{
		/// <summary>
		/// The attribute can be applied more than once, so a property can be hidden from more than
		/// one view type.
		/// </summary>
		internal ViewType hiddenFrom;
		
		internal HideFromTypeAttribute(ViewType type)
		{
			this.hiddenFrom=type;
		}
		
	}
	#endregion HideFromTypeAttribute
	
	
	#region UltraWebListbarDesigner
	/// <summary>
	/// A class used to extend 
	/// System.Web.UI.Design.TemplatedControlDesigner
	/// </summary>
	public class UltraWebListbarDesigner: TemplatedControlDesigner, IServiceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService
	{
		#region Init

		#region const string initDesignTimeListbarHTML

		/// <summary>
		/// Format string for the empty-control preview; any literal brace added here would have to
		/// be doubled for String.Format.
		/// </summary>
		private const string initDesignTimeListbarHTML = @"<div Style=""padding-left:5px; 
		overflow:auto; font-family:Tahoma;font-size:8pt;color:buttontext;
		background-color:buttonface;border: solid 1px;
		border-top-color:buttonhighlight;border-left-color:buttonhighlight;
		border-bottom-color:buttonshadow;border-right-color:buttonshadow; 
		width:{0}; height:{1}; cursor:hand;""><nobr>
		<div style=""font-weight:bold; text-align:center;"">{2}</div>
		</nobr>
		</div>";
		#endregion

		/// <summary>
		///	Init method
		/// </summary>
		public UltraWebListbarDesigner()
		{
			this.customVerbsAdded = false;
            this.sharedReferenceAdded = false;
			
			this.helper = null;
			
			
			if ((this.Component) is UltraWebListbar)
			{
				((UltraWebListbar)this.Component).designer = this;
			}
			
		}
		#endregion

		#region Private members

		private bool customVerbsAdded;
		private bool sharedReferenceAdded;
		private Infragistics.WebUI.Design.DesignerHelper helper;

		/// <summary>
		/// Created on first use; stays null and is retried on the next access when no helper can be
		/// obtained.
		/// </summary>
		private Infragistics.WebUI.Design.DesignerHelper Helper
		{
			get
			{
				if (this.helper == null)
				{
					IWebFormReferenceManager refManager = this.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;

					this.helper = Infragistics.WebUI.Design.DesignerHelper.GetIntegrationHelper(this, refManager); 
				}
				return this.helper;
			}
		}
		#endregion

		#region Public propertis

		#region Verbs
		/// <summary>
		/// Returns control defined designer verbs
		/// </summary>
		public override DesignerVerbCollection Verbs
		{
			get 
			{
				// Get the Verbs from the base class.
				DesignerVerbCollection v = base.Verbs;

				// base.Verbs can hand back the same collection on every call, so the flag keeps
				// the custom verbs from being added again each time the verbs are read.
				if (!customVerbsAdded  && 
					this.Component is IUltraLicensedComponent &&
				    v != null)
				{
					// Add Enable Intellisense
					DesignerVerb enableIntellisenseVerb =
						new DesignerVerb("Enable HTML Intellisense", new EventHandler(this.OnEnableIntellisenseClick));

					// ensure that the helper was created.
					if (this.helper==null)
					{
						IWebFormReferenceManager refManager = this.GetService(typeof(IWebFormReferenceManager)) as IWebFormReferenceManager;

						this.helper = Infragistics.WebUI.Design.DesignerHelper.GetIntegrationHelper(this, refManager); 
					}
					
					// Set the state
					enableIntellisenseVerb.Checked = this.helper != null ? this.helper.IsXMLNSAttributePresent : false;

					// Add the verb to the collection
					v.Add(enableIntellisenseVerb);
					
					// Add About Verb
					v.Add(new DesignerVerb(SR.GetString("About"),
						new EventHandler(this.ShowAboutBox)));
					
					// Add Property Builder
					v.Add(new DesignerVerb(SR.GetString("PropertyBuilder"),
						new EventHandler(this.OnPropertyBuilderClick)));
					
					// Add Edit Group Verb
					v.Add(new DesignerVerb(SR.GetString("EditGroups"),
						new EventHandler(this.OnEditGroupClick)));

					// Add Auto Format...
					v.Add(new DesignerVerb(SR.GetString("StylePresets"),
						new EventHandler(this.OnAutoFormatClicked)));

					
					this.customVerbsAdded = true;

				}
				
				// return this (custom) collection.
				return v;
			}
		}
		#endregion

		private void OnEnableIntellisenseClick(object sender, EventArgs e)
		{
			DesignerVerb verb;

			// Without a helper the click changes nothing, not even the checked state.
			if (((verb = sender as DesignerVerb)) != null &&
				(this.helper!=null) )
			{
				// Toggle the checked state
				verb.Checked = !verb.Checked;

				if (verb.Checked==true)
				{
					// Add the XMLNS tag
					this.helper.AddXMLNSTag();
				}
				else
				{
					// Remove the XMLNS tag
					this.helper.RemoveXMLNSTag();
				}
			}
		}

		private void OnAutoFormatClicked(object sender, EventArgs e)
		{
			// The control is given a reference back to this designer before the dialog works on
			// it.
			if (this.Component is UltraWebListbar )
			{
				((UltraWebListbar)this.Component).designer = this;

				AutoFormat dlg = new AutoFormat();

				// Set the Component up for the dialog
				dlg.UltraWebListbar = (UltraWebListbar)this.Component;
			
				// Show the dialog and get the return value
				DialogResult result = dlg.ShowDialog();

				// Only apply the changes when OK was clicked
				if (result == DialogResult.OK)
				{
					TypeDescriptor.Refresh(this.Component);
					this.UpdateDesignTimeHtml();
					this.IsDirty=true;
				}

				dlg.Dispose();
			}
		}
		private void OnEditGroupClick(object sender, EventArgs e)
		{
			if (this.Component is UltraWebListbar)
			{
				UltraWebListbar listbar = (UltraWebListbar)this.Component;
				
				// Create the CollectionEditor
				Groups col;
				CollectionEditor editor = new CollectionEditor(typeof(Groups));

				// Create the TypeDescriptorContext
				ITypeDescriptorContext context = new TypeDescriptorContext(this.Component);
			
				// Create the IServiceProvider
				IServiceProvider serviceProvider = this;

				// Edit the value
				col = (Groups)editor.EditValue(context, serviceProvider, listbar.Groups);
				
				// A null result leaves the existing groups in place.
				if (col != null)
					listbar.rp.groups=col;
			}
		}

		/// <summary>
		/// Returning this designer for IWindowsFormsEditorService lets the collection editor opened
		/// from OnEditGroupClick show its dialogs through ShowDialog below; every other service
		/// request goes to the designer's own GetService.
		/// </summary>
		object System.IServiceProvider.GetService(Type serviceType)
		{
			if (serviceType == typeof(IWindowsFormsEditorService)) 
			{
				return this;
			}

			return this.GetService(serviceType);
		}

		public void DropDownControl(System.Windows.Forms.Control control)
		{}

		public void CloseDropDown()
		{}

		/// <summary>
		/// Dialogs go through IUIService when the host offers it, so they are shown by the host;
		/// without it they fall back to a plain modal ShowDialog.
		/// </summary>
		public DialogResult ShowDialog(Form dialog)
		{
			IUIService uiService = this.GetService(typeof(IUIService)) as IUIService;
			if (uiService == null)
				return dialog.ShowDialog();
			else
				return uiService.ShowDialog(dialog);

		}


		private void ShowAboutBox(object sender, EventArgs e)
		{
			IUltraLicensedComponent control; 
		
			// Try to cast the control to an IUltraLicensedComponent
			if ((control=this.Component as IUltraLicensedComponent)!=null)
			{
				// Create an about box
				AboutDialog about = new AboutDialog(control);
				
				// Show it
				about.ShowDialog();
				
				// Dispose it
				about.Dispose();
			}
		}	

		# region Overrides
		/// <summary>
        /// Raises the ComponentChanged event
		/// </summary>
        public void RaiseComponentChanged()
		{
			this.IsDirty=true;
			
			
			// A null member with empty values reports a change to the component as a whole rather
			// than to one property.
			this.RaiseComponentChanged(null, string.Empty, string.Empty);
		}	

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
                this.DisposeTemplateEditingVerbs();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Hides the properties that do not apply to the current ViewType; OnComponentChanged
		/// refreshes the type descriptor when ViewType changes so this filter runs again.
		/// </summary>
		protected override void PostFilterProperties(System.Collections.IDictionary properties)
		{
			UltraWebListbar listBar = (UltraWebListbar)this.Component;

			switch (listBar.ViewType)
			{
				case (ViewType.ExplorerBar):
					// Remove Listbar Properties
					if (properties.Contains("DefaultGroupButtonSelectedStyle"))
						properties.Remove("DefaultGroupButtonSelectedStyle");
					if (properties.Contains("DefaultGroupButtonHoverStyle"))
						properties.Remove("DefaultGroupButtonHoverStyle");					
					if (properties.Contains("DefaultGroupButtonStyle"))
						properties.Remove("DefaultGroupButtonStyle");

					break;
				case (ViewType.Listbar):
					// Remove explorerbar properties
					if (properties.Contains("GroupExpandEffect"))
						properties.Remove("GroupExpandEffect");	
					if (properties.Contains("GroupSpacing"))
						properties.Remove("GroupSpacing");
					if (properties.Contains("AllowGroupMoving"))
						properties.Remove("AllowGroupMoving");
					if (properties.Contains("HeaderClickAction"))
						properties.Remove("HeaderClickAction");
					if (properties.Contains("DefaultGroupHeaderAppearance"))
						properties.Remove("DefaultGroupHeaderAppearance");
					break;
				default:
						break;
			}
			


			base.PostFilterProperties(properties);
		}
		#endregion

		#endregion

		#region Overrides

		#region GetDesignTimeHTml

		public override string GetDesignTimeHtml()
		{
            // we need to add the shared Ultra.js reference. It would be ideal to do this 
            // at init time, but there simply does not appear to be a way to get the IWebFormsReferenceManager
            // this early. So we need to do it here, and only once.
            if (!this.sharedReferenceAdded)
            {
                // The flag is set even when no helper could be made, so the shared reference is
                // attempted at most once per designer instance.
                if (this.Helper != null)
                {
                    // do the offical add to add the reference
                    this.Helper.AddSharedReferenceToDocument();
                }
                // no mater what, set the bool to true, so there is only one call to GetService.
                this.sharedReferenceAdded = true;
            }


			// So we can generate unique IDs 
			string id = this.Component.Site.Name;

			// Cast the component
			UltraWebListbar listbar = (UltraWebListbar)this.Component;

			// Do we have groups?
			if (listbar.Groups.Count > 0)
			{

				// Create a stream for rendering
				Stream stream = null;
				// Create a StreamWriter
				StreamWriter writer = null;
				// Create a string reader
				StreamReader reader = null;
				// Create an HtmlTextWriter
				HtmlTextWriter textWriter = null;

				LbarRendererBase renderer = null;

				// Make sure that we create all the child controls
				// This is needed since child controls are lazy created
				listbar.EnsureChildControls();
				
				// Create a MemoryStream
				stream = new MemoryStream();
				// Create the StreamWriter
				writer = new StreamWriter(stream);
				// Create the HtmlWriter.
				textWriter = new HtmlTextWriter(writer);

				// The renderer depends on both BrowserTarget and ViewType; Auto renders the design
				// view like UpLevel.
				if (listbar.BrowserTarget == BrowserTarget.DownLevel)
				{
					
					// Set Nav4 for Render Property. Doesn't really matter what version of Nav.
					listbar.rp.Browser = "Nav4";
					if (listbar.ViewType == ViewType.Listbar )
					{
						renderer = new RenderDownLevelListbarIE(listbar.rp);
					}
					else
					{
						if (listbar.ViewType == ViewType.ExplorerBar)
						
						renderer = new RenderDownLevelExplorerBar(listbar.rp);
					}
				}
				else
					if (listbar.BrowserTarget == BrowserTarget.UpLevel || 
						listbar.BrowserTarget == BrowserTarget.Auto)
				{
					
					if (listbar.ViewType == ViewType.Listbar)
					{
						renderer = new RenderUpLevelListbar(listbar.rp);
					}
					else
					{
						if (listbar.ViewType == ViewType.ExplorerBar)
							renderer = new RenderUpLevelExplorerBar(listbar.rp);
					}
				}
				
				renderer.Render(textWriter);

				// Flush everything to the stream
				textWriter.Flush();
				stream.Flush();
				
				// Create an the StreamReader
				// seek the stream position to the beginning
				
				// Return the value
				stream.Seek(0, SeekOrigin.Begin);
				reader = new StreamReader(stream);

				// CLEANUP
				string result = reader.ReadToEnd();
				// Closing the HtmlTextWriter also closes the StreamWriter beneath it, and the
				// memory stream is then closed directly.
				textWriter.Close();
				stream.Close();
				
				return result;
					
			}
			else
				return String.Format(initDesignTimeListbarHTML, listbar.Width.ToString(), listbar.Height.ToString(), id);
		}
		#endregion GetDesignTimeHTml

		#region TEMPLATING

		private void DisposeTemplateEditingVerbs()
		{
			// Each cached verb is disposed and the array dropped, so a later call builds fresh
			// verbs.
			if (_templateEditingVerbs != null)
			{
				for (int i = 0; i < _templateEditingVerbs.Length; i++)
					_templateEditingVerbs[i].Dispose();
				_templateEditingVerbs = null;
			}
		}
		private TemplateEditingVerb[] _templateEditingVerbs = null;

		/// <summary>
		/// A new array is built on every call, one verb per group in current order, so the verbs
		/// always match the groups at the time of the call; every verb gets index 0 and is told
		/// apart only by the group stored in it.
		/// </summary>
		protected override TemplateEditingVerb[] GetCachedTemplateEditingVerbs()
		{			
			// lets create the template editing verbs with the count of groups.
			_templateEditingVerbs = new GroupTemplateEditingVerb[ ((UltraWebListbar)this.Component).Groups.Count];

			// create each template editing verb.
			for (int i = 0; i < ((UltraWebListbar)this.Component).Groups.Count; i++)
			{
				// Verb text wraps the group text in quotes, e.g. a group with text Home gives
				// "Home" - Group Template.
				_templateEditingVerbs [i] = new GroupTemplateEditingVerb("\"" + ((UltraWebListbar)this.Component).Groups[i].Text + "\" - Group Template", 0, this);
				((GroupTemplateEditingVerb)_templateEditingVerbs [i]).group = ((UltraWebListbar)this.Component).Groups[i];
			}
			
			return _templateEditingVerbs;
		}

		protected override ITemplateEditingFrame CreateTemplateEditingFrame(TemplateEditingVerb verb)
		{
			ITemplateEditingFrame editingFrame = null;
			if (_templateEditingVerbs != null && verb != null)
			{
				// first -- lets get the service, 
				ITemplateEditingService editingService = (ITemplateEditingService)GetService(typeof(ITemplateEditingService));
				if (editingService != null)
				{
                    Infragistics.WebUI.Shared.Style templateStyle = new Infragistics.WebUI.Shared.Style();
					// The frame style is a copy of the control style, so the editing frame looks
					// like the control without sharing its style object.
					templateStyle.CopyFrom(((UltraWebListbar)this.Component).ControlStyle);
					// The frame has a single template name, so GetTemplateContent and
					// SetTemplateContent work with one template per group verb.
					editingFrame= editingService.CreateFrame(this, verb.Text, new string[] {"Group Template Service"}, templateStyle, null);
				}

			}

			return editingFrame;
		}	
	
		public override string GetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, out bool allowEditing)
		{
			string retContent = string.Empty;
			// Template content is always reported as editable.
			allowEditing = true;

			// now we need to get the group template being edited.
			ITemplate template = null;
			// Only group template verbs carry a group, so other verbs return empty content.
			if(_templateEditingVerbs != null && 
				editingFrame.Verb != null && 
				editingFrame.Verb is GroupTemplateEditingVerb)
			{
				// get the template of the group being edited.
				template = ((GroupTemplateEditingVerb)editingFrame.Verb).group.Template;
			}

			// ok - now if we've found the template that we are looking for, than we can 
			// return its HTML
			if (template != null)
			{
				retContent =  this.GetTextFromTemplate(template);
			}
			return retContent;
		}

		public override void SetTemplateContent(ITemplateEditingFrame editingFrame, string templateName, string templateContent)
		{
			ITemplate template = null;
			// Null or empty content leaves the template null, which clears the group's template
			// when it is set below.
			if (templateContent != null && templateContent.Length > 0) 
			{
				template = GetTemplateFromText(templateContent);
			}

			// set the template of the group being edited.
			if (editingFrame.Verb is GroupTemplateEditingVerb)
				((GroupTemplateEditingVerb)editingFrame.Verb).group.Template = template;
		}
		#endregion TEMPLATING

		#region ComponentChanged Related

		public override void OnComponentChanged(Object sender, ComponentChangedEventArgs ce)
		{
			// if we are in design-time and the property that changed is ViewType...
			if (ce != null && ce.Member != null && ce.Member.Name == "ViewType" && ce.OldValue != ce.NewValue )
			{
				// then we need to refresh the property window
				TypeDescriptor.Refresh(this.Component);
			}

			base.OnComponentChanged(sender, ce);
		}
		#endregion ComponentChanged Delegate Related

		#region public member AllowResize
		/// <summary>
		/// Allow the design-time control to resize
		/// </summary>
		public override bool AllowResize
		{
			get
			{
				return true;
			}
		}
		#endregion public member AllowResize

		#endregion Overrides

		#region Event Handlers
		public void OnClick(object o, EventArgs e)
		{
			if ((this.Component) is UltraWebListbar)
			{
				this.UpdateDesignTimeHtml();
			}
		}
		public void OnPropertyBuilderClick(object o, EventArgs e)
		{
			if ((this.Component) is UltraWebListbar)
			{
				((UltraWebListbar)this.Component).designer = this;
				
				ControlDesigner Dialog = new ControlDesigner((UltraWebListbar)this.Component);

				// Set the Component up for the designer
				Dialog.UltraWebListbar = (UltraWebListbar)this.Component;
				

				// Show the dialog and get the return value
				DialogResult result = Dialog.ShowDialog();

				// If cancel was clicked, and no changes were made, don't do anything
				if (result != DialogResult.Cancel)
				{
                    TypeDescriptor.Refresh(this.Component);
                    this.UpdateDesignTimeHtml();
					this.IsDirty=true;
					
				}

				Dialog.Dispose();
			}
		}
		#endregion
		
		#region OnControlResize
		/// <summary>
		/// The design view is rebuilt on resize because the preview uses the control's width and
		/// height.
		/// </summary>
		protected override void OnControlResize()
		{
			this.UpdateDesignTimeHtml();
		}
		#endregion OnControlResize
	}
	#endregion UltraWebListbarDesigner

	#region GroupTemplateEditingVerb
	/// <summary>
	/// The editing verb for the Group templates
	/// </summary>
	internal class GroupTemplateEditingVerb : TemplateEditingVerb
	{
		/// <summary>
		/// Set after construction to the group whose template this verb edits.
		/// </summary>
		public Group group;
		public GroupTemplateEditingVerb(string text, int index, TemplatedControlDesigner designer) : base(text, index, designer) {}
	}
	#endregion GroupTemplateEditingVerb

	#region TypeDescriptorContext Class
	/// <summary>
	/// A type for the component used by the designer.
	/// </summary>
	public class TypeDescriptorContext : ITypeDescriptorContext, System.IServiceProvider
	{
		private IComponent component = null;

		public TypeDescriptorContext(IComponent component)
		{
			this.component = component;
		}

		public void OnComponentChanged()
		{
			// Get the ComponentChangeService
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService))  as IComponentChangeService;
			
			// If we could get it
			if (changeService != null)
			{
				// Raise the changed event
				changeService.OnComponentChanged(component, null, null, null);
			}
		}

		public bool OnComponentChanging()
		{
			// Get the ComponentChangeService
			IComponentChangeService changeService = GetService(typeof(IComponentChangeService))  as IComponentChangeService;

			// If we could get it
			if (changeService != null)
			{
				// Raise the changing event
				changeService.OnComponentChanging(component, null);
			}
			// The change is never vetoed; true is returned whether or not a change service was
			// found.
			return true;
		}

		public IContainer Container
		{
			get
			{
				// Requires the component to be sited; an unsited component has no container or
				// services to reach.
				return this.component.Site.Container;
			}
		}

		public object Instance
		{
			get
			{
				return this.component;
			}
		}

		public PropertyDescriptor PropertyDescriptor
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Gets the requested service from the site of the component.
		/// </summary>
		/// <param name="serviceType">An object that specifies the type of service object to get.</param>
		/// <returns>The service object of the requested type, or null if there is none.</returns>
		public object GetService(Type serviceType)
		{
			// Services come only from the component's site, so the component must be sited.
			return this.component.Site.GetService(serviceType);
		}
	}
	#endregion TypeDescriptorContext Class

	#region AllowGroupMoving
	/// <summary>
	/// The style of grouping
	/// </summary>
	public enum AllowGroupMoving 
	{
		GroupSwapping,
		None
	};
	#endregion AllowGroupMoving

	#region BrowserTarget
	/// <summary>
	/// The Target Browser font type of rendering to use.
	/// </summary>
	public enum BrowserTarget 
	{
		Auto,
		DownLevel,
		UpLevel
	};
	#endregion BrowserTarget

	#region ExpandEffect
	/// <summary>
	/// Effect used to open a group. This settings is only valid for the explorer 
	/// bar widget.
	/// </summary>
	public enum ExpandEffect 
	{
		Slide,
		None
	};
	#endregion ExpandEffect

	#region GroupClickedEventHandler
	/// <summary>
	/// When a group is clicked, the GroupClickedEvent is fired. 
	/// Since this event is raised from the client through a client/server round trip, this property is only valid when the EventHandlerStyle property is set to ServerSide.
	///</summary>
	public delegate void GroupClickedEventHandler(object sender, WebListbarGroupEvent e);
	#endregion GroupClickedEventHandler

	#region GroupCollapsedEventHandler
	/// <summary>
	/// When a group is collapsed, GroupCollapsedEvent is fired.
	/// </summary>
	public delegate void GroupCollapsedEventHandler (object sender, WebListbarGroupEvent e);
	#endregion GroupCollapsedEventHandler

	#region GroupExpandedEventHandler
	/// <summary>
	/// When a group is expanded, the GroupExpandedEvet is fired. 
	/// </summary>
	public delegate void GroupExpandedEventHandler(object sender, WebListbarGroupEvent e);
	#endregion GroupExpandedEventHandler

	#region HeaderClickAction
	/// <summary>
	/// Type of action performed by the user to open or 
	/// close groups.
	/// </summary>
	public enum HeaderClickAction 
	{
		ExpandOnClick,
		ExpandOnDoubleClick,
		None
	}
	#endregion HeaderClickAction

	#region ImageTextAlign
	/// <summary>
	/// Options for aligning group, item and item subgroup images relative to text.
	/// </summary>
	public enum ImageTextAlign 
	{
		Middle,
		Top,
		Bottom,
		AbsMiddle,
		AbsBottom,
		NotSet
	}
	#endregion ImageTextAlign

	#region ItemClickedEventHandler
	/// <summary>
	/// When an item is clicked, the ItemClickedEvent is fired. Since this event is raised from the client through a client/server round trip, this property is only valid when the EventHandlerStyle property is set to ServerSide.
	/// </summary>
	public delegate void ItemClickedEventHandler(object sender, WebListbarItemEvent e);
	#endregion ItemClickedEventHandler

	#region ItemIconStyle
	/// <summary>
	/// Controls the icon style of the widget.
	/// </summary>
	public enum ItemIconStyle 
	{
		NotSet,
		Large,
		Small,
		SmallWithInsetText,
		Disk,
		Circle,
		Square
	}
	#endregion ItemIconStyle

	#region ItemSelectionStyle
	/// <summary>
	/// Controls how a selected item is to be displayed, 
	/// either over the whole row or only over the image.
	/// </summary>
	public enum ItemSelectionStyle 
	{
		FullRowSelection,
		IconOnlySelection,
		NotSet 
	}
	#endregion ItemSelectionStyle

	#region KeepInView 
	/// <summary>
	/// Controls if the expanded group is kept in view (only valid for explorer bar widget).
	/// </summary>
	public enum KeepInView 
	{
		AutoScroll,
		No
	}
	#endregion KeepInView 

	#region ViewType
	/// <summary>
	/// View type of the widget.
	/// </summary>
	public enum ViewType 
	{
		Listbar,
		ExplorerBar
	}
	#endregion ViewType
}
