/*
 * Links students to teachers through studyDAL.z_student_teacher: adding a pair, checking and
 * deleting by user id, listing a teacher's students, and paging a user's students or teachers. The
 * first four methods rewrap exceptions as plain Exceptions, while the two paged DataSet reads let
 * exceptions pass unchanged.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_student_teacher
    {
        public z_student_teacher()
        {
        }

        public static bool Add(int stuUid, string stuName, int tUid, string tName)
        {
            try
            {
                return studyDAL.z_student_teacher.Add(stuUid, stuName, tUid, tName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// IsSameRec and DeleteRec take a single uid and do not say which side of the pair it
        /// refers to; that is left to the data layer.
        /// </summary>
        public static bool IsSameRec(int uid)
        {
            try
            {
                return studyDAL.z_student_teacher.IsSameRec(uid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static bool DeleteRec(int uid)
        {
            try
            {
                return studyDAL.z_student_teacher.DeleteRec(uid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        public static DataTable GetAllStu(int tid)
        {
            try
            {
                return studyDAL.z_student_teacher.GetAllStu(tid);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// No try/catch is used here, and rows is passed by ref so it receives what the data layer
        /// writes.
        /// </summary>
        public static DataSet getMyStudent(int uId, int pageIndex, int pageSize, ref int rows)
        {
            return studyDAL.z_student_teacher.getMyStudent(uId, pageIndex, pageSize, ref rows);
        }

        public static DataSet getMyTeacher(int uId, int pageIndex, int pageSize, ref int rows)
        {
           return studyDAL.z_student_teacher.getMyTeacher(uId, pageIndex, pageSize, ref rows);
        }
    }
}
