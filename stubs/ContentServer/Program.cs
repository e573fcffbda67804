// Stand-in server's start: ContentServer.exe <root folder> <port>; serves until Enter is pressed.
using System;

namespace ContentServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (ContentServer server = new ContentServer(args[0], int.Parse(args[1])))
            {
                Console.WriteLine("Serving " + args[0] + " on " + server.BaseUrl);
                Console.ReadLine();
            }
        }
    }
}
