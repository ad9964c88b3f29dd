/*
 * Sets the page title on every load from the shared sysWeb title.
 */
namespace study.SysAdmin {
    using System;
    
    
    public class main : studyBLL.command.sysWeb {
        
        protected void Page_Load(object sender, System.EventArgs e) {
            this.Page.Title = studyBLL.command.sysWeb.systeTitle;
        }
    }
}
