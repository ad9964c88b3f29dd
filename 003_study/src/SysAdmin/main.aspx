<%@ Page Language="C#" Inherits="study.SysAdmin.main" %>
<%@ Import Namespace="studyWeb.SysCode" %>
<!DOCTYPE html>
<html>
<head runat="server"><meta charset="utf-8" /></head>
<body>
<h2><%= Page.Title %></h2>
<ul>
  <li>权限设定 <a href="aRoleSet.aspx?<%= Base.code("cgBpAGQA") %>=1">1</a> · <a href="aRoleSet.aspx?<%= Base.code("cgBpAGQA") %>=2">2</a> · <a href="aRoleSet.aspx?<%= Base.code("cgBpAGQA") %>=3">3</a></li>
  <li><a href="aSysRegis.aspx">注册</a></li>
</ul>
</body>
</html>
