/*
 * Integration tests that run each business area end to end: users, student limits, votes, notices,
 * plans, requirements, departments, shared files, student–teacher links, study records,
 * administrators and role menus. Most tests start from a new company, users and names made by the
 * Data helper. RoleMenus is the exception: it works on existing menus and role 3. Each test then
 * goes through insert, read, update and delete, checking the returned counts or flags and the
 * stored columns. Passwords are stored in the form util.MD5Encrypt produces with SystemKeys, and
 * sysWeb.SystemKeys is pageWeb.SystemKeys. getUserId and IsPwd are still given plain text.
 */
using System;
using System.Data;
using studyBLL;
using studyBLL.command;
using Xunit;

namespace tests
{
    /// <summary>
    /// The business jobs through studyBLL, studyDAL and PostgreSQL.
    /// </summary>
    public class BllTests
    {
        [Fact]
        public void UsersRegisterSignInAndUpdate()
        {
            int cId = Data.Company(10);
            string name = Data.Name("reg");
            // stored is the Base64 DES form, not the plain text. Because getUserId is later given
            // "secret", it must apply the same key before it compares.
            string stored = util.MD5Encrypt("secret", pageWeb.SystemKeys);
            // SelectcName is false before Insert and true after, so it reports whether an account
            // name is already taken.
            Assert.False(z_userinfo.SelectcName(name));
            Assert.True(z_userinfo.Insert(1, name, stored, "张三", "男", "2001-02-03", "555", "", cId, 7, "部门", "2026-03-04 05:06:07"));
            Assert.True(z_userinfo.SelectcName(name));
            // getUserId returns the id as a string, and "" for a wrong password (next line).
            // int.Parse therefore also checks that sign-in succeeded.
            int uId = int.Parse(z_userinfo.getUserId(name, "secret"));
            Assert.Equal("", z_userinfo.getUserId(name, "wrong"));

            // Three updateUserInfo overloads change different columns: the basic profile; the
            // profile plus department id and name; and the detail fields from email through phone,
            // where the last argument "666" is the phone. Each must report one row.
            Assert.Equal(1, z_userinfo.updateUserInfo(uId, "李四", "女", "2001-01-01"));
            Assert.Equal(1, z_userinfo.updateUserInfo(uId, "李四", "女", "2001-01-01", 8, "新部门"));
            Assert.Equal(1, z_userinfo.updateUserInfo(uId, "a@b.c", "addr", "loc", "school", "qq", "hobby", "motto", "assess", "666"));
            Assert.Equal(1, z_userinfo.setUserMood(uId, "happy"));
            Assert.Equal(1, z_userinfo.setLoginTime(uId, "2026-05-06 07:08:09"));
            Assert.Equal(1, z_userinfo.updateUserImg(uId, "max.jpg", "min.jpg"));
            // The row is read straight from studyDAL, past the business layer, to confirm that
            // every update above was stored. sId is compared through ToString, so the check holds
            // for whatever numeric type the column returns.
            DataRow row = studyDAL.z_userinfo.getUserInfoByUid(uId).Tables[0].Rows[0];
            Assert.Equal(new object[] { "李四", "8", "新部门", "a@b.c", "666", "happy", "min.jpg" },
                new object[] { row["uRealName"], row["sId"].ToString(), row["sName"], row["udEmail"], row["uPhone"], row["uMood"], row["uImgMin"] });
            // The login time string is stored as a timestamp and comes back as a DateTime with the
            // same fields.
            Assert.Equal(new DateTime(2026, 5, 6, 7, 8, 9), row["uLoginTime"]);

            // updatePwd takes plain text: getUserId accepts "new" right after, so the business
            // layer encrypts the value itself.
            Assert.Equal(1, z_userinfo.updatePwd(uId, "new"));
            Assert.Equal(uId.ToString(), z_userinfo.getUserId(name, "new"));
            // These overloads take the already-encrypted stored value, which puts the password
            // back to "secret", as the last assertion confirms.
            Assert.Equal(1, z_userinfo.updateUserInfo(name, stored, "王五", "男", "2000-01-01", "1", uId));
            Assert.Equal(1, z_userinfo.updateUserInfo(name, stored, "王五", "男", "2000-01-01", "1", uId, 9, "九"));
            Assert.True(z_userinfo.UpdateRec(name, stored, "赵六", "男", "2000-01-01", "2", "e@f.g", "road", uId, "2026-01-01 00:00:00"));
            row = z_userinfo.GetRec(uId).Rows[0];
            // sId 9 comes from the overload two calls earlier; UpdateRec has no department
            // argument and leaves it as it was.
            Assert.Equal(new object[] { "赵六", "9", "e@f.g", "road" }, new object[] { row["uRealName"], row["sId"].ToString(), row["uEmail"], row["uAddress"] });
            Assert.Equal(uId.ToString(), z_userinfo.getUserId(name, "secret"));
        }

