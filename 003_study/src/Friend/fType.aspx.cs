/*
 * Manages the current user's list of groups: it renders the rows as table markup and lets the user
 * rename, delete or add one. On a first (non-postback) request, a "type" query value selects the
 * action: one constant value means rename, and any other value means delete. That action runs
 * before ls redraws the list. Rename and delete first confirm through isOwnType that the id is in
 * the user's own list. After each change, the cached entry keyed by an encoded prefix plus UId is
 * removed so later reads reload it.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using studyWeb.Control;
using studyBLL;
using studyBLL.command;
using studyWeb.SysCode;
using System.Data.SqlClient;
using System.Text;
using z_cache = studyCache.z_course;

namespace study.Friend
{
    /// <summary>
    /// 配置我的朋友，设置朋友分组
    /// </summary>
    public class fType : pageWeb
    {
        protected HtmlForm form1;
        protected TextBox strType;
        protected Button Button1;
        protected RequiredFieldValidator RequiredFieldValidator1;
        protected Label Label1;
        protected studyWeb.Control.Page pages;
        protected HtmlInputHidden bgMsgs;
        public string strText = "";
        protected void Page_Load(object sender, EventArgs e)
        {          
            // Query-string actions and the listing run only on a fresh request; a button postback
            // skips both and relies on Button1_Click to redraw.
            if (!Page.IsPostBack)
            {
                if (Request.QueryString[Base.code("dAB5AHAAZQA=")] != null)
                {
                    string type = util.getRequestValue(Base.code("dAB5AHAAZQA="));
                    if (type.Equals(Base.code("MQA=")))
                    {
                        string strName = util.getRequestValue(Base.code("cwB0AHIATgBhAG0AZQA="));
                        // int.Parse throws if the id value is not a whole number, so a malformed
                        // link fails before any update is attempted.
                        int id = int.Parse(util.getRequestValue(Base.code("cwB0AHIASQBkAA==")));
                        update(strName, id);
                    }
                    else
                    {
                        int id = int.Parse(util.getRequestValue(Base.code("cwB0AHIASQBkAA==")));
                        del(id);
                    }
                }
                // Rendering after the action means the list already reflects the rename or delete.
                ls();
            }            
        }
        /// <summary>
        /// Deletes only after the ownership check; an id outside the user's list returns silently
        /// with no change and no cache removal.
        /// </summary>
        private void del(int id)
        {
            if (!isOwnType(id))
            {
                return;
            }
            z_friend.deleteFriendType(id);
            // This key must match the one used in update and Button1_Click so all three invalidate
            // the same per-user entry.
            z_cache.RemoveObject(Base.code("ZgB0AA==") + UId.ToString());
        }
        private void update(string strName, int id)
        {
            if (!isOwnType(id))
            {
                return;
            }
            z_friend.updateFriendType(id, strName);
            z_cache.RemoveObject(Base.code("ZgB0AA==") + UId.ToString());
        }
        /// <summary>
        /// Linear scan of the user's own rows, comparing ids as strings; for example, id 7 matches
        /// a row whose id column prints as "7".
        /// </summary>
        private bool isOwnType(int id)
        {
            DataTable list = z_friend.getFriendTypeNoPublic(UId).Tables[0];
            foreach (DataRow dr in list.Rows)
            {
                if (dr[Base.code("ZgB0AEkAZAA=")].ToString() == id.ToString())
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Builds one table row per entry into strText, or a single message row when the user has
        /// none.
        /// </summary>
        private void ls()
        {
            DataTable list = z_friend.getFriendTypeNoPublic(UId).Tables[0];
            StringBuilder sb = new StringBuilder();
            if (list.Rows.Count > 0)
            {  
                // i numbers the table rows and j numbers the text inputs, and both advance
                // together so j is always i + 1; the first entry gets row 1 and input 2, the
                // second row 2 and input 3.
                int i = 1;
                int j = 2;
                foreach (DataRow dr in list.Rows)
                {
                    sb.Append(Base.code("PAB0AHIAIABpAGQAPQA=") + i + Base.code("PgA8AHQAZAAgAGEAbABpAGcAbgA9ACcAYwBlAG4AdABlAHIAJwAgAHMAdAB5AGwAZQA9ACcAdwBpAGQAdABoADoAIAAyADEAMABwAHgAOwAgAGgAZQBpAGcAaAB0ADoAIAAzADIAcAB4ADsAIABiAG8AcgBkAGUAcgAtAGIAbwB0AHQAbwBtADoAIAAjADkAOQA5ADkAOQA5ACAAMQBwAHgAIABkAGEAcwBoAGUAZAA7ACcAIAA+ADwAaQBuAHAAdQB0ACAAaQBkAD0A") + j + Base.code("IAB0AHkAcABlAD0AJwB0AGUAeAB0ACcAIAAgAHYAYQBsAHUAZQA9AA==") + HttpUtility.HtmlEncode(dr[Base.code("ZgB0AE4AYQBtAGUA")].ToString()) + Base.code("IABtAGEAeABsAGUAbgBnAHQAaAA9ACcAOAAnACAALwA+ADwALwB0AGQAPgA="));

                    sb.Append(Base.code("PAB0AGQAIABhAGwAaQBnAG4APQAnAGMAZQBuAHQAZQByACcAIABzAHQAeQBsAGUAPQAnAHcAaQBkAHQAaAA6ACAAMgAxADAAcAB4ADsAIABoAGUAaQBnAGgAdAA6ACAAMwAyAHAAeAA7ACAAYgBvAHIAZABlAHIALQBiAG8AdAB0AG8AbQA6ACAAIwA5ADkAOQA5ADkAOQAgADEAcAB4ACAAZABhAHMAaABlAGQAOwAnACAAPgA="));
                    // The rename link passes the input number j with the row id, so the script can
                    // read that row's edited text.
                    sb.Append(Base.code("PABhACAAaAByAGUAZgA9ACcAagBhAHYAYQBzAGMAcgBpAHAAdAA6AHMAZQB0AFUAcABkAGEAdABlAHMAKAA=") + j + Base.code("LAA=") + dr[Base.code("ZgB0AEkAZAA=")] + Base.code("KQAnAD4A7k85ZTwALwBhAD4AIAAvACAA"));
                    // The delete link passes the table row number i with the row id.
                    sb.Append(Base.code("PABhACAAaAByAGUAZgA9ACcAagBhAHYAYQBzAGMAcgBpAHAAdAA6AHMAZQB0AEQAZQBsAGUAdABlACgA") + i + Base.code("LAA=") + dr[Base.code("ZgB0AEkAZAA=")] + Base.code("KQAnAD4AIFJkljwALwBhAD4APAB0AGQAPgA8AC8AdAByAD4A"));
                    i = i + 1;
                    j = j + 1;
                }
            }
            else
            {
                sb.Append(Base.code("PAB0AHIAPgA8AHQAZAAgAGMAbwBsAHMAcABhAG4APQAnADIAJwAgAGEAbABpAGcAbgA9ACcAbABlAGYAdAAnACAAcwB0AHkAbABlAD0AJwBoAGUAaQBnAGgAdAA6ACAAMgAwAHAAeAA7ACcAIAA+ADwAcwBwAGEAbgAgAHMAdAB5AGwAZQA9ACcAYwBvAGwAbwByADoAIwA5ADkAOQA5ADkAOQAnAD4AqGCwcyhXgmbgZX1Zy1MGUsR+LAD3i9uPTIieWKBSIQA8AC8AcwBwAGEAbgA+ADwALwB0AGQAPgA8AC8AdAByAD4A"));
            }
            strText = sb.ToString();
           
        }
        /// <summary>
        /// Adds a new entry from the text box, or shows a message in Label1 when the box is empty,
        /// in which case strText stays empty for this postback.
        /// </summary>
        protected void Button1_Click(object sender, EventArgs e)
        {
            string type = strType.Text;
            if (type.Equals(""))
            {
                Label1.Text = Base.code("BlLEfg1U8HkNTv2AOk56eg==");
            }
            else
            {
                studyBLL.z_friend.addFriendType(UId, type);
                strType.Dispose();
                strType.Text = string.Empty;
                Label1.Text = "";
                // Invalidates the per-user cache before redrawing so that ls reads the list
                // including the new entry.
                z_cache.RemoveObject(Base.code("ZgB0AA==") + UId.ToString());
                // Needed because Page_Load does not call ls on postbacks.
                ls();
            }
        }
    }
}
