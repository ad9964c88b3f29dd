<%@ Page Language="C#" Inherits="study.signIn" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>用户登录</title></head>
<body>
<form id="form1" runat="server">
  <p>用户名 <input type="text" id="uName" runat="server" /></p>
  <p>密码 <input type="password" id="uPwd" runat="server" /></p>
  <p><input type="submit" id="submit" runat="server" value="登录" onserverclick="submit_ServerClick" /> <span id="msg" runat="server"></span></p>
</form>
</body>
</html>
