/*
 * Page code-behind declaring from and to date inputs with matching hidden fields; Page_Load is
 * empty, so nothing here uses those values.
 */
using Newtonsoft.Json;
using System;
using System.Net.Http;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

namespace LorbeVel
{
    public class SAPVoucherUpdate_inStock : System.Web.UI.Page
    {
        protected HtmlInputText txtFromDate;
        protected HtmlInputHidden hfFromDate;
        protected HtmlInputText txtToDate;
        protected HtmlInputHidden hfToDate;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
