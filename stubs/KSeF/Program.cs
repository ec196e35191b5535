// Stand-in for KSeF, the national e-invoice service (stubs/KSeF): the service can't be reached from this machine, so this small
// HTTP server on 127.0.0.1 does its work for the calls that the program's KSeFService makes (060 src/KSeF/KSeFService.cs), and
// no others. The program's config points an environment at it (appSettings "KSeF.Adres.T" and the like).
//
// Start: dotnet stubs/KSeF/bin/Debug/KSeF.dll <port> <data folder>
// Data folder:
//   klucz.pem      its RSA key, made at first start; its certificate encrypts KSeF tokens and session keys
//   tokeny.txt     the KSeF tokens it accepts, one "NIP token" pair a line (write it before signing in)
//   faktury/       every invoice it took: <KSeF number>.xml as sent and <KSeF number>.json with its metadata
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading;

namespace KSeFStandIn
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: KSeF <port> <data folder>");
                return 2;
            }
            var service = new Service(args[1]);
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"KSeF stand-in listening on http://127.0.0.1:{port}, data folder {service.DataDir}");
            Console.Out.Flush();
            while (true)
            {
                var ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Handle(service, ctx));
            }
        }

        private static void Handle(Service service, HttpListenerContext ctx)
        {
            var req = ctx.Request;
            Reply reply;
            try
            {
                string body;
                using (var r = new StreamReader(req.InputStream, Encoding.UTF8)) body = r.ReadToEnd();
                string auth = req.Headers["Authorization"] ?? "";
                var call = new Call
                {
                    Method = req.HttpMethod,
                    Path = req.Url.AbsolutePath.TrimEnd('/'),
                    Query = req.QueryString,
                    Body = body,
                    Bearer = auth.StartsWith("Bearer ") ? auth.Substring(7) : null,
                    ContinuationToken = req.Headers["x-continuation-token"],
                };
                lock (service) reply = service.Answer(call);
            }
            catch (ServiceError e)
            {
                reply = Reply.Json(e.Status, new JsonObject { ["status"] = new JsonObject { ["code"] = e.Status, ["description"] = e.Message } });
            }
            catch (Exception e)
            {
                reply = Reply.Json(400, new JsonObject { ["status"] = new JsonObject { ["code"] = 400, ["description"] = e.Message } });
            }
            Console.WriteLine($"{req.HttpMethod} {req.Url.PathAndQuery} -> {reply.Status}");
            ctx.Response.StatusCode = reply.Status;
            ctx.Response.ContentType = reply.ContentType;
            ctx.Response.ContentLength64 = reply.Body.Length;
            ctx.Response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            ctx.Response.Close();
        }
    }

    public class Call
    {
        public string Method, Path, Body, Bearer, ContinuationToken;
        public System.Collections.Specialized.NameValueCollection Query;
    }

    public class Reply
    {
        public int Status;
        public string ContentType;
        public byte[] Body;

        private static readonly JsonSerializerOptions Options = new JsonSerializerOptions { Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        public static Reply Json(int status, JsonNode json) =>
            new Reply { Status = status, ContentType = "application/json", Body = Encoding.UTF8.GetBytes(json.ToJsonString(Options)) };

        public static Reply Bytes(byte[] data) => new Reply { Status = 200, ContentType = "application/octet-stream", Body = data };
    }

    public class ServiceError : Exception
    {
        public int Status;
        public ServiceError(int status, string message) : base(message) { Status = status; }
    }
}
