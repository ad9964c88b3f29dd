/*
 * Forwards notice create, list, read, update and delete calls to studyDAL.z_notify with unchanged
 * arguments. All methods except getNotifyById wrap the call and rethrow any failure as a plain
 * Exception holding only the message.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_notify
    {
        public z_notify()
        { 
        }

        public static int Insert(int cid, string nTitle, string nContent, string nDateTime, int uid, string uRealName)
        {
            try
            {
                return studyDAL.z_notify.Insert(cid, nTitle, nContent, nDateTime, uid, uRealName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// The argument order (pageSize, ref rows, pageIndex, whereStr, cid) differs from the other
        /// paging methods in this layer. It matches studyDAL.z_notify.GetAllNotifys exactly, and
        /// rows receives what the data layer writes.
        /// </summary>
        public static System.Data.DataTable GetAllNotifys(int pageSize, ref int rows, int pageIndex, string whereStr, int cid)
        {
            try
            {
                return studyDAL.z_notify.GetAllNotifys(pageSize, ref rows, pageIndex, whereStr, cid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static bool DeleteRec(int nId)
        {
            try
            {
                return studyDAL.z_notify.DeleteRec(nId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        public static System.Data.DataTable GetUpdateData(int nid)
        {
            try
            {
                return studyDAL.z_notify.GetUpdateData(nid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static bool UpdateData(string nTitle, string nContent, int nid)
        {
            try
            {
                return studyDAL.z_notify.UpdateData(nTitle, nContent, nid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }
        /// <summary>
        /// Has no try/catch, so a failure in studyDAL.z_notify.getNotifyById reaches the caller
        /// with its original type and stack trace.
        /// </summary>
        public static DataSet getNotifyById(int nId)
        {
            return studyDAL.z_notify.getNotifyById(nId);
        }
    }
}