        [Fact]
        public void UsersListedImportedAndDeleted()
        {
            int cId = Data.Company(10);
            // The first argument is the role id: GetAllTeaRec(cId, 2) finds this user below, and
            // the role-1 users count as students.
            int teacher = Data.User(2, cId, "老师");
            int first = Data.User(1, cId);
            Assert.True(z_userinfo.Insert(1, Data.Name("short"), "x", "短", "男", "2000-01-01", "1", "", cId, "2026-01-01 00:00:00"));
            DataTable import = new DataTable();
            foreach (string column in new[] { "uName", "uPwd", "uRealName", "uSex", "uAge", "uPhone" }) import.Columns.Add(column);
            string fresh = Data.Name("imp");
            import.Rows.Add(fresh, "p", "导入", "男", "2000-01-01", "1");
            import.Rows.Add(Data.Account(first), "p", "重名", "男", "2000-01-01", "1");
            // importStudent adds the new name and returns the account name that already existed.
            // The next line shows the new name was still imported.
            Assert.Equal(Data.Account(first), z_userinfo.importStudent(cId, import, "2026-02-02 00:00:00"));
            Assert.True(z_userinfo.SelectcName(fresh));

            int rows = 0;
            // Arguments are page size 2, the row count by ref, page index 1 counted from 0,
            // company, role 1 and an extra filter. The three students (first, the short insert and
            // the import) make rows 3, and the single row on page 1 is first, the earliest
            // created.
            DataTable page = z_userinfo.GetAllRegisterUser(2, ref rows, 1, cId, 1, "");
            Assert.Equal(3, rows);
            Assert.Single(page.Rows);
            Assert.Equal(first, page.Rows[0]["uId"]);
            // This filter is SQL text appended after the query's own condition, so it starts with
            // "and".
            Assert.Equal(1, z_userinfo.GetAllRegisterUser(10, ref rows, 0, cId, 1, "and uRealName = '导入'").Rows.Count);
            Assert.Equal(teacher, z_userinfo.GetAllTeaRec(cId, 2).Rows[0]["uId"]);
            // Four users: teacher, first, the short insert and the import. The count shows the
            // duplicate row was not added as a fifth user.
            Assert.Equal(4, z_userinfo.getAllUser(cId, "").Rows.Count);
            // getAllUser's filter has no leading "and", unlike the one given to
            // GetAllRegisterUser.
            Assert.Equal(1, z_userinfo.getAllUser(cId, "rId = 2").Rows.Count);

            Assert.Equal(1, z_userinfo.DeleteRec(first));
            Assert.Equal(0, z_userinfo.GetRec(first).Rows.Count);
        }

        [Fact]
        public void StudentLimitRefusesOnceReached()
        {
            // Company 2 admits two students. checkRegisterCount(cId, 1) stays 1 with the teacher
            // and one student, and turns 0 once a second role-1 user exists, so the role-2 user is
            // not counted.
            int cId = Data.Company(2);
            Data.User(2, cId);
            Assert.Equal(1, z_userinfo.checkRegisterCount(cId, 1));
            Data.User(1, cId);
            Assert.Equal(1, z_userinfo.checkRegisterCount(cId, 1));
            Data.User(1, cId);
            Assert.Equal(0, z_userinfo.checkRegisterCount(cId, 1));
        }

