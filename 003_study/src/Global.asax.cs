using System;
using System.Web;
using studyWeb.SysCode;

namespace study
{
    /// <summary>
    /// Serves the two pages that the code names only in encoded form from their files: the administrators'
    /// sign-in page, where SysAdmin/Default and sysWeb send to, and the sent box, where its pager links to.
    /// </summary>
    public class Global : HttpApplication
    {
        protected void Application_BeginRequest(object sender, EventArgs e)
        {
            string path = Request.AppRelativeCurrentExecutionFilePath;
            if (path == "~/studyWeb/SysAdmin/" + Base.code("TABvAGcAaQBuAC4AYQBzAHAAeAA="))
            {
                Context.RewritePath("~/studyWeb/SysAdmin/signIn.aspx", false);
            }
            else if (path == "~/Message/" + Base.code("bQBTAGUAbgBkAEIAbwB4AC4AYQBzAHAAeAA="))
            {
                Context.RewritePath("~/Message/mSedBox.aspx", false);
            }
        }
    }
}
