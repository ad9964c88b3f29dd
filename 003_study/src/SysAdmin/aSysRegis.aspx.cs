namespace study.SysAdmin {
    
    
    public partial class aSysRegis : System.Web.UI.Page {
        
        /// <summary>
        /// form1 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;
        
        /// <summary>
        /// Page_Load is empty; the page does no server work on load.
        /// </summary>
        protected void Page_Load(object sender, System.EventArgs e) {
        }
    }
}
