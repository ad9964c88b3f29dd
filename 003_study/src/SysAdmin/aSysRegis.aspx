<%@ Page Language="C#" Inherits="study.SysAdmin.aSysRegis" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body><form id="form1" runat="server"></form></body>
</html>
