#undef DEBUG
#undef TRACE
namespace study.SysAdmin {
    using studyBLL.command;
    using System.Data;
    
    
    public class aStudentRegister : studyBLL.command.pageWeb {
        
        private const string defaultKey = "YOUR_KEY_HERE";
        
        private static int studentRole;
        
        private string submitText = "确定";
        
        private string limitMessage = "注册学生的人数已达到上限，请联系运营商。";
        
        protected System.Web.UI.HtmlControls.HtmlForm stuForm;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl stu;
        
        protected System.Web.UI.HtmlControls.HtmlGenericControl stuImage;
        
        protected System.Web.UI.HtmlControls.HtmlInputText uName;
        
        protected System.Web.UI.HtmlControls.HtmlInputPassword stuPwd;
        
        protected System.Web.UI.HtmlControls.HtmlInputPassword stuPwdOk;
        
        protected System.Web.UI.WebControls.DropDownList DropDownList1;
        
        protected System.Web.UI.HtmlControls.HtmlInputText stuRealName;
        
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton man;
        
        protected System.Web.UI.HtmlControls.HtmlInputRadioButton woman;
        
        protected System.Web.UI.HtmlControls.HtmlInputText stuAge;
        
        protected System.Web.UI.HtmlControls.HtmlInputText stuPhone;
        
        protected System.Web.UI.HtmlControls.HtmlInputSubmit sumit;
        
        protected System.Web.UI.HtmlControls.HtmlInputHidden bgMsgs;
        
        static aStudentRegister() {
            aStudentRegister.studentRole = 1;
        }
        
