using System.Linq;
using System.Net;
using Xunit;

namespace LorbeVel.Tests
{
    // Through the site that ./serve.sh runs, with the order web service's stand-in and its shipped data.json.
    public class SiteTests
    {
        /// <summary>
        /// Posts btnGetFilles with hfFromDate set. The returned Browser holds the answer page, so a
        /// caller can read ddlFileName or click again from it.
        /// </summary>
        static Browser FilesOf(string page, string date)
        {
            return new Browser().Open(page).Click("btnGetFilles", "hfFromDate", date);
        }

        [Fact]
        public void SAPExcelCompareListsTheFilesUploadedOnADate()
        {
            // Options lists the selected value first, so the order here is the page's selection
            // first, then the rest.
            Assert.Equal(new[] { "SAP_B1_20260110.xlsx", "SAP_B2_20260110.xlsx" }, FilesOf("SAPExcelCompare.aspx", "2026-01-10").Options("ddlFileName"));
        }

        [Fact]
        public void SAPExcelCompareDownloadsTheSAPRowsNotScanned()
        {
            // Two posts in a row: the file list first, then the chosen file with the button. Excel
            // asserts the content type and the file-name prefix, then returns rows with '|'
            // between cells.
            var rows = FilesOf("SAPExcelCompare.aspx", "2026-01-10").Click("btnScanned_Not_Found_Transfer", "ddlFileName", "SAP_B1_20260110.xlsx").Excel("SAP_Excel_Compare_with_ScanData");
            // The rows run by posting date, 2026-01-05 before 2026-01-06, and the header row comes
            // first.
            Assert.Equal(new[] { "SerialNo|ModelNo|Qty|PostingDate|MovementType", "SN9|M-200|1|2026-01-05|Receive", "SN8|M-100|1|2026-01-06|Issue" }, rows);
        }

        [Fact]
        public void SAPExcelCompareDownloadsTheScansNotInTheSAPFile()
        {
            var rows = FilesOf("SAPExcelCompare.aspx", "2026-01-10").Click("btnNot_Found_in_SAP_Excel_Transfer", "ddlFileName", "SAP_B2_20260110.xlsx").Excel("Scanned_Data_Compare_with_SAP_Excel");
            // SN11 appears twice because it sits in both an IN and an OUT voucher, and each
            // voucher item gives its own row.
            Assert.Equal(new[] { "VoucherType|VoucherNo|VoucherDate|ModelNo|SerialNo|Qty", "IN|SI-002|2026-01-07|M-300|SN11|1", "OUT|SO-002|2026-01-08|M-300|SN11|1" }, rows);
        }

        [Fact]
        public void SAPExcelCompareFailsOnTheFileListForABadDate()
        {
            // A date not in yyyy-MM-dd form is expected to give a 500 error page carrying the
            // page's fixed error text, not a file list.
            var browser = FilesOf("SAPExcelCompare.aspx", "10/01/2026");
            Assert.Equal(HttpStatusCode.InternalServerError, browser.Response.StatusCode);
            Assert.Contains("jkkskk", browser.Html);
        }

        [Fact]
        public void SAPExcelCompareQtyListsTheReportTypes()
        {
            // Checked straight after opening the page; "All" comes first because Options puts the
            // selected value ahead of the others.
            Assert.Equal(new[] { "All", "Issue", "Receive" }, new Browser().Open("SAPExcelCompare_qty.aspx").Options("ddlReportType"));
        }

        [Fact]
        public void SAPExcelCompareQtyDownloadsTheIssueReceiptCompare()
        {
            // The SAP dates and the report type travel in the same post as the file name.
            // Difference is SAPQty minus ScannedQty: M-100 gives 2 - 1 = 1 and M-200 gives 0 - 1 =
            // -1. Only Issue rows come back.
            var rows = FilesOf("SAPExcelCompare_qty.aspx", "2026-01-10").Click("btnScanned_Not_Found_Transfer", "ddlFileName", "SAP_B1_20260110.xlsx",
                "hfSAPFromDate", "2026-01-05", "hfSAPToDate", "2026-01-06", "ddlReportType", "Issue").Excel("SAP_Excel_Compare_with_ScanData");
            Assert.Equal(new[] { "ModelNo|MovementType|SAPQty|ScannedQty|Difference", "M-100|Issue|2|1|1", "M-200|Issue|0|1|-1" }, rows);
        }

        /// <summary>
        /// Click reads the ids and values in pairs, so more must hold an even count; an odd one
        /// runs past the array.
        /// </summary>
        static Browser Report(string page, string button, string from, string to, params string[] more)
        {
            return new Browser().Open(page).Click(button, new[] { "hfFromDate", from, "hfToDate", to }.Concat(more).ToArray());
        }

        [Fact]
        public void StockINVoucherDownloadsTheItemDetail()
        {
            // Of the IN vouchers, only SI-003 (2026-01-12) falls between 01-08 and 01-31. Its two
            // items give two rows.
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|ModelNo|SerialNo|Qty", "SI-003|2026-01-12|Central|M-200|SN4|1", "SI-003|2026-01-12|Central|M-300|SN5|2" },
                Report("StockINVoucher.aspx", "btnss", "2026-01-08", "2026-01-31").Excel("StockIN_Voucher_Detail"));
        }

