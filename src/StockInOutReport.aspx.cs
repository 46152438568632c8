/*
 * Web Forms page that fills a branch list for a user, then downloads stock movement for the chosen
 * branch and date range as an Excel attachment. First load takes the user ID from the SUIS query
 * value, keeps it in session and posts it to the service to get branches. A click then posts the
 * branch and the hidden-field dates and exports the JSON reply through ExportData.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

namespace LorbeVel
{
    public class StockInOutReport : System.Web.UI.Page
    {
        protected DropDownList ddlBranch;
        protected HtmlInputHidden hfUser;
        protected HtmlInputText txtFromDate;
        protected HtmlInputHidden hfFromDate;
        protected HtmlInputText txtToDate;
        protected HtmlInputHidden hfToDate;
        protected Button btnsssss;
        protected Button btnss;

        /// <summary>
        /// An instance field, so it starts empty on each request and is set only on a first load
        /// carrying SUIS.
        /// </summary>
        string strUserID = "";
        /// <summary>
        /// Endpoint paths are appended directly, so this setting must end with a slash.
        /// </summary>
        string apiUrl = System.Configuration.ConfigurationManager.AppSettings["ObleRen_API"];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                // Without SUIS, strUserID stays empty, BindBranch sends an empty UserID, and the
                // session entry is left as it was.
                if(Request.QueryString["SUIS"] != null)
                {
                    // Session.Add overwrites an existing UserID entry, so the latest SUIS value
                    // wins.
                    Session.Add("UserID", Request.QueryString["SUIS"]);
                    strUserID = Request.QueryString["SUIS"];
                }
                // Runs only on first load, the only time strUserID can hold the SUIS value.
                BindBranch();
               
            }
        }
        public void BindBranch()
        {
            // Serialized as a JSON object with the single key UserID.
            UserId_BranchID obj = new UserId_BranchID(strUserID);

            var js = new JavaScriptSerializer();
            string input = js.Serialize(obj);

            var client = new HttpClient();
            HttpContent requestContent = new StringContent(input, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            // Synchronous post via .Result; a transport failure throws here and a non-success
            // status leaves the list unbound.
            response = client.PostAsync(apiUrl + "api/Branch/fetchBranch_UserRingh", requestContent).Result;
            if (response.IsSuccessStatusCode)
            {
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);

                // Each reply object needs BranchName for display and BranchID, the value
                // TransferStockInout later sends.
                ddlBranch.DataTextField = "BranchName";
                ddlBranch.DataValueField = "BranchID";
                ddlBranch.DataSource = dtResult;
                ddlBranch.DataBind();
            }
        }
        public void TransferStockInout()
        {

            // Sends the selected BranchID with the from and to dates from the hidden fields as
            // strings; an empty list gives an empty BranchID.
            BranchId_DateRange obj = new BranchId_DateRange(ddlBranch.SelectedValue.ToString(), hfFromDate.Value, hfToDate.Value);

            var js = new JavaScriptSerializer();
            string input = js.Serialize(obj);

            var client = new HttpClient();
            HttpContent requestContent = new StringContent(input, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            response = client.PostAsync(apiUrl + "api/Stock/FetchStock_IN_Out", requestContent).Result;
            // Only a success status leads to a download; otherwise the page renders normally.
            if (response.IsSuccessStatusCode)
            {
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);
                ExportData(dtResult, "EXCEL", "Stock_In_Out_Detail");
            }
        }
        /// <summary>
        /// Only the exact values EXCEL and PDF produce output; on success both end the response.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {

            if (action == "EXCEL")
            {
                GridView gv = new GridView();
                gv.DataSource = Dt;
                gv.DataBind();
                // ClearContent drops buffered page output and Response.End stops the page, so the
                // attachment is only the table markup.
                Response.ClearContent();
                // For Stock_In_Out_Detail the name is Stock_In_Out_Detail, an underscore, the
                // server's default text for the current time, then .xls.
                Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                Response.ContentType = "application/excel";

                StringWriter sw = new StringWriter();
                HtmlTextWriter htw = new HtmlTextWriter(sw);
                gv.RenderControl(htw);
                Response.Write(sw.ToString());
                Response.End();
            }
            else if (action == "PDF")
            {
                Document PDFdoc = new Document(PageSize.A4, 10, 10, 10, 10);
                try
                {
                    // The PDF is built in memory and headers are set only after Close, so a
                    // failure while building reaches the catch blocks, which write the message as
                    // the body.
                    MemoryStream pdfStream = new MemoryStream();
                    PdfWriter.GetInstance(PDFdoc, pdfStream);
                    PDFdoc.Open();
                    Chunk c1 = new Chunk("Harbor Co", FontFactory.GetFont("Verdana", 11));
                    Paragraph p1 = new Paragraph();
                    p1.Alignment = Element.ALIGN_CENTER;
                    p1.Add(c1);
                    PDFdoc.Add(p1);

                    iTextSharp.text.Font fi = FontFactory.GetFont("ARIAL", 7);
                    DataTable dt = Dt;
                    if (dt != null)
                    {
                        // Cells wrap after Columns.Count, so 4 columns and 5 rows give 4 header
                        // cells and 20 value cells, six table rows in all.
                        PdfPTable datatable = new PdfPTable(dt.Columns.Count);
                        PdfPCell cell = null;
                        for (int columns = 0; columns < dt.Columns.Count; columns++)
                        {
                            Font f = FontFactory.GetFont("Helvetica", 8, Font.BOLD, BaseColor.WHITE);
                            PdfPCell headerCell = new PdfPCell(new Phrase(dt.Columns[columns].ColumnName, f));
                            headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                            headerCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                            headerCell.BackgroundColor = new BaseColor(158, 81, 00); datatable.AddCell(headerCell);
                        }
                        for (int rows = 0; rows < dt.Rows.Count; rows++)
                        {
                            for (int cols = 0; cols < dt.Columns.Count; cols++)
                            {
                                cell = new PdfPCell(new Phrase(new Chunk(dt.Rows[rows][cols].ToString(), fi)));
                                datatable.AddCell(cell);
                            }
                        }
                        PDFdoc.Add(datatable);
                    }
                    // Close writes the finished PDF into the stream; ToArray afterwards still
                    // returns its bytes.
                    PDFdoc.Close();

                    Response.ContentType = "application/pdf";
                    Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
                    HttpContext.Current.Response.BinaryWrite(pdfStream.ToArray());
                    Response.Flush();
                    Response.End();

                }
                catch (DocumentException de)
                {
                    HttpContext.Current.Response.Write(de.Message);
                }
                catch (IOException ioEx)
                {
                    HttpContext.Current.Response.Write(ioEx.Message);
                }
                catch (Exception ex)
                {
                    HttpContext.Current.Response.Write(ex.Message);
                }
            }
        }
        /// <summary>
        /// Starts the export; the result is a download or an unchanged page.
        /// </summary>
        protected void Addd_Click(object sender, EventArgs e)
        {
            TransferStockInout();
        }

        protected void AdddVoucher_Click(object sender, EventArgs e)
        {
        }
    }
}

/// <summary>
/// The service reads the JSON key UserID from this property name.
/// </summary>
public class UserId_BranchID
{
    public string UserID { get; set; }
    public UserId_BranchID(string UserID)
    {
        this.UserID = UserID;
    }
}

/// <summary>
/// The service reads the JSON keys BranchID, FromDate and ToDate from these property names.
/// </summary>
public class BranchId_DateRange
{
    public string BranchID { get; set; }

    public string FromDate { get; set; }

    public string ToDate { get; set; }
    /// <summary>
    /// Stores the three strings as given; the range is not parsed or checked for order.
    /// </summary>
    public BranchId_DateRange(string BranchID, string FromDate, string ToDate)
    {
        this.BranchID = BranchID;
        this.FromDate = FromDate;
        this.ToDate = ToDate;
    }
}
