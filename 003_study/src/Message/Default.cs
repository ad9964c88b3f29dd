/*
 * Lists the current user's received messages one page at a time, and a request can delete one of
 * them first. On the first request Page_Load reads an optional page number and an optional message
 * id from the query string, runs the delete, then fills strText and the pager. Postbacks skip all
 * of this, so strText keeps its initial empty value.
 */
namespace study.Message
{
    using studyWeb.SysCode;
    using studyBLL.command;
    using studyBLL;
    using studyWeb.Control;
    using System;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;

    public class Default : pageWeb
    {
        /// <summary>
        /// UId is passed along with the message id. A result above zero puts an encoded notice into
        /// the hidden bgMsgs field; otherwise the field is left unchanged.
        /// </summary>
        private void DeleteMessage(int messageId)
        {
            if (studyBLL.z_message.deleMyMessage(messageId, UId) > 0)
            {
                this.bgMsgs.Value = Base.code("iG1vYCBSZJYQYp9S");
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!base.IsPostBack)
            {
                if (base.Request.QueryString[Base.code("cABhAGcAZQA=")] != null)
                {
                    // Without the parameter, pageIndex stays 0. If the returned value is not an
                    // integer, int.Parse throws.
                    pageIndex = int.Parse(studyBLL.command.util.getRequestValue(Base.code("cABhAGcAZQA=")));
                }
                if (base.Request.QueryString[Base.code("bQBJAGQA")] != null)
                {
                    this.DeleteMessage(int.Parse(studyBLL.command.util.getRequestValue(Base.code("bQBJAGQA"))));
                }
                // Binding runs after any delete, so the listed page no longer includes a message
                // that was just removed.
                this.BindMessages(UId, pageIndex, pageSize, ref recordCount);
            }
        }

        private void BindMessages(int userId, int currentPage, int size, ref int total)
        {
            this.strText = studyBLL.z_message.getMyMessageRecevie(userId, currentPage, size, ref total);
            // The data call fills total through ref. The pager appears only when the results are
            // more than one page: 25 records with size 10 show it, 10 records do not.
            if (total > size)
            {
                this.pages.showPage(total, currentPage, size, Base.code("RABlAGYAYQB1AGwAdAAuAGEAcwBwAHgA"), "");
            }
        }

        protected HtmlInputHidden bgMsgs;
        protected HtmlForm form1;
        protected studyWeb.Control.Page pages;
        private int pageIndex = 0;
        private int pageSize = 10;
        private int recordCount = 0;
        public string strText = "";
    }
}
