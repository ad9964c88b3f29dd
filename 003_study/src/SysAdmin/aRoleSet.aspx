<%@ Page Language="C#" Inherits="study.SysAdmin.aRoleSet" %>
<%@ Import Namespace="studyWeb.SysCode" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="form2" runat="server">
<h3 id="bgTitle" runat="server"></h3>
<dl><%= builder %></dl>
<input type="button" value="保存" onclick="save()" />
</form>
<script type="text/javascript">
var page = location.pathname + '?<%= Base.code("cgBpAGQA") %>=' + (new URLSearchParams(location.search).get('<%= Base.code("cgBpAGQA") %>') || '');
function boxes() { return document.querySelectorAll('input[type=checkbox]'); }
function send(method, url, body, done) {
    var xhr = new XMLHttpRequest();
    xhr.open(method, url);
    xhr.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    xhr.onload = function () { done(xhr.responseText); };
    xhr.send(body);
}
// the ticks saved for the role
send('GET', page + '&<%= Base.code("dQBwAGQAYQB0AGUAVAB5AHAAZQA=") %>=<%= Base.code("cwBlAGwAZQBjAHQA") %>', null, function (text) {
    var saved = text.split(',');
    boxes().forEach(function (box) { box.checked = saved.indexOf(box.value) >= 0; });
});
function save() {
    var ticked = [];
    boxes().forEach(function (box) { if (box.checked) ticked.push(box.value); });
    send('POST', page, '<%= Base.code("YwBoAGUAYwBrAFYAYQBsAA==") %>=' + encodeURIComponent(ticked.join(',')), function (text) {
        alert(text.indexOf('True') == 0 ? '保存成功' : '保存失败');
    });
}
</script>
</body>
</html>
