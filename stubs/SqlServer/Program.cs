// Stand-in for Microsoft SQL Server (stubs/SqlServer): SQL Server cannot run on this machine, so this small program listens
// on 127.0.0.1, speaks as much of the TDS protocol as the program's SqlClient (Mono's System.Data.SqlClient, EF6) needs,
// and keeps every database in an SQLite file (<database>.db) under a data folder, translating the T-SQL it receives.
//
// Start: dotnet stubs/SqlServer/bin/Debug/SqlServer.dll [port] [data folder]
//   port defaults to 14330 (or SQLSTUB_PORT), the data folder to ./sqldata (or SQLSTUB_DATA).
//   SQL logins are accepted with any password; Windows (integrated) logins are refused.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using SqlServerStandIn.Tds;

namespace SqlServerStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 14330;
            string data = Environment.GetEnvironmentVariable("SQLSTUB_DATA") ?? System.IO.Path.Combine(Environment.CurrentDirectory, "sqldata");
            if (int.TryParse(Environment.GetEnvironmentVariable("SQLSTUB_PORT"), out var envPort)) port = envPort;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: SqlServer [port] [data folder]");
                return 2;
            }
            if (args.Length > 1) data = args[1];
            var server = new Server(data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, data folder {server.DataDir}");
            Console.Out.Flush();
            int spid = 50;
            while (true)
            {
                var client = listener.AcceptTcpClient();
                int id = Interlocked.Increment(ref spid);
                var conn = new TdsConnection(client, server, id);
                new Thread(conn.Run) { IsBackground = true, Name = "spid" + id }.Start();
            }
        }
    }
}
