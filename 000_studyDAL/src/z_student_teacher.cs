/*
 * Links students to teachers, lists either side of a link with their user rows, reads a user's
 * messages and keeps study records. getMyStudent and getMyTeacher page through DbHelper.Page.
 * z_Home reuses them with a single page large enough to hold every row. The study record methods
 * match the record's own companyId column.
 */
using System;
using System.Data;

namespace studyDAL
{
    public class z_student_teacher
    {
        public static bool Add(int stuUid, string stuName, int tUid, string tName)
        {
            // No check for an existing link; IsSameRec is the check.
            return DbHelper.Execute("insert into z_student_teacher (stuUid, stuName, tUid, tName) values (@p0, @p1, @p2, @p3)", stuUid, stuName, tUid, tName) > 0;
        }

        /// <summary>
        /// Whether the student has a teacher already.
        /// </summary>
        public static bool IsSameRec(int uid)
        {
            return DbHelper.Count("select count(*) from z_student_teacher where stuUid = @p0", uid) > 0;
        }

        public static bool DeleteRec(int uid)
        {
            // Removes every link of the student; false when there were none.
            return DbHelper.Execute("delete from z_student_teacher where stuUid = @p0", uid) > 0;
        }

        public static DataTable GetAllStu(int tid)
        {
            // Returns the names stored in the link table, not current user rows.
            return DbHelper.Table("select * from z_student_teacher where tUid = @p0 order by stuUid", tid);
        }

        /// <summary>
        /// The students of a teacher.
        /// </summary>
        public static DataSet getMyStudent(int uId, int pageIndex, int pageSize, ref int rows)
        {
            // The ordering column uId is the user's own, taken from u.*.
            return DbHelper.Page("select u.* from z_student_teacher st join z_userinfo u on u.uId = st.stuUid where st.tUid = @p0", "uId", pageIndex, pageSize, ref rows, uId);
        }

        /// <summary>
        /// The teachers of a student.
        /// </summary>
        public static DataSet getMyTeacher(int uId, int pageIndex, int pageSize, ref int rows)
        {
            return DbHelper.Page("select u.* from z_student_teacher st join z_userinfo u on u.uId = st.tUid where st.stuUid = @p0", "uId", pageIndex, pageSize, ref rows, uId);
        }
    }

    public class z_Home
    {
        /// <summary>
        /// The students (type 1) or the teachers (type 0) of a user.
        /// </summary>
        public static DataSet getMyStudent_Teacher(int uId, int type)
        {
            // Page needs rows by reference; the count is discarded.
            int rows = 0;
            // Page 0 of int.MaxValue rows gives limit int.MaxValue and offset 0 (0 times
            // int.MaxValue), so no overflow and all rows come back. Any type other than 1 gives
            // teachers.
            return type == 1 ? z_student_teacher.getMyStudent(uId, 0, int.MaxValue, ref rows) : z_student_teacher.getMyTeacher(uId, 0, int.MaxValue, ref rows);
        }

        /// <summary>
        /// The messages that a user has received from users of the company, newest first.
        /// </summary>
        public static DataSet getMyMessages(int companyId, int uId)
        {
            // companyId binds @p0 and uId @p1; the company filter applies to the sender's user
            // row.
            return DbHelper.Query("select m.*, u.uRealName from z_message m join z_userinfo u on u.uId = m.mSendUid where m.mRecUid = @p1 and m.mRecDel = 0 and u.cId = @p0 order by m.mId desc", companyId, uId);
        }
    }

    public class z_studyRecord
    {
        public static int add_Record(int cId, string cName, int stType, int uId, string uReal, int uRole, int companyId)
        {
            return DbHelper.Count("insert into z_studyrecord (cId, cName, stType, uId, uReal, uRole, companyId) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6) returning srId",
                cId, cName, stType, uId, uReal, uRole, companyId);
        }

        public static DataTable getStudyRecode(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_studyrecord where companyId = @p0" + DbHelper.And(where), "srId desc", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }

        /// <summary>
        /// Study records with the account, sex and department of their users.
        /// </summary>
        public static DataTable getStudy_UserInfo(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            // Wrapping the join in a subquery lets the where text and Page's count refer to the
            // joined columns by bare name; records without a user row are left out.
            return DbHelper.Page("select * from (select r.*, u.uName, u.uSex, u.sName from z_studyrecord r join z_userinfo u on u.uId = r.uId) t where companyId = @p0" + DbHelper.And(where),
                "srId desc", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }

        public static int deleRecord(int srId, int companyId)
        {
            // 0 when the record is not in the company.
            return DbHelper.Execute("delete from z_studyrecord where srId = @p0 and companyId = @p1", srId, companyId);
        }
    }
}
