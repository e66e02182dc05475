// Stand-in for the web servers the app reads (its cloud service, thumbnails, feeds, pages): serves the files of a folder
// over HTTP on localhost. It is the device's HTTP proxy too: a request for an outside address (http://HOST/PATH, or
// https://HOST/PATH through a tunnel that ends here) is answered from FOLDER/HOST/PATH, so no run reaches an outside host.
// A folder's file is its index.html.
using System;
using System.IO;
using System.Net;
using System.Net.Security;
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
            _ = Authority.Certificate; // made on the first start, before any secure address is asked for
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
                var request = ReadRequest(stream, out string host);
                if (request.Length < 2) return;
                if (request[0] != "CONNECT")
                {
                    Respond(stream, request[0], request[1].StartsWith("/") ? new Uri("http://" + host + request[1]) : new Uri(request[1]));
                    return;
                }
                // A secure address (CONNECT HOST:443): the tunnel ends here, under HOST's certificate from the stand-in's
                // authority, and the request inside it is answered as a plain one.
                host = request[1].Split(':')[0];
                var ok = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection Established\r\n\r\n");
                stream.Write(ok, 0, ok.Length);
                using var tls = new SslStream(stream);
                tls.AuthenticateAsServer(Authority.For(host));
                request = ReadRequest(tls, out _);
                if (request.Length >= 2) Respond(tls, request[0], new Uri("https://" + host + request[1]));
            }
        }

        // The request line's words; the Host header in host; the body is read past.
        static string[] ReadRequest(Stream stream, out string host)
        {
            var request = ReadLine(stream).Split(' ');
            string line;
            host = "localhost";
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
            return request;
        }

        void Respond(Stream stream, string method, Uri url)
        {
            var folder = url.IsLoopback ? _root : Path.Combine(_root, url.Host);
            var path = Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(url.AbsolutePath).TrimStart('/')));
            if (Directory.Exists(path)) path = Path.Combine(path, "index.html");
            bool found = path.StartsWith(_root) && File.Exists(path);
            var bytes = found ? File.ReadAllBytes(path) : new byte[0];
            var head = Encoding.ASCII.GetBytes((found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(bytes, 0, bytes.Length);
            Console.Error.WriteLine("I/Web: " + method + " " + url + (found ? "" : " (404)"));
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
