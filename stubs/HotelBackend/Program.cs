// Stand-in for the hotel's Azure Mobile Apps backend and the OpenWeatherMap API: the start command.
using System;
using Microsoft.Extensions.Hosting;

namespace HotelBackend
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 0;
            var app = BackendServer.Start(port);
            app.WaitForShutdown();
        }
    }
}
