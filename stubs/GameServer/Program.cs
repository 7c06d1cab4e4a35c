// The game server stand-in: runs the server on its own, port from the first argument (default 8765).
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 8765;
            var server = new GameServer(port);
            server.Start();
            Console.WriteLine("GameServer listening on " + server.Url + " (Enter or Ctrl+C stops it)");

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (sender, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            var input = new Thread(() =>
            {
                // a closed input (no console) leaves only Ctrl+C to stop it
                if (Console.ReadLine() != null)
                {
                    stop.Set();
                }
            });
            input.IsBackground = true;
            input.Start();

            stop.WaitOne();
            server.Stop();
        }
    }
}
