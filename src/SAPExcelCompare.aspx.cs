/*
 * Web Forms page that fetches the file names held for a date from a remote service, then downloads
 * one of two comparison reports for the chosen file as an Excel attachment. Each button handler
 * serializes a small request object to JSON, posts it synchronously under the ObleRen_API setting,
 * and reads the JSON reply into a DataTable. Both report buttons send the file-list selection, so
 * that list must be filled first.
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
    public class SAPExcelCompare : System.Web.UI.Page
    {
        protected TextBox txtFromDate;
        protected HiddenField hfFromDate;
        protected Button btnGetFilles;
        protected DropDownList ddlFileName;
        protected Button btnScanned_Not_Found_Transfer;
        protected Button btnNot_Found_in_SAP_Excel_Transfer;

        /// <summary>
        /// Paths are appended with no separator, so the setting must end with a slash: base X/
        /// yields X/api/SAPExcelData/fetchFileName.
        /// </summary>
        string apiUrl = System.Configuration.ConfigurationManager.AppSettings["ObleRen_API"];
        protected void Page_Load(object sender, EventArgs e)
        {
        }
        protected void btnGetFilles_Click(object sender, EventArgs e)
        {
            // The date is read from the hidden field, not the text box, and sent unparsed in the
            // JSON key Date.
            FileNameReq obj = new FileNameReq(hfFromDate.Value);

            var js2 = new JavaScriptSerializer();
          string input2 = js2.Serialize(obj);

            var client3 = new HttpClient();
            HttpContent requestContent2 = new StringContent(input2, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            // .Result blocks until the post completes; a transport failure throws here as an
            // AggregateException instead of reaching the status check.
            response = client3.PostAsync(apiUrl + "api/SAPExcelData/fetchFileName", requestContent2).Result;
            if (response.IsSuccessStatusCode)
            {
                // The reply must be a JSON array of objects; each object becomes a row, and the
                // FileName column supplies both text and value.
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);

                ddlFileName.DataTextField = "FileName";
                ddlFileName.DataValueField = "FileName";
                ddlFileName.DataSource = dtResult;
                ddlFileName.DataBind();
            }

            else
            {
                // A non-success status aborts the postback with a fixed-message exception.
                throw new Exception("jkkskk");
            }

        }

        protected void btnScanned_Not_Found_Transfer_Click(object sender, EventArgs e)
        {
            // SelectedValue is an empty string while the list has no items, so clicking before
            // loading files sends an empty FileName.
            FileNameBranch_Date obj = new FileNameBranch_Date(ddlFileName.SelectedValue.ToString(), hfFromDate.Value);

            var js2 = new JavaScriptSerializer();
            string input2 = js2.Serialize(obj);

            var client3 = new HttpClient();
            HttpContent requestContent2 = new StringContent(input2, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            // A non-success status is ignored here: no file is sent and the page re-renders.
            response = client3.PostAsync(apiUrl + "api/SAPExcelData/fetchSAPExcel_compare_withScandata", requestContent2).Result;
            if (response.IsSuccessStatusCode)
            {
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);
                ExportData(dtResult, "EXCEL", "SAP_Excel_Compare_with_ScanData");
            }
        }
        /// <summary>
        /// Compares action case-sensitively; only EXCEL and PDF write anything, and other values
        /// return with the response untouched.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {

            if (action == "EXCEL")
            {
                GridView gv = new GridView();
                gv.DataSource = Dt;
                gv.DataBind();
                // ClearContent drops page output buffered so far and Response.End stops the page
                // afterwards, so the download holds only the table markup.
                Response.ClearContent();
                Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                Response.ContentType = "application/excel";

                StringWriter sw = new StringWriter();
                HtmlTextWriter htw = new HtmlTextWriter(sw);
                // The GridView is never added to the page, so it renders as a standalone HTML
                // table.
                gv.RenderControl(htw);
                Response.Write(sw.ToString());
                Response.End();
            }
            else if (action == "PDF")
            {
                // Builds an A4 PDF with 10-point margins in memory: a centred title line, then a
                // header row of column names in bold white 8-point text, then one row per DataRow.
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
                        // Cells wrap after Columns.Count, so 3 columns and 2 rows give 3 header
                        // cells and 6 value cells in three table rows.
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
                    // Close writes the finished PDF into the stream and must come before ToArray,
                    // which still works once the stream is closed.
                    PDFdoc.Close();

                    Response.ContentType = "application/pdf";
                    Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
                    HttpContext.Current.Response.BinaryWrite(pdfStream.ToArray());
                    Response.Flush();
                    Response.End();

                }
                catch (DocumentException de)
                {
                    // Failures are reported by writing the exception message as the response body
                    // instead of a file.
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

        protected void btnNot_Found_in_SAP_Excel_Transfer_Click(object sender, EventArgs e)
        {
            // Sends the same FileName and Date body as the other report button; only the endpoint
            // and download name differ.
            FileNameBranch_Date obj = new FileNameBranch_Date(ddlFileName.SelectedValue.ToString(), hfFromDate.Value);

            var js2 = new JavaScriptSerializer();
            string input2 = js2.Serialize(obj);

            var client3 = new HttpClient();
            HttpContent requestContent2 = new StringContent(input2, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response;
            response = client3.PostAsync(apiUrl + "api/SAPExcelData/fetchScandata_compare_with_SAPExcel", requestContent2).Result;
            if (response.IsSuccessStatusCode)
            {
                DataTable dtResult = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);
                ExportData(dtResult, "EXCEL", "Scanned_Data_Compare_with_SAP_Excel");
            }
        }
    }


}

/// <summary>
/// The service reads the JSON key Date from this property name.
/// </summary>
public class FileNameReq
{
    public string Date { get; set; }
    /// <summary>
    /// Keeps the date string as given, with no parsing or validation.
    /// </summary>
    public FileNameReq(string Date)
    {
        this.Date = Date;
    }
}

/// <summary>
/// The service reads the JSON keys FileName and Date from these property names.
/// </summary>
public class FileNameBranch_Date
{
    public string FileName { get; set; }

    public string Date { get; set; }
    public FileNameBranch_Date(string FileName, string Date)
    {
        this.FileName = FileName;
        this.Date = Date;
    }
}
