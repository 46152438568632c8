/*
 * Page with no server-side behaviour: Page_Load is empty and the class declares no controls or
 * fields.
 */
using System;
using System.Net.Http;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace LorbeVel
{
    public class Test : System.Web.UI.Page
    {
    

        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }
}