        [Fact]
        public void StockINVoucherDownloadsTheVouchers()
        {
            // Items counts a voucher's lines and TotalQty sums their quantities. SI-002, dated on
            // the ToDate itself, is included, so both ends of the range count.
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|Items|TotalQty", "SI-001|2026-01-05|Central|3|3", "SI-002|2026-01-07|North|2|2" },
                Report("StockINVoucher.aspx", "btnsssss", "2026-01-01", "2026-01-07").Excel("StockIN_Voucher"));
        }

        [Fact]
        public void StockOutVoucherDownloadsTheItemDetail()
        {
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|ModelNo|SerialNo|Qty", "SO-002|2026-01-08|North|M-300|SN10|1", "SO-002|2026-01-08|North|M-300|SN11|1" },
                Report("StockOutVoucher.aspx", "btnss", "2026-01-07", "2026-01-14").Excel("StockOut_Voucher_Detail"));
        }

        [Fact]
        public void StockOutVoucherDownloadsTheVouchers()
        {
            // All three vouchers of the month come back, in date order.
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|Items|TotalQty", "SO-001|2026-01-06|Central|2|2", "SO-002|2026-01-08|North|2|2", "SO-003|2026-01-15|Central|2|2" },
                Report("StockOutVoucher.aspx", "btnsssss", "2026-01-01", "2026-01-31").Excel("StockOut_Voucher"));
        }

        [Fact]
        public void AReportPostedWithAnEmptyDateShowsThePageAgain()
        {
            // With FromDate empty, the answer is expected to be the HTML page again with its
            // buttons, not a download.
            var browser = Report("StockOutVoucher.aspx", "btnss", "", "2026-01-31");
            Assert.Equal("text/html", browser.Response.Content.Headers.ContentType.MediaType);
            Assert.Contains("btnsssss", browser.Html);
        }

        [Fact]
        public void StockOutVoucherReportListsTheBranchesOfTheUser()
        {
            // SUIS picks the user; U2 is expected to see only branch B2.
            Assert.Equal(new[] { "B2" }, new Browser().Open("StockOutVoucher_Report.aspx?SUIS=U2").Options("ddlBranch"));
        }

        [Fact]
        public void StockOutVoucherReportDownloadsTheItemDetailByDates()
        {
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|ModelNo|SerialNo|Qty", "SO-001|2026-01-06|Central|M-100|SN1|1", "SO-001|2026-01-06|Central|M-200|SN3|1" },
                Report("StockOutVoucher_Report.aspx?SUIS=U1", "btnss", "2026-01-01", "2026-01-10", "ddlBranch", "B1").Excel("StockOut_Voucher_Detail"));
        }

        [Fact]
        public void StockOutVoucherReportDownloadsTheItemDetailByVoucherNumber()
        {
            // Both dates are empty and the voucher number selects the rows. The items keep their
            // voucher order, M-200 before M-100, not sorted by model.
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|ModelNo|SerialNo|Qty", "SO-003|2026-01-15|Central|M-200|SN4|1", "SO-003|2026-01-15|Central|M-100|SN2|1" },
                Report("StockOutVoucher_Report.aspx?SUIS=U1", "btnss", "", "", "ddlBranch", "B1", "txtVoucherNo", "SO-003").Excel("StockOut_Voucher_Detail"));
        }

        [Fact]
        public void StockOutVoucherReportDownloadsTheVouchersOfTheBranch()
        {
            // U1 can choose B2, and only that branch's voucher SO-002 is expected.
            Assert.Equal(new[] { "VoucherNo|VoucherDate|BranchName|Items|TotalQty", "SO-002|2026-01-08|North|2|2" },
                Report("StockOutVoucher_Report.aspx?SUIS=U1", "btnsssss", "2026-01-01", "2026-01-31", "ddlBranch", "B2").Excel("StockOut_Voucher"));
        }

        [Fact]
        public void StockInOutReportListsTheBranchesOfTheUser()
        {
            Assert.Equal(new[] { "B1", "B2" }, new Browser().Open("StockInOutReport.aspx?SUIS=U1").Options("ddlBranch"));
        }

        [Fact]
        public void StockInOutReportDownloadsStockInAndOut()
        {
            // Both voucher types in one list, ordered by date: the IN voucher of 01-12 comes
            // before the OUT voucher of 01-15.
            Assert.Equal(new[] { "VoucherType|VoucherNo|VoucherDate|ModelNo|SerialNo|Qty", "IN|SI-003|2026-01-12|M-200|SN4|1", "IN|SI-003|2026-01-12|M-300|SN5|2",
                "OUT|SO-003|2026-01-15|M-200|SN4|1", "OUT|SO-003|2026-01-15|M-100|SN2|1" },
                Report("StockInOutReport.aspx?SUIS=U1", "btnss", "2026-01-10", "2026-01-31", "ddlBranch", "B1").Excel("Stock_In_Out_Detail"));
        }

        [Fact]
        public void EveryOtherPageOpensWithItsMaster()
        {
            // Each page must answer 200 and carry the master's hidden field ctl00$hfUserID.
            // Login.aspx is checked by its form id instead.
            foreach (string page in new[] { "Dashboard", "Dashboard_Stock", "BranchMaster", "LeadAllocation", "LeadFollowup", "Request", "Test", "UploadLead",
                "UploadModel", "UploadOrder", "UserAllocation", "Users", "UpdateModels", "SAPVoucherUpdate", "SAPVoucherUpdate_inStock" })
            {
                var browser = new Browser().Open(page + ".aspx");
                Assert.Equal(HttpStatusCode.OK, browser.Response.StatusCode);
                Assert.Contains("name=\"ctl00$hfUserID\"", browser.Html);
            }
            Assert.Contains("id=\"ctl00_form1\"", new Browser().Open("Login.aspx").Html);
        }
    }
}
