// Stand-in for the Bing translator's V2 HTTP API (api.microsofttranslator.com): Translate and Detect, answered
// through apertium and langdetect (Translation.cs) in the XML the program reads.
using System;
using System.Net;
using System.Xml.Linq;

namespace Services
{
    public class MicrosoftTranslator : Service
    {
        private static readonly XNamespace Serialization = "http://schemas.microsoft.com/2003/10/Serialization/";

        public override string Host
        {
            get { return "api.microsofttranslator.com"; }
        }

        public override void Answer(HttpListenerContext context)
        {
            var fields = Fields(context);
            string answer;
            switch (context.Request.Url.AbsolutePath)
            {
                case "/V2/Http.svc/Translate":
                    var from = fields["from"];
                    if (string.IsNullOrEmpty(from))
                    {
                        var detected = Translation.Detect(fields["text"]);
                        from = detected == null ? null : detected.Item1;
                    }
                    answer = Translation.Translate(fields["text"], from, fields["to"], fields["contentType"] == "text/html");
                    if (answer == null)
                    {
                        Reply(context, "ArgumentOutOfRangeException: 'from' and 'to' must be a supported language pair", status: 400);
                        return;
                    }
                    break;
                case "/V2/Http.svc/Detect":
                    // A text with nothing to tell its language by gets an empty code.
                    var detection = Translation.Detect(fields["text"]);
                    answer = detection == null ? string.Empty : detection.Item1;
                    break;
                default:
                    context.Response.StatusCode = 404;
                    return;
            }
            // The text goes XML-escaped inside the element, HTML markup included.
            Reply(context, new XElement(Serialization + "string", answer).ToString(), "application/xml; charset=utf-8");
        }
    }
}