        [Fact]
        public void Votes()
        {
            int cId = Data.Company(1);
            // addVote returns the new vote id, which the options added next belong to.
            int vId = z_Vote.addVote("午餐", "2026-01-01 00:00:00", "2026-02-01 00:00:00", 1, 0, 5, cId, "选一个");
            int rice = z_Vote.addSub_Vote("米饭", vId);
            int noodles = z_Vote.addSub_Vote("面条", vId);
            Assert.Equal("午餐", z_Vote.getVoteById(cId, vId).Tables[0].Rows[0]["vTitle"]);
            // getVoteById also matches the company, so another company's id finds nothing.
            Assert.Equal(0, z_Vote.getVoteById(cId + 1, vId).Tables[0].Rows.Count);
            Assert.Equal(0, z_Vote.getMyVote_User(vId, 9));
            // The chosen option ids are passed as strings. Voting for noodles makes its svCount 1
            // while rice stays 0, and the options come back in the order they were added.
            Assert.Equal(1, z_Vote.addVote_User(vId, 9, new[] { noodles.ToString() }));
            Assert.Equal(1, z_Vote.getMyVote_User(vId, 9));
            DataTable options = z_Vote.getSub_Vote(vId).Tables[0];
            Assert.Equal(new object[] { rice, 0, noodles, 1 }, new object[] { options.Rows[0]["svId"], options.Rows[0]["svCount"], options.Rows[1]["svId"], options.Rows[1]["svCount"] });
            int rows = 0;
            z_Vote.addVote("晚餐", "2026-01-01 00:00:00", "2026-02-01 00:00:00", 1, 0, 5, cId, "");
            // Page size and page index are both 1. With two votes in the company, 午餐 (the first
            // one added) is the second row, so the later vote comes first.
            Assert.Equal("午餐", z_Vote.getVote(1, 1, ref rows, cId, "").Rows[0]["vTitle"]);
            Assert.Equal(2, rows);
            Assert.Equal(1, z_Vote.deleVoteById(cId, vId));
            // Deleting the vote also removes its options.
            Assert.Equal(0, z_Vote.getSub_Vote(vId).Tables[0].Rows.Count);
        }

        [Fact]
        public void Notices()
        {
            int cId = Data.Company(1);
            int nId = z_notify.Insert(cId, "通知", "内容", "2026-01-01 09:00:00", 3, "管理员");
            Assert.True(z_notify.UpdateData("新通知", "新内容", nId));
            Assert.Equal("新内容", z_notify.GetUpdateData(nId).Rows[0]["nContent"]);
            Assert.Equal("新通知", z_notify.getNotifyById(nId).Tables[0].Rows[0]["nTitle"]);
            int rows = 0;
            // The filter is SQL text. Page size comes first, then the count by ref and the page
            // index, with the company last.
            Assert.Single(z_notify.GetAllNotifys(10, ref rows, 0, "nTitle like '新%'", cId).Rows);
            Assert.Equal(1, rows);
            Assert.True(z_notify.DeleteRec(nId));
            // DeleteRec returns false when no row was removed, so deleting the same id a second
            // time fails.
            Assert.False(z_notify.DeleteRec(nId));
        }

