/*
 * Sends an HTML text to a remote summarization service and turns the reply into a summary text and
 * a keyword list. Summarize first normalizes the markup in an HtmlAgilityPack DOM: strong becomes
 * b, em becomes i, and the content of h1 to h3 is wrapped in b. It then serializes the DOM back
 * and posts it with fixed tuning fields as multipart form data. The whole reply is read as a
 * string and cut up with two regular expressions, one for the keyword fragment and one for the
 * summary text.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;
using HtmlAgilityPack;
using NClassifier.Summarizer;
using System.Net.Sockets;
using System.Html;
using System;
using Chuletas;

namespace Chuletas
{
    class SweSum
    {
        /// <summary>
        /// Sent as the cutoff_size field together with unit "percent", passed from the int as it is
        /// with no range check here.
        /// </summary>
        public int Percent { get; set; }
        public string Language { get; set; }
        public string Keywords { get; set; }

        /// <summary>
        /// Maps the two-letter Language code to the three-letter code sent as the lang field,
        /// ignoring case, so "EN" gives "eng"; null and any unlisted code both fall to "_g_".
        /// </summary>
        private string WebLanguage
        {
            get
            {
                switch ((Language ?? string.Empty).ToLower())
                {
                    case "es":
                        return "spa";
                    case "en":
                        return "eng";
                    case "fr":
                        return "fre";
                    case "de":
                        return "ger";
                    case "el":
                        return "gre";
                    case "no":
                        return "nor";
                    case "da":
                        return "dan";
                    case "fa":
                        return "per";
                    case "sv":
                        return "swe";
                    case "it":
                        return "ita";
                    default:
                        return "_g_";
                }
            }
        }

        public HtmlSummarizationResult Summarize(string html, string keywords)
        {
            #region "Process HTML"
            HtmlAgilityPack.HtmlDocument document = new HtmlAgilityPack.HtmlDocument();
            document.LoadHtml(html);

            // The posted text is taken from this modified DOM and not from the input string, so
            // every rewrite must happen before the serialization below.
            ReplaceTagName(document, "strong", "b");
            ReplaceTagName(document, "em", "i");
            BoldHeaders(document);
     		// Overwrites the html argument, so full_text carries the normalized markup.
     		html = HtmlHelpers.OuterHtmlUpdated(document.DocumentNode, false);
            #endregion

            #region Request
            // Every tuning value except Percent and the language is fixed and sent verbatim;
            // keywords is never null here because null becomes an empty string, and upl_file is
            // sent empty so the text goes only through full_text.
            Dictionary<string, object> parameters = new Dictionary<string, object>
                                                               {
                                                                   {"full_text", html},
                                                                   {"upl_file", new byte[0]},
                                                                   {"keywords", string.IsNullOrEmpty(keywords) ? string.Empty : keywords},
                                                                   {"textprofil", "tidningstext"},
                                                                   {"guilang", "swe"},
                                                                   {"lang", WebLanguage},
                                                                   {"cutoff_size", Percent},
                                                                   {"unit", "percent"},
                                                                   {"stats", "ON"},
                                                                   {"nokeywords", "5"},
                                                                   {"initfirstline", "1000"},
                                                                   {"initbold", "10"},
                                                                   {"initnumerical", "1.133"},
                                                                   {"initkeyword", "0.360"},
                                                                   {"inituserkeyword", "500"}
                                                               };

            string data;

            // The using block disposes the response, so the body must be fully read into data
            // inside it.
            using (HttpWebResponse response = WebHelpers.MultipartFormDataPost(
                        "http://www.nada.kth.se/cgi-bin/iplab/hlt/swesum/textsumload9b",
                        "Mozilla/5.0 (Windows; U; Windows NT 6.1; es-ES; rv:1.9.2.13) Gecko/20101203 Firefox/3.6.13",
                        parameters))
            {   
                StreamReader stream = new StreamReader(response.GetResponseStream());
                data = stream.ReadToEnd();
            }

            // Greedy and Singleline, so the group takes everything from the start of the reply up
            // to the last "Lexikon:"; without a match Groups[1].Value is an empty string.
            Regex textInNyckelord = new Regex(@"^(.*)Lexikon:", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
			// Lazy, so it captures only from the first "Nyckelord:" to the next "<br>", which is
			// the fragment parsed for keywords.
			Regex keywordsInNyckelord = new Regex(@"Nyckelord:(.*?)<br>", RegexOptions.Singleline | RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

            HtmlSummarizationResult result = new HtmlSummarizationResult();
            string htmlKeywords;

            try
            {
                // If the marker is missing, this is empty and has no text nodes, so SelectNodes
                // returns null, the foreach throws, and the catch yields an empty keyword array.
                htmlKeywords = keywordsInNyckelord.Match(data).Groups[1].Value;

                document = new HtmlDocument();
                document.LoadHtml(htmlKeywords);
                // Text nodes whose trimmed content is exactly "span", and whitespace-only nodes,
                // are left out of the list.
                List<string> blacklist = new List<string> { "span" };
                List<string> keywordsList = new List<string>();

                foreach (HtmlNode node in document.DocumentNode.SelectNodes("//text()"))
                {
                    string keyword = node.InnerText.Trim();
                    if (!string.IsNullOrEmpty(keyword) && !blacklist.Contains(keyword))
                    {
                        keywordsList.Add(keyword);
                    }
                }

                result.Keywords = keywordsList.ToArray();
            }
            catch
            {
                result.Keywords = new string[0];
            }

            // Read outside the try, so a failure in keyword parsing doesn't stop the text from
            // being set.
            result.Text = textInNyckelord.Match(data).Groups[1].Value;	

            return result;
            #endregion
        }

        /// <summary>
        /// Renames matching elements in place anywhere in the document, keeping their attributes
        /// and children; SelectNodes returns null when nothing matches, and the null check turns
        /// that into a no-op.
        /// </summary>
        private static void ReplaceTagName(HtmlDocument document, string oldTag, string newTag)
        {
            HtmlNodeCollection items = document.DocumentNode.SelectNodes("//" + oldTag);

            if (items != null)
            {
                foreach (HtmlNode item in items)
                {
                    item.Name = newTag;
                }
            }
        }

        /// <summary>
        /// Moves all children of each h1, h2 or h3 into one new b element, so
        /// &lt;h2&gt;Title&lt;/h2&gt; becomes &lt;h2&gt;&lt;b&gt;Title&lt;/b&gt;&lt;/h2&gt;;
        /// headers with no children, or whose first child is already b, are left alone.
        /// </summary>
        private static void BoldHeaders(HtmlDocument document)
        {
            HtmlNodeCollection items = document.DocumentNode.SelectNodes("//h1 | //h2 | //h3");
            
            if (items != null){
	            foreach (HtmlNode item in items){
		            if (item.HasChildNodes && item.FirstChild.Name != "b"){
			            HtmlNode newBNode = document.CreateElement("b");
			            foreach (HtmlNode child in item.ChildNodes){
				            newBNode.AppendChild(child);
			            }
			            item.ChildNodes.Clear();
			            item.ChildNodes.Add(newBNode);
		            }
	            }
            }
        }
    }
}
