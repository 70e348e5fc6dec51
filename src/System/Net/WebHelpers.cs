/*
 * Builds a multipart/form-data body in memory from a dictionary of fields, sends it as an HTTP
 * POST and returns the server's response. Each field becomes one part between boundary lines. The
 * whole body is assembled before the request is created, so its length is known and can be set as
 * ContentLength before the request stream is opened.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace System.Net
{
    internal static class WebHelpers
    {
        /// <summary>
        /// Posts the fields as multipart/form-data. Byte arrays go as file parts named after their
        /// field; any other value goes as text.
        /// </summary>
        public static HttpWebResponse MultipartFormDataPost(string url, string userAgent, Dictionary<string, object> fields)
        {
            // A GUID in hex without dashes gives a boundary that is very unlikely to appear inside
            // any field's data.
            string boundary = "----------" + Guid.NewGuid().ToString("N");
            var body = new MemoryStream();
            var encoding = Encoding.UTF8;

            foreach (var field in fields)
            {
                var data = field.Value as byte[];
                string header = data != null
                    ? string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"; filename=\"{1}\"\r\nContent-Type: application/octet-stream\r\n\r\n", boundary, field.Key)
                    : string.Format("--{0}\r\nContent-Disposition: form-data; name=\"{1}\"\r\n\r\n", boundary, field.Key);
                byte[] bytes = encoding.GetBytes(header);
                body.Write(bytes, 0, bytes.Length);

                // Values that are not byte arrays are written as text formatted with the invariant
                // culture, so 1.5 is sent as "1.5" whatever the machine's locale.
                data = data ?? encoding.GetBytes(Convert.ToString(field.Value, Globalization.CultureInfo.InvariantCulture));
                body.Write(data, 0, data.Length);
                body.Write(encoding.GetBytes("\r\n"), 0, 2);
            }
            byte[] end = encoding.GetBytes("--" + boundary + "--\r\n");
            body.Write(end, 0, end.Length);

            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.UserAgent = userAgent;
            request.ContentType = "multipart/form-data; boundary=" + boundary;
            request.ContentLength = body.Length;
            using (Stream stream = request.GetRequestStream())
                body.WriteTo(stream);

            return (HttpWebResponse)request.GetResponse();
        }
    }
}
