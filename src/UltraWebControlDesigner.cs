namespace Infragistics.WebUI.UltraWebListbar
{
	using System;
	using System.Windows.Forms;
	using System.Web.UI.Design;
	using System.ComponentModel.Design;

	using Infragistics.WebUI.Shared;

	/// <summary>
	/// The Infragistics common base implementation of the ControlDesigner.
	/// </summary>
	public class UltraWebControlDesigner : System.Web.UI.Design.ControlDesigner
	{
		#region Private Variables

			private bool customVerbsAdded = false;

		#endregion Private Variables

		#region Public Overrides

			/// <summary>
			/// Gets a collection of DesignerVerbs for the control designer.
			/// </summary>
			public override DesignerVerbCollection Verbs
			{
				get
				{	
					DesignerVerbCollection verbs = base.Verbs;
					
					if (!customVerbsAdded)
					{
						// If the control is a licensed component then add the About designer verb.
						if (this.Component is IUltraLicensedComponent && verbs != null)
						{
							verbs.Add(new DesignerVerb("About", new System.EventHandler(ShowAboutBox)));

							customVerbsAdded = true;
						}
					}

					return verbs;
				}
			}

			/// <summary>
			/// Displays the About Box for this component.
			/// </summary>
			/// <param name="sender">The sender.</param>
			/// <param name="e">The event data associated with the event.</param>
			private void ShowAboutBox( object sender, System.EventArgs e )
			{
				IUltraLicensedComponent component = this.Component as IUltraLicensedComponent;

				if (component != null)
				{
					AboutDialog aboutDialog = new AboutDialog(component);

					aboutDialog.ShowDialog();

					aboutDialog.Dispose();
				}
			}

		#endregion // Public Overrides
	}
}
