<%@ Control Language="C#" %>
<div>A user control group. <asp:TextBox ID="Remark" runat="server" /></div>
