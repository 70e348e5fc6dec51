// Stand-in for the servers the program talks to and that can't be had here (notes portal, update manifest,
// bug tracker, Bing and Google translators, SweSum, chart images). One console program on 127.0.0.1; the
// program's own URLs stay as they are and reach it through http_proxy=http://127.0.0.1:PORT.
// Usage: mono Services.exe PORT [data folder]
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace Services
{
    /// <summary>One outside server: answers the requests sent to its host.</summary>
    public abstract class Service
    {
        public abstract string Host { get; }

        public abstract void Answer(HttpListenerContext context);

        protected static void Reply(HttpListenerContext context, string text, string contentType = "text/html; charset=utf-8", int status = 200)
        {
            Reply(context, Encoding.UTF8.GetBytes(text), contentType, status);
        }

        protected static void Reply(HttpListenerContext context, byte[] data, string contentType, int status = 200)
        {
            context.Response.StatusCode = status;
            context.Response.ContentType = contentType;
            context.Response.ContentLength64 = data.Length;
            context.Response.OutputStream.Write(data, 0, data.Length);
        }

        /// <summary>The query string and, for a form post, its fields.</summary>
        protected static System.Collections.Specialized.NameValueCollection Fields(HttpListenerContext context)
        {
            var fields = HttpUtility.ParseQueryString(context.Request.Url.Query);
            if (context.Request.HasEntityBody)
            {
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    fields.Add(HttpUtility.ParseQueryString(reader.ReadToEnd()));
            }
            return fields;
        }
    }

    public static class Program
    {
        /// <summary>Where the services keep what is posted to them.</summary>
        public static string DataFolder;

        public static int Main(string[] args)
        {
            var port = int.Parse(args[0]);
            DataFolder = args.Length > 1 ? args[1] : Path.Combine(Path.GetTempPath(), "chuletas-services");
            Directory.CreateDirectory(DataFolder);

            var services = typeof(Service).Assembly.GetTypes()
                .Where(t => t.IsSubclassOf(typeof(Service)) && !t.IsAbstract)
                .Select(t => (Service)Activator.CreateInstance(t))
                .ToDictionary(s => s.Host, StringComparer.OrdinalIgnoreCase);

            var listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + port + "/");
            listener.Start();
            Console.WriteLine("Services on 127.0.0.1:" + port + ": " + string.Join(", ", services.Keys));
            while (true)
            {
                var context = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Answer(services, context));
            }
        }

        private static void Answer(Dictionary<string, Service> services, HttpListenerContext context)
        {
            try
            {
                if (services.TryGetValue(context.Request.Url.Host, out var service))
                    service.Answer(context);
                else
                    context.Response.StatusCode = 404;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(context.Request.Url + ": " + e);
                try { context.Response.StatusCode = 500; } catch { }
            }
            finally
            {
                try { context.Response.Close(); } catch { }
            }
        }
    }
}
