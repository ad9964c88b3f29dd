using System;
using System.Web.UI;

namespace studyBLL.command
{
    /// <summary>
    /// Base page of signed-in users: a visitor who is not signed in goes to the user sign-in page,
    /// which keeps the user's id, company and role in the session.
    /// </summary>
    public class pageWeb : Page
    {
        public static string SystemKeys = "studyKeys";

        public static string userPath = "/UserImg/";

        public int UId
        {
            get { return (int)Session["uId"]; }
        }

        public int UserCompanyId
        {
            get { return (int)Session["cId"]; }
        }

        public int UserRoleId
        {
            get { return (int)Session["rId"]; }
        }

        protected override void OnPreInit(EventArgs e)
        {
            if (Session["uId"] == null)
            {
                Response.Redirect("~/signIn.aspx?url=" + Server.UrlEncode(Request.RawUrl));
            }
            base.OnPreInit(e);
        }
    }
}