        protected void Page_Load(object sender, System.EventArgs e) {
            if (((this.IsPostBack == true) && (this.UserRoleId == 3))) {
                if ((this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")] != null)) this.submitText = BAT3Lp9jUUJ1.a.AGcE8stsp4("7k85ZQ==");
                return;
            }
            if ((this.UserRoleId != 3)) {
                this.Response.Redirect(BAT3Lp9jUUJ1.a.AGcE8stsp4("LgAuAC8ASQBuAGkAdABpAGEAbAAvAG0AeQBIAG8AbQBlAC4AYQBzAHAAeAA="));
            }
            this.BindSections(this.UserCompanyId);
            if ((this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")] != null)) {
                int userId = int.Parse(this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")].ToString().Trim());
                this.submitText = BAT3Lp9jUUJ1.a.AGcE8stsp4("7k85ZQ==");
                if ((this.sumit.Value.ToString() == BAT3Lp9jUUJ1.a.AGcE8stsp4("7k85ZQ=="))) {
                    return;
                }
                this.LoadStudent(userId);
            }
        }
        
        private void LoadStudent(int userId) {
            this.uName.Disabled = true;
            this.uName.Value = BAT3Lp9jUUJ1.a.AGcE8stsp4("ZABrAGYAagBpAGUANAA1ADcAOABzAGQAZgBkADkAMgBkAGYAMQA1AA==");
            this.stu.InnerHtml = BAT3Lp9jUUJ1.a.AGcE8stsp4("Zlsfde5POWU=");
            this.stuImage.Style.Value = BAT3Lp9jUUJ1.a.AGcE8stsp4("YgBhAGMAawBnAHIAbwB1AG4AZAA6ACAAdQByAGwAKAAuAC4ALwBpAG0AYQBnAGUAcwAvAGIAYQBjAGsAZwByAG8AdQBuAGQALwBzAHQAdQBNAG8AZABpAGYAeQAuAGcAaQBmACkAIABuAG8ALQByAGUAcABlAGEAdAA7AA==");
            DataTable users = studyBLL.z_userinfo.getUserInfoByUid(userId).Tables[0];
            for (int i = 0; (i < users.Rows.Count); i = (i + 1)) {
                this.uName.Value = users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBOAGEAbQBlAA==")].ToString();
                string password = util.MD5Decrypt(users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBQAHcAZAA=")].ToString(), pageWeb.SystemKeys);
                this.stuPwd.Value = password;
                this.stuPwdOk.Value = password;
                this.stuRealName.Value = users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString();
                this.DropDownList1.SelectedValue = users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("cwBJAGQA")].ToString();
                if ((users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBTAGUAeAA=")].ToString().Equals(BAT3Lp9jUUJ1.a.AGcE8stsp4("c1k=")) 
                            == true)) {
                    this.woman.Checked = true;
                }
                else {
                    this.man.Checked = true;
                }
                this.stuAge.Value = System.DateTime.Parse(users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBBAGcAZQA=")].ToString())
                        .ToString(BAT3Lp9jUUJ1.a.AGcE8stsp4("eQB5AHkAeQAtAE0ATQAtAGQAZAA="));
                this.stuPhone.Value = users.Rows[i][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBQAGgAbwBuAGUA")].ToString();
            }
        }
        
        private void BindSections(int companyId) {
            DataTable sections = studyBLL.z_section.getSection(companyId, "");
            if ((sections.Rows.Count > 0)) {
                this.DropDownList1.DataSource = sections;
                this.DropDownList1.DataTextField = BAT3Lp9jUUJ1.a.AGcE8stsp4("cwBOAGEAbQBlAA==");
                this.DropDownList1.DataValueField = BAT3Lp9jUUJ1.a.AGcE8stsp4("cwBJAGQA");
                this.DropDownList1.DataBind();
            }
            else {
                util.alert(this, BAT3Lp9jUUJ1.a.AGcE8stsp4("94tIUZ5YoFLokOiVDlSNUZ5YoFIodTdi"));
                this.Response.Redirect(BAT3Lp9jUUJ1.a.AGcE8stsp4("LwBEAGUAcABhAHIAdABtAGUAbgB0AC8AYQBkAGQAUwBlAGMAdABpAG8AbgAuAGEAcwBwAHgA"));
            }
        }
        
        protected void sumit_ServerClick(object sender, System.EventArgs e) {
            string userName = this.uName.Value.ToString().Trim();
            string password = this.stuPwd.Value.ToString().Trim();
            password = util.MD5Encrypt(password, pageWeb.SystemKeys);
            string realName = this.stuRealName.Value.ToString().Trim();
            int sectionId = util.toInt(this.DropDownList1.SelectedValue.ToString());
            string sectionName = this.DropDownList1.SelectedItem.Text.ToString();
            string sex = "";
            if ((this.woman.Checked == true)) {
                sex = BAT3Lp9jUUJ1.a.AGcE8stsp4("c1k=");
            }
            if ((this.man.Checked == true)) {
                sex = BAT3Lp9jUUJ1.a.AGcE8stsp4("N3U=");
            }
            string age = this.stuAge.Value.ToString().Trim();
            string phone = this.stuPhone.Value.ToString().Trim();
            string now = System.DateTime.Now.ToString(BAT3Lp9jUUJ1.a.AGcE8stsp4("eQB5AHkAeQAtAE0ATQAtAGQAZAAgAEgASAA6AG0AbQA6AHMAcwA="));
            if ((this.submitText.Equals(BAT3Lp9jUUJ1.a.AGcE8stsp4("7k85ZQ==")) == true)) {
                int userId = int.Parse(this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBpAGQA")].ToString().Trim());
                if ((this.stuPwd.Value.ToString().Trim() == "")) {
                    password = studyBLL.z_userinfo.GetRec(userId).Rows[0][BAT3Lp9jUUJ1.a.AGcE8stsp4("dQBQAHcAZAA=")].ToString();
                }
                int updated = studyBLL.z_userinfo.updateUserInfo(userName, password, realName, sex, age, phone, userId, sectionId, sectionName);
                if (updated > 0) {
                    this.bgMsgs.Value = BAT3Lp9jUUJ1.a.AGcE8stsp4("9GY5ZRBin1IB/w==");
                }
            }
            else {
                int allowed = studyBLL.z_userinfo.checkRegisterCount(this.UserCompanyId, 1);
                if ((allowed == 1)) {
                    if (studyBLL.z_userinfo.Insert(aStudentRegister.studentRole, userName, password, realName, sex, age, phone, "", this.UserCompanyId, sectionId, sectionName, now)) {
                        this.bgMsgs.Value = BAT3Lp9jUUJ1.a.AGcE8stsp4("6GyMURBin1IB/w==");
                    }
                }
                else {
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", BAT3Lp9jUUJ1.a.AGcE8stsp4("PABzAGMAcgBpAHAAdAA+AGEAbABlAHIAdAAoACcA") 
                                        + this.limitMessage 
                                        + BAT3Lp9jUUJ1.a.AGcE8stsp4("JwApADsAPAAvAHMAYwByAGkAcAB0AD4A"));
                }
            }
        }
    }
}
