/*
 * Page whose only member is an empty Page_Load, so no server-side processing happens here.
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
    public class UserAllocation : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
