/*
 * Renders the current user's friend invitations into strText as an HTML string. On the first
 * request Page_Load passes UId to BindFriendInvites, which fetches a DataSet from z_friend and
 * appends one block of markup per row. When there are no rows it appends a single encoded
 * placeholder block instead. Markup pieces come from Base.code and are joined with row fields
 * looked up by encoded column names.
 */
namespace study.Message
{
    using studyWeb.SysCode;
    using studyBLL.command;
    using studyBLL;
    using studyWeb.Control;
    using System;
    using System.Data;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class mFellowView : pageWeb
    {
        /// <summary>
        /// Emptiness is judged from the first table alone, so the set must hold at least one table.
        /// When that table has rows, the rows of every table in the set are rendered, not only
        /// those of the first.
        /// </summary>
        private void BindFriendInvites(int userId)
        {
            DataSet friendInviteInfo = z_friend.getFriendInviteInfo(userId);
            StringBuilder builder = new StringBuilder();
            if (friendInviteInfo.Tables[0].Rows.Count > 0)
            {
                foreach (DataTable table in friendInviteInfo.Tables)
                {
                    foreach (DataRow row in table.Rows)
                    {
                        builder.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgAXwBtAHIAJwAgAGkAZAA9ACcAbQBlAHMAcwBhAGcAZQA0ADcAMAA3ADYAMAAyADgAMAAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgANAAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAA1ADAAXwBzACcAIABzAHQAeQBsAGUAPQAnAHcAaQBkAHQAaAA6ACAANgA4AHAAeAA7ACAAaABlAGkAZwBoAHQAOgAgADUANgBwAHgAJwA+AA=="));
                        // Text fields pass through HtmlEncode before joining, while the other
                        // fields are inserted with plain ToString. pageWeb.userPath is placed
                        // directly in front of one row value.
                        builder.Append(string.Concat(new string[] {
                            Base.code("PABhACAAaAByAGUAZgA9ACcALgAuAC8AVQBzAGUAcgAvAHUATQBhAGkAbgAuAGEAcwBwAHgAPwB1AEkAZAA9AA=="), row[Base.code("dQBJAGQA")].ToString(), Base.code("JwAgAHQAaQB0AGwAZQA9ACcA"), HttpUtility.HtmlEncode(row[Base.code("dQBOAGEAbQBlAA==")].ToString()), Base.code("JwA+ADwAaQBtAGcAIABzAHIAYwA9ACcA"), studyBLL.command.pageWeb.userPath, row[Base.code("dQBJAG0AZwBNAGkAbgA=")].ToString(), Base.code("JwAgAHcAaQBkAHQAaAA9ACcANQAwACcAIABoAGUAaQBnAGgAdAA9ACcANQAwACcAIAAvAD4APAAvAGEAPgA8AC8AZABpAHYAPgA=")
                         }));
                        builder.Append(string.Concat(new string[] {
                            Base.code("PAAvAGQAaQB2AD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgAXwBtAHIAMgAnAD4APABhACAAaAByAGUAZgA9ACcALgAuAC8AVQBzAGUAcgAvAHUATQBhAGkAbgAuAGEAcwBwAHgAPwB1AEkAZAA9AA=="), row[Base.code("dQBJAGQA")].ToString(), Base.code("JwAgACAAdABpAHQAbABlAD0AJwA="), HttpUtility.HtmlEncode(row[Base.code("dQBOAGEAbQBlAA==")].ToString()), Base.code("JwA+AA=="), HttpUtility.HtmlEncode(row[Base.code("dQBOAGEAbQBlAA==")].ToString()), Base.code("PAAvAGEAPgA8AGIAcgAgAC8APgA8AHMAcABhAG4AIABjAGwAYQBzAHMAPQAnAGMAOQAnAD4A"), row[Base.code("aQBEAGEAdABlAFQAaQBtAGUA")].ToString(), Base.code("PAAvAHMAcABhAG4APgA8AGIAcgAgAC8APgA8AGEAIABoAHIAZQBmAD0AJwAjACMAIwAnACAAbwBuAGMAbABpAGMAawA9AHMAZQB0AEYAZQBsAGwAbwB3ACgAJwA="), HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(row[Base.code("dQBOAGEAbQBlAA==")].ToString()).Replace(" ", "\\u0020")), Base.code("JwAsAA=="), row[Base.code("dQBJAGQA")].ToString(), Base.code("LAAxACwA"), row[Base.code("aQBJAGQA")].ToString(), Base.code("KQA+AAxUD2E8AC8AYQA+ACYAbgBiAHMAcAA7ACYAbgBiAHMAcAA7ACYAbgBiAHMAcAA7ACYAbgBiAHMAcAA7ADwAYQAgAGgAcgBlAGYAPQAnACMAIwAjACcAIABvAG4AYwBsAGkAYwBrAD0AcwBlAHQARgBlAGwAbABvAHcAKAAnAA=="), HttpUtility.HtmlEncode(HttpUtility.JavaScriptStringEncode(row[Base.code("dQBOAGEAbQBlAA==")].ToString()).Replace(" ", "\\u0020")),
                            Base.code("JwAsAA=="), row[Base.code("dQBJAGQA")].ToString(), Base.code("LAAyACwA"), row[Base.code("aQBJAGQA")].ToString(), Base.code("KQA+ANJi3X48AC8AYQA+ADwAZABpAHYAIABjAGwAYQBzAHMAPQAnAGQAeAB4AF8AbQByADMAJwA+ACYAbgBiAHMAcAA7ADwALwBkAGkAdgA+AA==")
                         }));
                        // Closes the row's block with one more HTML-encoded row field placed
                        // between two encoded fragments.
                        builder.Append(Base.code("PAAvAGQAaQB2AD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgAXwBtAHIANAAnACAAcwB0AHkAbABlAD0AJwB3AGkAZAB0AGgAOgAgADUAMAAwAHAAeAA7ACAAYwBvAGwAbwByADoAIAAjADAAMAAwADAAMAAwADsAJwA+AA==") + HttpUtility.HtmlEncode(row[Base.code("dQBDAG8AbgB0AGUAbgB0AA==")].ToString()) + Base.code("PAAvAGQAaQB2AD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYwAnAD4APAAvAGQAaQB2AD4APAAvAGQAaQB2AD4A"));
                    }
                }
            }
            else
            {
                // Used only when the first table has no rows.
                builder.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgAXwBtAHIAJwAgAGkAZAA9ACcAbQBlAHMAcwBhAGcAZQA0ADcAMAA3ADYAMAAyADgAMAAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgANAAnAD4AgmbgZfeLQmw8AC8AZABpAHYAPgA8AC8AZABpAHYAPgA="));
            }
            this.strText = builder.ToString();
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                // The list is built only on the first request. On postbacks strText stays empty,
                // because each request is served by a new page instance.
                this.BindFriendInvites(UId);
            }
        }

        protected HtmlInputHidden bgMsgs;
        protected HtmlForm form1;
        protected studyWeb.Control.Page pages;
        public string strText = "";
    }
}
