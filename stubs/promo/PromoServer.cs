// Stand-in for the promotion server, written for this project: a small HTTP file server on
// loopback over a folder that the caller names. It answers GET http://promo.example/promote/NAME
// (as a proxy is asked) or GET /promote/NAME with the file NAME of the folder, else 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace Promo
{
    public sealed class PromoServer : IDisposable
    {
        readonly string folder;
        readonly TcpListener listener;

        /// <summary>Starts serving folder on the loopback port (a free one when 0).</summary>
        public PromoServer(string folder, int port = 0)
        {
            this.folder = Path.GetFullPath(folder);
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(Serve);
        }

        public int Port { get; }

        async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); }
                catch (Exception e) when (e is ObjectDisposedException || e is SocketException) { return; }
                _ = Task.Run(() => Answer(client));
            }
        }

        void Answer(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                string path = request.Length > 1 ? request[1] : "";
                if (Uri.TryCreate(path, UriKind.Absolute, out Uri uri)) path = uri.AbsolutePath;
                string file = path.StartsWith("/promote/") ? Path.GetFullPath(Path.Combine(folder, Uri.UnescapeDataString(path.Substring(9)))) : null;
                bool found = request[0] == "GET" && file != null && file.StartsWith(folder + Path.DirectorySeparatorChar) && File.Exists(file);
                byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
                byte[] head = Encoding.ASCII.GetBytes($"HTTP/1.1 {(found ? "200 OK" : "404 Not Found")}\r\nContent-Length: {body.Length}\r\nConnection: close\r\n\r\n");
                stream.Write(head);
                stream.Write(body);
            }
        }

        public void Dispose() => listener.Stop();
    }
}
