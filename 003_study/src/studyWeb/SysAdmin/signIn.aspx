<%@ Page Language="C#" Inherits="studyWeb.SysAdmin.signIn" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>系统管理员登录</title></head>
<body>
<form id="form1" runat="server">
  <p>用户名 <input type="text" id="sName" runat="server" /></p>
  <p>密码 <input type="password" id="sPwd" runat="server" /></p>
  <p><input type="submit" id="submit" runat="server" value="登录" onserverclick="submit_ServerClick" /> <span id="msg" runat="server"></span></p>
</form>
</body>
</html>
