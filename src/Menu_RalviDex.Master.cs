/*
 * Master page that, on every load, copies the hidden field hfUserID into the session under the key
 * UserID.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LorbeVel
{
    public class Menu_RalviDex : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected HtmlInputHidden hfUserID;
        protected ContentPlaceHolder ContentPlaceHolder1;

        public string UserID = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Session.Add replaces an existing entry, so this overwrites any UserID stored by an
            // earlier request.
            this.Session.Add("UserID", hfUserID.Value.ToString());
        }
    }
}
