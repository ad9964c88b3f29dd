/*
 * Inbox and sent-box operations. The two delete methods pass the message and user ids to
 * studyDAL.z_message and return its int; a failure is rethrown as a plain Exception with only its
 * message. The two list methods fetch one page of rows from the data layer and pass them through
 * showMessages, which turns them into HTML. rows is handed on by ref, so callers read back
 * whatever count the data layer sets, next to the HTML.
 */
using System;
using System.Data;
using System.Text;
using System.Web;
namespace studyBLL
{
    public class z_message
    {
        public z_message()
        {
        }

        public static int deleMyMessage(int mId, int uId)
        {
            try
            {
                return studyDAL.z_message.deleMyMessage(mId, uId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int deleSendMess(int mId, int uId)
        {
            try
            {
                return studyDAL.z_message.deleSendMess(mId, uId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 收件箱：返回消息列表的HTML
        /// </summary>
        public static string getMyMessageRecevie(int uId, int pageIndex, int pageSize, ref int rows)
        {
            // Unlike the deletes, this call has no try/catch, so a data-layer failure propagates
            // with its own type.
            return showMessages(studyDAL.z_message.getMyMessageRecevie(uId, pageIndex, pageSize, ref rows));
        }
        /// <summary>
        /// 发件箱：返回消息列表的HTML
        /// </summary>
        public static string getMymessageSend(int uId, int pageIndex, int pageSize, ref int rows)
        {
            return showMessages(studyDAL.z_message.getMymessageSend(uId, pageIndex, pageSize, ref rows));
        }
        /// <summary>
        /// 每条消息：对方、标题、时间、内容，以及带消息ID的删除链接
        /// </summary>
        private static string showMessages(DataSet ds)
        {
            StringBuilder sb = new StringBuilder();
            // Only the first table of the DataSet is read. An empty table gives an empty string,
            // with no placeholder text.
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                // Name, title and content are HTML-encoded before they go into the markup. The
                // delete link's href begins with '?', so it points back at the current page, with
                // the row's mId as the value of a key decoded at run time.
                sb.Append("<div class='message'><b>" + HttpUtility.HtmlEncode(dr["uRealName"].ToString()) + "</b> " + HttpUtility.HtmlEncode(dr["mTitle"].ToString())
                    + " <span>" + dr["mDateTime"] + "</span><p>" + HttpUtility.HtmlEncode(dr["mContent"].ToString()) + "</p>"
                    + "<a href='?" + CacheProtection.ProtectionRuntime.DecodeString("bQBJAGQA") + "=" + dr["mId"] + "'>删除</a></div>");
            }
            return sb.ToString();
        }
    }
}
