/*
 * Handles two query-selected modes for a pair of directory paths. The check mode reports which of
 * the two paths do not exist. It writes one reply naming the missing ones and ends the response.
 * The create mode makes each missing directory, but only when InSite finds its full path under the
 * application's physical root.
 */
namespace study.SysAdmin {
    using System;
    using System.IO;
    using studyWeb.SysCode;
    
    
    public class isCreateDir : System.Web.UI.Page {
        
        protected void Page_Load(object sender, System.EventArgs e) {
            if ((false == string.IsNullOrEmpty(this.Request.QueryString[Base.code("dAB5AHAAZQA=")]))) {
                if ((this.Request.QueryString[Base.code("dAB5AHAAZQA=")] == Base.code("YwByAGUAYQB0AGUARABpAHIA"))) {
                    string firstPath = this.Request.QueryString[Base.code("ZgBpAGwAZQBSAGEAcgBQAGEAdABoAA==")];
                    string secondPath = this.Request.QueryString[Base.code("ZgBpAGwAZQBEAG8AYwBQAGEAdABoAA==")];
                    // Both paths get the same encoded suffix unless they already end with it, so
                    // the existence checks and replies use one form.
                    if ((firstPath.EndsWith(Base.code("XAA=")) == false)) {
                        firstPath = (firstPath + Base.code("XAA="));
                    }
                    if ((secondPath.EndsWith(Base.code("XAA=")) == false)) {
                        secondPath = (secondPath + Base.code("XAA="));
                    }
                    // Order matters: if both are missing, one reply names both; if only the first
                    // is missing, it is named; if only the second is missing, it is named; if both
                    // exist, nothing is written and the page continues.
                    if (((Directory.Exists(firstPath) == false) 
                                && (Directory.Exists(secondPath) == false))) {
                        this.Response.Write((Base.code("MQB8AA==") 
                                        + (System.Web.HttpUtility.HtmlEncode(firstPath) 
                                        + (Base.code("LAA=") 
                                        + System.Web.HttpUtility.HtmlEncode(secondPath)))));
                        this.Response.Flush();
                        this.Response.End();
                    }
                    else {
                        if ((Directory.Exists(firstPath) == false)) {
                            this.Response.Write((Base.code("MQB8AA==") 
                                            + System.Web.HttpUtility.HtmlEncode(firstPath)));
                            this.Response.Flush();
                            this.Response.End();
                        }
                        else {
                            if ((Directory.Exists(secondPath) == false)) {
                                this.Response.Write((Base.code("MQB8AA==") 
                                                + System.Web.HttpUtility.HtmlEncode(secondPath)));
                                this.Response.Flush();
                                this.Response.End();
                            }
                        }
                    }
                }
                if ((this.Request.QueryString[Base.code("dAB5AHAAZQA=")] == Base.code("YwByAGUAYQB0AGUA"))) {
                    string firstPath = this.Request.QueryString[Base.code("cgBhAHIAUABhAHQAaAA=")];
                    string secondPath = this.Request.QueryString[Base.code("ZABvAGMAUABhAHQAaAA=")];
                    // Each path is checked and created on its own, so one can be created while the
                    // other is skipped.
                    if (((Directory.Exists(firstPath) == false) && this.InSite(firstPath))) {
                        Directory.CreateDirectory(firstPath);
                    }
                    if (((Directory.Exists(secondPath) == false) && this.InSite(secondPath))) {
                        Directory.CreateDirectory(secondPath);
                    }
                }
            }
        }
        
        /// <summary>
        /// Swaps backslashes for the platform separator, resolves both paths to full form and
        /// compares with an ordinal prefix test; for example, with root C:\site\ the path
        /// C:\site\docs gives true and C:\other gives false.
        /// </summary>
        private bool InSite(string path) {
            string root = Path.GetFullPath(this.Request.PhysicalApplicationPath);
            return Path.GetFullPath(path.Replace('\\', Path.DirectorySeparatorChar)).StartsWith(root, System.StringComparison.Ordinal);
        }
    }
}
