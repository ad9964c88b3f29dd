/*
 * Routes training plan work to studyDAL.z_plan: adding and updating a plan, reading one plan or a
 * page of plans, deleting, and recording a review result through markPaln. Every method forwards
 * its arguments in the same order and returns the data layer's value. Exceptions become new plain
 * Exceptions that hold only the message.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_plan
    {
        public z_plan()
        {
        }

        /// <summary>
        /// pYtrainDate is a string, and pJoin and pCost are plain ints; none of them is validated
        /// here, so a bad date text or a negative cost reaches the data layer untouched.
        /// </summary>
        public static int addPlan(string pName, int pType, string pContext, int uId, string uReal, int companyId,string pGoal,int pJoin,int pCost,string pYtrainDate,int pTeacher_uId,string pTeacher_uReal)
        {
            try
            {
                return studyDAL.z_plan.addPlan(pName, pType, pContext, uId, uReal, companyId,pGoal,pJoin,pCost,pYtrainDate,pTeacher_uId,pTeacher_uReal);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static System.Data.DataTable getPlanById(int pId, int companyId,string where)
        {
            try
            {
                return studyDAL.z_plan.getPlanById(pId, companyId,where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Takes the same plan fields as addPlan without uId and uReal, plus pId and companyId.
        /// </summary>
        public static int updatePlan(int pId, int companyId, string pName, int pType, string pContext,string pGoal,int pJoin,int pCost,string pYtrainDate,int pTeacher_uId,string pTeacher_uReal)
        {
            try
            {
                return studyDAL.z_plan.updatePlan(pId, companyId, pName, pType, pContext,pGoal,pJoin,pCost,pYtrainDate,pTeacher_uId,pTeacher_uReal);
            }
            catch (Exception e)
            {
                
                throw new Exception(e.Message);
            }
        }
        public static DataTable getPlanAll(int pageIndex, int pageSize, ref int rows, int companyId,string where)
        {
            try
            {
                return studyDAL.z_plan.getPlanAll(pageIndex, pageSize, ref rows, companyId,where);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }

        public static int delePlan(int pId, int companyId)
        {
            try
            {
                return studyDAL.z_plan.delePlan(pId, companyId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// The reviewer id and name, the comment and the status are passed straight through; status
        /// values are not checked here.
        /// </summary>
        public static int markPaln(int pId, int companyId, int pExam_uId, string pExam_uReal, string pExam_comment, int status)
        {
            try
            {
                return studyDAL.z_plan.markPaln(pId, companyId, pExam_uId, pExam_uReal, pExam_comment,status);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
