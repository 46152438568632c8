// Stand-in for the order web service (ObleRen_API/ and Lead_API/), which can't be had here: a small working
// replacement that listens on http://127.0.0.1:5080/ and computes every answer from the data file it reads at start
// (first argument, else data.json beside it), as ../shared/api-contract.md describes.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObleRen_API
{
    public class Branch { public string BranchID; public string BranchName; }
    public class UserBranch { public string UserID; public string BranchID; }
    public class Item { public string ModelNo; public string SerialNo; public int Qty; }
    public class Voucher { public string VoucherNo; public string VoucherType; public string BranchID; public string VoucherDate; public List<Item> Items; }
    public class SAPRow { public string SerialNo; public string ModelNo; public int Qty; public string PostingDate; public string MovementType; }
    public class SAPFile { public string FileName; public string UploadDate; public string BranchID; public List<SAPRow> Rows; }
    public class Data { public List<Branch> Branches; public List<UserBranch> UserBranches; public List<Voucher> Vouchers; public List<SAPFile> SAPFiles; }

    public class ApiError : Exception
    {
        public int Status;
        public ApiError(int status, string message) : base(message) { Status = status; }
    }

    public static class Program
    {
        static Data data;

        public static void Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            data = JsonConvert.DeserializeObject<Data>(File.ReadAllText(path));
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:5080/");
            listener.Start();
            Console.WriteLine("Order web service stand-in on http://127.0.0.1:5080/ with " + path);
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                int status = 200;
                string body;
                try
                {
                    string text = new StreamReader(ctx.Request.InputStream, Encoding.UTF8).ReadToEnd();
                    body = JsonConvert.SerializeObject(Answer(ctx.Request.HttpMethod, ctx.Request.Url.AbsolutePath, JObject.Parse(text == "" ? "{}" : text)));
                }
                catch (ApiError e) { status = e.Status; body = e.Message; }
                catch (JsonException e) { status = 400; body = e.Message; }
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                ctx.Response.StatusCode = status;
                ctx.Response.ContentType = status == 200 ? "application/json" : "text/plain";
                ctx.Response.OutputStream.Write(bytes, 0, bytes.Length);
                ctx.Response.Close();
            }
        }

        static IEnumerable<object> Answer(string method, string path, JObject req)
        {
            string api = path.StartsWith("/ObleRen_API/api/") ? path.Substring(17) : path.StartsWith("/Lead_API/api/") ? path.Substring(14) : null;
            if (method != "POST" || api == null) throw new ApiError(404, "No such endpoint: " + path);
            switch (api)
            {
                case "Branch/fetchBranch_UserRingh":
                    return data.Branches.Where(b => data.UserBranches.Any(u => u.UserID == (string)req["UserID"] && u.BranchID == b.BranchID))
                        .Select(b => new { b.BranchID, b.BranchName });
                case "Stock/FetchStockIn_ItemDetail": return ItemDetail(InRange(Vouchers("IN"), req));
                case "Stock/fetchStockInVoucher_Excel": return VoucherTotals(InRange(Vouchers("IN"), req));
                case "Stock/FetchStockOut_ItemDetail": return ItemDetail(InRange(Vouchers("OUT"), req));
                case "Stock/fetchStockOutVoucher_Excel":
                    var outs = InRange(Vouchers("OUT"), req);
                    return VoucherTotals(req["BranchID"] == null ? outs : outs.Where(v => v.BranchID == (string)req["BranchID"]));
                case "Stock/FetchStockOut_ItemDetail_Excel":
                    var branchOuts = Vouchers("OUT").Where(v => v.BranchID == (string)req["BranchID"]);
                    switch ((string)req["SearchType"])
                    {
                        case "Datewise": return ItemDetail(InRange(branchOuts, req));
                        case "Voucherwise": return ItemDetail(branchOuts.Where(v => v.VoucherNo == (string)req["SearchVal"]));
                        default: throw new ApiError(400, "SearchType must be Datewise or Voucherwise");
                    }
                case "Stock/FetchStock_IN_Out":
                    return InRange(Vouchers(null).Where(v => v.BranchID == (string)req["BranchID"]), req)
                        .SelectMany(v => v.Items.Select(i => new { v.VoucherType, v.VoucherNo, v.VoucherDate, i.ModelNo, i.SerialNo, i.Qty }));
                case "SAPExcelData/fetchFileName":
                    string date = Date(req, "Date");
                    return data.SAPFiles.Where(f => f.UploadDate == date).OrderBy(f => f.FileName).Select(f => new { f.FileName });
                case "SAPExcelData/fetchSAPExcel_compare_withScandata":
                    SAPFile file = SapFile(req);
                    var scanned = new HashSet<string>(Vouchers(null).Where(v => v.BranchID == file.BranchID).SelectMany(v => v.Items).Select(i => i.SerialNo));
                    return file.Rows.Where(r => !scanned.Contains(r.SerialNo)).OrderBy(r => r.PostingDate).ThenBy(r => r.SerialNo)
                        .Select(r => new { r.SerialNo, r.ModelNo, r.Qty, r.PostingDate, r.MovementType });
                case "SAPExcelData/fetchScandata_compare_with_SAPExcel":
                    file = SapFile(req);
                    string first = file.Rows.Min(r => r.PostingDate), last = file.Rows.Max(r => r.PostingDate);
                    return Vouchers(null).Where(v => v.BranchID == file.BranchID && string.CompareOrdinal(v.VoucherDate, first) >= 0 && string.CompareOrdinal(v.VoucherDate, last) <= 0)
                        .SelectMany(v => v.Items.Where(i => !file.Rows.Any(r => r.SerialNo == i.SerialNo))
                            .Select(i => new { v.VoucherType, v.VoucherNo, v.VoucherDate, i.ModelNo, i.SerialNo, i.Qty }));
                case "SAPExcelData/fetchData_Compare_Issue_Receipt_WithSAPFile":
                    file = SapFile(req);
                    string from = Date(req, "FromDate"), to = Date(req, "ToDate"), type = (string)req["ReportType"];
                    if (type != "All" && type != "Issue" && type != "Receive") throw new ApiError(400, "ReportType must be All, Issue or Receive");
                    var sap = file.Rows.Where(r => Within(r.PostingDate, from, to)).Select(r => new { r.ModelNo, r.MovementType, SAPQty = r.Qty, ScannedQty = 0 });
                    var scan = Vouchers(null).Where(v => v.BranchID == file.BranchID && Within(v.VoucherDate, from, to))
                        .SelectMany(v => v.Items.Select(i => new { i.ModelNo, MovementType = v.VoucherType == "OUT" ? "Issue" : "Receive", SAPQty = 0, ScannedQty = i.Qty }));
                    return sap.Concat(scan).Where(r => type == "All" || r.MovementType == type)
                        .GroupBy(r => new { r.ModelNo, r.MovementType }).OrderBy(g => g.Key.ModelNo, StringComparer.Ordinal).ThenBy(g => g.Key.MovementType, StringComparer.Ordinal)
                        .Select(g => new { g.Key.ModelNo, g.Key.MovementType, SAPQty = g.Sum(r => r.SAPQty), ScannedQty = g.Sum(r => r.ScannedQty), Difference = g.Sum(r => r.SAPQty - r.ScannedQty) });
                default:
                    throw new ApiError(404, "No such endpoint: " + path);
            }
        }

        // Vouchers of one type (null: both), in date order, then by number.
        static IEnumerable<Voucher> Vouchers(string type)
        {
            return data.Vouchers.Where(v => type == null || v.VoucherType == type)
                .OrderBy(v => v.VoucherDate, StringComparer.Ordinal).ThenBy(v => v.VoucherNo, StringComparer.Ordinal);
        }

        static IEnumerable<Voucher> InRange(IEnumerable<Voucher> vouchers, JObject req)
        {
            string from = Date(req, "FromDate"), to = Date(req, "ToDate");
            return vouchers.Where(v => Within(v.VoucherDate, from, to));
        }

        static bool Within(string date, string from, string to)
        {
            return string.CompareOrdinal(date, from) >= 0 && string.CompareOrdinal(date, to) <= 0;
        }

        static string Date(JObject req, string key)
        {
            string value = (string)req[key];
            DateTime parsed;
            if (!DateTime.TryParseExact(value, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out parsed))
                throw new ApiError(400, key + " must be a yyyy-MM-dd date");
            return value;
        }

        static SAPFile SapFile(JObject req)
        {
            Date(req, "Date");
            SAPFile file = data.SAPFiles.FirstOrDefault(f => f.FileName == (string)req["FileName"]);
            if (file == null) throw new ApiError(404, "Unknown FileName: " + req["FileName"]);
            return file;
        }

        static IEnumerable<object> ItemDetail(IEnumerable<Voucher> vouchers)
        {
            return vouchers.SelectMany(v => v.Items.Select(i => new { v.VoucherNo, v.VoucherDate, BranchName = BranchName(v), i.ModelNo, i.SerialNo, i.Qty }));
        }

        static IEnumerable<object> VoucherTotals(IEnumerable<Voucher> vouchers)
        {
            return vouchers.Select(v => new { v.VoucherNo, v.VoucherDate, BranchName = BranchName(v), Items = v.Items.Count, TotalQty = v.Items.Sum(i => i.Qty) });
        }

        static string BranchName(Voucher v)
        {
            return data.Branches.Where(b => b.BranchID == v.BranchID).Select(b => b.BranchName).FirstOrDefault();
        }
    }
}
