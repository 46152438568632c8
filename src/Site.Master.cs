/*
 * Master page code-behind with placeholder and form fields plus eleven protected strings, all
 * initialised empty; the load handler assigns none of them.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace LorbeVel
{
    public class EDL : System.Web.UI.MasterPage
    {
        protected HtmlHead Head1;
        protected ContentPlaceHolder head;
        protected HtmlForm form1;
        protected ContentPlaceHolder ContentPlaceHolder1;

        /// <summary>
        /// Protected so the master page markup, whose generated class derives from this one, can
        /// read them.
        /// </summary>
        protected string StudentName = "";
        protected string MiddleName = "";
        protected string LastName = "";
        protected string AdminAccountNo = "";
        protected string Email = "";
        protected string Designation = "";
        protected string strCompany = "";
        protected string strCompanyShortName = "";
        protected string strProfileImage = "";
        protected string strOrgName = "";
        protected string StudentCode = "";

        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
    }
}
