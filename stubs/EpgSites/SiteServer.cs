// Stand-in for the guide sites (kazer, xmltv.dtdns.net, the xmltv.dtd address, channel logos): an
// HTTP server on a loopback port that the plugins reach as their web proxy. It answers any request
// with the file <folder>/<host>/<path and query>, 404 otherwise.
//   EpgSites [folder] [port]   (defaults: EPG_SITES_DIR or ./sample, EPG_SITES_PORT or 18080)
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace EpgSites
{
    public class SiteServer
    {
        private readonly string _folder;
        private readonly HttpListener _listener = new HttpListener();

        public SiteServer(string folder, int port)
        {
            _folder = folder;
            _listener.Prefixes.Add("http://+:" + port + "/");
        }

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _listener.GetContext(); }
                catch (Exception) { return; }
                Uri url = context.Request.Url;
                string file = Path.Combine(_folder, url.Host, Uri.UnescapeDataString(url.PathAndQuery.TrimStart('/')));
                Console.WriteLine("EpgSites: {0} -> {1}", url, File.Exists(file) ? file : "404");
                if (File.Exists(file))
                {
                    byte[] content = File.ReadAllBytes(file);
                    context.Response.ContentLength64 = content.Length;
                    context.Response.OutputStream.Write(content, 0, content.Length);
                }
                else
                    context.Response.StatusCode = 404;
                context.Response.Close();
            }
        }

        public static void Main(string[] args)
        {
            string folder = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("EPG_SITES_DIR") ?? "sample";
            int port = int.Parse(args.Length > 1 ? args[1] : Environment.GetEnvironmentVariable("EPG_SITES_PORT") ?? "18080");
            new SiteServer(Path.GetFullPath(folder), port).Start();
            Console.WriteLine("EpgSites: serving {0} on port {1}", folder, port);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
