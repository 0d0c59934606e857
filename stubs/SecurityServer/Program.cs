// Stand-in for the building-security server: starts it (optionally with another data file named
// as the first argument) and runs the operator console on stdin, one command a line.
using System;
using System.Threading.Tasks;

namespace SecurityServer
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            var server = await Server.StartAsync(args.Length > 0 ? args[0] : null);
            Console.WriteLine("security server on https://localhost" + server.VirtualPath + "/ (type help)");
            var console = Task.Run(() => {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    var answer = server.Execute(line);
                    if (answer.Length > 0)
                    {
                        Console.WriteLine(answer);
                    }
                    if (line.Trim().ToLowerInvariant() == "quit")
                    {
                        return true;
                    }
                }
                return false;
            });
            // At the end of stdin it keeps serving until it is stopped (Ctrl+C or SIGTERM).
            var shutdown = server.WaitForShutdownAsync();
            if (await Task.WhenAny(console, shutdown) == console && !console.Result)
            {
                await shutdown;
            }
            await server.StopAsync();
        }
    }
}
