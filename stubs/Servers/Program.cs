// Runs the server stand-ins until Ctrl+C: --logic-port N (default 7001) for the logic peer,
// --file-port N (default 8790) and --data DIR (default data/) for the file server.
using System;
using System.Threading;

namespace Servers
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int logicPort = 7001;
            int filePort = 8790;
            string dataDir = "data";
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--logic-port") logicPort = int.Parse(args[++i]);
                else if (args[i] == "--file-port") filePort = int.Parse(args[++i]);
                else if (args[i] == "--data") dataDir = args[++i];
            }

            var logic = new LogicPeer();
            logic.Start(logicPort);
            Console.WriteLine($"logic peer on 127.0.0.1:{logic.Port}");
            var files = FileServer.Start(dataDir, filePort);
            Console.WriteLine($"file server on 127.0.0.1:{files.Port} serving {files.Root}");

            var quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            logic.Stop();
            files.Stop();
        }
    }
}