        [Fact]
        public void TrainingPlans()
        {
            int cId = Data.Company(1);
            int pId = z_plan.addPlan("计划", 1, "内容", 3, "管理员", cId, "目标", 10, 100, "2026-06", 4, "讲师");
            Assert.Equal(1, z_plan.updatePlan(pId, cId, "新计划", 2, "新内容", "新目标", 20, 200, "2026-07", 5, "新讲师"));
            // updatePlan matches on both plan and company, so another company's id changes 0 rows.
            Assert.Equal(0, z_plan.updatePlan(pId, cId + 1, "别人的", 2, "", "", 0, 0, "", 0, ""));
            // markPaln records the review: reviewer name, comment and status 1, which getPlanById
            // shows next.
            Assert.Equal(1, z_plan.markPaln(pId, cId, 6, "审核人", "同意", 1));
            DataRow row = z_plan.getPlanById(pId, cId, "").Rows[0];
            Assert.Equal(new object[] { "新计划", 200, "审核人", 1 }, new object[] { row["pName"], row["pCost"], row["pExam_uReal"], row["pStatus"] });
            // With the status now 1, the filter pStatus = 0 leaves no row.
            Assert.Empty(z_plan.getPlanById(pId, cId, "pStatus = 0").Rows);
            int rows = 0;
            // Here the page index comes before the page size, the reverse of GetAllRegisterUser.
            Assert.Single(z_plan.getPlanAll(0, 10, ref rows, cId, "").Rows);
            Assert.Equal(1, z_plan.delePlan(pId, cId));
            Assert.Empty(z_plan.getPlanAll(0, 10, ref rows, cId, "").Rows);
        }

        [Fact]
        public void TrainingRequirements()
        {
            int cId = Data.Company(1);
            int rId = z_require.addRequire("需求", "内容", 2, "学员", cId);
            Assert.Equal(1, z_require.updateRequire("新需求", "新内容", rId, cId));
            // This overload records the review; its status 1 and comment 可以 are read back below,
            // while the other overload changes only name and content.
            Assert.Equal(1, z_require.updateRequire(1, 3, "管理员", "可以", rId, cId));
            DataRow row = z_require.getRequire(rId, cId).Rows[0];
            Assert.Equal(new object[] { "新需求", 1, "可以" }, new object[] { row["rName"], row["rStutas"], row["rExam_Comment"] });
            int rows = 0;
            Assert.Single(z_require.getRequire(0, 10, ref rows, cId, "rStutas = 1").Rows);
            Assert.Equal(1, z_require.deleRequireById(rId, cId));
            Assert.Empty(z_require.getRequire(rId, cId).Rows);
        }

        [Fact]
        public void Departments()
        {
            int cId = Data.Company(1);
            int sId = z_section.addSection(cId, "研发部");
            z_section.addSection(cId, "市场部");
            Assert.Equal(1, z_section.updateSection(sId, cId, "技术部"));
            // The unpaged list gives 技术部 (the renamed first department) as row 0. The paged call
            // with size 1 and index 1 gives 市场部, so both use the same order.
            Assert.Equal("技术部", z_section.getSection(cId, "").Rows[0]["sName"]);
            int rows = 0;
            Assert.Equal("市场部", z_section.getSection(1, 1, ref rows, cId, "").Rows[0]["sName"]);
            Assert.Equal(2, rows);
            // deleteSection also matches the company, so a wrong company deletes nothing.
            Assert.Equal(0, z_section.deleteSection(sId, cId + 1));
            Assert.Equal(1, z_section.deleteSection(sId, cId));
            Assert.Single(z_section.getSection(cId, "").Rows);
        }

        [Fact]
        public void SharedFiles()
        {
            int cId = Data.Company(1);
            int sId = z_share.addShare("手册", "/files/manual.pdf", cId, "1MB", "2026-01-01 00:00:00");
            // getUrl gives back, within the company, the path stored for the id that addShare
            // returned.
            Assert.Equal("/files/manual.pdf", z_share.getUrl(cId, sId));
            // One updateCount call brings sCount to 1, so it started at 0 and rises by one per
            // call.
            Assert.Equal(1, z_share.updateCount(cId, sId));
            int rows = 0;
            Assert.Equal(1, z_share.getShare(0, 10, ref rows, cId, "").Rows[0]["sCount"]);
            Assert.Equal(1, z_share.deleShareById(cId, sId));
            Assert.Empty(z_share.getShare(0, 10, ref rows, cId, "").Rows);
        }

