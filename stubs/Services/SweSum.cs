// Stand-in for the SweSum summary service (www.nada.kth.se/.../swesum/textsumload9b), which can't be had here.
// From the posted full_text it keeps cutoff_size percent of the sentences in their original order, scoring each
// by the frequency of its words (initkeyword), bold text (initbold), the first line (initfirstline) and the
// user's keywords (inituserkeyword); the page holds the summary, then "Lexikon:", the text's nokeywords most
// frequent words after "Nyckelord:" and the statistics.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

namespace Services
{
    /// <summary>
    /// Turns a multipart/form-data post into an HTML summary page. MultipartFields reads the body
    /// into named text fields. Answer splits full_text into Sentence records, each remembering its
    /// block and tag. Words feeds both the word-frequency table and each sentence's score. The
    /// highest-scoring sentences are then written back in text order, each block reopened with its
    /// own tag, followed by the keyword and count lines.
    /// </summary>
    public class SweSum : Service
    {
        public override string Host
        {
            get { return "www.nada.kth.se"; }
        }

        private class Sentence
        {
            public int Block;
            public string Tag;
            public string Text;
            public bool Bold;
            public double Score;
        }

        public override void Answer(HttpListenerContext context)
        {
            if (context.Request.Url.AbsolutePath != "/cgi-bin/iplab/hlt/swesum/textsumload9b")
            {
                context.Response.StatusCode = 404;
                return;
            }
            var fields = MultipartFields(context);
            Func<string, double> number = name => double.Parse(fields[name], CultureInfo.InvariantCulture);

            // Blocks (paragraphs, headings, list items, lines) split into sentences.
            var sentences = new List<Sentence>();
            string[] parts = Regex.Split(fields["full_text"], @"<(/?)(p|div|h[1-6]|li|ul|ol|br|tr|table)\b[^>]*>", RegexOptions.IgnoreCase);
            string tag = "p";
            for (int i = 0; i < parts.Length; i += 3)
            {
                foreach (string part in Regex.Split(parts[i], @"(?<=[.!?])\s+(?![^<]*>)"))
                {
                    string text = HttpUtility.HtmlDecode(Regex.Replace(part, "<[^>]*>", string.Empty)).Trim();
                    if (text.Length > 0)
                        sentences.Add(new Sentence { Block = i, Tag = tag, Text = text, Bold = Regex.IsMatch(part, @"<(b|strong)\b", RegexOptions.IgnoreCase) });
                }
                if (i + 2 < parts.Length)
                    tag = parts[i + 1] == string.Empty && parts[i + 2].ToLower()[0] == 'h' ? parts[i + 2].ToLower() : "p";
            }

            // Word frequencies over the whole text; words of three letters or fewer don't count.
            var frequency = new Dictionary<string, int>();
            var order = new List<string>();
            foreach (var sentence in sentences)
                foreach (string word in Words(sentence.Text))
                {
                    if (!frequency.ContainsKey(word))
                    {
                        frequency[word] = 0;
                        order.Add(word);
                    }
                    frequency[word]++;
                }

            var userKeywords = fields["keywords"].ToLower().Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(k => k.Trim()).Where(k => k.Length > 0).ToList();
            for (int i = 0; i < sentences.Count; i++)
            {
                var sentence = sentences[i];
                string lower = sentence.Text.ToLower();
                sentence.Score = Words(sentence.Text).Sum(w => frequency[w]) * number("initkeyword")
                                 + (sentence.Bold ? number("initbold") : 0)
                                 + (i == 0 ? number("initfirstline") : 0)
                                 + userKeywords.Sum(k => Regex.Matches(lower, @"\b" + Regex.Escape(k) + @"\b").Count) * number("inituserkeyword");
            }

            int keep = Math.Max(1, (int)Math.Round(sentences.Count * number("cutoff_size") / 100, MidpointRounding.AwayFromZero));
            var kept = new HashSet<Sentence>(sentences.OrderByDescending(s => s.Score).Take(keep));

            var page = new StringBuilder();
            int block = -1;
            foreach (var sentence in sentences.Where(kept.Contains))
            {
                if (sentence.Block != block)
                {
                    if (block >= 0)
                        page.Append("</" + tag + ">\n");
                    page.Append("<" + sentence.Tag + ">");
                    block = sentence.Block;
                    tag = sentence.Tag;
                }
                else
                {
                    page.Append(" ");
                }
                page.Append(Escape(sentence.Text));
            }
            if (block >= 0)
                page.Append("</" + tag + ">\n");

            var keywords = order.OrderByDescending(w => frequency[w]).Take(int.Parse(fields["nokeywords"]));
            page.Append("Lexikon: " + Escape(fields["lang"]) + "<br>\n");
            page.Append("Nyckelord: " + string.Join(" ", keywords.Select(k => "<span>" + Escape(k) + "</span>")) + "<br>\n");
            page.Append(string.Format("Sammanfattning: {0} av {1} meningar<br>\n", kept.Count, sentences.Count));
            Reply(context, page.ToString());
        }

        private static string Escape(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

        private static IEnumerable<string> Words(string text)
        {
            return Regex.Matches(text.ToLower(), @"\b\w{4,}\b").Cast<Match>().Select(m => m.Value).Where(w => !w.All(char.IsDigit));
        }

        /// <summary>The text fields of a multipart/form-data post.</summary>
        private static Dictionary<string, string> MultipartFields(HttpListenerContext context)
        {
            string boundary = Regex.Match(context.Request.ContentType ?? string.Empty, "boundary=\"?([^\";]+)").Groups[1].Value;
            string body;
            using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            var fields = new Dictionary<string, string>();
            foreach (string part in body.Split(new[] { "--" + boundary }, StringSplitOptions.None))
            {
                int headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
                var name = Regex.Match(part, "name=\"([^\"]*)\"");
                if (headerEnd < 0 || !name.Success || name.Index > headerEnd)
                    continue;
                string value = part.Substring(headerEnd + 4);
                fields[name.Groups[1].Value] = value.EndsWith("\r\n") ? value.Substring(0, value.Length - 2) : value;
            }
            return fields;
        }
    }
}
