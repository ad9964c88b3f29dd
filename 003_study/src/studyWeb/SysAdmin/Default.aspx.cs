/*
 * Admin entry page with no content of its own: every load redirects the browser to the address
 * that Base.code returns for a fixed string.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using studyWeb.SysCode;

namespace studyWeb.SysAdmin
{
    public class Default : Page
    {
        protected HtmlForm form1;

        public Default()
        {
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect with one argument also ends the response, so the page's form is
            // never rendered.
            this.Response.Redirect(Base.code("TABvAGcAaQBuAC4AYQBzAHAAeAA="));
        }
    }
}
