/*
 * In-process tests of Export. Each one builds an HttpContext whose SimpleWorkerRequest writes into
 * a StringWriter and passes its response to Export through an HttpResponseWrapper. It then checks
 * the content type, the attachment header and the text that was written.
 */
using System.Data;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.Hosting;
using Xunit;

namespace LorbeVel.Tests
{
    public class ExportTests
    {
        /// <summary>
        /// Two rows, with a text column and an int column; the Excel test expects exactly these
        /// values back as header and data cells.
        /// </summary>
        static DataTable Vouchers()
        {
            var table = new DataTable();
            table.Columns.Add("VoucherNo");
            table.Columns.Add("TotalQty", typeof(int));
            table.Rows.Add("SI-001", 3);
            table.Rows.Add("SI-002", 2);
            return table;
        }

        [Fact]
        public void ToExcelWritesTheTableAsAnExcelAttachment()
        {
            var output = new StringWriter();
            var context = new HttpContext(new SimpleWorkerRequest("", "", output));

            new Export().ToExcel(new HttpResponseWrapper(context.Response), Vouchers(), "StockIN_Voucher");
            // HttpResponse buffers its output, so Flush is what moves the body into the
            // StringWriter before it is read.
            context.Response.Flush();

            Assert.Equal("application/excel", context.Response.ContentType);
            Assert.StartsWith("attachment; filename=\"StockIN_Voucher_", context.Response.Headers["content-disposition"]);
            string body = output.ToString();
            Assert.Matches("<th[^>]*>VoucherNo</th><th[^>]*>TotalQty</th>", body);
            Assert.Matches("<td>SI-001</td><td>3</td>", body);
            Assert.Matches("<td>SI-002</td><td>2</td>", body);
        }

        [Fact]
        public void ToPDFWritesAPdfAttachment()
        {
            var output = new StringWriter();
            // HttpContext.Current is static and shared across tests, so the finally block sets it
            // back to null even when an assertion fails.
            HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", output));
            try
            {
                new Export().ToPDF(new HttpResponseWrapper(HttpContext.Current.Response), Vouchers(), "StockIN_Voucher");

                Assert.Equal("application/pdf", HttpContext.Current.Response.ContentType);
                Assert.StartsWith("attachment; filename= \"StockIN_Voucher_", HttpContext.Current.Response.Headers["content-disposition"]);
                string body = output.ToString();
                // Every PDF starts with %PDF and ends with %%EOF, so these two checks show a whole
                // document was written.
                Assert.StartsWith("%PDF", body);
                Assert.Contains("%%EOF", body);
            }
            finally
            {
                HttpContext.Current = null;
            }
        }
    }
}
