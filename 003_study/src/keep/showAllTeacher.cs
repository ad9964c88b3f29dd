/*
 * Lists the teachers of the user's company as input markup and also handles a request that assigns
 * a teacher to a student. Page_Load reads student and teacher values from the query string into
 * fields. BuildTeacherList combines them with z_userinfo rows into the markup held in builder.
 * When a request carries the encoded action value plus four more parameters, the assignment is
 * written through z_student_teacher and the response ends early with the result.
 */
namespace study.keep
{
    using studyWeb.SysCode;
    using studyBLL.command;
    using studyBLL;
    using System;
    using System.Data;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Web;
    using System.Web.UI.HtmlControls;

    public class showAllTeacher : pageWeb
    {
        /// <summary>
        /// Each row becomes one input. Its value joins studentId, the encoded student name, the
        /// row's id value and the encoded teacher name, separated by the same encoded fragment. The
        /// teacher name is also HTML-encoded as the visible label.
        /// </summary>
        private StringBuilder BuildTeacherList(int companyId)
        {
            StringBuilder builder = new StringBuilder();
            DataTable allTeaRec = z_userinfo.GetAllTeaRec(companyId, userType);
            // Reset on every row, so only rows whose id equals teacherId get the checked fragment.
            // With no parsed teacher id, teacherId is 0 and only a row with id 0 would match.
            string checkedAttr = "";
            for (int i = 0; i < allTeaRec.Rows.Count; i++)
            {
                if (int.Parse(allTeaRec.Rows[i][Base.code("dQBJAGQA")].ToString()) == teacherId)
                {
                    checkedAttr = Base.code("IABjAGgAZQBjAGsAZQBkAD0AJwBjAGgAZQBjAGsAZQBkACcA");
                }
                else
                {
                    checkedAttr = "";
                }
                builder.Append(string.Concat(new object[] {
                    Base.code("PABpAG4AcAB1AHQAIAB0AHkAcABlAD0AJwByAGEAZABpAG8AJwA="), checkedAttr, Base.code("IABuAGEAbQBlAD0AJwB0AGUAYQBjAGgAZQByACcAIAB2AGEAbAB1AGUAPQAnAA=="), studentId, Base.code("fAA="), HttpUtility.HtmlEncode(studentName), Base.code("fAA="), allTeaRec.Rows[i][Base.code("dQBpAGQA")], Base.code("fAA="), HttpUtility.HtmlEncode(allTeaRec.Rows[i][Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()), Base.code("JwAvAD4AIAA="), HttpUtility.HtmlEncode(allTeaRec.Rows[i][Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString()), Base.code("PABiAHIALwA+AA==")
                }));
            }
            return builder;
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            // Both the student id and the name must be present. The id is parsed only when it
            // matches the encoded pattern, otherwise studentId stays 0; studentName is taken
            // either way.
            if (!string.IsNullOrEmpty(base.Request.QueryString[Base.code("dQBpAGQA")]) && !string.IsNullOrEmpty(base.Request.QueryString[Base.code("dQBSAE4AYQBtAGUA")]))
            {
                string studentIdText = base.Request.QueryString[Base.code("dQBpAGQA")];
                if (Regex.IsMatch(studentIdText, Base.code("XABkACsA")))
                {
                    studentId = int.Parse(studentIdText);
                }
                studentName = base.Request.QueryString[Base.code("dQBSAE4AYQBtAGUA")];
            }
            // The teacher id gets the same pattern check; failing it leaves teacherId at 0.
            if (!string.IsNullOrEmpty(base.Request.QueryString[Base.code("dQB0AEkAZAA=")]))
            {
                string teacherIdText = base.Request.QueryString[Base.code("dQB0AEkAZAA=")];
                if (Regex.IsMatch(teacherIdText, Base.code("XABkACsA")))
                {
                    teacherId = int.Parse(teacherIdText);
                }
            }
            // The list is built on every request, including assignment requests, before the
            // assignment branch runs.
            builder = this.BuildTeacherList(UserCompanyId);
            if (!string.IsNullOrEmpty(base.Request[Base.code("dAB5AHAAZQA=")]) && (base.Request[Base.code("dAB5AHAAZQA=")] == Base.code("YQBkAGQA")) && !string.IsNullOrEmpty(base.Request[Base.code("cwB0AHUAVQBpAGQA")]) && !string.IsNullOrEmpty(base.Request[Base.code("cwB0AHUATgBhAG0AZQA=")]) && !string.IsNullOrEmpty(base.Request[Base.code("dABVAGkAZAA=")]) && !string.IsNullOrEmpty(base.Request[Base.code("dABOAGEAbQBlAA==")]))
            {
                string stuUid = base.Request[Base.code("cwB0AHUAVQBpAGQA")];
                string stuName = base.Request[Base.code("cwB0AHUATgBhAG0AZQA=")];
                string tUid = base.Request[Base.code("dABVAGkAZAA=")];
                string tName = base.Request[Base.code("dABOAGEAbQBlAA==")];
                // The student and teacher ids are checked against two different encoded patterns
                // before any int.Parse.
                if (Regex.IsMatch(stuUid, Base.code("XABkAA==")) && Regex.IsMatch(tUid, Base.code("XABkACsA")))
                {
                    bool success = false;
                    // An existing record for the student is deleted first, and Add runs only if
                    // that delete succeeds; otherwise success stays false.
                    if (z_student_teacher.IsSameRec(int.Parse(stuUid)))
                    {
                        if (z_student_teacher.DeleteRec(int.Parse(stuUid)))
                        {
                            success = z_student_teacher.Add(int.Parse(stuUid), stuName, int.Parse(tUid), tName);
                        }
                    }
                    else
                    {
                        success = z_student_teacher.Add(int.Parse(stuUid), stuName, int.Parse(tUid), tName);
                    }
                    // Only a successful save writes output. Response.Write on a bool emits its
                    // text form, True, and End stops the page so no markup follows. On failure the
                    // page renders as normal.
                    if (success)
                    {
                        base.Response.Write(success);
                        base.Response.Flush();
                        base.Response.End();
                    }
                }
            }
        }

        protected HtmlForm form1;
        private int studentId;
        private int teacherId;
        private string studentName;
        public StringBuilder builder;
        /// <summary>
        /// Fixed type value passed with the company id to z_userinfo.GetAllTeaRec.
        /// </summary>
        private int userType = 2;
    }
}
