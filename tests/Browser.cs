using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace LorbeVel.Tests
{
    // Drives the site that ./serve.sh runs as a browser does: opens a page, then posts its form back with a button.
    public class Browser
    {
        const string Root = "http://127.0.0.1:8080/", Prefix = "ctl00$ContentPlaceHolder1$";
        readonly HttpClient client = new HttpClient();
        string url;
        public HttpResponseMessage Response;
        public string Html;

        public Browser Open(string page)
        {
            url = Root + page;
            return Read(client.GetAsync(url).Result);
        }

        // Posts every field of the form as it stands, with the given controls (id, value, ...) set and the button pressed.
        public Browser Click(string button, params string[] idsAndValues)
        {
            var form = new Dictionary<string, string>();
            foreach (Match input in Regex.Matches(Html, "<input [^>]*>"))
                if (Attribute(input.Value, "type") != "submit")
                    form[Attribute(input.Value, "name")] = WebUtility.HtmlDecode(Attribute(input.Value, "value") ?? "");
            foreach (Match select in Regex.Matches(Html, "<select name=\"([^\"]*)\".*?</select>", RegexOptions.Singleline))
            {
                string[] options = OptionsIn(select.Value);
                if (options.Length > 0) form[select.Groups[1].Value] = options[0];
            }
            for (int i = 0; i < idsAndValues.Length; i += 2)
                form[Prefix + idsAndValues[i]] = idsAndValues[i + 1];
            form[Prefix + button] = button;
            return Read(client.PostAsync(url, new FormUrlEncodedContent(form)).Result);
        }

        // The values of a drop-down list, the selected one first.
        public string[] Options(string id)
        {
            return OptionsIn(Regex.Match(Html, "<select name=\"[^\"]*\\$" + id + "\".*?</select>", RegexOptions.Singleline).Value);
        }

        static string[] OptionsIn(string select)
        {
            return Regex.Matches(select, "<option( selected=\"selected\")? value=\"([^\"]*)\"").Cast<Match>()
                .OrderBy(m => m.Groups[1].Success ? 0 : 1).Select(m => WebUtility.HtmlDecode(m.Groups[2].Value)).ToArray();
        }

        // The rows of the Excel file that the answer downloads, cells joined by '|', the header row first.
        public string[] Excel(string fileName)
        {
            Assert.Equal("application/excel", Response.Content.Headers.ContentType.MediaType);
            Assert.StartsWith("attachment; filename=\"" + fileName + "_", string.Join("", Response.Content.Headers.GetValues("content-disposition")));
            return Regex.Matches(Html, "<tr>(.*?)</tr>", RegexOptions.Singleline).Cast<Match>()
                .Select(row => string.Join("|", Regex.Matches(row.Value, "<t[hd][^>]*>(.*?)</t[hd]>").Cast<Match>().Select(c => c.Groups[1].Value))).ToArray();
        }

        Browser Read(HttpResponseMessage response)
        {
            Response = response;
            Html = response.Content.ReadAsStringAsync().Result;
            return this;
        }

        static string Attribute(string tag, string name)
        {
            Match m = Regex.Match(tag, " " + name + "=\"([^\"]*)\"");
            return m.Success ? m.Groups[1].Value : null;
        }
    }
}
