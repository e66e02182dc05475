// Stand-in for the web servers the app reads (its cloud service, thumbnails, feeds): serves the files of a folder over HTTP on localhost.
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Web
{
    public sealed class WebServer : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        readonly string _root;

        public WebServer(string folder, int port)
        {
            _root = Path.GetFullPath(folder);
            _listener.Prefixes.Add("http://localhost:" + port + "/");
            _listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await _listener.GetContextAsync(); } catch (Exception) { return; }
                var path = Path.GetFullPath(Path.Combine(_root, Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/')));
                using (var response = context.Response)
                {
                    if (!path.StartsWith(_root) || !File.Exists(path)) { response.StatusCode = 404; continue; }
                    var bytes = File.ReadAllBytes(path);
                    response.ContentLength64 = bytes.Length;
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
                Console.Error.WriteLine("I/Web: " + context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath);
            }
        }

        public void Dispose() => _listener.Close();

        public static void Main(string[] args)
        {
            using var server = new WebServer(args.Length > 0 ? args[0] : ".", args.Length > 1 ? int.Parse(args[1]) : 8080);
            Console.WriteLine("serving " + Path.GetFullPath(args.Length > 0 ? args[0] : ".") + " at http://localhost:" + (args.Length > 1 ? args[1] : "8080") + "/ (Enter ends)");
            Console.ReadLine();
        }
    }
}
