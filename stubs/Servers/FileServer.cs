// Stand-in for the game's HTTP servers (plain): serves the files under a root folder (data/) on 127.0.0.1.
// Sheet exports "/sheets/{key}/export?format=csv[&gid=N]" answer sheets/{key}/index.csv (or {N}.csv);
// every other path answers the file of that path (host list, CFS files, packs); 404 when absent.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
    public class FileServer
    {
        public string Root { get; private set; }
        public int Port { get; private set; }

        TcpListener listener_;

        /// <summary>
        /// Serves root on 127.0.0.1:port (0 picks a free port, read back from Port).
        /// </summary>
        public static FileServer Start(string root, int port)
        {
            var s = new FileServer { Root = Path.GetFullPath(root) };
            s.listener_ = new TcpListener(IPAddress.Loopback, port);
            s.listener_.Start();
            s.Port = ((IPEndPoint)s.listener_.LocalEndpoint).Port;
            new Thread(s.acceptLoop) { IsBackground = true }.Start();
            return s;
        }

        public void Stop()
        {
            listener_.Stop();
        }

        /// <summary>
        /// The file answering a request target ("/path?query"), or null.
        /// </summary>
        public string FileFor(string target)
        {
            var q = target.IndexOf('?');
            var path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q)).TrimStart('/');
            var query = q < 0 ? "" : target.Substring(q + 1);
            var parts = path.Split('/');
            if (parts.Length == 3 && parts[0] == "sheets" && parts[2] == "export")
            {
                string gid = null;
                foreach (var kv in query.Split('&'))
                {
                    if (kv.StartsWith("gid=")) gid = kv.Substring(4);
                }
                path = $"sheets/{parts[1]}/{gid ?? "index"}.csv";
            }
            var full = Path.GetFullPath(Path.Combine(Root, path));
            return full.StartsWith(Root + Path.DirectorySeparatorChar) && File.Exists(full) ? full : null;
        }

        void acceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = listener_.AcceptTcpClient();
                    new Thread(() => serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        void serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    var stream = client.GetStream();
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var request = reader.ReadLine();
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    var tokens = (request ?? "").Split(' ');
                    var file = tokens.Length >= 2 ? FileFor(tokens[1]) : null;
                    var body = file != null ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("not found");
                    var status = file != null ? "200 OK" : "404 Not Found";
                    var head = $"HTTP/1.1 {status}\r\nContent-Length: {body.Length}\r\nContent-Type: application/octet-stream\r\nConnection: close\r\n\r\n";
                    var h = Encoding.ASCII.GetBytes(head);
                    stream.Write(h, 0, h.Length);
                    if (tokens[0] != "HEAD") stream.Write(body, 0, body.Length);
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
        }
    }
}
