/*
 * Reads and writes user accounts in z_userinfo and their details in z_userdetail. This covers
 * single and bulk registration, updateUserInfo overloads that differ in the columns they set,
 * login lookup and paging. Passwords are stored and compared exactly as passed in. Each DbHelper
 * call opens its own connection, so the statements of updateUserInfo with details and of
 * importStudent do not run in one transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace studyDAL
{
    public class z_userinfo
    {
        public static bool Insert(int rId, string uName, string uPwd, string uRealName, int sId, string sName, string uSex, string uAge, string uPhone, string uMood, int cId, string uDateTime)
        {
            // Registers a user with a department (sId, sName); uDateTime is parsed by PostgreSQL
            // as a timestamp.
            return DbHelper.Execute("insert into z_userinfo (rId, uName, uPwd, uRealName, sId, sName, uSex, uAge, uPhone, uMood, cId, uDateTime) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, cast(@p11 as timestamp))",
                rId, uName, uPwd, uRealName, sId, sName, uSex, uAge, uPhone, uMood, cId, uDateTime) > 0;
        }

        public static bool Insert(int rId, string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, string uMood, int cId, string uDateTime)
        {
            // Registers a user without a department; importStudent uses this overload.
            return DbHelper.Execute("insert into z_userinfo (rId, uName, uPwd, uRealName, uSex, uAge, uPhone, uMood, cId, uDateTime) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, cast(@p9 as timestamp))",
                rId, uName, uPwd, uRealName, uSex, uAge, uPhone, uMood, cId, uDateTime) > 0;
        }

        public static int updateUserInfo(int uId, string uRealName, string uSex, string uAge)
        {
            return DbHelper.Execute("update z_userinfo set uRealName = @p1, uSex = @p2, uAge = @p3 where uId = @p0", uId, uRealName, uSex, uAge);
        }

        public static int updateUserInfo(int uId, string uRealName, string uSex, string uAge, int sId, string sName)
        {
            return DbHelper.Execute("update z_userinfo set uRealName = @p1, uSex = @p2, uAge = @p3, sId = @p4, sName = @p5 where uId = @p0", uId, uRealName, uSex, uAge, sId, sName);
        }

        /// <summary>
        /// The details of a user (z_userdetail) and the phone.
        /// </summary>
        public static int updateUserInfo(int uId, string udEmail, string udAddress, string udLocation, string udSchool, string udQQ, string udHobby, string udHotto, string udAssess, string phone)
        {
            // "on conflict (uId)" updates the existing detail row instead of inserting, which
            // PostgreSQL allows only when uId has a unique index or constraint. The result of this
            // statement is discarded.
            DbHelper.Execute("insert into z_userdetail (uId, udEmail, udAddress, udLocation, udSchool, udQQ, udHobby, udHotto, udAssess) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8) "
                + "on conflict (uId) do update set udEmail = @p1, udAddress = @p2, udLocation = @p3, udSchool = @p4, udQQ = @p5, udHobby = @p6, udHotto = @p7, udAssess = @p8",
                uId, udEmail, udAddress, udLocation, udSchool, udQQ, udHobby, udHotto, udAssess);
            // The returned count covers only the phone update; it is 0 when no user has the id.
            return DbHelper.Execute("update z_userinfo set uPhone = @p1 where uId = @p0", uId, phone);
        }

        public static int updateUserInfo(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, int uId)
        {
            return DbHelper.Execute("update z_userinfo set uName = @p0, uPwd = @p1, uRealName = @p2, uSex = @p3, uAge = @p4, uPhone = @p5 where uId = @p6",
                uName, uPwd, uRealName, uSex, uAge, uPhone, uId);
        }

        public static int updateUserInfo(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, int uId, int sId, string sName)
        {
            // uId sits at @p6 between uPhone and sId, so the order of the values must match these
            // numbers.
            return DbHelper.Execute("update z_userinfo set uName = @p0, uPwd = @p1, uRealName = @p2, uSex = @p3, uAge = @p4, uPhone = @p5, sId = @p7, sName = @p8 where uId = @p6",
                uName, uPwd, uRealName, uSex, uAge, uPhone, uId, sId, sName);
        }

        public static bool UpdateRec(string uName, string uPwd, string uRealName, string uSex, string uAge, string uPhone, string uEmail, string uAddress, int uid, string uDateTime)
        {
            // Sets uEmail and uAddress on z_userinfo itself, not on z_userdetail.
            return DbHelper.Execute("update z_userinfo set uName = @p0, uPwd = @p1, uRealName = @p2, uSex = @p3, uAge = @p4, uPhone = @p5, uEmail = @p6, uAddress = @p7, uDateTime = cast(@p9 as timestamp) where uId = @p8",
                uName, uPwd, uRealName, uSex, uAge, uPhone, uEmail, uAddress, uid, uDateTime) > 0;
        }

        /// <summary>
        /// Registers the students of a table (columns uName, uPwd as stored, uRealName, uSex, uAge, uPhone) in a company;
        /// returns the names that were taken already and so not registered, joined by commas.
        /// </summary>
        public static string importStudent(int companyId, DataTable tb, string date)
        {
            List<string> taken = new List<string>();
            foreach (DataRow row in tb.Rows)
            {
                string name = row["uName"].ToString();
                // One lookup per row; each insert finishes before the next check, so a name
                // repeated within the table is registered once and then reported as taken.
                if (SelectcName(name))
                {
                    taken.Add(name);
                    continue;
                }
                // Registers with role 1 and an empty mood; the result of Insert is not checked.
                Insert(1, name, row["uPwd"].ToString(), row["uRealName"].ToString(), row["uSex"].ToString(), row["uAge"].ToString(), row["uPhone"].ToString(), "", companyId, date);
            }
            // For taken names "a" and "b" this gives "a,b"; with none it gives "".
            return string.Join(",", taken);
        }

        /// <summary>
        /// Whether a user of that name is registered.
        /// </summary>
        public static bool SelectcName(string name)
        {
            return DbHelper.Count("select count(*) from z_userinfo where uName = @p0", name) > 0;
        }

        public static DataTable GetAllRegisterUser(int pageSize, ref int rows, int pageIndex, int cid, int rid, string andStr)
        {
            // andStr is appended as raw text, not through DbHelper.And, so it must be empty or
            // begin with "and".
            return DbHelper.Page("select * from z_userinfo where cId = @p0 and rId = @p1 " + andStr, "uId desc", pageIndex, pageSize, ref rows, cid, rid).Tables[0];
        }

        public static int DeleteRec(int uid)
        {
            return DbHelper.Execute("delete from z_userinfo where uId = @p0", uid);
        }

        /// <summary>
        /// 1 while the company has fewer users of the role than its student limit, else 0.
        /// </summary>
        public static int checkRegisterCount(int companyId, int rId)
        {
            // @p0 is used twice from one value. For 30 users and a limit of 30 the result is 0. A
            // missing company makes the limit null, so the comparison is not true and the result
            // is 0.
            return DbHelper.Count("select case when count(*) < (select cStudentMax from z_company where cId = @p0) then 1 else 0 end from z_userinfo where cId = @p0 and rId = @p1", companyId, rId);
        }

        public static DataTable GetRec(int uid)
        {
            return DbHelper.Table("select * from z_userinfo where uId = @p0", uid);
        }

        public static DataTable GetAllTeaRec(int cid, int rid)
        {
            return DbHelper.Table("select * from z_userinfo where cId = @p0 and rId = @p1 order by uId", cid, rid);
        }

        /// <summary>
        /// The id of the user of that name and stored password, or "" when none.
        /// </summary>
        public static string getUserId(string userName, string pwd)
        {
            // The id is returned as a string; with several matches it comes from the first row
            // returned.
            return Convert.ToString(DbHelper.Scalar("select uId from z_userinfo where uName = @p0 and uPwd = @p1", userName, pwd));
        }

        public static DataSet getUserInfoByUid(int uId)
        {
            // The left join keeps a user with no detail row, whose detail columns are then null;
            // "using" merges uId into one column.
            return DbHelper.Query("select * from z_userinfo left join z_userdetail using (uId) where uId = @p0", uId);
        }

        public static int setUserMood(int uId, string mood)
        {
            return DbHelper.Execute("update z_userinfo set uMood = @p1 where uId = @p0", uId, mood);
        }

        public static int setLoginTime(int uId, string dateTime)
        {
            return DbHelper.Execute("update z_userinfo set uLoginTime = cast(@p1 as timestamp) where uId = @p0", uId, dateTime);
        }

        public static int updatePwd(int uId, string pwd)
        {
            return DbHelper.Execute("update z_userinfo set uPwd = @p1 where uId = @p0", uId, pwd);
        }

        public static int updateUserImg(int uId, string imgMax, string imgMin)
        {
            return DbHelper.Execute("update z_userinfo set uImgMax = @p1, uImgMin = @p2 where uId = @p0", uId, imgMax, imgMin);
        }

        /// <summary>
        /// The teachers (role 2) of a company.
        /// </summary>
        public static DataSet getAllTeacher(int companyId)
        {
            return DbHelper.Query("select * from z_userinfo where cId = @p0 and rId = 2 order by uId", companyId);
        }

        public static DataTable getAllUser(int companyId, string where)
        {
            // An empty or null where lists all of the company's users.
            return DbHelper.Table("select * from z_userinfo where cId = @p0" + DbHelper.And(where) + " order by uId", companyId);
        }
    }

    public class z_Login
    {
        /// <summary>
        /// A user with the names of the company and the role.
        /// </summary>
        public static DataSet getUserInfo(int uId)
        {
            // The inner joins return no row when the user's company or role id has no matching
            // row.
            return DbHelper.Query("select u.*, c.cName, r.rName from z_userinfo u join z_company c on c.cId = u.cId join z_role r on r.rId = u.rId where u.uId = @p0", uId);
        }
    }
}
