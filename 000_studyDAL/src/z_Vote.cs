/*
 * Stores votes, their options and each user's choices, plus notices, training plans and training
 * requirements, with each method running one or more statements through DbHelper. A vote is
 * created with addVote, and its options are then added with addSub_Vote using the returned vId.
 * addVote_User records a ballot by raising an option's svCount and then adding a z_vote_user row
 * for it. Date strings are cast to timestamp in the SQL, and most reads, updates and deletes also
 * match the company id.
 */
using System;
using System.Data;

namespace studyDAL
{
    public class z_Vote
    {
        /// <summary>
        /// Creates a vote; returns its id.
        /// </summary>
        public static int addVote(string vTitle, string vStartTime, string vEndTime, int vMaxCount, int vType, int userId, int companyId, string vComment)
        {
            // vMaxCount is only stored here; nothing in this file compares it with the options a
            // user picks.
            return DbHelper.Count("insert into z_vote (vTitle, vStartTime, vEndTime, vMaxCount, vType, uId, cId, vComment) values (@p0, cast(@p1 as timestamp), cast(@p2 as timestamp), @p3, @p4, @p5, @p6, @p7) returning vId",
                vTitle, vStartTime, vEndTime, vMaxCount, vType, userId, companyId, vComment);
        }

        /// <summary>
        /// Adds an option to a vote; returns its id.
        /// </summary>
        public static int addSub_Vote(string title, int vId)
        {
            // vId is the id that addVote returned; the new svId is read back through "returning".
            return DbHelper.Count("insert into z_sub_vote (svTitle, vId) values (@p0, @p1) returning svId", title, vId);
        }

        public static DataSet getVoteById(int companyId, int vId)
        {
            // The table is empty when the vote belongs to another company.
            return DbHelper.Query("select * from z_vote where cId = @p0 and vId = @p1", companyId, vId);
        }

        public static DataSet getSub_Vote(int vId)
        {
            // Matches by vote only, with no company check.
            return DbHelper.Query("select * from z_sub_vote where vId = @p0 order by svId", vId);
        }

        public static int deleVoteById(int companyId, int vId)
        {
            // The statement itself touches only z_vote, not z_sub_vote or z_vote_user.
            return DbHelper.Execute("delete from z_vote where cId = @p0 and vId = @p1", companyId, vId);
        }

        public static DataTable getVote(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_vote where cId = @p0" + DbHelper.And(where), "vId desc", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }

        /// <summary>
        /// How many options of the vote the user has chosen.
        /// </summary>
        public static int getMyVote_User(int vId, int uId)
        {
            // z_vote_user has one row per chosen option, so 0 means the user has not voted;
            // choosing three options gives 3.
            return DbHelper.Count("select count(*) from z_vote_user where vId = @p0 and uId = @p1", vId, uId);
        }

        /// <summary>
        /// Casts the user's vote for the options of the ids; returns how many were counted.
        /// </summary>
        public static int addVote_User(int vId, int userId, string[] ids)
        {
            // Each option is updated and recorded in its own statement on its own connection, with
            // no transaction joining them.
            int count = 0;
            foreach (string id in ids)
            {
                // int.Parse throws on a non-numeric id, and options handled before it stay
                // counted.
                int svId = int.Parse(id);
                // Matching vId as well means an option of another vote updates nothing and is
                // skipped.
                if (DbHelper.Execute("update z_sub_vote set svCount = svCount + 1 where svId = @p0 and vId = @p1", svId, vId) > 0)
                {
                    // A user row is added only for an option whose count was raised; Execute gives
                    // 1 per inserted row.
                    count += DbHelper.Execute("insert into z_vote_user (vId, uId, svId) values (@p0, @p1, @p2)", vId, userId, svId);
                }
            }
            // For ids {"5", "9"} where option 9 belongs to another vote, the result is 1; a
            // repeated id is counted each time it appears.
            return count;
        }
    }

    public class z_notify
    {
        /// <summary>
        /// Adds a notice; returns its id.
        /// </summary>
        public static int Insert(int cid, string nTitle, string nContent, string nDateTime, int uid, string uRealName)
        {
            return DbHelper.Count("insert into z_notify (cId, nTitle, nContent, nDateTime, uId, uRealName) values (@p0, @p1, @p2, cast(@p3 as timestamp), @p4, @p5) returning nId",
                cid, nTitle, nContent, nDateTime, uid, uRealName);
        }

        public static DataTable GetAllNotifys(int pageSize, ref int rows, int pageIndex, string whereStr, int cid)
        {
            // Takes pageSize, rows and pageIndex in a different order from the other paging
            // methods; newest notice first.
            return DbHelper.Page("select * from z_notify where cId = @p0" + DbHelper.And(whereStr), "nId desc", pageIndex, pageSize, ref rows, cid).Tables[0];
        }

        public static bool DeleteRec(int nId)
        {
            // Matches by id only, with no company check; false when no notice has it.
            return DbHelper.Execute("delete from z_notify where nId = @p0", nId) > 0;
        }

