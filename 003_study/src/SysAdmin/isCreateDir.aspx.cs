#undef DEBUG
#undef TRACE
namespace study.SysAdmin {
    using System;
    using System.IO;
    
    
    public class isCreateDir : System.Web.UI.Page {
        
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((false == string.IsNullOrEmpty(this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dAB5AHAAZQA=")]))) {
                if ((this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dAB5AHAAZQA=")].ToString() == BAT3Lp9jUUJ1.a.AGcE8stsp4("YwByAGUAYQB0AGUARABpAHIA"))) {
                    string firstPath = this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("ZgBpAGwAZQBSAGEAcgBQAGEAdABoAA==")].ToString();
                    string secondPath = this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("ZgBpAGwAZQBEAG8AYwBQAGEAdABoAA==")].ToString();
                    if ((firstPath.EndsWith(BAT3Lp9jUUJ1.a.AGcE8stsp4("XAA=")) == false)) {
                        firstPath = (firstPath + BAT3Lp9jUUJ1.a.AGcE8stsp4("XAA="));
                    }
                    if ((secondPath.EndsWith(BAT3Lp9jUUJ1.a.AGcE8stsp4("XAA=")) == false)) {
                        secondPath = (secondPath + BAT3Lp9jUUJ1.a.AGcE8stsp4("XAA="));
                    }
                    if (((Directory.Exists(firstPath) == false) 
                                && (Directory.Exists(secondPath) == false))) {
                        this.Response.Write((BAT3Lp9jUUJ1.a.AGcE8stsp4("MQB8AA==") 
                                        + (System.Web.HttpUtility.HtmlEncode(firstPath) 
                                        + (BAT3Lp9jUUJ1.a.AGcE8stsp4("LAA=") 
                                        + System.Web.HttpUtility.HtmlEncode(secondPath)))));
                        this.Response.Flush();
                        this.Response.End();
                    }
                    else {
                        if ((Directory.Exists(firstPath) == false)) {
                            this.Response.Write((BAT3Lp9jUUJ1.a.AGcE8stsp4("MQB8AA==") 
                                            + System.Web.HttpUtility.HtmlEncode(firstPath)));
                            this.Response.Flush();
                            this.Response.End();
                        }
                        else {
                            if ((Directory.Exists(secondPath) == false)) {
                                this.Response.Write((BAT3Lp9jUUJ1.a.AGcE8stsp4("MQB8AA==") 
                                                + System.Web.HttpUtility.HtmlEncode(secondPath)));
                                this.Response.Flush();
                                this.Response.End();
                            }
                        }
                    }
                }
                if ((this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("dAB5AHAAZQA=")].ToString() == BAT3Lp9jUUJ1.a.AGcE8stsp4("YwByAGUAYQB0AGUA"))) {
                    string firstPath = this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("cgBhAHIAUABhAHQAaAA=")].ToString();
                    string secondPath = this.Request.QueryString[BAT3Lp9jUUJ1.a.AGcE8stsp4("ZABvAGMAUABhAHQAaAA=")].ToString();
                    string root = Path.GetFullPath(this.Request.PhysicalApplicationPath);
                    if (((Directory.Exists(firstPath) == false) && Path.GetFullPath(firstPath.Replace('\\', Path.DirectorySeparatorChar)).StartsWith(root, System.StringComparison.Ordinal))) {
                        Directory.CreateDirectory(firstPath);
                    }
                    if (((Directory.Exists(secondPath) == false) && Path.GetFullPath(secondPath.Replace('\\', Path.DirectorySeparatorChar)).StartsWith(root, System.StringComparison.Ordinal))) {
                        Directory.CreateDirectory(secondPath);
                    }
                }
            }
        }
    }
}
