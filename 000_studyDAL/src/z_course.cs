using System;
using System.Data;

namespace studyDAL
{
    public class e_examclass
    {
        public static DataTable getExamClass()
        {
            return DbHelper.Table("select * from e_examclass order by ecId");
        }
    }

    public class e_sweep_type
    {
        public static DataTable getAll()
        {
            return DbHelper.Table("select * from e_sweep_type order by stId");
        }
    }

    public class z_course
    {
        public static DataSet getCourseByCompanyId(int cId, int indexPage, int sizePage, ref int rows, string where)
        {
            return DbHelper.Page("select * from z_course where companyId = @p0" + DbHelper.And(where), "cId desc", indexPage, sizePage, ref rows, cId);
        }

        /// <summary>
        /// The courses recommended to a user of a company.
        /// </summary>
        public static DataSet getCourseRecommend(int companyId, int uid, int indexPage, int sizePage, ref int rows)
        {
            return DbHelper.Page("select c.*, r.crId, r.crDateTime from z_course_recommend r join z_course c on c.cId = r.cId where r.companyId = @p0 and r.uId = @p1", "crId desc", indexPage, sizePage, ref rows, companyId, uid);
        }

        /// <summary>
        /// The courses of a teacher.
        /// </summary>
        public static DataSet getCourseByTechId(int uId, int indexPage, int sizePage, ref int rows, string where)
        {
            return DbHelper.Page("select * from z_course where uId = @p0" + DbHelper.And(where), "cId desc", indexPage, sizePage, ref rows, uId);
        }

        public static DataSet getCourseWareById(int cId)
        {
            return DbHelper.Query("select * from z_courseware where cId = @p0 order by cwId", cId);
        }

        public static DataSet getCourseById(int cId)
        {
            return DbHelper.Query("select * from z_course where cId = @p0", cId);
        }

        public static DataSet getCourseCommentByAll(int cId)
        {
            return DbHelper.Query("select * from z_course_comment where cId = @p0 order by ccId desc", cId);
        }

        public static int getCourseRecommendCount(int companyId, int uId)
        {
            return DbHelper.Count("select count(*) from z_course_recommend where companyId = @p0 and uId = @p1", companyId, uId);
        }

        /// <summary>
        /// The course last recommended to a user.
        /// </summary>
        public static DataSet getNewCourse(int uId)
        {
            return DbHelper.Query("select c.*, r.crId, r.crDateTime from z_course_recommend r join z_course c on c.cId = r.cId where r.uId = @p0 order by r.crId desc limit 1", uId);
        }
    }

    public class z_contact
    {
        /// <summary>
        /// The contact types of a user: the friend groups that z_friend.getFriendType reads.
        /// </summary>
        public static DataSet getAllCType(int userId)
        {
            return z_friend.getFriendType(userId);
        }
    }

    public class z_friend
    {
        /// <summary>
        /// The friends of a user who have the role.
        /// </summary>
        public static DataSet getFriend(int uId, int roleId)
        {
            return DbHelper.Query("select u.*, f.fId, f.ftId from z_friend f join z_userinfo u on u.uId = f.fUid where f.uId = @p0 and u.rId = @p1 order by u.uId", uId, roleId);
        }

        /// <summary>
        /// The friend groups of a user with the public ones (uId 0).
        /// </summary>
        public static DataSet getFriendType(int uId)
        {
            return DbHelper.Query("select * from z_friendtype where uId = @p0 or uId = 0 order by ftId", uId);
        }

        /// <summary>
        /// The friend groups that the user made.
        /// </summary>
        public static DataSet getFriendTypeNoPublic(int uId)
        {
            return DbHelper.Query("select * from z_friendtype where uId = @p0 order by ftId", uId);
        }

        public static int addFriendType(int uId, string ftName)
        {
            return DbHelper.Count("insert into z_friendtype (uId, ftName) values (@p0, @p1) returning ftId", uId, ftName);
        }

        public static int updateFriendType(int ftId, string ftName)
        {
            return DbHelper.Execute("update z_friendtype set ftName = @p1 where ftId = @p0", ftId, ftName);
        }

        public static int deleteFriendType(int ftId)
        {
            return DbHelper.Execute("delete from z_friendtype where ftId = @p0", ftId);
        }

        /// <summary>
        /// The invitations to a user, with the name and picture of who sent each.
        /// </summary>
        public static DataSet getFriendInviteInfo(int uId)
        {
            return DbHelper.Query("select i.*, u.uName, u.uRealName, u.uImgMin from z_invite i join z_userinfo u on u.uId = i.uId where i.iUid = @p0 order by i.iId desc", uId);
        }

        public static DataSet getUserByName(string name)
        {
            return DbHelper.Query("select * from z_userinfo where uRealName like '%' || @p0 || '%' order by uId", name);
        }

        public static DataSet getUserByAccount(string account)
        {
            return DbHelper.Query("select * from z_userinfo where uName = @p0", account);
        }
    }

    public class z_message
    {
        /// <summary>
        /// How many received messages the user has not read.
        /// </summary>
        public static int getMessageNew(int uId)
        {
            return DbHelper.Count("select count(*) from z_message where mRecUid = @p0 and mIsRead = 0 and mRecDel = 0", uId);
        }

        /// <summary>
        /// How many friend invitations wait for the user.
        /// </summary>
        public static int getFellowCount(int uId)
        {
            return DbHelper.Count("select count(*) from z_invite where iUid = @p0", uId);
        }

        /// <summary>
        /// The messages received by a user, with the sender's name, newest first.
        /// </summary>
        public static DataSet getMyMessageRecevie(int uId, int pageIndex, int pageSize, ref int rows)
        {
            return DbHelper.Page("select m.*, u.uRealName from z_message m join z_userinfo u on u.uId = m.mSendUid where m.mRecUid = @p0 and m.mRecDel = 0", "mId desc", pageIndex, pageSize, ref rows, uId);
        }

        /// <summary>
        /// The messages sent by a user, with the receiver's name, newest first.
        /// </summary>
        public static DataSet getMymessageSend(int uId, int pageIndex, int pageSize, ref int rows)
        {
            return DbHelper.Page("select m.*, u.uRealName from z_message m join z_userinfo u on u.uId = m.mRecUid where m.mSendUid = @p0 and m.mSendDel = 0", "mId desc", pageIndex, pageSize, ref rows, uId);
        }

        /// <summary>
        /// Takes a message out of the inbox of the user who received it.
        /// </summary>
        public static int deleMyMessage(int mId, int uId)
        {
            return DbHelper.Execute("update z_message set mRecDel = 1 where mId = @p0 and mRecUid = @p1", mId, uId);
        }

        /// <summary>
        /// Takes a message out of the sent box of the user who sent it.
        /// </summary>
        public static int deleSendMess(int mId, int uId)
        {
            return DbHelper.Execute("update z_message set mSendDel = 1 where mId = @p0 and mSendUid = @p1", mId, uId);
        }
    }
}