        [Fact]
        public void StudentsAndTeachers()
        {
            int cId = Data.Company(5);
            int teacher = Data.User(2, cId, "老师");
            int student = Data.User(1, cId, "学生");
            // IsSameRec turns true once the student has a teacher link, and false again after
            // DeleteRec removes that link by student id.
            Assert.False(z_student_teacher.IsSameRec(student));
            Assert.True(z_student_teacher.Add(student, "学生", teacher, "老师"));
            Assert.True(z_student_teacher.IsSameRec(student));
            Assert.Equal(student, z_student_teacher.GetAllStu(teacher).Rows[0]["stuUid"]);
            int rows = 0;
            // getMyStudent and getMyTeacher read the same link from each side. rows holds the
            // total of the last call, which is one.
            Assert.Equal(student, z_student_teacher.getMyStudent(teacher, 0, 10, ref rows).Tables[0].Rows[0]["uId"]);
            Assert.Equal(teacher, z_student_teacher.getMyTeacher(student, 0, 10, ref rows).Tables[0].Rows[0]["uId"]);
            Assert.Equal(1, rows);
            Assert.True(z_student_teacher.DeleteRec(student));
            Assert.False(z_student_teacher.IsSameRec(student));
        }

        [Fact]
        public void StudyRecords()
        {
            int cId = Data.Company(5);
            int student = Data.User(1, cId, "学生");
            int srId = z_studyRecord.add_Record(11, "课程", 1, student, "学生", 1, cId);
            int rows = 0;
            Assert.Equal("课程", z_studyRecord.getStudyRecode(0, 10, ref rows, cId, "").Rows[0]["cName"]);
            // The records come back with user columns, so filtering on uId gives the student's
            // account name.
            Assert.Equal(Data.Account(student), z_studyRecord.getStudy_UserInfo(0, 10, ref rows, cId, "uId = " + student).Rows[0]["uName"]);
            Assert.Equal(1, z_studyRecord.deleRecord(srId, cId));
            Assert.Empty(z_studyRecord.getStudyRecode(0, 10, ref rows, cId, "").Rows);
        }

        [Fact]
        public void SystemAdministrators()
        {
            string name = Data.Name("admin");
            // IsRegisterAdmin returns 1 when the name exists and 0 when it does not.
            Assert.Equal(0, z_sysadmin.IsRegisterAdmin(name));
            // The administrator password is stored encrypted with sysWeb.SystemKeys, while IsPwd
            // is given plain text.
            Assert.True(z_sysadmin.Inster(name, util.MD5Encrypt("first", sysWeb.SystemKeys), "管理员", 1, "", "", ""));
            Assert.Equal(1, z_sysadmin.IsRegisterAdmin(name));
            Assert.True(z_sysadmin.IsPwd(name, "first"));
            Assert.False(z_sysadmin.IsPwd(name, "wrong"));
            // An unknown name gives false, not an exception.
            Assert.False(z_sysadmin.IsPwd(Data.Name("nobody"), "first"));
            // UpdatePwd for administrators takes the already-encrypted value, unlike updatePwd for
            // users.
            Assert.True(z_sysadmin.UpdatePwd(name, util.MD5Encrypt("second", sysWeb.SystemKeys)));
            Assert.True(z_sysadmin.IsPwd(name, "second"));
        }

        [Fact]
        public void RoleMenus()
        {
            // Menus and roles come from rows already in the database. The test needs at least two
            // menus and exactly three roles there, and it uses role 3 directly.
            DataTable menus = z_Role.getRolesMenus();
            Assert.True(menus.Rows.Count >= 2);
            Assert.Equal(3, z_Role.getRoles().Rows.Count);
            int role = 3;
            // The result is not checked: this only clears any links role 3 already has.
            z_Role.DeleteZMCData(role);
            Assert.False(z_Role.IsFirstDataSet(role));
            // Links the second menu row's mmId and mId to role 3. IsFirstDataSet turns true once
            // the role has any link.
            Assert.True(z_Role.InsertZMC((int)menus.Rows[1]["mmId"], (int)menus.Rows[1]["mId"], role));
            Assert.True(z_Role.IsFirstDataSet(role));
            Assert.Equal(menus.Rows[1]["mId"], z_Role.getMenuList(role).Tables[0].Rows[0]["mId"]);
            Assert.True(z_Role.DeleteZMCData(role));
            Assert.False(z_Role.IsFirstDataSet(role));
        }
    }
}
