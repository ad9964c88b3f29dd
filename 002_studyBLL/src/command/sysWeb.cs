using System;
using System.Web.UI;

namespace studyBLL.command
{
    /// <summary>
    /// Base page of system administrators: a visitor who is not signed in as administrator goes to the
    /// sign-in page that SysAdmin/Default redirects to, which keeps the administrator's name in the session.
    /// </summary>
    public class sysWeb : Page
    {
        public static string SystemKeys = pageWeb.SystemKeys;

        public static string systeTitle = "企业培训学习系统";

        protected override void OnPreInit(EventArgs e)
        {
            if (Session["sName"] == null)
            {
                Response.Redirect("~/studyWeb/SysAdmin/" + CacheProtection.ProtectionRuntime.DecodeString("TABvAGcAaQBuAC4AYQBzAHAAeAA="));
            }
            base.OnPreInit(e);
        }
    }
}
