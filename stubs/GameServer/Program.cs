// Stand-in for the game's server: started by `dotnet run --project stubs/GameServer [-- PORT]`,
// it answers on http://127.0.0.1:PORT (default 8085) until it is stopped.
using System;
using System.Threading;

namespace GameServer
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
            Server server = Server.Start(port);
            Console.WriteLine("QuasaRel server stand-in on " + server.Url + " (Ctrl+C stops it)");
            Thread.Sleep(Timeout.Infinite);
            return 0;
        }
    }
}
