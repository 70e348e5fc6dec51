// Stand-in for Google's AJAX language API (ajax.googleapis.com): translate and detect, answered through apertium
// and langdetect (Translation.cs) in the JSON the program reads.
using System;
using System.Globalization;
using System.Net;
using System.Web;

namespace Services
{
    public class GoogleAjax : Service
    {
        public override string Host
        {
            get { return "ajax.googleapis.com"; }
        }

        public override void Answer(HttpListenerContext context)
        {
            var fields = Fields(context);
            switch (context.Request.Url.AbsolutePath)
            {
                case "/ajax/services/language/translate":
                    var pair = (fields["langpair"] ?? string.Empty).Split('|');
                    var from = pair[0];
                    string detectedSource = null;
                    if (from.Length == 0)
                    {
                        var detected = Translation.Detect(fields["q"]);
                        from = detectedSource = detected == null ? null : detected.Item1;
                    }
                    var translated = pair.Length < 2 ? null : Translation.Translate(fields["q"], from, pair[1], fields["format"] == "html");
                    if (translated == null)
                        Json(context, null, "invalid translation language pair", 400);
                    else
                        Json(context, "{\"translatedText\": " + Quote(translated) +
                                      (detectedSource == null ? string.Empty : ", \"detectedSourceLanguage\": " + Quote(detectedSource)) + "}", null, 200);
                    break;
                case "/ajax/services/language/detect":
                    // A text with nothing to tell its language by gets an empty, unreliable language.
                    var detection = Translation.Detect(fields["q"]) ?? Tuple.Create(string.Empty, 0.0);
                    Json(context, string.Format(CultureInfo.InvariantCulture, "{{\"language\": {0}, \"isReliable\": {1}, \"confidence\": {2}}}",
                        Quote(detection.Item1), detection.Item2 >= 0.9 ? "true" : "false", detection.Item2), null, 200);
                    break;
                default:
                    context.Response.StatusCode = 404;
                    break;
            }
        }

        private static string Quote(string text)
        {
            return HttpUtility.JavaScriptStringEncode(text, true);
        }

        private static void Json(HttpListenerContext context, string responseData, string responseDetails, int responseStatus)
        {
            // The reply is always bare JSON: a callback field, which the public API answers by
            // wrapping the object in a call to that function, is not read here.
            Reply(context, string.Format("{{\"responseData\": {0}, \"responseDetails\": {1}, \"responseStatus\": {2}}}",
                responseData ?? "null", responseDetails == null ? "null" : Quote(responseDetails), responseStatus), "text/javascript; charset=utf-8");
        }
    }
}
