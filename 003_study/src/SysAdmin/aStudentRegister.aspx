<%@ Page Language="C#" Inherits="study.SysAdmin.aStudentRegister" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /></head>
<body>
<form id="stuForm" runat="server">
<h3 id="stu" runat="server">学生注册</h3>
<div id="stuImage" runat="server"></div>
<p>用户名 <input type="text" id="uName" runat="server" /></p>
<p>密码 <input type="password" id="stuPwd" runat="server" enableviewstate="false" /></p>
<p>确认密码 <input type="password" id="stuPwdOk" runat="server" enableviewstate="false" /></p>
<p>部门 <asp:DropDownList ID="DropDownList1" runat="server" /></p>
<p>姓名 <input type="text" id="stuRealName" runat="server" /></p>
<p>性别 <input type="radio" id="man" name="sex" runat="server" />男 <input type="radio" id="woman" name="sex" runat="server" />女</p>
<p>出生日期 <input type="text" id="stuAge" runat="server" /></p>
<p>电话 <input type="text" id="stuPhone" runat="server" /></p>
<p><input type="submit" id="sumit" runat="server" value="确定" onserverclick="sumit_ServerClick" /></p>
<input type="hidden" id="bgMsgs" runat="server" />
</form>
<script type="text/javascript">
if (document.getElementById('bgMsgs').value) alert(document.getElementById('bgMsgs').value);
</script>
</body>
</html>
