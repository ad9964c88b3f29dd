/*
 * Forwards shared-file operations to studyDAL.z_share: paging the list, adding and deleting an
 * entry, reading its URL and updating its count. Each method returns the data layer's value
 * unchanged and rewraps any exception as a new Exception with the same message.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_share
    {
        public z_share()
        { 
        }

        public static DataTable getShare(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            try
            {
                return studyDAL.z_share.getShare(pageIndex, pageSize, ref rows, companyId, where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int deleShareById(int companyId, int sId)
        {
            try
            {
                return studyDAL.z_share.deleShareById(companyId, sId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// No check is made on the returned string, so an empty or null result is passed on to the
        /// caller.
        /// </summary>
        public static string getUrl(int companyId, int sId)
        {
            try
            {
                return studyDAL.z_share.getUrl(companyId, sId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Only companyId and sId are forwarded; how the count changes is decided in
        /// studyDAL.z_share.updateCount.
        /// </summary>
        public static int updateCount(int companyId, int sId)
        {
            try
            {
                return studyDAL.z_share.updateCount(companyId, sId);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// sSize and sDateTime are strings forwarded without parsing.
        /// </summary>
        public static int addShare(string sTitle, string sContext, int companyId, string sSize, string sDateTime)
        {
            try
            {
                return studyDAL.z_share.addShare(sTitle, sContext, companyId, sSize, sDateTime);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
