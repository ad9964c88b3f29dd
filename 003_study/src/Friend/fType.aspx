<%@ Page Language="C#" Inherits="study.Friend.fType" %>
<%@ Register TagPrefix="study" Namespace="studyWeb.Control" Assembly="study" %>
<%@ Import Namespace="studyWeb.SysCode" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<p><asp:TextBox ID="strType" runat="server" MaxLength="8" />
<asp:RequiredFieldValidator ID="RequiredFieldValidator1" runat="server" ControlToValidate="strType" EnableClientScript="false" Display="None" />
<asp:Button ID="Button1" runat="server" Text="添加分组" OnClick="Button1_Click" /> <asp:Label ID="Label1" runat="server" /></p>
<table><%= strText %></table>
<study:Page ID="pages" runat="server" />
<input type="hidden" id="bgMsgs" runat="server" />
</form>
<script type="text/javascript">
function setUpdates(input, id) {
    location.href = location.pathname + '?<%= Base.code("dAB5AHAAZQA=") %>=<%= Base.code("MQA=") %>&<%= Base.code("cwB0AHIATgBhAG0AZQA=") %>='
        + encodeURIComponent(document.getElementById(input).value) + '&<%= Base.code("cwB0AHIASQBkAA==") %>=' + id;
}
function setDelete(row, id) {
    if (confirm('删除该分组？')) location.href = location.pathname + '?<%= Base.code("dAB5AHAAZQA=") %>=0&<%= Base.code("cwB0AHIASQBkAA==") %>=' + id;
}
</script>
</body>
</html>
