// Stand-in for the web servers the app reads (its cloud service, thumbnails, feeds, pages): serves the files of a folder
// over HTTP on localhost. It is the device's HTTP proxy too: a request for an outside address (http://HOST/PATH) is
// answered from FOLDER/HOST/PATH, so no run reaches an outside host. A folder's file is its index.html.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Web
{
    public sealed class WebServer : IDisposable
    {
        readonly TcpListener _listener;
        readonly string _root;

        public WebServer(string folder, int port)
        {
            _root = Path.GetFullPath(folder);
            _listener = new TcpListener(IPAddress.Loopback, port);
            _listener.Start();
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await _listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                _ = Task.Run(() => Answer(client));
            }
        }

        void Answer(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                var request = ReadLine(stream).Split(' ');
                string line, host = "localhost";
                int length = 0;
                while ((line = ReadLine(stream)).Length > 0)
                {
                    var colon = line.IndexOf(':');
                    if (colon < 0) continue;
                    var name = line.Substring(0, colon).Trim().ToLowerInvariant();
                    if (name == "host") host = line.Substring(colon + 1).Trim();
                    else if (name == "content-length") length = int.Parse(line.Substring(colon + 1).Trim());
                }
                for (var body = new byte[Math.Max(length, 0)]; length > 0;) length -= stream.Read(body, 0, length);
                if (request.Length < 2) return;
                // A secure address (CONNECT HOST:443) is not served: no page of this folder can answer it.
                var url = request[0] == "CONNECT" ? new Uri("https://" + request[1]) : request[1].StartsWith("/") ? new Uri("http://" + host + request[1]) : new Uri(request[1]);
                var folder = url.IsLoopback ? _root : Path.Combine(_root, url.Host);
                var path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/')));
                if (Directory.Exists(path)) path = Path.Combine(path, "index.html");
                bool found = url.Scheme == "http" && path.StartsWith(_root) && File.Exists(path);
                var bytes = found ? File.ReadAllBytes(path) : new byte[0];
                var head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                stream.Write(head, 0, head.Length);
                stream.Write(bytes, 0, bytes.Length);
                Console.Error.WriteLine("I/Web: " + request[0] + " " + url + (found ? "" : " (404)"));
            }
        }

        static string ReadLine(Stream stream)
        {
            var s = new StringBuilder();
            int c;
            while ((c = stream.ReadByte()) >= 0 && c != '\n') if (c != '\r') s.Append((char)c);
            return s.ToString();
        }

        public void Dispose() => _listener.Stop();

        public static void Main(string[] args)
        {
            using var server = new WebServer(args.Length > 0 ? args[0] : ".", args.Length > 1 ? int.Parse(args[1]) : 8080);
            Console.WriteLine("serving " + Path.GetFullPath(args.Length > 0 ? args[0] : ".") + " at http://localhost:" + (args.Length > 1 ? args[1] : "8080") + "/ (Enter ends)");
            Console.ReadLine();
        }
    }
}
