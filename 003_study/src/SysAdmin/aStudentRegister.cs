/*
 * Adds a student account to the signed-in user's company, or edits one when a user id is in the
 * query string. Page_Load redirects any user whose role id is not 3. It binds the section list
 * and, in edit mode, changes submitText and fills the form through LoadStudent. On submit,
 * sumit_ServerClick encrypts the password with SystemKeys. It then updates the user named by the
 * query id or, after a count check, inserts a new user with studentRole. submitText is the mode
 * flag that the load and click handlers share, and Page_Load must set it on each request.
 */
namespace study.SysAdmin {
    using studyBLL.command;
    using System.Data;
    using studyWeb.SysCode;
    
    
    public class aStudentRegister : studyBLL.command.pageWeb {
        
        /// <summary>
        /// Set to 1 by the static constructor and passed as the role to both the registration count
        /// check and Insert.
        /// </summary>
        private static int studentRole;
        
        /// <summary>
        /// An instance field resets on every request, so Page_Load must switch it to the edit text
        /// again on postback before the click handler compares it.
        /// </summary>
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
            // On a role-3 postback, only the mode is restored and loading stops, so LoadStudent
            // does not overwrite the posted form values before the click handler reads them.
            if (((this.IsPostBack == true) && (this.UserRoleId == 3))) {
                if ((this.Request.QueryString[Base.code("dQBpAGQA")] != null)) this.submitText = Base.code("7k85ZQ==");
                return;
            }
            // Response.Redirect(string) ends the response, so the code below runs only for role id
            // 3.
            if ((this.UserRoleId != 3)) {
                this.Response.Redirect(Base.code("LgAuAC8ASQBuAGkAdABpAGEAbAAvAG0AeQBIAG8AbQBlAC4AYQBzAHAAeAA="));
            }
            this.BindSections(this.UserCompanyId);
            if ((this.Request.QueryString[Base.code("dQBpAGQA")] != null)) {
                // A non-numeric id makes int.Parse throw.
                int userId = int.Parse(this.Request.QueryString[Base.code("dQBpAGQA")].Trim());
                this.submitText = Base.code("7k85ZQ==");
                // Fields are not reloaded when the submit button's value already equals the edit
                // text.
                if ((this.sumit.Value == Base.code("7k85ZQ=="))) {
                    return;
                }
                this.LoadStudent(userId);
            }
        }
        
        /// <summary>
        /// Sets placeholder values first and then copies each returned row over them; if no row
        /// comes back the placeholders stay, and with several rows the last one wins.
        /// </summary>
        private void LoadStudent(int userId) {
            this.uName.Disabled = true;
            this.uName.Value = Base.code("ZABrAGYAagBpAGUANAA1ADcAOABzAGQAZgBkADkAMgBkAGYAMQA1AA==");
            this.stu.InnerHtml = Base.code("Zlsfde5POWU=");
            this.stuImage.Style.Value = Base.code("YgBhAGMAawBnAHIAbwB1AG4AZAA6ACAAdQByAGwAKAAuAC4ALwBpAG0AYQBnAGUAcwAvAGIAYQBjAGsAZwByAG8AdQBuAGQALwBzAHQAdQBNAG8AZABpAGYAeQAuAGcAaQBmACkAIABuAG8ALQByAGUAcABlAGEAdAA7AA==");
            DataTable users = studyBLL.z_userinfo.getUserInfoByUid(userId).Tables[0];
            for (int i = 0; (i < users.Rows.Count); i = (i + 1)) {
                this.uName.Value = users.Rows[i][Base.code("dQBOAGEAbQBlAA==")].ToString();
                // Decrypts with the same SystemKeys that sumit_ServerClick uses to encrypt, and
                // fills both password boxes so they match.
                string password = util.MD5Decrypt(users.Rows[i][Base.code("dQBQAHcAZAA=")].ToString(), pageWeb.SystemKeys);
                this.stuPwd.Value = password;
                this.stuPwdOk.Value = password;
                this.stuRealName.Value = users.Rows[i][Base.code("dQBSAGUAYQBsAE4AYQBtAGUA")].ToString();
                // The value must be among the bound sections, which is why Page_Load calls
                // BindSections before LoadStudent.
                this.DropDownList1.SelectedValue = users.Rows[i][Base.code("cwBJAGQA")].ToString();
                // Compares with the same encoded value that sumit_ServerClick stores for woman;
                // any other value, including empty, checks man.
                if ((users.Rows[i][Base.code("dQBTAGUAeAA=")].ToString().Equals(Base.code("c1k=")) 
                            == true)) {
                    this.woman.Checked = true;
                }
                else {
                    this.man.Checked = true;
                }
                // DateTime.Parse throws if the stored column is not a date; a valid one is
                // reformatted with the encoded pattern.
                this.stuAge.Value = System.DateTime.Parse(users.Rows[i][Base.code("dQBBAGcAZQA=")].ToString())
                        .ToString(Base.code("eQB5AHkAeQAtAE0ATQAtAGQAZAA="));
                this.stuPhone.Value = users.Rows[i][Base.code("dQBQAGgAbwBuAGUA")].ToString();
            }
        }
        
