/*
 * Turns a date range into a downloadable spreadsheet built from an API reply. Each button handler
 * calls a Populate method that posts the hidden from/to date values as JSON to its own endpoint
 * under the configured base address. On a success status the JSON reply becomes a DataTable that
 * is passed to ExportData. ExportData clears the response, writes the table as HTML under a
 * spreadsheet file name and ends the response, so no page markup follows. A failed call writes
 * nothing and the page renders as usual.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http;
using System.Web.Script.Serialization;
using System.Data;
using Newtonsoft.Json;
using System.IO;
using iTextSharp.text.pdf;
using iTextSharp.text;


namespace LorbeVel
{
    public class StockOutVoucher : System.Web.UI.Page
    {
        protected System.Web.UI.HtmlControls.HtmlInputText txtFromDate;
        /// <summary>
        /// Only these hidden fields reach the server-side request; their text is sent as-is, with
        /// no date parsing here.
        /// </summary>
        protected System.Web.UI.HtmlControls.HtmlInputHidden hfFromDate;
        protected System.Web.UI.HtmlControls.HtmlInputText txtToDate;
        protected System.Web.UI.HtmlControls.HtmlInputHidden hfToDate;
        protected System.Web.UI.WebControls.Button btnss;
        protected System.Web.UI.WebControls.Button btnsssss;

        /// <summary>
        /// Endpoint paths are appended directly, so the configured base address must end with a
        /// slash.
        /// </summary>
        private string apiUrl = System.Configuration.ConfigurationManager.AppSettings["ObleRen_API"];

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void PopulateGridView()
        {
           

            var searchValues = new
            {
                FromDate = hfFromDate.Value,
                ToDate = hfToDate.Value ,
                

            };

            var jsonRequest = new JavaScriptSerializer().Serialize(searchValues);
            HttpClient client = new HttpClient();

            HttpContent content = new StringContent(jsonRequest, System.Text.Encoding.UTF8, "application/json");
            // Result blocks until the POST finishes; a transport failure throws here, while a
            // non-success status just skips the export.
            HttpResponseMessage response = client.PostAsync(apiUrl + "api/Stock/FetchStockOut_ItemDetail", content).Result;

            if (response.IsSuccessStatusCode)
            {
               

                // Json.NET maps a JSON array of flat objects to one column per property and one
                // row per object.
                DataTable dt = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);
                ExportData(dt,"EXCEL", "StockOut_Voucher_Detail");
            }
        }

        public void PopulateVoucher()
        {


            var searchValues = new
            {
                FromDate = hfFromDate.Value,
                ToDate = hfToDate.Value,


            };

            var jsonRequest = new JavaScriptSerializer().Serialize(searchValues);
            HttpClient client = new HttpClient();

            HttpContent content = new StringContent(jsonRequest, System.Text.Encoding.UTF8, "application/json");
            HttpResponseMessage response = client.PostAsync(apiUrl + "api/Stock/fetchStockOutVoucher_Excel", content).Result;

            if (response.IsSuccessStatusCode)
            {


                DataTable dt = JsonConvert.DeserializeObject<DataTable>(response.Content.ReadAsStringAsync().Result);
                ExportData(dt, "EXCEL", "StockOut_Voucher");
            }
        }

        public void ExportData(DataTable Dt, string action, string filename)
        {


            // Matched case-sensitively; any action other than EXCEL or PDF returns without
            // writing.
            if (action == "EXCEL")
            {
                // The grid is never added to the page; it only renders the table as HTML markup
                // with a header row of column names.
                GridView grdGridView = new GridView();

                grdGridView.DataSource = Dt;
                grdGridView.DataBind();

                Response.ClearContent();
               
                // The name ends with the server's current time in its default culture format; the
                // body is HTML, not a binary workbook, despite the .xls extension.
                Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
                Response.ContentType = "application/excel";
                System.IO.StringWriter sw = new System.IO.StringWriter();
                HtmlTextWriter htw = new HtmlTextWriter(sw);

                grdGridView.RenderControl(htw);

                Response.Write(sw.ToString());
                // Ending here keeps the page's own markup out of the downloaded file.
                Response.End();

            }
            else if (action == "PDF")
            {
                Document document = new Document(PageSize.A4, 10, 10, 10, 10);
                try
                {
                    MemoryStream pdfStream = new MemoryStream();
                    // The writer must be attached before Open so every added element lands in
                    // pdfStream.
                    PdfWriter.GetInstance(document, pdfStream);
                    document.Open();
                    Chunk c = new Chunk("Fabrikam", FontFactory.GetFont("Verdana", 11));
                    Paragraph ctitle = new Paragraph();
                    ctitle.Alignment = Element.ALIGN_CENTER;
                    ctitle.Add(c);
                    document.Add(ctitle);
                    Font arial = FontFactory.GetFont("ARIAL", 7);

                    DataTable dt = Dt;
                    if (dt != null)
                    {
                        // Cells fill left to right and wrap every Columns.Count cells: with 3
                        // columns and 2 rows, 3 header cells and 6 data cells make 3 table rows.
                        PdfPTable table = new PdfPTable(dt.Columns.Count);
                        PdfPCell cell = null;
                        

                        //Headers               
                        for (int column = 0; column < dt.Columns.Count; column++)
                        {
                            Font font = FontFactory.GetFont("Helvetica", 8, Font.BOLD, iTextSharp.text.BaseColor.WHITE);

                            PdfPCell hcell = new PdfPCell(new Phrase(dt.Columns[column].ColumnName, font));
                            hcell.HorizontalAlignment = PdfPCell.ALIGN_CENTER;
                            hcell.VerticalAlignment = PdfPCell.ALIGN_MIDDLE;
                            hcell.BackgroundColor = new iTextSharp.text.BaseColor(158, 81, 0);
                            table.AddCell(hcell);

                        }


                        //Actual Data
                        for (int rows = 0; rows < dt.Rows.Count; rows++)
                        {
                            for (int column = 0; column < dt.Columns.Count; column++)
                            {
                                // DBNull values print as empty cells.
                                cell = new PdfPCell(new Phrase(new Chunk(dt.Rows[rows][column].ToString(), arial)));
                                table.AddCell(cell);
                            }
                        }

                        //adding table into document  
                        document.Add(table);
                    }
                    // Close finishes the PDF structure and must precede reading the bytes; ToArray
                    // still works after the writer closes the stream.
                    document.Close();
                    Response.ContentType = "application/pdf";
                    Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
                    HttpContext.Current.Response.BinaryWrite(pdfStream.ToArray());
                    Response.Flush();
                    Response.End();
                }
                catch (DocumentException ex)
                {
                    // Errors are written to the response as plain text in place of the file.
                    HttpContext.Current.Response.Write(ex.Message);
                }
                catch (IOException ex)
                {
                    HttpContext.Current.Response.Write(ex.Message);
                }
                catch (Exception ex)
                {
                    HttpContext.Current.Response.Write(ex.Message);
                }
            }
            else
            {
                return;
            }
        }

        protected void Addd_Click(object sender, EventArgs e)
        {
            PopulateGridView();
        }

        protected void AdddVoucher_Click(object sender, EventArgs e)
        {
            PopulateVoucher();
        }
    }
}
