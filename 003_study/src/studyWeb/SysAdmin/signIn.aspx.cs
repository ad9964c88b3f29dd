/*
 * Checks the administrator's trimmed name and password with z_sysadmin.IsPwd. On success, the
 * trimmed name is stored in Session["sName"], the key that sysWeb's OnPreInit tests, and the
 * browser is sent to the administration main page.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace studyWeb.SysAdmin
{
    /// <summary>
    /// 系统管理员登录：Default 与 sysWeb 的页面转到这里，登录后打开 main
    /// </summary>
    public class signIn : Page
    {
        protected HtmlForm form1;
        protected HtmlInputText sName;
        protected HtmlInputPassword sPwd;
        protected HtmlGenericControl msg;

        protected void submit_ServerClick(object sender, EventArgs e)
        {
            if (!studyBLL.z_sysadmin.IsPwd(sName.Value.Trim(), sPwd.Value))
            {
                msg.InnerText = "用户名或密码错误";
                return;
            }
            Session["sName"] = sName.Value.Trim();
            Response.Redirect("~/SysAdmin/main.aspx");
        }
    }
}
