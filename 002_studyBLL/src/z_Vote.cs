/*
 * Passes vote operations through to studyDAL.z_Vote: creating a vote and its sub items, reading
 * one vote or a page of votes for a company, deleting, and recording a user's choices. Each method
 * hands its arguments over unchanged and returns the data layer's result. Any exception is
 * replaced by a new Exception with the same message, which drops its type and stack trace.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_Vote
    {
        public z_Vote()
        { 
        
        }
        /// <summary>
        /// vStartTime and vEndTime are passed as strings, so their format is whatever the data
        /// layer accepts; no parsing or range check happens here.
        /// </summary>
        public static int addVote(string vTitle, string vStartTime, string vEndTime, int vMaxCount, int vType, int userId, int companyId, string vComment)
        {
            try
            {
                return studyDAL.z_Vote.addVote(vTitle, vStartTime, vEndTime, vMaxCount, vType, userId, companyId, vComment);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int addSub_Vote(string title,int vId)
        {
            try
            {
                return studyDAL.z_Vote.addSub_Vote(title, vId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static DataSet getVoteById(int companyId,int vId)
        {
            try
            {
                return studyDAL.z_Vote.getVoteById(companyId, vId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static DataSet getSub_Vote(int vId)
        {
            try
            {
                return studyDAL.z_Vote.getSub_Vote(vId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int deleVoteById(int companyId,int vId)
        {
            try
            {
                return studyDAL.z_Vote.deleVoteById(companyId, vId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// rows is passed by ref, so the value studyDAL.z_Vote.getVote writes reaches the caller's
        /// variable; where is forwarded as given.
        /// </summary>
        public static DataTable getVote(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            try
            {
                return studyDAL.z_Vote.getVote(pageIndex, pageSize, ref rows, companyId, where);
            }
            catch (Exception e)
            {
               
                throw new Exception(e.Message);
            }
        }

        public static int getMyVote_User(int vId, int uId)
        {
            try
            {
                return studyDAL.z_Vote.getMyVote_User(vId, uId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// The ids array is handed over as is; an empty or null array is not checked here, and how
        /// it is handled rests with the data layer.
        /// </summary>
        public static int addVote_User(int vId,int userId,string[] ids)
        {
            try
            {
                return studyDAL.z_Vote.addVote_User(vId, userId, ids);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