        public static DataTable GetUpdateData(int nid)
        {
            return DbHelper.Table("select nId, nTitle, nContent from z_notify where nId = @p0", nid);
        }

        public static bool UpdateData(string nTitle, string nContent, int nid)
        {
            // The id is the last value, so it binds to @p2.
            return DbHelper.Execute("update z_notify set nTitle = @p0, nContent = @p1 where nId = @p2", nTitle, nContent, nid) > 0;
        }

        public static DataSet getNotifyById(int nId)
        {
            return DbHelper.Query("select * from z_notify where nId = @p0", nId);
        }
    }

    public class z_plan
    {
        /// <summary>
        /// Adds a training plan; returns its id.
        /// </summary>
        public static int addPlan(string pName, int pType, string pContext, int uId, string uReal, int companyId, string pGoal, int pJoin, int pCost, string pYtrainDate, int pTeacher_uId, string pTeacher_uReal)
        {
            // Twelve values bind to @p0 through @p11 in order; unlike the other dates in this
            // file, pYtrainDate is stored without a cast.
            return DbHelper.Count("insert into z_plan (pName, pType, pContext, uId, uReal, cId, pGoal, pJoin, pCost, pYtrainDate, pTeacher_uId, pTeacher_uReal) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11) returning pId",
                pName, pType, pContext, uId, uReal, companyId, pGoal, pJoin, pCost, pYtrainDate, pTeacher_uId, pTeacher_uReal);
        }

        public static DataTable getPlanById(int pId, int companyId, string where)
        {
            return DbHelper.Table("select * from z_plan where pId = @p0 and cId = @p1" + DbHelper.And(where), pId, companyId);
        }

        public static int updatePlan(int pId, int companyId, string pName, int pType, string pContext, string pGoal, int pJoin, int pCost, string pYtrainDate, int pTeacher_uId, string pTeacher_uReal)
        {
            // The first two values select the row; uId, uReal and cId are never changed.
            return DbHelper.Execute("update z_plan set pName = @p2, pType = @p3, pContext = @p4, pGoal = @p5, pJoin = @p6, pCost = @p7, pYtrainDate = @p8, pTeacher_uId = @p9, pTeacher_uReal = @p10 where pId = @p0 and cId = @p1",
                pId, companyId, pName, pType, pContext, pGoal, pJoin, pCost, pYtrainDate, pTeacher_uId, pTeacher_uReal);
        }

        public static DataTable getPlanAll(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_plan where cId = @p0" + DbHelper.And(where), "pId desc", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }

        public static int delePlan(int pId, int companyId)
        {
            return DbHelper.Execute("delete from z_plan where pId = @p0 and cId = @p1", pId, companyId);
        }

        /// <summary>
        /// Records the review of a plan: the reviewer, the comment and the status.
        /// </summary>
        public static int markPaln(int pId, int companyId, int pExam_uId, string pExam_uReal, string pExam_comment, int status)
        {
            // The status is stored as given; no value is interpreted here.
            return DbHelper.Execute("update z_plan set pExam_uId = @p2, pExam_uReal = @p3, pExam_comment = @p4, pStatus = @p5 where pId = @p0 and cId = @p1",
                pId, companyId, pExam_uId, pExam_uReal, pExam_comment, status);
        }
    }

    public class z_require
    {
        /// <summary>
        /// Adds a training requirement; returns its id.
        /// </summary>
        public static int addRequire(string rName, string rContext, int uId, string uReal, int companyId)
        {
            return DbHelper.Count("insert into z_require (rName, rContext, uId, uReal, cId) values (@p0, @p1, @p2, @p3, @p4) returning rId", rName, rContext, uId, uReal, companyId);
        }

        public static int updateRequire(string rName, string rContext, int rId, int companyId)
        {
            // Changes name and context only; returns 0 when the requirement is not in the company.
            return DbHelper.Execute("update z_require set rName = @p0, rContext = @p1 where rId = @p2 and cId = @p3", rName, rContext, rId, companyId);
        }

        public static DataTable getRequire(int rId, int companyId)
        {
            return DbHelper.Table("select * from z_require where rId = @p0 and cId = @p1", rId, companyId);
        }

        public static DataTable getRequire(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_require where cId = @p0" + DbHelper.And(where), "rId desc", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }

        /// <summary>
        /// Records the review of a requirement.
        /// </summary>
        public static int updateRequire(int rStutas, int rExam_uId, string rExam_Real, string rExam_Comment, int rId, int companyId)
        {
            // This overload records a review and differs from the one above by its parameter list;
            // the values bind @p0 to @p5 in order.
            return DbHelper.Execute("update z_require set rStutas = @p0, rExam_uId = @p1, rExam_Real = @p2, rExam_Comment = @p3 where rId = @p4 and cId = @p5",
                rStutas, rExam_uId, rExam_Real, rExam_Comment, rId, companyId);
        }

        public static int deleRequireById(int rId, int companyId)
        {
            return DbHelper.Execute("delete from z_require where rId = @p0 and cId = @p1", rId, companyId);
        }
    }
}
