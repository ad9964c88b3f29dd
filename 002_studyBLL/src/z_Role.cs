/*
 * Exposes role and role-menu data by forwarding each static call to the matching method of
 * studyDAL.z_Role with the same arguments. Every method catches any exception from the data layer
 * and throws a new plain Exception that carries only its message, so callers cannot catch by the
 * original exception type.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_Role
    {
        public z_Role()
        { 
        }
        public static DataTable getRoles()
        {
            try
            {
                return studyDAL.z_Role.getRoles();
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static DataTable getRolesMenus()
        {
            try
            {
                return studyDAL.z_Role.getRolesMenus();
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        public static DataSet getMenuList(int rid)
        {
            try
            {
                return studyDAL.z_Role.getMenuList(rid);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// rId is forwarded unchanged, and the true or false result is decided entirely by
        /// studyDAL.z_Role.IsFirstDataSet.
        /// </summary>
        public static bool IsFirstDataSet(int rId)
        {
            try
            {
                return studyDAL.z_Role.IsFirstDataSet(rId);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Only exceptions are rewrapped; a false returned by the data layer comes back to the
        /// caller unchanged.
        /// </summary>
        public static bool InsertZMC(int mmid, int mid, int rid)
        {
            try
            {
                return studyDAL.z_Role.InsertZMC(mmid, mid, rid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Keyed by rid alone, and the boolean comes straight from the data layer.
        /// </summary>
        public static bool DeleteZMCData(int rid)
        {
            try
            {
                return studyDAL.z_Role.DeleteZMCData(rid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
