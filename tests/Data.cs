using System;
using studyDAL;
using studyBLL.command;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace tests
{
    /// <summary>
    /// Rows that the tests make for themselves in the site's database.
    /// </summary>
    static class Data
    {
        static readonly string run = Guid.NewGuid().ToString("N").Substring(0, 8);
        static int next;

        /// <summary>A name that no other test or run has made.</summary>
        public static string Name(string prefix) { return prefix + run + (next++); }

        public static int Company(int studentMax)
        {
            return DbHelper.Count("insert into z_company (cName, cStudentMax) values (@p0, @p1) returning cId", Name("c"), studentMax);
        }

        /// <summary>A user of the role in the company, password "pw"; returns its id.</summary>
        public static int User(int rId, int cId, string realName = "someone")
        {
            string name = Name("u");
            studyBLL.z_userinfo.Insert(rId, name, util.MD5Encrypt("pw", pageWeb.SystemKeys), realName, "女", "2000-01-02", "123", "", cId, 0, "", "2026-01-01 08:00:00");
            return int.Parse(studyBLL.z_userinfo.getUserId(name, "pw"));
        }

        public static string Account(int uId) { return studyBLL.z_userinfo.GetRec(uId).Rows[0]["uName"].ToString(); }
    }
}
