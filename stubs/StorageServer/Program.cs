// Stand-in server's start: StorageServer.exe <root folder> <port> <consumer key> <consumer secret>;
// serves until Enter is pressed.
using System;

namespace StorageServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (StorageServer server = new StorageServer(args[0], int.Parse(args[1]), args[2], args[3]))
            {
                Console.WriteLine("Serving " + args[0] + " on http://127.0.0.1:" + args[1] + "/");
                Console.ReadLine();
            }
        }
    }
}
