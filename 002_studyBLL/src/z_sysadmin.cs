/*
 * Handles system administrator accounts: insert, name lookup, password check and password change.
 * Insert, lookup and update forward to studyDAL.z_sysadmin, while IsPwd fetches the stored
 * password and does the comparison here.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_sysadmin
    {
        public z_sysadmin()
        {
        }

        public static bool Inster(string sName, string sPwd, string sRealName, int sType, string sPhone, string sEmail, string sAddress)
        {
            try
            {
                return studyDAL.z_sysadmin.Inster(sName, sPwd, sRealName, sType, sPhone,sEmail, sAddress);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int IsRegisterAdmin(string adminName)
        {
            try
            {
                return studyDAL.z_sysadmin.IsRegisterAdmin(adminName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Only the first row of the returned table is used. With no rows the method returns false,
        /// and a row whose decoded value differs from sPwd also gives false.
        /// </summary>
        public static bool IsPwd(string sName, string sPwd)
        {
            try
            {
                DataTable tbPwd = studyDAL.z_sysadmin.GetPwd(sName);
                if (tbPwd.Rows.Count > 0)
                {
                   // The stored sPwd column is run through command.util.MD5Decrypt with
                   // command.sysWeb.SystemKeys and then compared with the plain input using ==,
                   // which is case-sensitive.
                   string deStr= command.util.MD5Decrypt(tbPwd.Rows[0]["sPwd"].ToString(), command.sysWeb.SystemKeys);
                   if (sPwd == deStr)
                       return true;
                }
                return false;
            }
            catch (Exception e)
            {
                    
                throw new Exception(e.Message);
            }

        }
        /// <summary>
        /// sPwd goes to the data layer as given, with no encoding step here.
        /// </summary>
        public static bool UpdatePwd(string sName, string sPwd)
        {
            try
            {
                return studyDAL.z_sysadmin.UpdatePwd(sName, sPwd);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
    }
}
