/*
 * Drives the running site over HTTP through Site, one test per page flow: administrator and user
 * sign-in, role settings, student registration, folder creation, message boxes, friend
 * invitations, teacher assignment, friend search and friend groups. Each test makes its own
 * companies, users and rows through Data, the studyBLL classes and DbHelper, then checks both the
 * returned HTML or redirect and the rows left in the database. A Site keeps its cookies, so one
 * signed-in Site serves all later requests of its test. Tests share one database and run one at a
 * time under the assembly setting in Data.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using studyBLL;
using DbHelper = studyDAL.DbHelper;
using studyWeb.SysCode;
using Xunit;

namespace tests
{
    /// <summary>
    /// The pages of the started site over HTTP, as a browser uses them.
    /// </summary>
    public class SiteTests
    {
        /// <summary>
        /// Resolves a redirect target against the page that sent it, as a browser would. For
        /// example, page "/studyWeb/SysAdmin/Default.aspx" with target "x.aspx" gives
        /// "/studyWeb/SysAdmin/x.aspx", so relative Location headers compare with absolute paths.
        /// </summary>
        static string Resolved(string page, string target)
        {
            return new Uri(new Uri(Site.Root + page), target).PathAndQuery;
        }

        [Fact]
        public void AdministratorSignsInAndMainShowsTitle()
        {
            Site site = new Site();
            // Without a session, the administrator default page must redirect, and its target
            // becomes the sign-in path used for the rest of the test.
            string signIn = Site.Location(site.Get("/studyWeb/SysAdmin/Default.aspx"));
            Assert.Equal(Resolved("/studyWeb/SysAdmin/Default.aspx", Base.code("TABvAGcAaQBuAC4AYQBzAHAAeAA=")), signIn);
            // A second administrator page must send an anonymous browser to the same sign-in path.
            Assert.Equal(signIn, Site.Location(site.Get("/SysAdmin/main.aspx")));
            site.Open(signIn);
            site.PostBack(signIn, "sName", "admin", "sPwd", "wrong", "submit", "登录");
            Assert.Contains("用户名或密码错误", site.Html);
            // The right password redirects to main.aspx, and the cookie set by this response is
            // what lets the next Open succeed.
            Assert.Equal("/SysAdmin/main.aspx", Site.Location(site.PostBack(signIn, "sName", "admin", "sPwd", "admin123", "submit", "登录")));
            Assert.Matches("<title>\\s*" + studyBLL.command.sysWeb.systeTitle + "\\s*</title>", site.Open("/SysAdmin/main.aspx"));
        }

        [Fact]
        public void UserSignInRefusesWrongPasswordThenReturnsToPageAsked()
        {
            Site site = new Site();
            // The page asked for travels in the url query, and a successful sign-in must return
            // there.
            string signIn = Site.Location(site.Get("/Friend/Seek.aspx"));
            Assert.Equal("/signIn.aspx?url=/Friend/Seek.aspx", signIn);
            site.Open(signIn);
            site.PostBack(signIn, "uName", "student", "uPwd", "wrong", "submit", "登录");
            Assert.Contains("用户名或密码错误", site.Html);
            // Relies on an account named "student" with this password already existing in the
            // database.
            Assert.Equal("/Friend/Seek.aspx", Site.Location(site.PostBack(signIn, "uName", "student", "uPwd", "123456", "submit", "登录")));
        }

        /// <summary>
        /// Signs in without checking the result, so a failed sign-in only shows up when a caller's
        /// later request fails.
        /// </summary>
        static Site Administrator()
        {
            Site site = new Site();
            string signIn = "/studyWeb/SysAdmin/" + Base.code("TABvAGcAaQBuAC4AYQBzAHAAeAA=");
            site.Open(signIn);
            site.PostBack(signIn, "sName", "admin", "sPwd", "admin123", "submit", "登录");
            return site;
        }

        [Fact]
        public void RoleSettingsListMenusAnswerSavedTicksAndSaveNewSet()
        {
            Site site = Administrator();
            string[] titles = { "学生权限设定", Base.code("AYAIXkNnUJa+i5pb"), Base.code("oXsGdFhUQ2dQlr6Lmls=") };
            // Each role id from 1 to 3 must show its own title and offer at least the ticks '1|1'
            // and '2|4'.
            for (int role = 1; role <= 3; role++)
            {
                string page = "/SysAdmin/aRoleSet.aspx?" + Base.code("cgBpAGQA") + "=" + role;
                string select = page + "&" + Base.code("dQBwAGQAYQB0AGUAVAB5AHAAZQA=") + "=" + Base.code("cwBlAGwAZQBjAHQA");
                string html = site.Open(page);
                Assert.Contains(titles[role - 1], html);
                Assert.Contains("value='1|1'", html);
                Assert.Contains("value='2|4'", html);
                // Each set is saved and then read back through the select request, which answers
                // with a trailing comma: "1|1,2|4" reads as "1|1,2|4,".
                foreach (string set in new[] { "1|1,2|4", "1|2" })
                {
                    // Reopening the page refreshes the hidden fields that PostBack copies from the
                    // last Html.
                    site.Open(page);
                    Assert.StartsWith("True", site.PostBack(page, Base.code("YwBoAGUAYwBrAFYAYQBsAA=="), set).Content.ReadAsStringAsync().Result);
                    Assert.Equal(set + ",", site.Open(select));
                }
                // A post without a role id must change no role, so the role keeps "1|2", the last
                // set saved in the loop.
                site.Open("/SysAdmin/aRoleSet.aspx");
                site.PostBack("/SysAdmin/aRoleSet.aspx", Base.code("YwBoAGUAYwBrAFYAYQBsAA=="), "1|1");
                Assert.Equal("1|2,", site.Open(select));
            }
        }

        [Fact]
        public void CompanyAdministratorRegistersStudentsUpToLimitAndEditsOne()
        {
            // A company that allows one student, with one section, and a role-3 user of that
            // company who registers students.
            int cId = Data.Company(1);
            string sId = z_section.addSection(cId, "一部").ToString();
            Site site = Site.User(Data.User(3, cId));
            string page = "/SysAdmin/aStudentRegister.aspx";
            string name = Data.Name("stu");
            site.Open(page);
            site.PostBack(page, "uName", name, "stuPwd", "pw1", "stuPwdOk", "pw1", "DropDownList1", sId, "stuRealName", "新学生", "sex", "woman", "stuAge", "2001-01-01", "stuPhone", "1", "sumit", "确定");
            // A non-empty bgMsgs shows the page reported the save, and the next line proves the
            // account exists by signing it in with its password.
            Assert.NotEqual("", site.Value("bgMsgs"));
            int uId = int.Parse(z_userinfo.getUserId(name, "pw1"));

            // A second registration exceeds the limit of one, so the page shows the limit message
            // and creates no account.
            string refused = Data.Name("stu");
            site.Open(page);
            site.PostBack(page, "uName", refused, "stuPwd", "pw1", "stuPwdOk", "pw1", "DropDownList1", sId, "stuRealName", "多一个", "sex", "man", "stuAge", "2001-01-01", "stuPhone", "1", "sumit", "确定");
            Assert.Contains("注册学生的人数已达到上限，请联系运营商。", site.Html);
            Assert.False(z_userinfo.SelectcName(refused));

            // Opening with the user id turns the page into an edit form filled from that user's
            // row.
            string edit = page + "?" + Base.code("dQBpAGQA") + "=" + uId;
            site.Open(edit);
            Assert.Equal("新学生", site.Value("stuRealName"));
            // The view state is base64, and its decoded text must not hold the password.
            Assert.DoesNotContain("pw1", Encoding.UTF8.GetString(Convert.FromBase64String(site.Value("__VIEWSTATE"))));
            site.PostBack(edit, "stuPwd", "pw2", "stuPwdOk", "pw2", "DropDownList1", sId, "stuRealName", "改名", "sex", "man", "stuAge", "2002-02-02", "stuPhone", "2", "sumit", "确定");
            DataRow row = z_userinfo.GetRec(uId).Rows[0];
            Assert.Equal(new object[] { name, "改名", "2002-02-02", "2" }, new object[] { row["uName"], row["uRealName"], row["uAge"], row["uPhone"] });
            // Blank password fields must keep the old password: the user is still found with "pw2"
            // after this post.
            site.PostBack(edit, "stuPwd", "", "stuPwdOk", "", "DropDownList1", sId, "stuRealName", "改名", "sex", "man", "stuAge", "2002-02-02", "stuPhone", "3", "sumit", "确定");
            Assert.Equal(uId.ToString(), z_userinfo.getUserId(name, "pw2"));
        }

        [Fact]
        public void StudentRegisterSendsCompanyWithoutDepartmentAndOtherRolesAway()
        {
            string page = "/SysAdmin/aStudentRegister.aspx";
            // A role-3 user whose company has no section is redirected, and so is a role-1 user in
            // company 1, each to its own target.
            Site noDepartment = Site.User(Data.User(3, Data.Company(5)));
            Assert.Equal(Resolved(page, Base.code("LwBEAGUAcABhAHIAdABtAGUAbgB0AC8AYQBkAGQAUwBlAGMAdABpAG8AbgAuAGEAcwBwAHgA")), Site.Location(noDepartment.Get(page)));
            Site student = Site.User(Data.User(1, 1));
            Assert.Equal(Resolved(page, Base.code("LgAuAC8ASQBuAGkAdABpAGEAbAAvAG0AeQBIAG8AbQBlAC4AYQBzAHAAeAA=")), Site.Location(student.Get(page)));
            // The form is rendered for a company administrator, but posted with a student's
            // cookies, and the test expects no account to come of it.
            student = Site.User(Data.User(1, Data.Company(5)));
            student.Html = Site.User(Data.User(3, 1)).Open(page);
            string name = Data.Name("stu");
            student.PostBack(page, "uName", name, "stuPwd", "pw", "stuPwdOk", "pw", "stuRealName", "新学生", "sex", "man", "stuAge", "2001-01-01", "stuPhone", "1", "sumit", "确定");
            Assert.False(z_userinfo.SelectcName(name));
        }

        [Fact]
        public void SystemRegistrationOpens()
        {
            // Opens without any sign-in.
            Assert.Contains("form1", new Site().Open("/SysAdmin/aSysRegis.aspx"));
        }

        [Fact]
        public void CreateDirReportsMissingFoldersAndCreatesThemInTheSite()
        {
            // The first folder name holds '&', so it must be escaped in the query and HTML-encoded
            // in the answer. The third path lies outside the web root.
            string first = Site.WebRoot + Data.Name("rar&"), second = Site.WebRoot + Data.Name("doc"), outside = Path.GetTempPath() + Data.Name("doc");
            string page = "/SysAdmin/isCreateDir.aspx?" + Base.code("dAB5AHAAZQA=") + "=";
            string check = page + Base.code("YwByAGUAYQB0AGUARABpAHIA") + "&" + Base.code("ZgBpAGwAZQBSAGEAcgBQAGEAdABoAA==") + "=" + Uri.EscapeDataString(first) + "&" + Base.code("ZgBpAGwAZQBEAG8AYwBQAGEAdABoAA==") + "=" + second;
            Func<string, string, string> create = (rar, doc) => page + Base.code("YwByAGUAYQB0AGUA") + "&" + Base.code("cgBhAHIAUABhAHQAaAA=") + "=" + Uri.EscapeDataString(rar) + "&" + Base.code("ZABvAGMAUABhAHQAaAA=") + "=" + doc;
            Site site = new Site();
            // The check answers with a Base.code prefix, then each missing folder, the first
            // HTML-encoded.
            Assert.Matches("^" + Regex.Escape(Base.code("MQB8AA==") + WebUtility.HtmlEncode(first)) + ".*" + Regex.Escape(second), site.Open(check));
            // Once the first folder exists, only the second is reported missing.
            Directory.CreateDirectory(first);
            Assert.DoesNotContain(WebUtility.HtmlEncode(first), site.Open(check));
            Assert.Contains(second, site.Html);
            site.Open(create(first, second));
            // A create request for paths outside the web root must not make them.
            site.Open(create(outside, outside));
            Assert.False(Directory.Exists(outside));
            Assert.True(Directory.Exists(second));
            Assert.DoesNotContain(second, site.Open(check));
            // Removes the folders this test made in the site's web root.
            Directory.Delete(first);
            Directory.Delete(second);
        }

        /// <summary>Twelve messages between a new user and another; the user's box lists ten, pages to the other two and deletes one.</summary>
        static void MessageBoxListsPagesAndDeletes(string box, bool sent)
        {
            int cId = Data.Company(5);
            int me = Data.User(1, cId, "我");
            int other = Data.User(2, cId, "对方");
            int oldest = 0;
            // Messages are titled 0 to 11, and the id of message 0 is kept for the delete step.
            for (int i = 0; i < 12; i++)
            {
                int mId = DbHelper.Count("insert into z_message (mSendUid, mRecUid, mTitle, mContent) values (@p0, @p1, @p2, @p3) returning mId",
                    sent ? me : other, sent ? other : me, "第" + i + "条", "内容");
                if (i == 0) oldest = mId;
            }
            Site site = Site.User(me);
            // The first page shows the ten newest messages, 2 to 11, so 11 is listed and 1 is not.
            string html = site.Open("/Message/" + box);
            Assert.Contains("第11条", html);
            Assert.Contains("对方", html);
            Assert.DoesNotContain("第1条", html);
            // Takes the link of the second page, the one whose Base.code parameter is 1.
            string next = Regex.Match(html, "href='([^']*\\?" + Base.code("cABhAGcAZQA=") + "=1)'").Groups[1].Value;
            // The second page holds only messages 0 and 1.
            html = site.Open("/Message/" + next);
            Assert.Contains("第1条", html);
            Assert.DoesNotContain("第2条", html);
            string delete = "?" + Base.code("bQBJAGQA") + "=" + oldest;
            Assert.Contains("href='" + delete + "'", html);
            // Sends the delete query to the box page without its paging query.
            site.Open("/Message/" + next.Split('?')[0] + delete);
            Assert.NotEqual("", site.Value("bgMsgs"));
            Assert.DoesNotContain("第0条", site.Open("/Message/" + next));
            // A message between the other user and itself; asking to delete it from my session
            // must leave both its delete flags at zero.
            int others = DbHelper.Count("insert into z_message (mSendUid, mRecUid) values (@p0, @p0) returning mId", other);
            site.Open("/Message/" + next.Split('?')[0] + "?" + Base.code("bQBJAGQA") + "=" + others);
            Assert.Equal(0, DbHelper.Count("select mRecDel + mSendDel from z_message where mId = @p0", others));
        }

        [Fact]
        public void InboxListsPagesAndDeletes()
        {
            // Messages sent to me.
            MessageBoxListsPagesAndDeletes("Default.aspx", false);
        }

        [Fact]
        public void SentBoxListsPagesAndDeletes()
        {
            // Messages sent by me.
            MessageBoxListsPagesAndDeletes(Base.code("bQBTAGUAbgBkAEIAbwB4AC4AYQBzAHAAeAA="), true);
        }

        [Fact]
        public void FriendInvitationsOrNoneMessage()
        {
            int cId = Data.Company(5);
            int me = Data.User(1, cId);
            int friend = Data.User(2, cId, "邀请人");
            Site site = Site.User(me);
            // With no invitations the page shows a fixed Base.code block.
            Assert.Contains(Base.code("PABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgAXwBtAHIAJwAgAGkAZAA9ACcAbQBlAHMAcwBhAGcAZQA0ADcAMAA3ADYAMAAyADgAMAAnAD4APABkAGkAdgAgAGMAbABhAHMAcwA9ACcAZAB4AHgANAAnAD4AgmbgZfeLQmw8AC8AZABpAHYAPgA8AC8AZABpAHYAPgA="), site.Open("/Message/mFellowView.aspx"));
            // A name with a quote and a space, written directly to the row, tests how the page
            // encodes names.
            string name = Data.Name("o' ");
            DbHelper.Execute("update z_userinfo set uName = @p1 where uId = @p0", friend, name);
            DbHelper.Execute("insert into z_invite (uId, iUid, uContent) values (@p0, @p1, @p2)", friend, me, "加个好友 1<2");
            string html = site.Open("/Message/mFellowView.aspx");
            Assert.Contains("加个好友 1&lt;2", html);
            Assert.Contains(WebUtility.HtmlEncode(name), html);
            Assert.DoesNotContain(name, html);
            Assert.DoesNotContain("\\u0027 ", html);
        }

        [Fact]
        public void AssignTeacherTicksCurrentOneAndReplacesIt()
        {
            int cId = Data.Company(5);
            int first = Data.User(2, cId, "甲老师");
            int second = Data.User(2, cId, "乙老师");
            int student = Data.User(1, cId, "学生");
            // The student starts assigned to the first teacher.
            z_student_teacher.Add(student, "学生", first, "甲老师");
            Site site = Site.User(Data.User(3, cId));
            string page = "/keep/showAllTeacher.aspx?";
            // The student name in the query carries a quote, and it must come back as &#39; inside
            // the tick values.
            string html = site.Open(page + Base.code("dQBpAGQA") + "=" + student + "&" + Base.code("dQBSAE4AYQBtAGUA") + "=学'生&" + Base.code("dQB0AEkAZAA=") + "=" + first);
            // Only the current teacher's row is ticked, while the second teacher is still listed
            // with its name.
            Assert.Matches("<input [^>]*checked[^>]*value='" + student + "\\|学&#39;生\\|" + first + "\\|", html);
            Assert.DoesNotMatch("<input [^>]*checked[^>]*value='" + student + "\\|学&#39;生\\|" + second + "\\|", html);
            Assert.Contains("|" + second + "|乙老师'", html);
            // The add request reassigns the student to the second teacher and answers with text
            // starting "True".
            site.Open(page + Base.code("dAB5AHAAZQA=") + "=" + Base.code("YQBkAGQA") + "&" + Base.code("cwB0AHUAVQBpAGQA") + "=" + student + "&" + Base.code("cwB0AHUATgBhAG0AZQA=")
                + "=学生&" + Base.code("dABVAGkAZAA=") + "=" + second + "&" + Base.code("dABOAGEAbQBlAA==") + "=乙老师");
            Assert.StartsWith("True", site.Html);
            // Reassignment replaces the first teacher rather than adding a second one.
            Assert.Empty(z_student_teacher.GetAllStu(first).Rows);
            Assert.Equal(student, z_student_teacher.GetAllStu(second).Rows[0]["stuUid"]);
        }

        [Fact]
        public void SeekFindsByNameAndByAccountAndNothingElse()
        {
            string realName = Data.Name("寻人");
            // A fresh real name, so a search by it finds only this user.
            int uId = Data.User(1, 1, realName);
            string found = Base.code("PABhACAAaAByAGUAZgA9ACcALgAuAC8AVQBzAGUAcgAvAHUATQBhAGkAbgAuAGEAcwBwAHgAPwB1AEkAZAA9AA==") + uId;
            Site site = Site.User(uId);
            // Searches by real name, by account, and by a real name that no user has; only the
            // first two must link to the user's page.
            string[][] searches = { new[] { realName, "" }, new[] { "", Data.Account(uId) }, new[] { "无此人" + realName, "" } };
            foreach (string[] search in searches)
            {
                site.Open("/Friend/Seek.aspx");
                site.PostBack("/Friend/Seek.aspx", "bgName", search[0], "bgAccount", search[1], "Button2", "查找");
                // The expected result follows from the search text: only the "无此人" name must find
                // nothing.
                Assert.Equal(!search[0].StartsWith("无此人"), site.Html.Contains(found));
            }
        }

        [Fact]
        public void FriendGroupsAddRefuseEmptyRenameDeleteOnlyOwn()
        {
            int me = Data.User(1, 1);
            int other = Data.User(1, 1);
            // A group of another user, used to check that this user cannot change or delete it.
            int othersGroup = z_friend.addFriendType(other, "别人的");
            Site site = Site.User(me);
            string page = "/Friend/fType.aspx";
            site.Open(page);
            // An empty group name is refused with a Base.code message and stores no group.
            site.PostBack(page, "strType", "", "Button1", "添加分组");
            Assert.Contains(Base.code("BlLEfg1U8HkNTv2AOk56eg=="), site.Html);
            Assert.Empty(z_friend.getFriendTypeNoPublic(me).Tables[0].Rows);
            site.PostBack(page, "strType", "同事", "Button1", "添加分组");
            // Reads the id of the group just added, which the edit link on the page must carry.
            int group = (int)z_friend.getFriendTypeNoPublic(me).Tables[0].Rows[0]["ftId"];
            Assert.Contains("同事", site.Html);
            Assert.Contains(Base.code("PABhACAAaAByAGUAZgA9ACcAagBhAHYAYQBzAGMAcgBpAHAAdAA6AHMAZQB0AFUAcABkAGEAdABlAHMAKAA=") + "2" + Base.code("LAA=") + group, site.Html);

            // Rename and delete requests, each ending with the group id to act on.
            string rename = page + "?" + Base.code("dAB5AHAAZQA=") + "=" + Base.code("MQA=") + "&" + Base.code("cwB0AHIATgBhAG0AZQA=") + "=朋友&" + Base.code("cwB0AHIASQBkAA==") + "=";
            string delete = page + "?" + Base.code("dAB5AHAAZQA=") + "=0&" + Base.code("cwB0AHIASQBkAA==") + "=";
            Assert.Contains("朋友", site.Open(rename + group));
            // Renaming and deleting the other user's group must leave it named "别人的".
            site.Open(rename + othersGroup);
            site.Open(delete + othersGroup);
            Assert.Equal("别人的", z_friend.getFriendTypeNoPublic(other).Tables[0].Rows[0]["ftName"]);
            // Deleting its own group leaves this user with no groups but the public ones, which
            // getFriendTypeNoPublic leaves out.
            site.Open(delete + group);
            Assert.Empty(z_friend.getFriendTypeNoPublic(me).Tables[0].Rows);
        }
    }
}
