<%@ Page Language="C#" Inherits="study.keep.showAllTeacher" %>
<%@ Import Namespace="studyWeb.SysCode" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="form1" runat="server">
<div><%= builder %></div>
<input type="button" value="确定" onclick="save()" />
</form>
<script type="text/javascript">
function save() {
    var chosen = document.querySelector('input[name=teacher]:checked');
    if (!chosen) return;
    var v = chosen.value.split('|');
    var xhr = new XMLHttpRequest();
    xhr.open('GET', location.pathname + '?<%= Base.code("dAB5AHAAZQA=") %>=<%= Base.code("YQBkAGQA") %>'
        + '&<%= Base.code("cwB0AHUAVQBpAGQA") %>=' + v[0] + '&<%= Base.code("cwB0AHUATgBhAG0AZQA=") %>=' + encodeURIComponent(v[1])
        + '&<%= Base.code("dABVAGkAZAA=") %>=' + v[2] + '&<%= Base.code("dABOAGEAbQBlAA==") %>=' + encodeURIComponent(v[3]));
    xhr.onload = function () { alert(xhr.responseText.indexOf('True') == 0 ? '保存成功' : '保存失败'); };
    xhr.send();
}
</script>
</body>
</html>
