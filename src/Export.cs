/*
 * Turns a DataTable into a download on the given HTTP response. ToExcel sends rendered HTML table
 * markup under an Excel content type, and ToPDF sends an A4 PDF built in memory with iTextSharp.
 * Each method sets an attachment header, writes the whole body and ends the response, so nothing
 * may be written after the call.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public class Export
{

    public void ToExcel(HttpResponseBase Response, DataTable dataTable, String filename)
    {
        GridView gv = new GridView();
        gv.DataSource = dataTable;
        gv.DataBind();
        // Clearing first keeps earlier buffered output out of the file. For example, filename
        // "Stock" becomes "Stock_", then the local time's default string, then ".xls".
        Response.ClearContent();
        Response.AddHeader("content-disposition", "attachment; filename=\"" + filename + "_" + DateTime.Now.ToString() + ".xls\"");
        Response.ContentType = "application/excel";

        // The table is rendered to a string first and written in one piece; the file is HTML, not
        // a binary workbook.
        StringWriter sw = new StringWriter();
        HtmlTextWriter htw = new HtmlTextWriter(sw);
        gv.RenderControl(htw);
        Response.Write(sw.ToString());
        Response.End();

    }

   
    public void ToPDF(HttpResponseBase Response, DataTable myDataTable, String filename)
    {

        Document PDFdoc = new Document(PageSize.A4, 10, 10, 10, 10);
        try
        {
            MemoryStream pdfStream = new MemoryStream();
            PdfWriter.GetInstance(PDFdoc, pdfStream);
            PDFdoc.Open();
            Chunk c1 = new Chunk("Lakeview", FontFactory.GetFont("Verdana", 11));
            Paragraph p1 = new Paragraph();
            p1.Alignment = Element.ALIGN_CENTER;
            p1.Add(c1);
            PDFdoc.Add(p1);

            iTextSharp.text.Font fi = FontFactory.GetFont("ARIAL", 7);
            DataTable dt = myDataTable;
            // A null table yields a PDF holding only the centred title line.
            if (dt != null)
            {
                // Cells wrap after Columns.Count, so 3 columns and 2 rows give 3 header cells then
                // 6 data cells, three table rows in all.
                PdfPTable datatable = new PdfPTable(dt.Columns.Count);
                PdfPCell cell = null;
                for (int columns = 0; columns < dt.Columns.Count; columns++)
                {
                    Font f = FontFactory.GetFont("Helvetica", 14, Font.BOLD, BaseColor.WHITE);
                    PdfPCell headerCell = new PdfPCell(new Phrase(dt.Columns[columns].ColumnName, f));
                    headerCell.HorizontalAlignment = Element.ALIGN_CENTER;
                    headerCell.VerticalAlignment = Element.ALIGN_MIDDLE;
                    headerCell.BackgroundColor = new BaseColor(158, 81, 00);
                    datatable.AddCell(headerCell);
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
            // Close finishes the PDF in the stream and must come before ToArray, which still works
            // on a closed MemoryStream.
            PDFdoc.Close();

            Response.ContentType = "application/pdf";
            Response.AddHeader("content-disposition", "attachment; filename= \"" + filename + "_" + DateTime.Now.ToString() + ".pdf\"");
            // Headers use the passed response but the bytes go through HttpContext.Current, so
            // both must belong to the same request.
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
