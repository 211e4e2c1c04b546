/*
 * Starts the stand-in of the image service that WebClient.WebApi calls, on the prefix given as the
 * first argument, or on http://127.0.0.1:8082/ImageApi/, and serves until the process is stopped.
 */
using System;
using System.Threading;

namespace ImageApi
{
    public class Program
    {
        public static void Main(string[] args)
        {
            string prefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8082/ImageApi/";
            using (var server = new ImageApiServer(prefix))
            {
                server.Start();
                Console.WriteLine($"Image service stand-in listening on {prefix}; Ctrl+C stops it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
