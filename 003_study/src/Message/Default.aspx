<%@ Page Language="C#" Inherits="study.Message.Default" %>
<%@ Register TagPrefix="study" Namespace="studyWeb.Control" Assembly="study" %>
<%@ Import Namespace="studyWeb.SysCode" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<p><a href="Default.aspx">收件箱</a> · <a href="<%= Base.code("bQBTAGUAbgBkAEIAbwB4AC4AYQBzAHAAeAA=") %>">发件箱</a> · <a href="mFellowView.aspx">好友邀请</a></p>
<div><%= strText %></div>
<div><study:Page ID="pages" runat="server" /></div>
<input type="hidden" id="bgMsgs" runat="server" />
</form>
<script type="text/javascript">
if (document.getElementById('bgMsgs').value) alert(document.getElementById('bgMsgs').value);
</script>
</body>
</html>
