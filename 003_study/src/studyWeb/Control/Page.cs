using System.Text;
using System.Web.UI.WebControls;
using studyWeb.SysCode;

namespace studyWeb.Control
{
    /// <summary>
    /// The pager of the list pages: showPage writes a link to each page (counted from 0) with the page key that those pages read.
    /// </summary>
    public class Page : Literal
    {
        public void showPage(int total, int current, int size, string url, string extra)
        {
            StringBuilder html = new StringBuilder();
            for (int i = 0; i * size < total; i++)
            {
                if (i == current)
                {
                    html.Append("<span>" + (i + 1) + "</span> ");
                }
                else
                {
                    html.Append("<a href='" + url + "?" + Base.code("cABhAGcAZQA=") + "=" + i + extra + "'>" + (i + 1) + "</a> ");
                }
            }
            this.Text = html.ToString();
        }
    }
}
