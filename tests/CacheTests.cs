/*
 * Checks that studyCache first returns the same data as studyDAL and then keeps returning that
 * data after the database changes. CacheHost copies the site's web.config and bin DLLs, plus this
 * assembly, into a temporary folder and starts an ASP.NET application host there. Runner, created
 * inside that host, gives each call a fresh HttpContext and invokes the named static method by
 * reflection. It returns the result together with the argument array, so ref values come back too.
 * Each test seeds rows holding a unique marker, compares cached and direct results as XML, changes
 * the data, and expects the cached result to stay the same.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Hosting;
using studyDAL;
using Xunit;

namespace tests
{
    // Calls studyCache in a request of the hosted site
    public class Runner : MarshalByRefObject
    {
        // asm.name ("class.method"), a gets the ref values
        public static object Invoke(string asm, string name, object[] a)
        {
            // name must be "class.method". The type is looked up as asm.class in assembly asm.
            // GetMethod by name alone throws AmbiguousMatchException for overloaded methods, and
            // the null target means only static methods work.
            string[] n = name.Split('.');
            return Type.GetType(asm + "." + n[0] + ", " + asm).GetMethod(n[1]).Invoke(null, a);
        }

        public object[] Call(string name, object[] a)
        {
            // Code that reads HttpContext.Current during the call finds a request. The request has
            // an empty page and query, and its output goes to a discarded StringWriter.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", new StringWriter()));
            // a is returned as well, because reflection writes ref results back into the array,
            // and returning it carries them back to the test's side.
            return new[] { Invoke("studyCache", name, a), a };
        }

        // Mono's folders for the application
        public string[] Temp() => new[] { HttpRuntime.CodegenDir, Regex.Match(typeof(Runner).Assembly.Location, ".*(?=/assembly/shadow/)").Value };
    }

    // Hosts a temporary copy of the web root with tests.dll
    public class CacheHost : IDisposable
    {
        /// <summary>
        /// The Guid gives each fixture its own folder.
        /// </summary>
        readonly string dir = Path.GetTempPath() + "cachetests-" + Guid.NewGuid();
        public readonly Runner Runner;

        public CacheHost()
        {
            string root = Site.WebRoot;
            Directory.CreateDirectory(dir + "/bin");
            File.Copy(root + "web.config", dir + "/web.config");
            // This assembly is copied into bin as well, so the host's application domain can load
            // Runner.
            foreach (var f in Directory.GetFiles(root + "bin", "*.dll").Append(typeof(Runner).Assembly.Location))
                File.Copy(f, dir + "/bin/" + Path.GetFileName(f));
            // CreateApplicationHost starts the site in its own application domain and returns a
            // proxy to a Runner there, which is why Runner derives from MarshalByRefObject.
            Runner = (Runner)ApplicationHost.CreateApplicationHost(typeof(Runner), "/", dir);
        }

        /// <summary>
        /// The code-generation folder and the shadow-copy folder are deleted along with the copy.
        /// An empty entry, left when the shadow-copy pattern does not match, is skipped.
        /// </summary>
        public void Dispose() { foreach (var d in Runner.Temp().Append(dir)) if (d != "") Directory.Delete(d, true); }
    }

    public class CacheTests : IClassFixture<CacheHost>
    {
        const string FT = "z_friendtype (ftName, uId)", CR = "z_course_recommend (cId, uId, companyId)";
        readonly Runner runner;
        public CacheTests(CacheHost host) { runner = host.Runner; }

        /// <summary>
        /// Results are compared as DataSet XML. A table is copied into a new DataSet first, because
        /// a table can belong to only one set. A scalar becomes text such as &lt;1&gt;, which is
        /// how counts are checked against markers.
        /// </summary>
        static string Xml(object o) => o is DataTable t ? Xml(new DataSet { Tables = { t.Copy() } }) : o is DataSet d ? d.GetXml() : "<" + o + ">";

        // v into "table (columns)"; returns its first column
        static int Row(string into, params object[] v) => DbHelper.Count("insert into " + into + " values (" + string.Join(",", v.Select((x, i) => "@p" + i)) + ") returning *", v);

        /// <summary>
        /// Calls studyDAL directly in the test process, giving the uncached data to compare
        /// against.
        /// </summary>
        static string Dal(string name, params object[] a) => Xml(Runner.Invoke("studyDAL", name, a));

        /// <summary>
        /// Returns only the result and drops the array of ref values.
        /// </summary>
        object Call(string name, params object[] a) => runner.Call(name, a)[0];

        // studyCache.name(a) returns studyDAL.name's data (with marker) and ref values; after change, the same again
        void Cached(string marker, Action change, string name, params object[] a)
        {
            // d receives the data layer's ref writes. The cached call gets a, and its ref values
            // must equal d.
            var d = (object[])a.Clone();
            string first = Dal(name, d);
            Assert.Contains(marker, first);
            var r = runner.Call(name, a);
            Assert.Equal(first, Xml(r[0]));
            Assert.Equal(d, r[1]);
            // change adds or edits rows. The next line proves the direct result now differs, so a
            // cached result still equal to first can only come from the cache.
            change();
            Assert.NotEqual(first, Dal(name, (object[])a.Clone()));
            r = runner.Call(name, a);
            Assert.Equal(first, Xml(r[0]));
            Assert.Equal(d, r[1]);
        }

        [Fact]
        public void ExamClassesAndSweepTypes()
        {
            string m = Data.Name("ex");
            Action add = () => { Row("e_examclass (ecName)", m); Row("e_sweep_type (stName)", m); };
            add();
            // Both lists take no arguments, so one add serves both methods.
            Cached(m, add, "e_examclass.getExamClass");
            Cached(m, add, "e_sweep_type.getAll");
        }

        [Fact]
        public void ContactTypes()
        {
            int u = Data.User(1, Data.Company(5));
            string m = Data.Name("ct");
            Row(FT, m, u);
            Cached(m, () => Row(FT, m, u), "z_contact.getAllCType", u);
        }

        [Fact]
        public void Courses()
        {
            int c = Data.Company(5), t = Data.User(2, c), s = Data.User(1, c);
            string m = Data.Name("co"), z = "z_course.", zc = "z_course (cName, companyId, uId)";
            // k is the course that the other rows refer to. add also creates a new course
            // recommended to the student and renames k's content, so every method below sees a
            // change.
            int k = Row(zc, m, c, t);
            Action add = () =>
            {
                Row(CR, Row(zc, m, c, t), s, c);
                Row("z_courseware (cId, cwTitle)", k, m); Row("z_course_comment (cId, ccContent)", k, m);
                DbHelper.Execute("update z_course set cContext = @p1 where cId = @p0", k, Data.Name(m));
            };
            add();
            // The recommendation count is a scalar, seen as <1> after the first add.
            Cached("<1>", add, z + "getCourseRecommendCount", c, s);
            Cached(m, add, z + "getCourseByCompanyId", c, 0, 10, 0, "");
            Cached(m, add, z + "getCourseRecommend", c, s, 0, 10, 0);
            Cached(m, add, z + "getCourseByTechId", t, 0, 10, 0, "");
            // The same method with other page arguments and a filter must return its own data, not
            // the entry from the earlier call.
            Cached(m, add, z + "getCourseByCompanyId", c, 0, 1, 0, "cId = " + k);
            Cached(m, add, z + "getCourseRecommend", c, s, 0, 1, 0);
            Cached(m, add, z + "getCourseByTechId", t, 1, 1, 0, "");
            Cached(m, add, z + "getCourseWareById", k);
            Cached(m, add, z + "getCourseById", k);
            Cached(m, add, z + "getCourseCommentByAll", k);
            Cached(m, add, z + "getNewCourse", s);
        }

        [Fact]
        public void FriendsByRole()
        {
            int c = Data.Company(5), u = Data.User(1, c);
            string m = Data.Name("fr");
            Action add = () => { foreach (int r in new[] { 1, 2 }) Row("z_friend (uId, fUid)", u, Data.User(r, c, m + r)); };
            add();
            // Role 1 and role 2 friends are cached apart: each call must find the friend whose
            // name ends in its own role digit.
            Cached(m + 1, add, "z_friend.getFriend", u, 1);
            Cached(m + 2, add, "z_friend.getFriend", u, 2);
        }

        [Fact]
        public void FriendGroupsCachedUntilRemoved()
        {
            int u = Data.User(1, Data.Company(5));
            string m = Data.Name("gr");
            Row(FT, m, u);
            Cached(m, () => Row(FT, m, u), "z_friend.getFriendType", u);
            // RemoveObject is given a key made of a decoded prefix and the user id. The next line
            // shows getFriendType then matches studyDAL's current data again.
            Call("z_course.RemoveObject", CacheProtection.ProtectionRuntime.DecodeString("ZgB0AA==") + u);
            Assert.Equal(Dal("z_friend.getFriendType", u), Xml(Call("z_friend.getFriendType", u)));
        }

        [Fact]
        public void HomeStudentsTeachersAndMessages()
        {
            int c = Data.Company(5), u = Data.User(2, c);
            string m = Data.Name("ho"), st = "z_student_teacher (stuUid, tUid)";
            Action add = () =>
            {
                int s = Data.User(1, c, m + 1);
                // The user becomes the teacher of a new student (name m+1) and the student of a
                // new teacher (name m+0), and gets a message from the student titled m.
                Row(st, s, u); Row(st, u, Data.User(2, c, m + 0)); Row("z_message (mSendUid, mRecUid, mTitle)", s, u, m);
            };
            add();
            // The second argument picks the side: 1 finds the student's name, 0 the teacher's.
            Cached(m + 1, add, "z_Home.getMyStudent_Teacher", u, 1);
            Cached(m + 0, add, "z_Home.getMyStudent_Teacher", u, 0);
            Cached(m, add, "z_Home.getMyMessages", c, u);
        }

        [Fact]
        public void SignInUserDetails()
        {
            string m = Data.Name("li");
            int u = Data.User(1, Data.Company(5), m);
            // setUserMood writes m as the mood, which changes getUserInfo's direct result.
            Cached(m, () => z_userinfo.setUserMood(u, m), "z_Login.getUserInfo", u);
        }

        [Fact]
        public void LeftMenuOfRole()
        {
            string m = Data.Name("me");
            // Adds a menu with the next mId and title m and links it to role 2. The finally
            // deletes every menu titled m and its links, so the menu table is left as it was.
            Action add = () => Row("z_menucontrol (mmId, mId, rId)", 1, DbHelper.Count("insert into z_menu select max(mId) + 1, 1, @p0 from z_menu returning mId", m), 2);
            try { add(); Cached(m, add, "z_menus.getMenuLeft", 2, Data.Company(5)); }
            finally { DbHelper.Execute("with d as (delete from z_menu where mTitle = @p0 returning mId) delete from z_menucontrol where mId in (select * from d)", m); }
        }

        [Fact]
        public void NewMessageAndFriendCounts()
        {
            int c = Data.Company(5), u = Data.User(1, c), f = Data.User(1, c);
            Action msg = () => Row("z_message (mSendUid, mRecUid)", f, u), add = () => { msg(); Row("z_invite (uId, iUid)", f, u); };
            // msg runs twice before the first check, once alone and once inside add, which gives
            // the two messages behind <2>.
            msg(); add();
            Cached("<2>", add, "z_message.getMessageNew", u);
            Cached("<2>", add, "z_message.getFellowCount", u);
        }

        [Fact]
        public void UserDetailsAndCompanyTeachers()
        {
            string m = Data.Name("de");
            int c = Data.Company(5), u = Data.User(2, c, m);
            Cached(m, () => Row("z_userdetail (uId, udEmail)", u, m), "z_userinfo.getUserInfoByUid", u);
            // Adding another teacher changes getAllTeacher's direct list.
            Cached(m, () => Data.User(2, c), "z_userinfo.getAllTeacher", c);
        }

        [Fact]
        public void DifferentCallsKeepTheirOwnData()
        {
            string m = Data.Name("own");
            int c = Data.Company(5), u = Data.User(1, c, m);
            Row(CR, Row("z_course (cName, companyId)", m, c), u, c);
            Row(FT, m, u);
            var calls = new[] { "z_Login.getUserInfo", "z_userinfo.getUserInfoByUid", "z_contact.getAllCType", "z_course.getNewCourse" };
            var own = calls.Select(k => Dal(k, u)).ToArray();
            // With the same user id, each call must give its own distinct data, all carrying m,
            // and each cached result must equal its own direct result, so no call is served
            // another call's entry.
            Assert.Equal(calls.Length, own.Where(x => x.Contains(m)).Distinct().Count());
            Assert.Equal(own, calls.Select(k => Xml(Call(k, u))));
        }
    }
}
