/*
 * Records study activity and reads it back through studyDAL.z_studyRecord: adding a record, paging
 * records or per-user study info for a company, and deleting one. Each wrapper forwards its
 * arguments in order and turns any exception into a new Exception that holds only the message.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_studyRecord
    {
       
        public z_studyRecord()
        { 
           
        }

        /// <summary>
        /// stType and uRole are forwarded as plain ints; no range check is made here.
        /// </summary>
        public static int add_Record(int cId, string cName, int stType,int uId,string uReal,int uRole,int companyId)
        {
            try
            {
                return studyDAL.z_studyRecord.add_Record(cId, cName, stType,uId,uReal,uRole,companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Both paged reads work the same way: rows is passed by ref so the caller's variable gets
        /// the data layer's value, and where is forwarded as given.
        /// </summary>
        public static DataTable getStudyRecode(int pageIndex, int pageSize, ref int rows, int companyId,string where)
        {
            try
            {
                return studyDAL.z_studyRecord.getStudyRecode(pageIndex, pageSize, ref rows, companyId,where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        public static DataTable getStudy_UserInfo(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            try
            {
                return studyDAL.z_studyRecord.getStudy_UserInfo(pageIndex, pageSize, ref rows, companyId, where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int deleRecord(int srId, int companyId)
        {
            try
            {
                return studyDAL.z_studyRecord.deleRecord(srId, companyId);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
    }
}