        private void BindSections(int companyId) {
            DataTable sections = studyBLL.z_section.getSection(companyId, "");
            if ((sections.Rows.Count > 0)) {
                this.DropDownList1.DataSource = sections;
                this.DropDownList1.DataTextField = Base.code("cwBOAGEAbQBlAA==");
                this.DropDownList1.DataValueField = Base.code("cwBJAGQA");
                this.DropDownList1.DataBind();
            }
            else {
                // With no sections there is nothing to choose, so an alert is registered and the
                // user is sent to another page.
                util.alert(this, Base.code("94tIUZ5YoFLokOiVDlSNUZ5YoFIodTdi"));
                this.Response.Redirect(Base.code("LwBEAGUAcABhAHIAdABtAGUAbgB0AC8AYQBkAGQAUwBlAGMAdABpAG8AbgAuAGEAcwBwAHgA"));
            }
        }
        
        protected void sumit_ServerClick(object sender, System.EventArgs e) {
            string userName = this.uName.Value.Trim();
            string password = this.stuPwd.Value.Trim();
            // The password is encrypted before the blank check below, which is why that check
            // reads the raw box again.
            password = util.MD5Encrypt(password, pageWeb.SystemKeys);
            string realName = this.stuRealName.Value.Trim();
            int sectionId = util.toInt(this.DropDownList1.SelectedValue);
            string sectionName = this.DropDownList1.SelectedItem.Text;
            string sex = "";
            // If neither button is checked, sex stays empty; man is tested second, so it wins if
            // both are checked.
            if ((this.woman.Checked == true)) {
                sex = Base.code("c1k=");
            }
            if ((this.man.Checked == true)) {
                sex = Base.code("N3U=");
            }
            string age = this.stuAge.Value.Trim();
            string phone = this.stuPhone.Value.Trim();
            string now = System.DateTime.Now.ToString(Base.code("eQB5AHkAeQAtAE0ATQAtAGQAZAAgAEgASAA6AG0AbQA6AHMAcwA="));
            // Edit mode holds only when Page_Load set submitText from the query id on this same
            // request.
            if ((this.submitText.Equals(Base.code("7k85ZQ==")) == true)) {
                int userId = int.Parse(this.Request.QueryString[Base.code("dQBpAGQA")].Trim());
                // A blank box keeps the stored password from GetRec in place of the encrypted
                // empty string.
                if ((this.stuPwd.Value.Trim() == "")) {
                    password = studyBLL.z_userinfo.GetRec(userId).Rows[0][Base.code("dQBQAHcAZAA=")].ToString();
                }
                int updated = studyBLL.z_userinfo.updateUserInfo(userName, password, realName, sex, age, phone, userId, sectionId, sectionName);
                // The success message is set only when at least one row was updated.
                if (updated > 0) {
                    this.bgMsgs.Value = Base.code("9GY5ZRBin1IB/w==");
                }
            }
            else {
                int allowed = studyBLL.z_userinfo.checkRegisterCount(this.UserCompanyId, aStudentRegister.studentRole);
                // Only a return of exactly 1 allows the insert; any other value shows the limit
                // alert.
                if ((allowed == 1)) {
                    if (studyBLL.z_userinfo.Insert(aStudentRegister.studentRole, userName, password, realName, sex, age, phone, "", this.UserCompanyId, sectionId, sectionName, now)) {
                        this.bgMsgs.Value = Base.code("6GyMURBin1IB/w==");
                    }
                }
                else {
                    // limitMessage is placed between two encoded script fragments, and the script
                    // runs when the page loads.
                    this.ClientScript.RegisterStartupScript(this.GetType(), "", Base.code("PABzAGMAcgBpAHAAdAA+AGEAbABlAHIAdAAoACcA") 
                                        + this.limitMessage 
                                        + Base.code("JwApADsAPAAvAHMAYwByAGkAcAB0AD4A"));
                }
            }
        }
    }
}
