<%@ Page Language="C#" Inherits="Welririx.Billing.CreateOwnerAccountSetupMain" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Billing" %>
<html>
<body>
<form runat="server">
<wx:NavigationBar id="navBar" runat="server" />
<wx:GroupArea id="GroupArea1" runat="server">
Initial reading request type <wx:EditBox id="ebRequestType" runat="server" />
</wx:GroupArea>
</form>
</body>
</html>
