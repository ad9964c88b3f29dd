/*
 * Manages sections per company by forwarding add, update, delete and two kinds of read to
 * studyDAL.z_section. Every call is wrapped so that a data-layer exception resurfaces as a plain
 * Exception carrying just the message.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_section
    {
        public z_section()
        { 
        }

        public static int addSection(int companyId, string sName)
        {
            try
            {
                return studyDAL.z_section.addSection(companyId, sName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int updateSection(int sId, int companyId, string sName)
        {
            try
            {
                return studyDAL.z_section.updateSection(sId, companyId, sName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Needs both sId and companyId; the int result comes from the data layer and is not
        /// checked here.
        /// </summary>
        public static int deleteSection(int sId, int companyId)
        {
            try
            {
                return studyDAL.z_section.deleteSection(sId, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Unpaged read that takes companyId plus a where string passed unchanged; the overload
        /// below adds pageIndex, pageSize and a ref rows value.
        /// </summary>
        public static DataTable getSection(int companyId, string where)
        {
            try
            {
                return studyDAL.z_section.getSection(companyId, where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// rows is passed by ref, so the value the data layer writes is seen by the caller after
        /// return.
        /// </summary>
        public static DataTable getSection(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            try
            {
                return studyDAL.z_section.getSection(pageIndex, pageSize, ref rows, companyId, where);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
    }
}
