/*
 * Web Forms page that gets file names for a date from a remote service, then downloads a
 * comparison of the chosen file against a report type and SAP date range as an Excel attachment.
 * First load fills the report-type list from fixed JSON. The file-name button fills the file list,
 * and the transfer button posts file, date, type and range, then exports the reply. It uses
 * FileNameReq, declared beside SAPExcelCompare.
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
using System.Web.UI.WebControls;
using System.Web.Script.Serialization;

namespace LorbeVel
{
    public class SAPExcelCompare_qty : System.Web.UI.Page
    {
        protected TextBox txtFromDate;
        protected HiddenField hfFromDate;
        protected Button btnGetFilles;
        protected DropDownList ddlFileName;
        protected TextBox txtSAPFromDate;
        protected HiddenField hfSAPFromDate;
        protected TextBox txtSAPToDate;
        protected HiddenField hfSAPToDate;
        protected DropDownList ddlReportType;
        protected Button btnScanned_Not_Found_Transfer;

        /// <summary>
        /// Endpoint paths are concatenated to this setting directly, so it must end with a slash.
        /// </summary>
        string apiUrl = System.Configuration.ConfigurationManager.AppSettings["ObleRen_API"];
        protected void Page_Load(object sender, EventArgs e)
        {
            // Binding only on the first load keeps the chosen report type across postbacks;
            // rebinding each time would reset it to the first item.
            if (!IsPostBack)
            {
                populateDDLReportType();
            }
        }

        private void populateDDLReportType()
        {
           
            // Json.NET reads the array into a DataTable with Name and Value columns and three
            // rows: All, Issue, Receive.
            DataTable dtResult = JsonConvert.DeserializeObject<DataTable>("[\r\n{\r\n\t\"Name\":\"All\",\r\n\t\"Value\":\"All\"\r\n},\r\n{\r\n\t\"Name\":\"Issue\",\r\n\t\"Value\":\"Issue\"\r\n},\r\n{\r\n\t\"Name\":\"Receive\",\r\n\t\"Value\":\"Receive\"\r\n},\r\n]");

            // Text and value are the same strings, so the service receives All, Issue or Receive.
            ddlReportType.DataTextField = "Name";
            ddlReportType.DataValueField = "Value";
            ddlReportType.DataSource = dtResult;
            ddlReportType.DataBind();
        }

        protected void btnGetFilles_Click(object sender, EventArgs e)
        {
            // Sends a JSON object with the single key Date, taken from the hidden field rather
            // than the text box.
            FileNameReq obj = new FileNameReq(hfFromDate.Value);

            var js2 = new JavaScriptSerializer();
            string input2 = js2.Serialize(obj);

            var client3 = new HttpClient();
            HttpContent requestContent2 = new StringContent(input2, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            // Blocks on .Result; a network failure throws here, while a non-success status reaches
            // the else branch.
            response = client3.PostAsync(apiUrl + "api/SAPExcelData/fetchFileName", requestContent2).Result;
            if (response.IsSuccessStatusCode)
            {
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);

                ddlFileName.DataTextField = "FileName";
                ddlFileName.DataValueField = "FileName";
                ddlFileName.DataSource = dtResult;
                ddlFileName.DataBind();
            }

            else
            {
                // A failed status stops the postback with a fixed-message exception, so no file
                // list is bound.
                throw new Exception("jkkskk");
            }

        }

        protected void btnScanned_Not_Found_Transfer_Click(object sender, EventArgs e)
        {
            // Argument order matters: file name, file date from hfFromDate, report type, then the
            // SAP range from hfSAPFromDate and hfSAPToDate, all as unparsed strings.
            FileNameBranch_Date_reportType_DateRange obj = new FileNameBranch_Date_reportType_DateRange(ddlFileName.SelectedValue.ToString(), hfFromDate.Value, ddlReportType.SelectedValue.ToString(), hfSAPFromDate.Value, hfSAPToDate.Value);

            var js2 = new JavaScriptSerializer();
            string input2 = js2.Serialize(obj);

            var client3 = new HttpClient();
            HttpContent requestContent2 = new StringContent(input2, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            // Any non-success status is ignored; the page re-renders with no download and no error
            // shown.
            response = client3.PostAsync(apiUrl + "api/SAPExcelData/fetchData_Compare_Issue_Receipt_WithSAPFile", requestContent2).Result;
            if (response.IsSuccessStatusCode)
            {
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);
                ExportData(dtResult, "EXCEL", "SAP_Excel_Compare_with_ScanData");
            }
        }
        /// <summary>
        /// Matches the exact strings EXCEL and PDF; this page only passes EXCEL, and other values
        /// leave the response untouched.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {

            if (action == "EXCEL")
            {
                GridView gv = new GridView();
                gv.DataSource = Dt;
                gv.DataBind();
                // Drops page output already buffered and ends the response after writing, so the
                // attachment is only the table markup and no page HTML follows.
                Response.ClearContent();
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
                // The PDF is built in a MemoryStream and headers are set only after Close. An
                // error while building therefore leaves the content type alone, and the catch
                // blocks write the message as the body instead.
                Document PDFdoc = new Document(PageSize.A4, 10, 10, 10, 10);
                try
                {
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
                        // One PDF column per DataTable column; header cells are added first, then
                        // every value via ToString, so DBNull becomes empty text.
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
                    PDFdoc.Close();

                    Response.ContentType = "application/pdf";
                    Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
                    // Bytes go through HttpContext.Current while headers use the page's Response;
                    // in a page both are the same response object.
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
    }

   
}

/// <summary>
/// The service reads the JSON keys FileName, Date, ReportType, FromDate and ToDate from these property names.
/// </summary>
public class FileNameBranch_Date_reportType_DateRange
{
    public string FileName { get; set; }

    public string Date { get; set; }

    public string ReportType { get; set; }

    public string FromDate { get; set; }

    public string ToDate { get; set; }
    /// <summary>
    /// Stores the five strings unchanged, without checking that FromDate precedes ToDate or that
    /// any value is non-empty.
    /// </summary>
    public FileNameBranch_Date_reportType_DateRange(string FileName, string Date, string ReportType, string FromDate, string ToDate)
    {
        this.FileName = FileName;
        this.Date = Date;
        this.ReportType = ReportType;
        this.FromDate = FromDate;
        this.ToDate = ToDate;
    }
}
