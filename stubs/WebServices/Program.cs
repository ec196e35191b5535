// Stand-in for the outside web services the program calls (stubs/WebServices): they can't be reached here, so this small
// HTTP server on 127.0.0.1 does their work from a data folder, answering in the shape the program's own parsing reads:
//   /services/gus.php?nip=          GUS search (SOAP envelope, DaneSzukajResult) from the register firmy.json;
//                                   a NIP not in it gets an empty result (the registry's "not found")
//   /services/gus2.php?regon=&raport=  the GUS full report (DanePobierzPelnyRaportResult) of that firm
//   /api/search/nip/<nip>?date=     the VAT white list (JSON result.subject, null for a NIP not in the register)
//   /services/serviceIBAN.php?iban= IBAN check: mod-97 checksum, bank named from the sort code by banki.txt
//   /?appVersion=                   update check: the newest version kept in wersja.txt
//   /pobierz/<file>, /Dokumentacja/<file>  the hot-fix zip and the news .docx kept in the data folder (404 when absent)
//   /psp/<payment id>               the page of a payment link made by stubs/PSPLinks: always unpaid
//
// Start: dotnet stubs/WebServices/bin/Debug/WebServices.dll <port> <data folder>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Numerics;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace WebServicesStandIn
{
    public static class Program
    {
        static string _data;

        public static int Main(string[] args)
        {
            if (args.Length < 2 || !int.TryParse(args[0], out int port))
            {
                Console.Error.WriteLine("usage: WebServices <port> <data folder>");
                return 2;
            }
            _data = Path.GetFullPath(args[1]);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("WebServices stand-in on 127.0.0.1:" + port + ", data " + _data);
            while (true)
            {
                var context = listener.GetContext();
                System.Threading.Tasks.Task.Run(() => Answer(context));
            }
        }

        static void Answer(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            string path = request.Url.AbsolutePath;
            Console.WriteLine(request.HttpMethod + " " + request.Url.PathAndQuery);
            try
            {
                byte[] body;
                string type = "text/plain; charset=utf-8";
                if (path.EndsWith("/gus.php"))
                {
                    body = Text(GusSzukaj(request.QueryString["nip"]));
                    type = "application/soap+xml; charset=utf-8";
                }
                else if (path.EndsWith("/gus2.php"))
                {
                    body = Text(GusRaport(request.QueryString["regon"], request.QueryString["raport"]));
                    type = "application/soap+xml; charset=utf-8";
                }
                else if (path.StartsWith("/api/search/nip/"))
                {
                    body = Text(BialaLista(path.Substring("/api/search/nip/".Length), request.QueryString["date"]));
                    type = "application/json; charset=utf-8";
                }
                else if (path.EndsWith("/serviceIBAN.php"))
                {
                    body = Text(SprawdzIBAN(request.QueryString["iban"] ?? ""));
                    type = "application/json; charset=utf-8";
                }
                else if (path == "/" && request.QueryString["appVersion"] != null)
                {
                    string wersja = File.ReadAllText(Path.Combine(_data, "wersja.txt")).Trim();
                    body = Text("<html><head><script>var currentAppVersion = '" + wersja + "';</script></head><body>Najnowsza wersja: " + wersja + "</body></html>");
                    type = "text/html; charset=utf-8";
                }
                else if (path.StartsWith("/pobierz/") || path.StartsWith("/Dokumentacja/"))
                {
                    string file = Path.Combine(_data, Path.GetFileName(Uri.UnescapeDataString(path)));
                    if (!File.Exists(file))
                    {
                        response.StatusCode = 404;
                        body = Text("Not Found");
                    }
                    else
                    {
                        body = File.ReadAllBytes(file);
                        type = "application/octet-stream";
                    }
                }
                else if (path.StartsWith("/psp/"))
                {
                    string id = WebUtility.HtmlEncode(Uri.UnescapeDataString(path.Substring("/psp/".Length)));
                    string kwota = WebUtility.HtmlEncode(request.QueryString["kwota"] ?? "") + " " + WebUtility.HtmlEncode(request.QueryString["waluta"] ?? "");
                    body = Text("<html><body><h1>Płatność " + id + "</h1><p>Kwota: " + kwota + "</p><p>Status: nieopłacona</p></body></html>");
                    type = "text/html; charset=utf-8";
                }
                else
                {
                    response.StatusCode = 404;
                    body = Text("Not Found");
                }
                response.ContentType = type;
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                response.StatusCode = 500;
            }
            finally
            {
                response.Close();
            }
        }

        static byte[] Text(string text) => Encoding.UTF8.GetBytes(text);

        #region Register of firms

        /// <summary>The firms of firmy.json: each an object of strings, "rachunki" an array of account numbers.</summary>
        static List<JsonObject> Firmy() =>
            JsonNode.Parse(File.ReadAllText(Path.Combine(_data, "firmy.json"))).AsArray().Select(f => f.AsObject()).ToList();

        static string Pole(JsonObject firma, string nazwa) => firma[nazwa]?.GetValue<string>() ?? "";

        static JsonObject FirmaPoNIP(string nip)
        {
            nip = (nip ?? "").Replace("-", "").Trim();
            return Firmy().FirstOrDefault(f => Pole(f, "nip") == nip);
        }

        #endregion

        #region GUS

        static readonly XNamespace Soap = "http://www.w3.org/2003/05/soap-envelope";
        static readonly XNamespace Bir = "http://CIS/BIR/PUBL/2014/07";

        /// <summary>The SOAP answer of an operation whose result is an XML document sent as text.</summary>
        static string Koperta(string operacja, XElement dane)
        {
            string wynik = dane == null ? "" : new XElement("root", dane).ToString(SaveOptions.DisableFormatting);
            return new XDocument(new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "s", Soap),
                new XAttribute(XNamespace.Xmlns + "a", "http://www.w3.org/2005/08/addressing"),
                new XElement(Soap + "Body", new XElement(Bir + (operacja + "Response"), new XElement(Bir + (operacja + "Result"), wynik)))))
                .ToString(SaveOptions.DisableFormatting);
        }

        static string GusSzukaj(string nip)
        {
            var f = FirmaPoNIP(nip);
            XElement dane = f == null ? null : new XElement("dane",
                new XElement("Regon", Pole(f, "regon")), new XElement("Nip", Pole(f, "nip")), new XElement("Nazwa", Pole(f, "nazwa")),
                new XElement("Wojewodztwo", Pole(f, "wojewodztwo")), new XElement("Powiat", Pole(f, "powiat")), new XElement("Gmina", Pole(f, "gmina")),
                new XElement("Miejscowosc", Pole(f, "miejscowosc")), new XElement("KodPocztowy", Pole(f, "kodPocztowy")), new XElement("Ulica", Pole(f, "ulica")),
                new XElement("Typ", Pole(f, "typ")), new XElement("SilosID", Pole(f, "silosId")));
            return Koperta("DaneSzukaj", dane);
        }

        /// <summary>
        /// A legal person's report gives praw_ fields, a business person's report fiz_ fields, the person report the names;
        /// an unknown REGON or report gives an empty result.
        /// </summary>
        static string GusRaport(string regon, string raport)
        {
            var f = Firmy().FirstOrDefault(x => Pole(x, "regon") == regon || (regon ?? "").Length == 9 && Pole(x, "regon").StartsWith(regon));
            XElement dane = null;
            if (f != null && raport == "PublDaneRaportFizycznaOsoba")
                dane = new XElement("dane", new XElement("fiz_regon9", regon), new XElement("fiz_imie1", Pole(f, "imie")), new XElement("fiz_nazwisko", Pole(f, "nazwisko")));
            else if (f != null && (raport ?? "").StartsWith("PublDaneRaport"))
            {
                string p = raport == "PublDaneRaportPrawna" || raport == "PublDaneRaportLokalnaPrawnej" ? "praw_" : "fiz_";
                dane = new XElement("dane", new XElement(p + "regon9", regon), new XElement(p + "nazwa", Pole(f, "nazwa")),
                    new XElement(p + "adSiedzNumerNieruchomosci", Pole(f, "numerNieruchomosci")), new XElement(p + "adSiedzNumerLokalu", Pole(f, "numerLokalu")));
            }
            return Koperta("DanePobierzPelnyRaport", dane);
        }

        #endregion

        #region VAT white list

        static string BialaLista(string nip, string data)
        {
            var f = FirmaPoNIP(nip);
            JsonObject subject = f == null ? null : new JsonObject
            {
                ["name"] = Pole(f, "nazwa"),
                ["nip"] = Pole(f, "nip"),
                ["statusVat"] = Pole(f, "statusVat"),
                ["regon"] = Pole(f, "regon"),
                ["workingAddress"] = (Pole(f, "ulica") + " " + Pole(f, "numerNieruchomosci") + ", " + Pole(f, "kodPocztowy") + " " + Pole(f, "miejscowosc")).Trim(),
                ["accountNumbers"] = new JsonArray((f["rachunki"]?.AsArray() ?? new JsonArray()).Select(r => (JsonNode)r.GetValue<string>()).ToArray())
            };
            var result = new JsonObject
            {
                ["subject"] = subject,
                ["requestDateTime"] = (data ?? DateTime.Today.ToString("yyyy-MM-dd")) + " " + DateTime.Now.ToString("HH:mm:ss"),
                ["requestId"] = Guid.NewGuid().ToString("N").Substring(0, 10)
            };
            return new JsonObject { ["result"] = result }.ToJsonString();
        }

        #endregion

        #region IBAN

        /// <summary>
        /// A Polish account number may come without its country code. The checksum is the IBAN one (the number moved
        /// behind its country and check digits, letters as 10..35, mod 97 gives 1); the bank is found by the longest
        /// prefix of the sort code (the 8 digits after the check digits) listed in banki.txt (prefix;bank;branch;swift).
        /// </summary>
        static string SprawdzIBAN(string iban)
        {
            iban = iban.Replace(" ", "").Replace("-", "").ToUpperInvariant();
            if (iban.Length > 0 && char.IsDigit(iban[0]))
                iban = "PL" + iban;
            if (iban.Length != 28 || !iban.Skip(2).All(char.IsDigit) || !CzyPoprawnaSumaKontrolna(iban))
                return new JsonObject { ["Error"] = "Niepoprawny numer rachunku." }.ToJsonString();

            string numerRozliczeniowy = iban.Substring(4, 8);
            string[] bank = File.ReadAllLines(Path.Combine(_data, "banki.txt"))
                .Select(l => l.Split(';')).Where(c => c.Length == 4 && numerRozliczeniowy.StartsWith(c[0]))
                .OrderByDescending(c => c[0].Length).FirstOrDefault();
            if (bank == null)
                return new JsonObject { ["Error"] = "Nieznany numer rozliczeniowy banku." }.ToJsonString();
            return new JsonObject { ["Bank"] = bank[1], ["Branch"] = bank[2], ["Swift"] = bank[3] }.ToJsonString();
        }

        static bool CzyPoprawnaSumaKontrolna(string iban)
        {
            string przestawiony = iban.Substring(4) + iban.Substring(0, 4);
            var cyfry = new StringBuilder();
            foreach (char c in przestawiony)
                cyfry.Append(char.IsDigit(c) ? c.ToString() : (c - 'A' + 10).ToString());
            return BigInteger.Parse(cyfry.ToString()) % 97 == 1;
        }

        #endregion
    }
}
