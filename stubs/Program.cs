// Stand-in for the Geonames findNearby service and a WMS GetMap server: starts StandInServer on
// 127.0.0.1 at the port given on the command line, until it is stopped.
using System;
using System.Threading;

namespace BelriRio.Stubs {
    static class Program {
        static void Main(string[] args) {
            int port = int.Parse(args[0]);
            new StandInServer(port);
            Console.WriteLine("Stand-in listening on http://127.0.0.1:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
