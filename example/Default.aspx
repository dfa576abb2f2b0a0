<%@ Page Language="C#" %>
<%@ Register TagPrefix="lb" Namespace="Infragistics.WebUI.UltraWebListbar" Assembly="Infragistics.WebUI.UltraWebListbar" %>
<script runat="server">
	// ?view=Listbar|ExplorerBar and ?target=UpLevel|DownLevel|Auto reach every renderer;
	// ?in=<ID> puts the listbar in a user control of that ID; ?script=<url> sets JavaScriptFilename.
	void Page_Init(object sender, EventArgs e)
	{
		if (Request.QueryString["in"] != null)
		{
			UserControl container = new UserControl();
			container.ID = Request.QueryString["in"];
			Form1.Controls.AddAt(Form1.Controls.IndexOf(LB), container);
			container.Controls.Add(LB);
		}
		if (Request.QueryString["view"] != null)
			LB.ViewType = (ViewType)Enum.Parse(typeof(ViewType), Request.QueryString["view"], true);
		if (Request.QueryString["target"] != null)
			LB.BrowserTarget = (BrowserTarget)Enum.Parse(typeof(BrowserTarget), Request.QueryString["target"], true);
		if (Request.QueryString["script"] != null)
			LB.JavaScriptFilename = Request.QueryString["script"];
	}

	void Page_Load(object sender, EventArgs e)
	{
		if (IsPostBack)
			Note.Text = "Note: " + ((TextBox)LB.FindControl("NoteText")).Text;
		LB.DataBind();
	}

	void Show(string what)
	{
		Events.Text += what + "<br>";
	}

	void LB_GroupClicked(object sender, WebListbarGroupEvent e) { Show("GroupClicked: " + e.Group.Text); }
	void LB_ItemClicked(object sender, WebListbarItemEvent e) { Show("ItemClicked: " + e.Item.Text); }
	void LB_GroupExpanded(object sender, WebListbarGroupEvent e) { Show("GroupExpanded: " + e.Group.Text); }
	void LB_GroupCollapsed(object sender, WebListbarGroupEvent e) { Show("GroupCollapsed: " + e.Group.Text); }
</script>
<html>
<head>
	<title>Listbar example</title>
	<script type="text/javascript">
		// Client-side event: while "Lock groups" is ticked, returning true cancels a group change.
		function lockGroups(oListbar, oGroup, oEvent)
		{
			return document.getElementById("Lock").checked;
		}
	</script>
</head>
<body>
	<form id="Form1" runat="server">
		<lb:UltraWebListbar ID="LB" runat="server" Height="360px" Width="200px"
			OnGroupClicked="LB_GroupClicked" OnItemClicked="LB_ItemClicked"
			OnGroupExpanded="LB_GroupExpanded" OnGroupCollapsed="LB_GroupCollapsed"
			AllowGroupMoving="GroupSwapping" KeepInView="AutoScroll">
			<ClientSideEvents BeforeGroupSelected="lockGroups" />
			<DefaultItemHoverStyle ForeColor="Yellow" />
			<Groups>
				<lb:Group Text="Mail" Key="mail">
					<Items>
						<lb:Item Text="Inbox" Image="/images/item.gif" />
						<lb:Item Text="Sent" Image="/images/item.gif" SelectedImage="/images/item.gif" />
						<lb:Item Text="Home page" Image="/images/item.gif" TargetUrl="Default.aspx?from=item" />
					</Items>
				</lb:Group>
				<lb:Group Text="Notes">
					<ButtonStyle ForeColor="Navy" />
					<Items>
						<lb:Item Text="Ideas" />
						<lb:Item Text="Drafts" />
					</Items>
				</lb:Group>
				<lb:Group Text="Tasks">
					<DefaultItemStyle Font-Italic="true" />
					<Items>
						<lb:Item Text="Today" Image="/images/item.gif" />
						<lb:Item Text="Later" Image="/images/item.gif" />
					</Items>
				</lb:Group>
				<lb:Group Text="Template">
					<Template>
						<asp:TextBox ID="NoteText" runat="server" />
						<asp:Label ID="Bound" runat="server" Text='<%# "Groups: " + LB.Groups.Count %>' />
					</Template>
				</lb:Group>
				<lb:Group Text="Control" UserControlUrl="Note.ascx" />
			</Groups>
		</lb:UltraWebListbar>
		<asp:Button ID="Refresh" runat="server" Text="Refresh" />
		<label><input type="checkbox" id="Lock" /> Lock groups</label>
		<p><asp:Label ID="Note" runat="server" /></p>
		<p id="events"><asp:Label ID="Events" runat="server" EnableViewState="false" /></p>
	</form>
</body>
</html>
