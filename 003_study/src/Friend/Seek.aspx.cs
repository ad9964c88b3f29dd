/*
 * Handles a two-field person search and turns the matching rows into an HTML fragment that the
 * page renders through strText. Button2_Click tries the name field first. It falls back to the
 * account field only when the name is empty or its query returns no rows in the first table. Both
 * branches emit identical markup: one header fragment, then one block per row holding an image
 * link, name and detail lines, and three action links. Markup pieces and column names come from
 * Base.code, while row values are spliced in between them.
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
using System.Text;
namespace study.Friend
{
    /// <summary>
    /// 查找朋友
    /// </summary>
    public class Seek : pageWeb
    {
        protected HtmlForm form1;
        protected HtmlInputText bgAccount;
        protected HtmlInputText bgName;
        protected Button Button2;
        protected HtmlInputHidden bgMsgs;
        /// <summary>
        /// Result markup for the page to output; because each request gets a new page instance, it
        /// stays empty unless one of the two searches finds rows.
        /// </summary>
        public string strText = "";
        /// <summary>
        /// Nothing is prepared on load; all work happens when the button posts back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Runs the name search, then the account search, and stops at the first one whose first
        /// table has rows; if neither does, strText is left untouched.
        /// </summary>
        protected void Button2_Click(object sender, EventArgs e)
        {
            DataSet ds = null;
            StringBuilder sb = new StringBuilder();
            // Both inputs go through util.protectString, and the emptiness checks below test the
            // returned values rather than the raw field values.
            string strName = util.protectString(bgName.Value);
            string strAccount = util.protectString(bgAccount.Value);
            // The name takes priority; an empty name skips straight to the account search.
            if (!string.IsNullOrEmpty(strName))
            {
                ds = z_friend.getUserByName(strName);
                // Only the first table's row count decides success, so the returned DataSet must
                // contain at least one table, otherwise indexing Tables[0] throws.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The header fragment is appended once, before any row, and only when there is
                    // at least one result.
                    sb.Append(Base.code("PABkAGkAdgAgAHMAdAB5AGwAZQA9ACcAdwBpAGQAdABoADoAIAAxADAAMAAlADsAIABtAGEAcgBnAGkAbgAtAGIAbwB0AHQAbwBtADoAIAAxADUAcAB4ADsAIABiAG8AcgBkAGUAcgAtAHQAbwBwADoAIAAjAGQAOABkAGYAZQBhACAAMQBwAHgAIABzAG8AbABpAGQAOwAgAGwAaQBuAGUALQBoAGUAaQBnAGgAdAA6ACAAMgA4AHAAeAA7ACcAPgA8AHMAcABhAG4AIABzAHQAeQBsAGUAPQAnAGMAbwBsAG8AcgA6ACAAIwAwADAAMAAwADAAMAA7ACcAPgDlZ35ihHbTfpxnglkLThr/PAAvAHMAcABhAG4APgA8AC8AZABpAHYAPgA="));
                    // Every table in the DataSet is rendered, not just the first one whose count
                    // was checked.
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            // Each row opens a wrapper block here; the following appends add its
                            // image, text and action parts, and the last append of the row closes
                            // it.
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAdwBoAHkAXwBkACcAPgA8AGQAaQB2ACAAYwBsAGEAcwBzAD0AJwBsACcAPgA8AGQAaQB2ACAAYwBsAGEAcwBzAD0AJwBsADUAMABfAHMAXwBtAHMAZwAnAD4A"));
                            // The identifier column goes into the link via ToString without
                            // encoding, the displayed text columns go through HtmlEncode, and
                            // pageWeb.userPath is prefixed to the encoded image value to form its
                            // source.
                            sb.Append(Base.code("PABhACAAaAByAGUAZgA9ACcALgAuAC8AVQBzAGUAcgAvAHUATQBhAGkAbgAuAGEAcwBwAHgAPwB1AEkAZAA9AA==") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JwAgAHQAaQB0AGwAZQA9AA==") + HttpUtility.HtmlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()) + Base.code("PgA8AGkAbQBnACAAcwByAGMAPQA=") + pageWeb.userPath + HttpUtility.HtmlEncode(dr[Base.code("dQBJAG0AZwBNAGkAbgA=")].ToString()) + Base.code("IAB3AGkAZAB0AGgAPQAnADUAMAAnACAAaABlAGkAZwBoAHQAPQAnADUAMAAnACAALwA+ADwALwBhAD4APAAvAGQAaQB2AD4APAAvAGQAaQB2AD4A"));
                            // The same text column is HtmlEncoded twice, once for the link title
                            // and once for the bold label, and a further column is HtmlEncoded
                            // into the detail paragraph.
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAAgAGMAOQAnACAAcwB0AHkAbABlAD0AJwB3AGkAZAB0AGgAOgAgADcAMABwAHgAOwAgAHQAZQB4AHQALQBhAGwAaQBnAG4AOgAgAHIAaQBnAGgAdAA7ACcAPgANVFdbGv88AC8AZABpAHYAPgA8AHAAIABjAGwAYQBzAHMAPQAnAHQAcwA0ADEAcAAgAGYAMQA0ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAuAC4ALwBVAHMAZQByAC8AdQBNAGEAaQBuAC4AYQBzAHAAeAA/AHUASQBkAD0A") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JwAgAGMAbABhAHMAcwA9ACcAcwBsACcAIAB0AGkAdABsAGUAPQA=") + HttpUtility.HtmlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()) + Base.code("IABzAHQAeQBsAGUAPQAnAHQAZQB4AHQALQBkAGUAYwBvAHIAYQB0AGkAbwBuADoAIABuAG8AbgBlADsAJwA+ADwAYgA+ACAA") + HttpUtility.HtmlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()) + Base.code("PAAvAGIAPgA8AC8AYQA+ADwALwBwAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAAgAGMAOQAnACAAcwB0AHkAbABlAD0AJwB3AGkAZAB0AGgAOgAgADcAMABwAHgAOwAgAHQAZQB4AHQALQBhAGwAaQBnAG4AOgAgAHIAaQBnAGgAdAA7ACcAPgAgAPpXLGfhT29gGv88AC8AZABpAHYAPgA8AHAAPgA=") + HttpUtility.HtmlEncode(dr[Base.code("dQBTAGUAeAA=")].ToString()) + Base.code("PAAvAHAAPgA8AC8AZABpAHYAPgA="));
                            // UrlEncode here, unlike HtmlEncode above, because this value is
                            // placed into a script call argument and a query string in the next
                            // append.
                            string name = HttpUtility.UrlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString());
                            // Both the script call and the query string reuse the identifier and
                            // the URL-encoded value from the line above.
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAcgAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYgBiADEAZAA4ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAjACMAIwAnACAAbwBuAGMAbABpAGMAawA9AGEAZABkAEYAZQBsAGwAbwB3ACgA") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("LAAnAA==") + name + Base.code("JwApACAAIABjAGwAYQBzAHMAPQAnAHMAbAAyAF8AcgAnACAAdABpAHQAbABlAD0AJwCgUjpOfVnLUycAPgCgUjpOfVnLUzwALwBhAD4APAAvAGQAaQB2AD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYgBiADEAZAA4ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAuAC4ALwBNAGUAcwBzAGEAZwBlAC8AbQBXAHIAaQB0AGUAcgAuAGEAcwBwAHgAPwB1AEkAZAA9AA==") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JgB1AE4AYQBtAGUAPQA=") + name + Base.code("JwAgAGMAbABhAHMAcwA9ACcAcwBsADIAXwByACcAIAB0AGkAdABsAGUAPQAnANFTAZDtd4htb2AnAD4A0VMBkO13iG1vYDwALwBhAD4APAAvAGQAaQB2AD4A"));
                            
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYgBiADEAZAA4ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAuAC4ALwBVAHMAZQByAC8AdQBNAGEAaQBuAC4AYQBzAHAAeAA/AHUASQBkAD0A") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JwAgAGMAbABhAHMAcwA9ACcAcwBsADIAXwByACcAIAB0AGkAdABsAGUAPQAnAOVnC3fWToR2lpl1mCcAPgDlZwt31k6EdpaZdZg8AC8AYQA+ADwALwBkAGkAdgA+ADwALwBkAGkAdgA+ADwAZABpAHYAIABjAGwAYQBzAHMAPQAnAGMAJwA+ADwALwBkAGkAdgA+ADwALwBkAGkAdgA+AA=="));
                        }
                    }
                    // Returning here is what makes the account search run only when the name
                    // search produced nothing.
                    strText = sb.ToString();
                    return;
                }      
               
            }
            // Reached when the name is empty or its search found no rows in the first table; an
            // empty account as well leaves strText unchanged.
            if (!string.IsNullOrEmpty(strAccount))
            {
                ds = z_friend.getUserByAccount(strAccount);
                // Same rule as the name branch: only Tables[0] is counted, but every table is
                // rendered below.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    sb.Append(Base.code("PABkAGkAdgAgAHMAdAB5AGwAZQA9ACcAdwBpAGQAdABoADoAIAAxADAAMAAlADsAIABtAGEAcgBnAGkAbgAtAGIAbwB0AHQAbwBtADoAIAAxADUAcAB4ADsAIABiAG8AcgBkAGUAcgAtAHQAbwBwADoAIAAjAGQAOABkAGYAZQBhACAAMQBwAHgAIABzAG8AbABpAGQAOwAgAGwAaQBuAGUALQBoAGUAaQBnAGgAdAA6ACAAMgA4AHAAeAA7ACcAPgA8AHMAcABhAG4AIABzAHQAeQBsAGUAPQAnAGMAbwBsAG8AcgA6ACAAIwAwADAAMAAwADAAMAA7ACcAPgDlZ35ihHbTfpxnglkLThr/PAAvAHMAcABhAG4APgA8AC8AZABpAHYAPgA="));
                    foreach (DataTable dt in ds.Tables)
                    {
                        foreach (DataRow dr in dt.Rows)
                        {
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAdwBoAHkAXwBkACcAPgA8AGQAaQB2ACAAYwBsAGEAcwBzAD0AJwBsACcAPgA8AGQAaQB2ACAAYwBsAGEAcwBzAD0AJwBsADUAMABfAHMAXwBtAHMAZwAnAD4A"));
                            sb.Append(Base.code("PABhACAAaAByAGUAZgA9ACcALgAuAC8AVQBzAGUAcgAvAHUATQBhAGkAbgAuAGEAcwBwAHgAPwB1AEkAZAA9AA==") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JwAgAHQAaQB0AGwAZQA9AA==") + HttpUtility.HtmlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()) + Base.code("PgA8AGkAbQBnACAAcwByAGMAPQA=") + pageWeb.userPath + HttpUtility.HtmlEncode(dr[Base.code("dQBJAG0AZwBNAGkAbgA=")].ToString()) + Base.code("IAB3AGkAZAB0AGgAPQAnADUAMAAnACAAaABlAGkAZwBoAHQAPQAnADUAMAAnACAALwA+ADwALwBhAD4APAAvAGQAaQB2AD4APAAvAGQAaQB2AD4A"));
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAAgAGMAOQAnACAAcwB0AHkAbABlAD0AJwB3AGkAZAB0AGgAOgAgADcAMABwAHgAOwAgAHQAZQB4AHQALQBhAGwAaQBnAG4AOgAgAHIAaQBnAGgAdAA7ACcAPgANVFdbGv88AC8AZABpAHYAPgA8AHAAIABjAGwAYQBzAHMAPQAnAHQAcwA0ADEAcAAgAGYAMQA0ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAuAC4ALwBVAHMAZQByAC8AdQBNAGEAaQBuAC4AYQBzAHAAeAA/AHUASQBkAD0A") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JwAgAGMAbABhAHMAcwA9ACcAcwBsACcAIAB0AGkAdABsAGUAPQA=") + HttpUtility.HtmlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()) + Base.code("IABzAHQAeQBsAGUAPQAnAHQAZQB4AHQALQBkAGUAYwBvAHIAYQB0AGkAbwBuADoAIABuAG8AbgBlADsAJwA+ADwAYgA+ACAA") + HttpUtility.HtmlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()) + Base.code("PAAvAGIAPgA8AC8AYQA+ADwALwBwAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAbAAgAGMAOQAnACAAcwB0AHkAbABlAD0AJwB3AGkAZAB0AGgAOgAgADcAMABwAHgAOwAgAHQAZQB4AHQALQBhAGwAaQBnAG4AOgAgAHIAaQBnAGgAdAA7ACcAPgAgAPpXLGfhT29gGv88AC8AZABpAHYAPgA8AHAAPgA=") + HttpUtility.HtmlEncode(dr[Base.code("dQBTAGUAeAA=")].ToString()) + Base.code("PAAvAHAAPgA8AC8AZABpAHYAPgA="));
                            string name = HttpUtility.UrlEncode(dr[Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString());
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAcgAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYgBiADEAZAA4ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAjACMAIwAnACAAbwBuAGMAbABpAGMAawA9AGEAZABkAEYAZQBsAGwAbwB3ACgA") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("LAAnAA==") + name + Base.code("JwApACAAIABjAGwAYQBzAHMAPQAnAHMAbAAyAF8AcgAnACAAdABpAHQAbABlAD0AJwCgUjpOfVnLUycAPgCgUjpOfVnLUzwALwBhAD4APAAvAGQAaQB2AD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYgBiADEAZAA4ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAuAC4ALwBNAGUAcwBzAGEAZwBlAC8AbQBXAHIAaQB0AGUAcgAuAGEAcwBwAHgAPwB1AEkAZAA9AA==") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JgB1AE4AYQBtAGUAPQA=") + name + Base.code("JwAgAGMAbABhAHMAcwA9ACcAcwBsADIAXwByACcAIAB0AGkAdABsAGUAPQAnANFTAZDtd4htb2AnAD4A0VMBkO13iG1vYDwALwBhAD4APAAvAGQAaQB2AD4A"));
                            sb.Append(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYgBiADEAZAA4ACcAPgA8AGEAIABoAHIAZQBmAD0AJwAuAC4ALwBVAHMAZQByAC8AdQBNAGEAaQBuAC4AYQBzAHAAeAA/AHUASQBkAD0A") + dr[Base.code("dQBJAGQA")].ToString() + Base.code("JwAgAHQAaQB0AGwAZQA9ACcA5WcLd9ZOhHaWmXWYJwA+AOVnC3fWToR2lpl1mDwALwBhAD4APAAvAGQAaQB2AD4APAAvAGQAaQB2AD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAYwAnAD4APAAvAGQAaQB2AD4APAAvAGQAaQB2AD4A"));
                        }
                    }
                    // No return is needed here because this is the last step of the method.
                    strText = sb.ToString();

                }         
            }          
        }     
    }
}
