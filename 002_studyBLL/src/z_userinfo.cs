/*
 * Serves user accounts for the business layer: registration, paged listing by company and role,
 * reading, editing, deletion, student import, login lookup, and profile fields such as mood, login
 * time and images. Most methods forward to studyDAL.z_userinfo, but getUserInfoByUid and
 * getAllTeacher read through studyCache.z_userinfo instead. getUserId and updatePwd both encode
 * passwords with command.util.MD5Encrypt and command.pageWeb.SystemKeys, so both sides of a login
 * use the same encoding. Some wrappers rewrap exceptions as plain Exceptions with only the
 * message, while the unwrapped ones let the original exception through.
 */
using System;
using System.Data;

namespace studyBLL
{
    public class z_userinfo
    {

        public z_userinfo() { }
        /// <summary>
        /// 注册用户
        /// </summary>
        public static bool Insert(int rId, string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, string uMood, int cId, int sId, string sName, string uDateTime)
        {

            try
            {
                // The data-layer overload takes sId and sName right after uRealName, while this
                // method takes them after uMood. The call reorders them, so changing either
                // signature means rechecking this line.
                return studyDAL.z_userinfo.Insert(rId, uName, uPwd, uRealName, sId, sName, uSex, uAge, uPhone, uMood, cId, uDateTime);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Works like the overload above but without sId and sName; uPwd is passed unchanged here,
        /// unlike in updatePwd.
        /// </summary>
        public static bool Insert(int rId, string uName, string uPwd, string uRealName,string uSex,string uAge,string uPhone,string uMood,int cId,string uDateTime)
        {

            try
            {
                return studyDAL.z_userinfo.Insert(rId, uName, uPwd, uRealName,uSex,uAge,uPhone,uMood,cId,uDateTime);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }
        /// <summary>
        /// No try/catch is used, so data-layer exceptions keep their type.
        /// </summary>
        public static int updateUserInfo(int uId, string uRealName, string uSex, string uAge)
        {
            return studyDAL.z_userinfo.updateUserInfo(uId, uRealName, uSex, uAge);
        }

        /// <summary>
        /// The DataTable and the date string are handed over whole; the returned string is whatever
        /// studyDAL.z_userinfo.importStudent produces.
        /// </summary>
        public static string importStudent(int companyId, DataTable tb,string date)
        {
            try
            {
                return studyDAL.z_userinfo.importStudent(companyId, tb,date);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
        public static bool SelectcName(string name)
        {
            try
            {
                return studyDAL.z_userinfo.SelectcName(name);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 得到该公司的所有用户的信息
        /// </summary>
        /// <param name="pageSize">页面大小</param>
        /// <param name="rows">总 数</param>
        /// <param name="pageIndex">页码</param>
        /// <param name="cid">公司ID</param>
        /// <param name="rid">角色ID</param>
        public static DataTable GetAllRegisterUser(int pageSize, ref int rows, int pageIndex, int cid,int rid,string andStr)
        {
            try
            {
                // andStr is forwarded untouched, and the data layer fills in rows through ref.
                return studyDAL.z_userinfo.GetAllRegisterUser(pageSize, ref rows, pageIndex, cid,rid,andStr);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        public static int DeleteRec(int uid)
        {
            try
            {
                return studyDAL.z_userinfo.DeleteRec(uid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        /// <summary>
        /// Not wrapped; returns the data layer's int for companyId and rId directly.
        /// </summary>
        public static int checkRegisterCount(int companyId, int rId)
        {
            return studyDAL.z_userinfo.checkRegisterCount(companyId, rId);
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        public static bool UpdateRec(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, string uEmail, string uAddress, int uid, string uDateTime)
        {

            try
            {
                // uPwd is forwarded as given; this path does not apply MD5Encrypt the way
                // updatePwd does.
                return studyDAL.z_userinfo.UpdateRec(uName, uPwd, uRealName, uSex, uAge, uPhone, uEmail, uAddress, uid, uDateTime);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// Two updateUserInfo overloads take uName and uPwd. This one adds sId and sName and is
        /// wrapped in try/catch, while the seven-argument one below is not.
        /// </summary>
        public static int updateUserInfo(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone,int uId,int sId,string sName)
        {

            try
            {
                return studyDAL.z_userinfo.updateUserInfo(uName, uPwd, uRealName,uSex,uAge,uPhone,uId,sId,sName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }
        public static int updateUserInfo(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, int uId)
        {
            return studyDAL.z_userinfo.updateUserInfo(uName, uPwd, uRealName,uSex,uAge,uPhone,uId);

        }
        /// <summary>
        /// 根据id获取修改记录
        /// </summary>
        public static DataTable GetRec(int uid)
        {

            try
            {
                return studyDAL.z_userinfo.GetRec(uid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }
        /// <summary>
        ///得到该公司的所有老师的信息
        /// </summary>
        public static DataTable GetAllTeaRec(int cid, int rid)
        {

            try
            {
                return studyDAL.z_userinfo.GetAllTeaRec(cid, rid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }

        }

        /// <summary>
        /// 前台登录请求
        /// </summary>
        /// <param name="userName">用户名</param>
        /// <param name="pwd">密码</param>
        public static string getUserId(string userName, string pwd)
        {
            // The password is encoded before the lookup, so the data layer compares encoded text.
            // Stored passwords must therefore use the same key, command.pageWeb.SystemKeys, that
            // updatePwd uses.
            pwd = command.util.MD5Encrypt(pwd, command.pageWeb.SystemKeys);
            return studyDAL.z_userinfo.getUserId(userName, pwd);
        }

        public static DataSet getUserInfoByUid(int uId)
        {
            // Reads through studyCache.z_userinfo rather than studyDAL and is not wrapped in
            // try/catch.
            return studyCache.z_userinfo.getUserInfoByUid(uId);
        }

        public static int setUserMood(int uId, string mood)
        {
            return studyDAL.z_userinfo.setUserMood(uId, mood);
        }

        /// <summary>
        /// dateTime is a string supplied by the caller, not taken from the clock here.
        /// </summary>
        public static int setLoginTime(int uId, string dateTime)
        {
            return studyDAL.z_userinfo.setLoginTime(uId, dateTime);
        }

        /// <summary>
        /// 更改用户信息
        /// </summary>
        public static int updateUserInfo(int uId, string uRealName, string uSex, string uAge, int sId, string sName)
        {

            return studyDAL.z_userinfo.updateUserInfo(uId, uRealName, uSex, uAge, sId, sName);
        }
        /// <summary>
        /// 更改用户信息
        /// </summary>
        public static int updateUserInfo(int uId, string udEmail, string udAddress, string udLocation, string udSchool, string udQQ, string udHobby, string udHotto, string udAssess, string phone)
        {
            // The argument order matches the data layer one to one, with phone last after
            // udAssess.
            return studyDAL.z_userinfo.updateUserInfo(uId, udEmail, udAddress, udLocation, udSchool, udQQ, udHobby, udHotto, udAssess, phone);
        }

        public static int updatePwd(int uId, string pwd)
        {
            // Encoded with the same function and key as getUserId, so a password set here matches
            // a later login lookup.
            string value = command.util.MD5Encrypt(pwd, command.pageWeb.SystemKeys);
            return studyDAL.z_userinfo.updatePwd(uId, value);
        }
        public static int updateUserImg(int uId, string imgMax, string imgMin)
        {
            return studyDAL.z_userinfo.updateUserImg(uId, imgMax, imgMin);
        }

        public static DataSet getAllTeacher(int companyId)
        {
            // Like getUserInfoByUid, this goes through studyCache.z_userinfo.
            return studyCache.z_userinfo.getAllTeacher(companyId);
        }

        public static DataTable getAllUser(int companyId,string where)
        {
            try
            {
                // where is forwarded as given together with companyId.
                return studyDAL.z_userinfo.getAllUser(companyId,where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
