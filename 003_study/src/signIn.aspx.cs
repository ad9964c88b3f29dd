/*
 * Signs a user in. The trimmed name and the password go to z_userinfo.getUserId. On a match, the
 * user's row fills the session keys uId, cId and rId, which pageWeb's properties cast back to int.
 * The sign-in time is then saved, and the browser goes to the url query value or to the message
 * home page.
 */
using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace study
{
    /// <summary>
    /// 用户登录：pageWeb 的页面在未登录时转到这里，登录后回到所请求的页面
    /// </summary>
    public class signIn : Page
    {
        protected HtmlForm form1;
        protected HtmlInputText uName;
        protected HtmlInputPassword uPwd;
        protected HtmlGenericControl msg;

        protected void submit_ServerClick(object sender, EventArgs e)
        {
            string id = studyBLL.z_userinfo.getUserId(uName.Value.Trim(), uPwd.Value);
            // getUserId reports no match with an empty string, not null.
            if (id == "")
            {
                msg.InnerText = "用户名或密码错误";
                return;
            }
            DataRow user = studyBLL.z_userinfo.GetRec(int.Parse(id)).Rows[0];
            Session["uId"] = user["uId"];
            Session["cId"] = user["cId"];
            Session["rId"] = user["rId"];
            studyBLL.z_userinfo.setLoginTime((int)user["uId"], DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            Response.Redirect(string.IsNullOrEmpty(Request.QueryString["url"]) ? "~/Message/Default.aspx" : Request.QueryString["url"]);
        }
    }
}
