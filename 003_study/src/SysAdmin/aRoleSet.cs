/*
 * Renders a numbered menu list for role permissions and answers two request modes on the same
 * page. Page_Load always builds the list markup into builder through ShowMenus first. It then
 * reads the role type from the query string and sets the heading. A matching request value returns
 * the role's current menu pairs as text and ends the response. A non-empty posted check value
 * instead saves its pairs for the role. The roleType field carries the parsed value from the query
 * string into every role call.
 */
namespace study.SysAdmin {
    using System.Data;
    using System.Text;
    using studyWeb.SysCode;
    
    
    public class aRoleSet : studyBLL.command.sysWeb {
        
        protected System.Web.UI.HtmlControls.HtmlForm form2;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl bgTitle;
        
        public System.Text.StringBuilder builder;
        
        /// <summary>
        /// Stays 0 when the query value is missing or fails the pattern check, and 0 turns off the
        /// save branch below (roleType &gt; 0).
        /// </summary>
        private int roleType;
        
        private string pageTitle = "学生权限设定";
        
        protected void Page_Load(object sender, System.EventArgs e) {
            // Runs on every request, including the ones that end early below, so the menu query is
            // made even when only a text reply is sent.
            this.builder = this.ShowMenus();
            string ridValue;
            DataTable menuTable;
            int i;
            string checkValue;
            string[] items;
            bool result;
            string[] pair;
            if ((false == string.IsNullOrEmpty(this.Request.QueryString[Base.code("cgBpAGQA")]))) {
                ridValue = this.Request.QueryString[Base.code("cgBpAGQA")];
                // int.Parse runs only after the regular expression matches, so non-matching input
                // leaves roleType at 0 instead of throwing.
                if (System.Text.RegularExpressions.Regex.IsMatch(ridValue, Base.code("XABkACsA"))) {
                    this.roleType = int.Parse(ridValue);
                }
            }
            // Only role types 2 and 3 replace the title; any other value keeps the field's initial
            // text.
            if ((this.roleType == 2)) {
                this.pageTitle = Base.code("AYAIXkNnUJa+i5pb");
            }
            if ((this.roleType == 3)) {
                this.pageTitle = Base.code("oXsGdFhUQ2dQlr6Lmls=");
            }
            this.bgTitle.InnerText = this.pageTitle;
            if ((false == string.IsNullOrEmpty(this.Request[Base.code("dQBwAGQAYQB0AGUAVAB5AHAAZQA=")]))) {
                if ((this.Request[Base.code("dQBwAGQAYQB0AGUAVAB5AHAAZQA=")] == Base.code("cwBlAGwAZQBjAHQA"))) {
                    // Each row appends its two column values with encoded separators between them;
                    // with no rows the reply is an empty string.
                    string menuIds = "";
                    menuTable = studyBLL.z_Role.getMenuList(this.roleType).Tables[0];
                    for (i = 0; (i < menuTable.Rows.Count); i = (i + 1)) {
                        menuIds = (menuIds 
                                    + (menuTable.Rows[i][Base.code("bQBtAEkAZAA=")] 
                                    + (Base.code("fAA=") 
                                    + (menuTable.Rows[i][Base.code("bQBJAGQA")] + Base.code("LAA=")))));
                    }
                    this.Response.Write(menuIds);
                    this.Response.Flush();
                    // Ending here stops the rest of Page_Load and the page render, so the client
                    // receives only the list.
                    this.Response.End();
                }
            }
            // Each comma-separated item must hold two integer parts split on '|', or int.Parse
            // throws; for example "5|12,5|13" leads to InsertZMC(5,12,roleType) and then
            // InsertZMC(5,13,roleType).
            checkValue = this.Request[Base.code("YwBoAGUAYwBrAFYAYQBsAA==")];
            items = null;
            if ((false == string.IsNullOrEmpty(checkValue))) {
                items = checkValue.Split(',');
                if ((this.roleType > 0)) {
                    result = false;
                    // When IsFirstDataSet is true, the role's existing rows must delete
                    // successfully before any insert runs; otherwise the items are inserted with
                    // no delete.
                    if (studyBLL.z_Role.IsFirstDataSet(this.roleType)) {
                        if (studyBLL.z_Role.DeleteZMCData(this.roleType)) {
                            for (i = 0; (i < items.Length); i = (i + 1)) {
                                pair = items[i].Split('|');
                                result = studyBLL.z_Role.InsertZMC(int.Parse(pair[0]), int.Parse(pair[1]), this.roleType);
                            }
                            // result holds only the last InsertZMC return, so the reply is written
                            // only when the final insert reports true; otherwise the page renders
                            // normally.
                            if (result) {
                                this.Response.Write(result);
                                this.Response.Flush();
                                this.Response.End();
                            }
                        }
                    }
                    else {
                        for (i = 0; (i < items.Length); i = (i + 1)) {
                            pair = items[i].Split('|');
                            result = studyBLL.z_Role.InsertZMC(int.Parse(pair[0]), int.Parse(pair[1]), this.roleType);
                        }
                        if (result) {
                            this.Response.Write(result);
                            this.Response.Flush();
                            this.Response.End();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// For each row of getRolesMenus, appends four encoded fragments: the 1-based row number,
        /// two text columns, and a fragment holding two id columns joined by an encoded separator.
        /// </summary>
        public StringBuilder ShowMenus() {
            StringBuilder html = new StringBuilder();
            DataTable menus = studyBLL.z_Role.getRolesMenus();
            for (int i = 0; (i < menus.Rows.Count); i = (i + 1)) {
                // i + 1 makes the numbering start at 1, so the first row shows 1.
                html.Append(string.Concat(Base.code("PABkAGQAIABzAHQAeQBsAGUAPQAnAHcAaQBkAHQAaAA6ADcALgAyACUAOwAnAD4A"), 
                                (i + 1), 
                                Base.code("PAAvAGQAZAA+AA==")));
                html.Append(string.Concat(Base.code("PABkAGQAIABzAHQAeQBsAGUAPQAnAHcAaQBkAHQAaAA6ADIANQAlADsAJwA+AA=="), 
                                menus.Rows[i][Base.code("bQBtAFQAaQB0AGwAZQA=")], 
                                Base.code("PAAvAGQAZAA+AA==")));
                html.Append(string.Concat(Base.code("PABkAGQAIABzAHQAeQBsAGUAPQAnAHcAaQBkAHQAaAA6ADIANQAlADsAJwA+AA=="), 
                                menus.Rows[i][Base.code("bQBUAGkAdABsAGUA")], 
                                Base.code("PAAvAGQAZAA+AA==")));
                html.Append(string.Concat(Base.code("PABkAGQAIABzAHQAeQBsAGUAPQAnAHcAaQBkAHQAaAA6ADQAMQAuADkAJQA7ACcAPgA8AGkAbgBwAHUAdAAgAHQAeQBwAGUAPQAnAGMAaABlAGMAawBiAG8AeAAnACAAaQBkAD0AJwBjAGgAZQBjAGsAYgBvAHgAJwAgAHYAYQBsAHUAZQA9ACcA"), 
                                menus.Rows[i][Base.code("bQBtAEkAZAA=")], 
                                Base.code("fAA="), 
                                menus.Rows[i][Base.code("bQBJAGQA")], 
                                Base.code("JwA+ADwALwBkAGQAPgA=")));
            }
            return html;
        }
    }
}
