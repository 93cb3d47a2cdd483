// Stand-in for the game's logic server (plain): accepts the UnicomTcp link on 127.0.0.1, reads its
// frames (int32 LE length, u8 name length, message class name, message bytes; see UnicomBase) and
// answers each Msg.UpdateFrameData with a Msg.UpdateFrame whose bytes are UpdateFrameBody.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
    public class LogicPeer
    {
        public class Received
        {
            public string Name;
            public byte[] Body;
        }

        /// <summary>
        /// The answer's message bytes; empty is a plain UpdateFrame.
        /// </summary>
        public byte[] UpdateFrameBody = new byte[0];

        public int Port { get; private set; }

        TcpListener listener_;
        readonly List<Received> received_ = new List<Received>();
        readonly List<TcpClient> clients_ = new List<TcpClient>();

        /// <summary>
        /// The messages received so far, in order.
        /// </summary>
        public Received[] ReceivedMessages
        {
            get { lock (received_) return received_.ToArray(); }
        }

        /// <summary>
        /// Listens on 127.0.0.1:port (0 picks a free port, read back from Port).
        /// </summary>
        public void Start(int port)
        {
            listener_ = new TcpListener(IPAddress.Loopback, port);
            listener_.Start();
            Port = ((IPEndPoint)listener_.LocalEndpoint).Port;
            new Thread(acceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            listener_.Stop();
            lock (clients_)
            {
                foreach (var c in clients_) c.Close();
            }
        }

        void acceptLoop()
        {
            try
            {
                while (true)
                {
                    var client = listener_.AcceptTcpClient();
                    lock (clients_) clients_.Add(client);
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
                var stream = client.GetStream();
                var len = new byte[4];
                while (readFull(stream, len))
                {
                    var frame = new byte[BitConverter.ToInt32(len, 0)];
                    if (!readFull(stream, frame)) break;
                    var name = Encoding.UTF8.GetString(frame, 1, frame[0]);
                    var body = new byte[frame.Length - 1 - frame[0]];
                    Array.Copy(frame, 1 + frame[0], body, 0, body.Length);
                    lock (received_) received_.Add(new Received { Name = name, Body = body });
                    if (name == "Msg.UpdateFrameData")
                    {
                        var answer = Frame("Msg.UpdateFrame", UpdateFrameBody);
                        stream.Write(answer, 0, answer.Length);
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            client.Close();
        }

        static bool readFull(Stream s, byte[] buf)
        {
            int pos = 0;
            while (pos < buf.Length)
            {
                int n = s.Read(buf, pos, buf.Length - pos);
                if (n <= 0) return false;
                pos += n;
            }
            return true;
        }

        public static byte[] Frame(string name, byte[] body)
        {
            var n = Encoding.UTF8.GetBytes(name);
            var frame = new byte[4 + 1 + n.Length + body.Length];
            BitConverter.GetBytes(frame.Length - 4).CopyTo(frame, 0);
            frame[4] = (byte)n.Length;
            n.CopyTo(frame, 5);
            body.CopyTo(frame, 5 + n.Length);
            return frame;
        }
    }
}
