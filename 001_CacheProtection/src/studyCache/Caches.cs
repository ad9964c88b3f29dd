/*
 * Acts as a read-through cache between pages and studyDAL, kept in the ASP.NET application cache.
 * Each method builds a key from a prefix and its arguments and returns the cached object when the
 * key is present. Otherwise it calls the studyDAL method of the same name and stores the result
 * with a sliding expiration of 10 to 60 minutes. Entries are shared by all requests in the
 * application, so two calls with the same arguments get the same object instance. Paged methods
 * also keep the row count in the DataSet's ExtendedProperties, so a cache hit can restore the ref
 * rows value. RemoveObject lets callers evict an entry by its key.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
//namespace:命名空间是程序当中使用的一组类,它标志着特殊应用类别的层次结构
using studyDAL;
namespace studyCache
{
    #region 缓存各种标签表
    /// <summary>
    /// Caches the exam class lookup table once for the whole application, with no per-user part in
    /// its key.
    /// </summary>
    public class e_examclass
    {
        /// <summary>
        /// 获取考试类型标签
        /// </summary>
        public static DataTable getExamClass()
        {
            try
            {
                // The key is the bare method name, so every user and request reads the same table.
                string objId = nameof(getExamClass);
                DataTable objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.e_examclass.getExamClass();
                    // NoAbsoluteExpiration is needed because the cache does not accept an absolute
                    // and a sliding expiration together. With a 60-minute sliding window, each
                    // read resets the timer, so a table read at least hourly stays until it is
                    // removed or dropped under memory pressure.
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(60));
                }
                else
                {
                    // The cast assumes only a DataTable is ever stored under this key; anything
                    // else throws InvalidCastException, which the catch below rewraps.
                    objDS = (DataTable)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as a plain Exception carrying only the original message,
                // so callers cannot catch by the original type and the original stack trace is not
                // kept. This includes the NullReferenceException raised when HttpContext.Current
                // is null outside a request.
                throw new Exception(ex.Message);
            }
        }
    }
    #endregion


    #region 考试类型表
    public class e_sweep_type
    {
        /// <summary>
        /// 取得表 e_sweep_type 值
        /// </summary>
        public static DataTable getAll()
        {
            try
            {
                string objId = nameof(getAll);
                DataTable objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.e_sweep_type.getAll();
                    // This table uses a 30-minute sliding window, half that of the exam class
                    // table.
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(30));
                }
                else
                {
                    objDS = (DataTable)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            {throw new Exception(ex.Message);}
        }
    }
    #endregion

    #region 获取联系人类型
    public class z_contact
    {
        /// <summary>
        /// 获取指定用户ID的联系人类型
        /// </summary>
        /// <param name="userId">用户ID</param>
        public static DataSet getAllCType(int userId)
        {
            try
            {
                // The user id is appended with no separator, so user 42 gives "getAllCType42". One
                // numeric argument cannot collide with another.
                string objId = nameof(getAllCType) + userId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_contact.getAllCType(userId);
                    // Each user gets a separate entry; all of them share one 10-minute sliding
                    // window length.
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion


    #region 针对课程
    /// <summary>
    /// Caches course queries per argument combination. Paged methods carry the total row count
    /// inside the cached DataSet.
    /// </summary>
    public class z_course
    {
        /// <summary>
        /// 获取公司课程
        /// </summary>
        /// <param name="cId">公司ID</param>
        /// <param name="indexPage">索引页</param>
        /// <param name="sizePage">大小页</param>
        /// <param name="rows">结果记录数</param>
        /// <param name="where">SQL组装条件（不带where）</param>
        public static DataSet getCourseByCompanyId(int cId, int indexPage, int sizePage, ref int rows,string where)
        {
            try
            {
                // The decoded prefix is followed by cId, indexPage, sizePage, the incoming rows
                // and where, separated by underscores. For example, cId 3, page 1, size 20, rows 0
                // and an empty where give prefix + "3_1_20_0_". Because the incoming rows value is
                // part of the key, a caller passing a different starting value misses the cache
                // for the same query, and each distinct where text gets its own entry.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("bQBDAG8AdQByAHMAZQA=") + cId.ToString() + "_" + indexPage.ToString() + "_" + sizePage.ToString() + "_" + rows.ToString() + "_" + where;
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    // The DAL sets rows through the ref parameter. Storing rows in
                    // ExtendedProperties before Insert is what lets a later hit hand the same
                    // count back. A null DataSet from the DAL makes the next line throw
                    // NullReferenceException, which is rewrapped below.
                    objDS = studyDAL.z_course.getCourseByCompanyId(cId, indexPage, sizePage, ref rows, where);
                    objDS.ExtendedProperties["rows"] = rows;
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                    // Unboxing needs the stored value to be an int, which holds because it was
                    // stored from the int rows.
                    rows = (int)objDS.ExtendedProperties["rows"];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 获取推荐课程集
        /// </summary>
        /// <param name="uid">用户ID</param>
        /// <param name="companyId">Company ID</param>
        /// <param name="indexPage">页索引</param>
        /// <param name="sizePage">页大小</param>
        /// <param name="rows">结果记录数</param>
        public static DataSet getCourseRecommend(int companyId, int uid, int indexPage, int sizePage, ref int rows)
        {
            try
            {
                // The key order is uid, indexPage, sizePage, companyId, rows, which differs from
                // the parameter order. Its own prefix keeps these entries apart from
                // getCourseByCompanyId's.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("bQBDAG8AdQByAHMAZQBSAGUA") + uid.ToString() + "_" + indexPage.ToString() + "_" + sizePage.ToString() + "_" + companyId.ToString() + "_" + rows.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_course.getCourseRecommend(companyId, uid, indexPage, sizePage, ref rows);
                    objDS.ExtendedProperties["rows"] = rows;
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                    rows = (int)objDS.ExtendedProperties["rows"];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }

        /// <summary>
        /// 获取指定课程讲师下的课件
        /// </summary>
        /// <param name="uId">课程老师ID</param>
        /// <param name="indexPage">索引页</param>
        /// <param name="sizePage">大小页</param>
        /// <param name="rows">结果记录数</param>
        /// <param name="where">SQL组装条件（不带where）</param>
        public static DataSet getCourseByTechId(int uId, int indexPage, int sizePage, ref int rows,string where)
        {
            try
            {
                // Unlike the two methods above, this key leaves out rows, so any incoming rows
                // value reaches the same entry and gets back the stored count.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("bQBDAG8AdQByAHMAZQBUAGUAYwBoAA==") + uId.ToString() + "_" + indexPage.ToString() + "_" + sizePage.ToString() + "_" + where;
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_course.getCourseByTechId(uId, indexPage, sizePage, ref rows, where);
                    objDS.ExtendedProperties["rows"] = rows;
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                    rows = (int)objDS.ExtendedProperties["rows"];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        public static DataSet getCourseWareById(int cId)
        {
            try
            {
                // One entry per course id, with no paging part in the key.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("YwB3AA==") + cId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_course.getCourseWareById(cId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 获取指定课程ID的课程信息集
        /// </summary>
        /// <param name="cId">课程ID</param>
        public static DataSet getCourseById(int cId)
        {
            try
            {
                // The prefix differs from the one in getCourseWareById, so the same cId caches
                // course info and course ware under separate keys.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("bQBDAG8AdQA=") + cId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_course.getCourseById(cId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 取得指定ID评论
        /// </summary>
        public static DataSet getCourseCommentByAll(int cId)
        {
            try
            {
                // All comments for a course are cached as one DataSet. New comments appear only
                // after the entry expires or is removed.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("YwBDAG8AbQBtAGUAbgB0AA==") + cId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_course.getCourseCommentByAll(cId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 取得推荐课程数
        /// </summary>
        public static int getCourseRecommendCount(int companyId,int uId)
        {
            try
            {
                // The int result is boxed into the cache and unboxed on a hit. A cached 0 is still
                // non-null, so zero counts are cached too.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("YwBDAG8AbQBtAEMAbwB1AG4AdAA=") + companyId.ToString() + "_" + uId.ToString();
                int count = 0;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    count = studyDAL.z_course.getCourseRecommendCount(companyId,uId);
                    HttpContext.Current.Cache.Insert(objId, count, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    count = (int)HttpContext.Current.Cache[objId];
                }
                return count;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 取得最新加入的推荐课程ID
        /// </summary>
        /// <param name="uId">用户ID</param>
        public static DataSet getNewCourse(int uId)
        {
            try
            {
                // The user id is appended directly after the method name, as in getAllCType.
                string objId = nameof(getNewCourse) + uId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_course.getNewCourse(uId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 清空对应得记录
        /// </summary>
        /// <param name="objId">The obj id.</param>
        public static void RemoveObject(string objId)
        {
            // Null or empty keys are ignored, and removing a key that is not present does nothing.
            // To evict an entry, the caller must rebuild the exact key the getter used, including
            // any decoded prefix.
            if (objId != null && objId.Length > 0)
            {
                HttpContext.Current.Cache.Remove(objId);
            }
        }
    }
    #endregion

    #region 针对联系人
    /// <summary>
    /// Caches contact lists per user, with role-specific lists kept separately.
    /// </summary>
    public class z_friend
    {
        /// <summary>
        /// 获取指定角色类别的员功
        /// </summary>
        public static DataSet getFriend(int uId,int roleId)
        {
            try
            {
                // The underscore keeps the two ids apart, so (1, 23) and (12, 3) give different
                // keys.
                string objId = nameof(getFriend) + uId.ToString() + "_" + roleId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_friend.getFriend(uId,roleId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 取得联系人ID
        /// </summary>
        /// <param name="uId">用户ID</param>
        public static DataSet getFriendType(int uId)
        {
            try
            {
                // One entry per user, held for a 10-minute sliding window.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("ZgB0AA==") + uId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_friend.getFriendType(uId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion

    #region 机构主页
    /// <summary>
    /// Caches the data shown on the organisation home page per user.
    /// </summary>
    public class z_Home
    {
        /// <summary>
        /// 取得我的学员或讲师
        /// </summary>
        /// <param name="uId">用户ID</param>
        /// <param name="type">学员与讲师的类别,1为学员,0为讲师</param>
        public static DataSet getMyStudent_Teacher(int uId, int type)
        {
            try
            {
                // The type value (1 or 0 per the parameter doc) is part of the key, so the student
                // list and the teacher list for one user are cached separately.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("cwB0AHUAZABlAF8AdABlAGEAYwBoAA==") + uId.ToString() + "_" + type.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_Home.getMyStudent_Teacher(uId, type);
                    // Only a non-null DataSet is inserted, because Cache.Insert throws
                    // ArgumentNullException for a null value. A null result is returned as is and
                    // the DAL is queried again on the next call.
                    if (objDS != null)
                    {
                        HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                    }
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 取得所有消息
        /// </summary>
        /// <param name="uId">用户ID</param>
        public static DataSet getMyMessages(int companyId, int uId)
        {
            try
            {
                // The key holds companyId and uId, so one user's messages are cached separately
                // for each company.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("YwBNAGUAcwBzAGEAZwBlAHMA") + companyId.ToString() + "_" + uId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_Home.getMyMessages(companyId, uId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion

    #region 登录
    /// <summary>
    /// Caches the login user record per user id.
    /// </summary>
    public class z_Login
    {
        /// <summary>
        /// 取得UserInfo信息
        /// </summary>
        public static DataSet getUserInfo(int uId)
        {
            try
            {
                // This key differs from the one built by z_userinfo.getUserInfoByUid, so one
                // user's data can be cached twice, and evicting one entry leaves the other.
                string objId = nameof(getUserInfo) + uId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_Login.getUserInfo(uId);
                    // 15-minute sliding window, longer than most entries here.
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(15));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion

    #region 菜单
    public class z_menus
    {
        /// <summary>
        /// 取得对应目录结构菜单
        /// </summary>
        /// <param name="roleId">角色ID</param>
        /// <param name="companyId">公司ID</param>
        public static DataSet getMenuLeft(int roleId, int companyId)
        {
            try
            {
                // Menus are cached per role and company pair for a 15-minute sliding window.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("bQA=") + roleId.ToString() + "_" + companyId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_menus.getMenuLeft(roleId, companyId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(15));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion

    #region 消息
    /// <summary>
    /// Caches per-user counts as boxed ints.
    /// </summary>
    public class z_message
    {
        /// <summary>
        /// 取得新消息
        /// </summary>
        public static int getMessageNew(int uId)
        {
            try
            {
                // Because the expiration slides, the cached count is refreshed from the DAL only
                // after 10 minutes pass with no read, or after RemoveObject evicts this key.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("YwBNAGUAcwBzAEMAbwB1AG4AdAA=") + uId.ToString();
                int count = 0;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    count = studyDAL.z_message.getMessageNew( uId);
                    HttpContext.Current.Cache.Insert(objId, count, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    count = (int)HttpContext.Current.Cache[objId];
                }
                return count;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
        /// <summary>
        /// 取得联系人数
        /// </summary>
        public static int getFellowCount(int uId)
        {
            try
            {
                // The prefix differs from the one in getMessageNew, so a user's new-message count
                // and contact count never share a key.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("YwBGAGUAbABsAG8AdwBDAG8AdQBuAHQA") + uId.ToString();
                int count = 0;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    count = studyDAL.z_message.getFellowCount(uId);
                    HttpContext.Current.Cache.Insert(objId, count, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    count = (int)HttpContext.Current.Cache[objId];
                }
                return count;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion

    #region 用户信息
    /// <summary>
    /// Caches user records by user id and teacher lists by company.
    /// </summary>
    public class z_userinfo
    {
        /// <summary>
        /// 获取用户信息根据用户ID
        /// </summary>
        /// <param name="uId">用户ID</param>
        public static DataSet getUserInfoByUid(int uId)
        {
            try
            {
                // The key is the method name plus the id, with no separator.
                string objId = nameof(getUserInfoByUid) + uId.ToString();
                DataSet objDs = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDs = studyDAL.z_userinfo.getUserInfoByUid(uId);
                    HttpContext.Current.Cache.Insert(objId, objDs, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDs = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDs;
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }
        /// <summary>
        /// 获取指定公司的所有老师用户信息
        /// </summary>
        public static DataSet getAllTeacher(int companyId)
        {
            try
            {
                // One entry per company holds every teacher of that company, shared by all users
                // of that company.
                string objId = CacheProtection.ProtectionRuntime.DecodeString("dABlAGEAYwBoAGUAcgBfAGMAbwBtAHAAYQBuAHkA") + companyId.ToString();
                DataSet objDS = null;
                if (HttpContext.Current.Cache[objId] == null)
                {
                    objDS = studyDAL.z_userinfo.getAllTeacher(companyId);
                    HttpContext.Current.Cache.Insert(objId, objDS, null, System.Web.Caching.Cache.NoAbsoluteExpiration, TimeSpan.FromMinutes(10));
                }
                else
                {
                    objDS = (DataSet)HttpContext.Current.Cache[objId];
                }
                return objDS;
            }
            catch (Exception ex)
            { throw new Exception(ex.Message); }
        }
    }
    #endregion
}
