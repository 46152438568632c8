/*
 * Exports stock-in data for a chosen date range as a downloadable file. Each button handler calls
 * a populate method. That method posts the hidden-field From and To values as JSON to an endpoint
 * under the Lead_API base address, turns the JSON reply into a DataTable and passes it to
 * ExportData with the "EXCEL" action. ExportData writes the file straight into the HTTP response
 * and ends it, so it must be the last step of a request.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System.Web;
using System.Web.UI.HtmlControls;

namespace LorbeVel
{
    public class StockINVoucher : System.Web.UI.Page
    {
        /// <summary>
        /// Only the hidden fields' values are sent to the API; the text inputs are not read
        /// anywhere in this class.
        /// </summary>
        protected HtmlInputText txtFromDate;
        protected HtmlInputHidden hfFromDate;
        protected HtmlInputText txtToDate;
        protected HtmlInputHidden hfToDate;
        protected Button btnss;
        protected Button btnsssss;

        /// <summary>
        /// Endpoint paths are appended to this value by plain concatenation, so the setting must
        /// end with '/' for the two parts to form a valid path.
        /// </summary>
        private string apiUrl = System.Configuration.ConfigurationManager.AppSettings["Lead_API"];
        protected void Page_Load(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Fetches item-level stock-in rows for the date range and exports them with the
        /// StockIN_Voucher_Detail name prefix. Both the post and the body read block on .Result. On
        /// a non-success status nothing is written, so the postback finishes as a normal page
        /// render.
        /// </summary>
        public void PopulateGridView()
        {
            // Prepare JSON request body
            var searchValues = new DateRangeFilter<string, string>(hfFromDate.Value, hfToDate.Value);

            // Convert the search values to JSON
            var jsonRequest = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(searchValues);

            // Create HttpClient instance and set the API endpoint
            HttpClient client = new HttpClient();

            // Create a request content with JSON
            HttpContent content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

            //final Method(Post)
           HttpResponseMessage response = client.PostAsync(apiUrl + "api/Stock/FetchStockIn_ItemDetail",content).Result;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                // The body must be a JSON array of flat objects, because Json.NET's DataTable
                // converter builds columns from the object properties.
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);

                ExportData(dt, "EXCEL", "StockIN_Voucher_Detail");

            }
        }

        /// <summary>
        /// Follows the same flow as PopulateGridView but calls the voucher-level endpoint and uses
        /// StockIN_Voucher as the file name prefix.
        /// </summary>
        public void PopulateVoucher()
        {
            // Prepare JSON request body
            var searchValues = new DateRangeFilter<string, string>(hfFromDate.Value, hfToDate.Value);

            // Convert the search values to JSON
            var jsonRequest = new System.Web.Script.Serialization.JavaScriptSerializer().Serialize(searchValues);

            // Create HttpClient instance and set the API endpoint
            HttpClient client = new HttpClient();

            // Create a request content with JSON
            HttpContent content = new StringContent(jsonRequest, Encoding.UTF8, "application/json");

            //final Method(Post)
            HttpResponseMessage response = client.PostAsync(apiUrl + "api/Stock/fetchStockInVoucher_Excel", content).Result;

            // Check if the request was successful
            if (response.IsSuccessStatusCode)
            {
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);

                ExportData(dt, "EXCEL", "StockIN_Voucher");

            }
        }
        /// <summary>
        /// Renders Dt in the format named by action and sends it as an attachment. Any action
        /// string other than "EXCEL" or "PDF" leaves the response untouched.
        /// </summary>
        public void ExportData(DataTable Dt, string action, string filename)
        {
            switch (action)
            {
                case "EXCEL":
                    // A detached GridView renders the table as HTML markup. The .xls name and the
                    // content type make Excel open it, so the file is an HTML table and not a
                    // native workbook.
                    GridView gvw = new GridView();
                    gvw.DataSource = Dt;
                    gvw.DataBind();
                    Response.ClearContent();
                    // The current time is appended to the file name in the format of the server's
                    // current culture.
                    Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                    Response.ContentType = "application/excel";
                    StringWriter sw = new StringWriter();
                    HtmlTextWriter htw = new HtmlTextWriter(sw);
                    gvw.RenderControl(htw);
                    Response.Write(sw.ToString());
                    // Ending the response here keeps the page's own markup from being appended
                    // after the exported table.
                    Response.End();
                    break;
                case "PDF":

                    // A4 page with a 10-point margin on each side.
                    Document pdfDoc = new Document(PageSize.A4, 10, 10, 10, 10);
                    try
                    {

                        // The writer must be attached before Open so that the document streams
                        // into pdfStream, whose bytes then go to the response output.
                        MemoryStream pdfStream = new MemoryStream();
                        PdfWriter.GetInstance(pdfDoc, pdfStream);

                        pdfDoc.Open();

                        // A centred title paragraph goes above the table.
                        Chunk c = new Chunk("Company", FontFactory.GetFont("Verdana", 11));

                        Paragraph p = new Paragraph();
                        p.Alignment = Paragraph.ALIGN_CENTER;
                        p.Add(c);

                        pdfDoc.Add(p);

                        Font NormalFont = FontFactory.GetFont("ARIAL", 7);
                        DataTable dt = Dt;
                        if (dt != null)
                        {
                            // One PDF column per DataTable column. PdfPTable wraps to a new row
                            // after every Columns.Count cells, so the header cells come first,
                            // followed by each data row in order.
                            PdfPTable PdfTable = new PdfPTable(dt.Columns.Count);
                            PdfPCell cell = null;
                            for (int column = 0; column < dt.Columns.Count; column++)
                            {
                                Font boldFont = (FontFactory.GetFont(FontFactory.HELVETICA, 8, Font.BOLD, BaseColor.WHITE));

                                PdfPCell headerCell = new PdfPCell(new Phrase(dt.Columns[column].ColumnName, boldFont));
                                headerCell.HorizontalAlignment = iTextSharp.text.Element.ALIGN_CENTER;
                                headerCell.VerticalAlignment = iTextSharp.text.Element.ALIGN_MIDDLE;
                                headerCell.BackgroundColor = new BaseColor(158, 81, 0);
                                PdfTable.AddCell(headerCell);
                            }
                            for (int row = 0; row < dt.Rows.Count; row++)
                            {
                                for (int column = 0; column < dt.Columns.Count; column++)
                                {

                                    // Values are printed via ToString, so a DBNull field shows as
                                    // an empty cell.
                                    cell = new PdfPCell(new Phrase(new Chunk(dt.Rows[row][column].ToString(), NormalFont)));
                                    PdfTable.AddCell(cell);
                                }
                            }
                            pdfDoc.Add(PdfTable);
                        }


                        // Closing finishes the document in pdfStream. MemoryStream.ToArray still
                        // returns the bytes after the stream is closed.
                        pdfDoc.Close();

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




                 
                    break;
            }



        }
        /// <summary>
        /// Click handler for the item-detail Excel export.
        /// </summary>
        protected void Addd_Click(object sender, EventArgs e)
        {
            PopulateGridView();
        }

        /// <summary>
        /// Click handler for the voucher-level Excel export.
        /// </summary>
        protected void AdddVoucher_Click(object sender, EventArgs e)
        {
            PopulateVoucher();
        }
    }
}


/// <summary>
/// Holder whose two properties become the FromDate and ToDate keys of the request body. The page
/// passes string for both type arguments, so the dates are sent as the hidden fields' raw text.
/// </summary>
public class DateRangeFilter<T, T1>
{
    public T FromDate { get; set; }

    public T1 ToDate { get; set; }
    public DateRangeFilter(T FromDate, T1 ToDate)
    {
        this.FromDate = FromDate;
        this.ToDate = ToDate;
    }
}
