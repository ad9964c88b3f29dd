namespace study.keep
{
    using BAT3Lp9jUUJ1;
    using studyBLL.command;
    using studyBLL;
    using System;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI.HtmlControls;

    public class showAllTeacher : pageWeb
    {
        // Methods
        private StringBuilder BuildTeacherList(int companyId)
        {
            StringBuilder builder = new StringBuilder();
            DataTable allTeaRec = z_userinfo.GetAllTeaRec(companyId, userType);
            string checkedAttr = "";
            for (int i = 0; i < allTeaRec.Rows.Count; i++)
            {
                if (int.Parse(allTeaRec.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBJAGQA")].ToString()) == teacherId)
                {
                    checkedAttr = BAT3Lp9jUUJ1.a.AGcE8stsp4("IABjAGgAZQBjAGsAZQBkAD0AJwBjAGgAZQBjAGsAZQBkACcA");
                }
                else
                {
                    checkedAttr = "";
                }
                builder.Append(string.Concat(new object[] {
                    BAT3Lp9jUUJ1.a.AGcE8stsp4("PABpAG4AcAB1AHQAIAB0AHkAcABlAD0AJwByAGEAZABpAG8AJwA="), checkedAttr, BAT3Lp9jUUJ1.a.AGcE8stsp4("IABuAGEAbQBlAD0AJwB0AGUAYQBjAGgAZQByACcAIAB2AGEAbAB1AGUAPQAnAA=="), studentId, BAT3Lp9jUUJ1.a.AGcE8stsp4("fAA="), HttpUtility.HtmlEncode(studentName), BAT3Lp9jUUJ1.a.AGcE8stsp4("fAA="), allTeaRec.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")], BAT3Lp9jUUJ1.a.AGcE8stsp4("fAA="), HttpUtility.HtmlEncode(allTeaRec.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()), BAT3Lp9jUUJ1.a.AGcE8stsp4("JwAvAD4AIAA="), HttpUtility.HtmlEncode(allTeaRec.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()), BAT3Lp9jUUJ1.a.AGcE8stsp4("PABiAHIALwA+AA==")
                }));
            }
            return builder;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(base.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")]) && !string.IsNullOrEmpty(base.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBSAE4AYQBtAGUA")]))
            {
                string studentIdText = base.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")];
                if (Regex.IsMatch(studentIdText, BAT3Lp9jUUJ1.a.AGcE8stsp4("XABkACsA")))
                {
                    studentId = int.Parse(studentIdText);
                }
                studentName = base.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBSAE4AYQBtAGUA")];
            }
            if (!string.IsNullOrEmpty(base.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQB0AEkAZAA=")]))
            {
                string teacherIdText = base.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQB0AEkAZAA=")];
                if (Regex.IsMatch(teacherIdText, BAT3Lp9jUUJ1.a.AGcE8stsp4("XABkACsA")))
                {
                    teacherId = int.Parse(teacherIdText);
                }
            }
            builder = this.BuildTeacherList(UserCompanyId);
            if (!string.IsNullOrEmpty(base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("dAB5AHAAZQA=")]) && (base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("dAB5AHAAZQA=")] == BAT3Lp9jUUJ1.a.AGcE8stsp4("YQBkAGQA")) && !string.IsNullOrEmpty(base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("cwB0AHUAVQBpAGQA")]) && !string.IsNullOrEmpty(base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("cwB0AHUATgBhAG0AZQA=")]) && !string.IsNullOrEmpty(base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("dABVAGkAZAA=")]) && !string.IsNullOrEmpty(base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("dABOAGEAbQBlAA==")]))
            {
                string stuUid = base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("cwB0AHUAVQBpAGQA")];
                string stuName = base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("cwB0AHUATgBhAG0AZQA=")];
                string tUid = base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("dABVAGkAZAA=")];
                string tName = base.Request[BAT3Lp9jUUJ1.a.AGcE8stsp4("dABOAGEAbQBlAA==")];
                if (Regex.IsMatch(stuUid, BAT3Lp9jUUJ1.a.AGcE8stsp4("XABkAA==")) && Regex.IsMatch(tUid, BAT3Lp9jUUJ1.a.AGcE8stsp4("XABkACsA")))
                {
                    bool success = false;
                    if (z_student_teacher.IsSameRec(int.Parse(stuUid)))
                    {
                        if (z_student_teacher.DeleteRec(int.Parse(stuUid)))
                        {
                            success = success = z_student_teacher.Add(int.Parse(stuUid), stuName, int.Parse(tUid), tName);
                        }
                    }
                    else
                    {
                        success = z_student_teacher.Add(int.Parse(stuUid), stuName, int.Parse(tUid), tName);
                    }
                    if (success)
                    {
                        base.Response.Write((object)success);
                        base.Response.Flush();
                        base.Response.End();
                    }
                }
            }
        }

        // Fields
        protected HtmlForm form1;
        private int studentId;
        private int teacherId;
        private string studentName;
        public StringBuilder builder;
        private int userType = 2;
    }
}
