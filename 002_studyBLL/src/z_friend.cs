/*
 * Business-layer entry points for friend data: each static method passes its arguments unchanged
 * to the method of the same name on studyDAL.z_friend and returns that DataSet or int as it comes.
 * A failure from the data layer is caught and rethrown as a plain Exception that carries only the
 * original message, so callers see the same text but not the original exception type or stack
 * trace. The class keeps no state between calls, and its instance constructor does nothing.
 */
using System;
using System.Data;
namespace studyBLL
{
    public class z_friend
    {
        public z_friend()
        {
        }

        public static DataSet getFriendInviteInfo(int uId)
        {
            try
            {
                return studyDAL.z_friend.getFriendInviteInfo(uId);
            }
            catch (Exception e)
            {

                // Only e.Message survives, so a caller that catches a specific data-layer
                // exception type will see a plain Exception here instead.
                throw new Exception(e.Message);
            }
        }
        public static DataSet getUserByName(string name)
        {
            try
            {
                return studyDAL.z_friend.getUserByName(name);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static DataSet getUserByAccount(string account)
        {
            try
            {
                return studyDAL.z_friend.getUserByAccount(account);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static DataSet getFriendTypeNoPublic(int uId)
        {
            try
            {
                return studyDAL.z_friend.getFriendTypeNoPublic(uId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// The int is whatever studyDAL.z_friend.addFriendType returns. This layer does no
        /// checking, so an empty or repeated ftName reaches the data layer exactly as given.
        /// </summary>
        public static int addFriendType(int uId, string ftName)
        {
            try
            {
                return studyDAL.z_friend.addFriendType(uId, ftName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        public static int updateFriendType(int ftId, string ftName)
        {
            try
            {
                return studyDAL.z_friend.updateFriendType(ftId, ftName);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
        /// <summary>
        /// Deletion is by ftId alone, with no uId, so any check of ownership is left to the caller
        /// or to the data layer.
        /// </summary>
        public static int deleteFriendType(int ftId)
        {
            try
            {
                return studyDAL.z_friend.deleteFriendType(ftId);
            }
            catch (Exception e)
            {

                throw new Exception(e.Message);
            }
        }
    }
}
