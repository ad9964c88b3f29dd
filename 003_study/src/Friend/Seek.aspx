<%@ Page Language="C#" Inherits="study.Friend.Seek" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<p>姓名 <input type="text" id="bgName" runat="server" /> 账号 <input type="text" id="bgAccount" runat="server" />
<asp:Button ID="Button2" runat="server" Text="查找" OnClick="Button2_Click" /></p>
<div><%= strText %></div>
<input type="hidden" id="bgMsgs" runat="server" />
</form>
</body>
</html>
