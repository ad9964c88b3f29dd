/*
 * Hands requirement records to studyDAL.z_require for adding, reading, paging, editing, reviewing
 * and deleting, always together with a companyId. Each wrapper returns the data layer's value and
 * turns any exception into a new Exception with the same message.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_require
    {
        public z_require()
        { 
        }

        public static int addRequire(string rName, string rContext, int uId, string uReal, int companyId)
        {
            try
            {
                return studyDAL.z_require.addRequire(rName, rContext, uId, uReal, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Edits the name and text. It shares its name with the six-argument overload below that
        /// records a review, and the argument count decides which of the two is called.
        /// </summary>
        public static int updateRequire(string rName, string rContext, int rId, int companyId)
        {
            try
            {
                return studyDAL.z_require.updateRequire(rName, rContext, rId, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// There are two overloads of getRequire: this one takes a single rId with companyId, and
        /// the next one pages with ref rows and a where string.
        /// </summary>
        public static DataTable getRequire(int rId, int companyId)
        {
            try
            {
                return studyDAL.z_require.getRequire(rId, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static DataTable getRequire(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            try
            {
                return studyDAL.z_require.getRequire(pageIndex, pageSize, ref rows, companyId, where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// rStutas is forwarded with the reviewer id, name and comment; no status range is enforced
        /// here.
        /// </summary>
        public static int updateRequire(int rStutas, int rExam_uId, string rExam_Real, string rExam_Comment, int rId, int companyId)
        {
            try
            {
                return studyDAL.z_require.updateRequire(rStutas, rExam_uId, rExam_Real, rExam_Comment, rId, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int deleRequireById(int rId, int companyId)
        {
            try
            {
                return studyDAL.z_require.deleRequireById(rId, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
