/*
 * Reads and writes role menu permissions, administrator accounts, company sections and shared
 * files, with each method running one SQL statement through DbHelper. A role's menus are rows of
 * z_menucontrol holding (mmId, mId, rId). InsertZMC adds one such row per call, DeleteZMCData
 * removes all of a role's rows, and getMenuList and getMenuLeft read them back. Section and share
 * methods match the company id cId, so a row of another company is neither read nor changed.
 */
using System;
using System.Data;

namespace studyDAL
{
    public class z_Role
    {
        public static DataTable getRoles()
        {
            return DbHelper.Table("select * from z_role order by rId");
        }

        /// <summary>
        /// Every menu with its main menu.
        /// </summary>
        public static DataTable getRolesMenus()
        {
            // Lists all menus whatever the role; the inner join drops a menu whose mmId has no
            // z_mainmenu row. The ordering keeps the menus of one main menu together.
            return DbHelper.Table("select mm.mmId, mm.mmTitle, m.mId, m.mTitle, m.mUrl from z_menu m join z_mainmenu mm on mm.mmId = m.mmId order by mm.mmId, m.mId");
        }

        /// <summary>
        /// The menus set for a role.
        /// </summary>
        public static DataSet getMenuList(int rid)
        {
            return DbHelper.Query("select mmId, mId from z_menucontrol where rId = @p0 order by mmId, mId", rid);
        }

        /// <summary>
        /// Whether menus are set for the role already.
        /// </summary>
        public static bool IsFirstDataSet(int rId)
        {
            // True as soon as the role has one z_menucontrol row.
            return DbHelper.Count("select count(*) from z_menucontrol where rId = @p0", rId) > 0;
        }

        public static bool InsertZMC(int mmid, int mid, int rid)
        {
            // Nothing here checks for an existing row, so calling twice asks for a second
            // identical row.
            return DbHelper.Execute("insert into z_menucontrol (mmId, mId, rId) values (@p0, @p1, @p2)", mmid, mid, rid) > 0;
        }

        public static bool DeleteZMCData(int rid)
        {
            // Returns false when the role had no rows, so false does not mean the delete failed.
            return DbHelper.Execute("delete from z_menucontrol where rId = @p0", rid) > 0;
        }
    }

    public class z_menus
    {
        /// <summary>
        /// The menus set for a role, with their main menus.
        /// </summary>
        public static DataSet getMenuLeft(int roleId, int companyId)
        {
            // The main menu comes from the control row's mmId, not the menu's own; a control row
            // whose mId or mmId has no match is left out.
            return DbHelper.Query("select mm.mmId, mm.mmTitle, m.mId, m.mTitle, m.mUrl from z_menucontrol c join z_menu m on m.mId = c.mId join z_mainmenu mm on mm.mmId = c.mmId where c.rId = @p0 order by mm.mmId, m.mId", roleId);
        }
    }

    public class z_sysadmin
    {
        public static bool Inster(string sName, string sPwd, string sRealName, int sType, string sPhone, string sEmail, string sAddress)
        {
            // No check of the name here; IsRegisterAdmin gives the count that tells whether the
            // name is taken.
            return DbHelper.Execute("insert into z_sysadmin (sName, sPwd, sRealName, sType, sPhone, sEmail, sAddress) values (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                sName, sPwd, sRealName, sType, sPhone, sEmail, sAddress) > 0;
        }

        /// <summary>
        /// How many administrators have that name.
        /// </summary>
        public static int IsRegisterAdmin(string adminName)
        {
            return DbHelper.Count("select count(*) from z_sysadmin where sName = @p0", adminName);
        }

        public static DataTable GetPwd(string sName)
        {
            // The table is empty when no administrator has the name.
            return DbHelper.Table("select sPwd from z_sysadmin where sName = @p0", sName);
        }

        public static bool UpdatePwd(string sName, string sPwd)
        {
            // Values are passed name first, so the name is @p0 and the new password is @p1; false
            // when the name matches nobody.
            return DbHelper.Execute("update z_sysadmin set sPwd = @p1 where sName = @p0", sName, sPwd) > 0;
        }
    }

    public class z_section
    {
        public static int addSection(int companyId, string sName)
        {
            // "returning sId" makes the insert yield the new id as a single value, which Count
            // converts to int.
            return DbHelper.Count("insert into z_section (cId, sName) values (@p0, @p1) returning sId", companyId, sName);
        }

        public static int updateSection(int sId, int companyId, string sName)
        {
            // Returns 0 when the section belongs to another company.
            return DbHelper.Execute("update z_section set sName = @p2 where sId = @p0 and cId = @p1", sId, companyId, sName);
        }

        public static int deleteSection(int sId, int companyId)
        {
            return DbHelper.Execute("delete from z_section where sId = @p0 and cId = @p1", sId, companyId);
        }

        public static DataTable getSection(int companyId, string where)
        {
            // An empty or null where lists all of the company's sections; only @p0 is bound, so
            // the where text carries no parameters of its own.
            return DbHelper.Table("select * from z_section where cId = @p0" + DbHelper.And(where) + " order by sId", companyId);
        }

        public static DataTable getSection(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            // For pageIndex 2 and pageSize 10, Page binds limit 10 as @p1 and offset 20 as @p2,
            // and rows gets the count of all matching sections.
            return DbHelper.Page("select * from z_section where cId = @p0" + DbHelper.And(where), "sId", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }
    }

    public class z_share
    {
        public static DataTable getShare(int pageIndex, int pageSize, ref int rows, int companyId, string where)
        {
            return DbHelper.Page("select * from z_share where cId = @p0" + DbHelper.And(where), "sId desc", pageIndex, pageSize, ref rows, companyId).Tables[0];
        }

        public static int deleShareById(int companyId, int sId)
        {
            return DbHelper.Execute("delete from z_share where cId = @p0 and sId = @p1", companyId, sId);
        }

        /// <summary>
        /// The address of a shared file, kept in sContext.
        /// </summary>
        public static string getUrl(int companyId, int sId)
        {
            // Gives "" when no share matches, because Convert.ToString turns a null result into an
            // empty string.
            return Convert.ToString(DbHelper.Scalar("select sContext from z_share where cId = @p0 and sId = @p1", companyId, sId));
        }

        /// <summary>
        /// Counts a download.
        /// </summary>
        public static int updateCount(int companyId, int sId)
        {
            // The new count is computed in the statement from the stored value; 0 when no share of
            // the company has the id.
            return DbHelper.Execute("update z_share set sCount = sCount + 1 where cId = @p0 and sId = @p1", companyId, sId);
        }

        public static int addShare(string sTitle, string sContext, int companyId, string sSize, string sDateTime)
        {
            // PostgreSQL parses sDateTime as a timestamp, so the string must be in a form it
            // accepts; the new sId is returned.
            return DbHelper.Count("insert into z_share (sTitle, sContext, cId, sSize, sDateTime) values (@p0, @p1, @p2, @p3, cast(@p4 as timestamp)) returning sId",
                sTitle, sContext, companyId, sSize, sDateTime);
        }
    }
}
