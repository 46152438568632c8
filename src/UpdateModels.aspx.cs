/*
 * Page whose code-behind only declares the from/to date inputs and their hidden fields; Page_Load
 * is empty, so nothing is read or sent on the server.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;
using System.Net.Http;
using System.Web.Script.Serialization;


namespace LorbeVel
{
    public class UpdateModels : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hfFromDate;
        protected System.Web.UI.HtmlControls.HtmlInputText txtToDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hfToDate;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

    }
}
