// Stand-in for KSeF, the national e-invoice service (stubs/KSeF): the service's work behind each call of the program's
// KSeFService: its public-key certificate, challenge and sign-in with a KSeF token (or a signed XML request), JWT access and
// refresh tokens, online sessions whose invoices it decrypts, checks and numbers, their statuses, an invoice by its KSeF
// number and the metadata list of the invoices of the signed-in subject.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.Json.Nodes;
using System.Xml.Linq;

namespace KSeFStandIn
{
    public class Service
    {
        private const string Api = "/api/v2";

        public string DataDir { get; }
        private readonly RSA _key;
        private readonly byte[] _certificate;
        private readonly Dictionary<string, DateTimeOffset> _challenges = new Dictionary<string, DateTimeOffset>();
        private readonly Dictionary<string, SignIn> _signIns = new Dictionary<string, SignIn>();
        private readonly Dictionary<string, Session> _sessions = new Dictionary<string, Session>();

        private class SignIn
        {
            public string Nip;
            public int Code;
            public string Description;
            public bool Redeemed;
        }

        private class Session
        {
            public string Nip;
            public byte[] Key, IV;
            public DateTimeOffset ValidUntil;
            public bool Closed;
            public List<JsonObject> Invoices = new List<JsonObject>();
        }

        public Service(string dataDir)
        {
            DataDir = Path.GetFullPath(dataDir);
            Directory.CreateDirectory(Path.Combine(DataDir, "faktury"));
            string keyFile = Path.Combine(DataDir, "klucz.pem");
            _key = RSA.Create(2048);
            if (File.Exists(keyFile)) _key.ImportFromPem(File.ReadAllText(keyFile));
            else File.WriteAllText(keyFile, _key.ExportPkcs8PrivateKeyPem());
            var request = new CertificateRequest("CN=KSeF stand-in", _key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            using (var cert = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(10)))
                _certificate = cert.Export(X509ContentType.Cert);
            string tokens = Path.Combine(DataDir, "tokeny.txt");
            if (!File.Exists(tokens)) File.WriteAllText(tokens, "");
        }

        public Reply Answer(Call c)
        {
            string p = c.Path.StartsWith(Api) ? c.Path.Substring(Api.Length) : throw new ServiceError(404, "Nieznany adres: " + c.Path);
            string[] s = p.Trim('/').Split('/');
            bool get = c.Method == "GET", post = c.Method == "POST";

            if (get && p == "/security/public-key-certificates") return PublicKeyCertificates();
            if (post && p == "/auth/challenge") return Challenge();
            if (post && p == "/auth/ksef-token") return SignInWithToken(Body(c));
            if (post && p == "/auth/xades-signature") return SignInWithSignature(c.Body);
            if (post && p == "/auth/token/redeem") return Redeem(c.Bearer);
            if (post && p == "/auth/token/refresh") return Refresh(c.Bearer);
            if (get && s.Length == 2 && s[0] == "auth") return SignInStatus(s[1], c.Bearer);

            string nip = Subject(c.Bearer, "access");
            if (post && p == "/sessions/online") return OpenSession(nip, Body(c));
            if (post && s.Length == 4 && s[0] == "sessions" && s[1] == "online" && s[3] == "close") return CloseSession(nip, s[2]);
            if (post && s.Length == 4 && s[0] == "sessions" && s[1] == "online" && s[3] == "invoices") return SendInvoice(nip, s[2], Body(c));
            if (get && s.Length == 2 && s[0] == "sessions") return SessionStatus(nip, s[1]);
            if (get && s.Length == 3 && s[0] == "sessions" && s[2] == "invoices") return SessionInvoices(nip, s[1], c);
            if (get && s.Length == 4 && s[0] == "sessions" && s[2] == "invoices") return InvoiceStatus(nip, s[1], s[3]);
            if (get && s.Length == 3 && s[0] == "invoices" && s[1] == "ksef") return GetInvoice(nip, s[2]);
            if (post && p == "/invoices/query/metadata") return QueryMetadata(nip, Body(c), c);
            throw new ServiceError(404, "Nieznany adres: " + c.Path);
        }

        private static JsonObject Body(Call c) => JsonNode.Parse(c.Body) as JsonObject ?? throw new ServiceError(400, "Brak treści żądania.");

        private static JsonObject Status(int code, string description) => new JsonObject { ["code"] = code, ["description"] = description };

        private static string Iso(DateTimeOffset t) => t.ToUniversalTime().ToString("yyyy-MM-dd'T'HH:mm:ss.fffzzz", CultureInfo.InvariantCulture);

        private static string Hex(int bytes) => Convert.ToHexString(RandomNumberGenerator.GetBytes(bytes));

        /// <summary>A reference number: date, kind, two groups of 10 hex digits and 2 of a checksum.</summary>
        private static string ReferenceNumber(string kind)
        {
            string n = $"{DateTime.UtcNow:yyyyMMdd}-{kind}-{Hex(5)}-{Hex(5)}";
            return n + "-" + Checksum(n);
        }

        private static string Checksum(string text) => (Encoding.ASCII.GetBytes(text).Aggregate(0, (a, b) => (a * 31 + b) & 0xFF)).ToString("X2");

        private static string Sha256(byte[] data) => Convert.ToBase64String(SHA256.HashData(data));

        #region Sign-in

        private Reply PublicKeyCertificates()
        {
            string cert = Convert.ToBase64String(_certificate);
            var from = DateTimeOffset.UtcNow.AddDays(-1);
            JsonObject Entry(string usage) => new JsonObject
            {
                ["certificate"] = cert, ["validFrom"] = Iso(from), ["validTo"] = Iso(from.AddYears(10)), ["usage"] = new JsonArray(usage),
            };
            return Reply.Json(200, new JsonArray(Entry("KsefTokenEncryption"), Entry("SymmetricKeyEncryption")));
        }

        private Reply Challenge()
        {
            // The time is given to the millisecond: the client encrypts it back with its token.
            var now = DateTimeOffset.UtcNow;
            now = now.AddTicks(-(now.Ticks % TimeSpan.TicksPerMillisecond));
            string challenge = ReferenceNumber("CR");
            _challenges[challenge] = now;
            return Reply.Json(200, new JsonObject { ["challenge"] = challenge, ["timestamp"] = Iso(now) });
        }

        private DateTimeOffset TakeChallenge(string challenge)
        {
            if (challenge == null || !_challenges.Remove(challenge, out var at) || at < DateTimeOffset.UtcNow.AddMinutes(-10))
                throw new ServiceError(400, "Nieznane lub przeterminowane wyzwanie.");
            return at;
        }

        /// <summary>
        /// The encrypted token is "token|challenge time in Unix milliseconds"; it is checked against the tokens given for the NIP.
        /// The request itself is taken: the result is given by the sign-in's status (400 for a wrong token).
        /// </summary>
        private Reply SignInWithToken(JsonObject body)
        {
            var at = TakeChallenge((string)body["challenge"]);
            string nip = (string)body["contextIdentifier"]?["value"] ?? "";
            string plain;
            try
            {
                plain = Encoding.UTF8.GetString(_key.Decrypt(Convert.FromBase64String((string)body["encryptedToken"] ?? ""), RSAEncryptionPadding.OaepSHA256));
            }
            catch (Exception)
            {
                throw new ServiceError(400, "Nie można odszyfrować tokena.");
            }
            int bar = plain.LastIndexOf('|');
            string token = bar < 0 ? plain : plain.Substring(0, bar);
            bool timeOk = bar >= 0 && plain.Substring(bar + 1) == at.ToUnixTimeMilliseconds().ToString(CultureInfo.InvariantCulture);
            // Accepted tokens come only from tokeny.txt, which is read anew on each sign-in. The
            // real KSeF issues its tokens itself and checks them against its own records.
            bool tokenOk = File.ReadAllLines(Path.Combine(DataDir, "tokeny.txt"))
                .Select(l => l.Trim().Split(new[] { ' ', '\t' }, 2, StringSplitOptions.RemoveEmptyEntries))
                .Any(f => f.Length == 2 && f[0] == nip && f[1].Trim() == token);
            var signIn = timeOk && tokenOk
                ? new SignIn { Nip = nip, Code = 200, Description = "Uwierzytelnianie zakończone sukcesem" }
                : new SignIn { Nip = nip, Code = 400, Description = timeOk ? "Uwierzytelnianie zakończone niepowodzeniem: nieprawidłowy token KSeF" : "Uwierzytelnianie zakończone niepowodzeniem: czas wyzwania się nie zgadza" };
            return StartSignIn(signIn);
        }

        /// <summary>
        /// Plain: a signed request (AuthTokenRequest with a ds:Signature) for a challenge it gave signs in the NIP the request
        /// names; the signature itself is not verified.
        /// </summary>
        private Reply SignInWithSignature(string xml)
        {
            var doc = XDocument.Parse(xml);
            TakeChallenge(doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "Challenge")?.Value);
            string nip = doc.Descendants().FirstOrDefault(e => e.Name.LocalName == "Nip")?.Value ?? "";
            // Success depends only on whether any element named Signature is present. The real
            // KSeF verifies the XAdES signature and its certificate, and refuses a sign-in whose
            // signature does not hold.
            bool signed = doc.Descendants().Any(e => e.Name.LocalName == "Signature");
            return StartSignIn(signed
                ? new SignIn { Nip = nip, Code = 200, Description = "Uwierzytelnianie zakończone sukcesem" }
                : new SignIn { Nip = nip, Code = 400, Description = "Uwierzytelnianie zakończone niepowodzeniem: brak podpisu" });
        }

        private Reply StartSignIn(SignIn signIn)
        {
            string reference = ReferenceNumber("AU");
            _signIns[reference] = signIn;
            var until = DateTimeOffset.UtcNow.AddMinutes(15);
            return Reply.Json(202, new JsonObject
            {
                ["referenceNumber"] = reference,
                ["authenticationToken"] = new JsonObject { ["token"] = Jwt("auth", signIn.Nip, until, reference), ["validUntil"] = Iso(until) },
            });
        }

        private Reply SignInStatus(string reference, string bearer)
        {
            var signIn = SignInOf(bearer, reference);
            return Reply.Json(200, new JsonObject { ["status"] = Status(signIn.Code, signIn.Description) });
        }

        private SignIn SignInOf(string bearer, string reference = null)
        {
            var payload = Verify(bearer, "auth");
            string r = (string)payload["ref"];
            if ((reference != null && r != reference) || !_signIns.TryGetValue(r, out var signIn)) throw new ServiceError(401, "Nieznane uwierzytelnianie.");
            return signIn;
        }

        private Reply Redeem(string bearer)
        {
            var signIn = SignInOf(bearer);
            if (signIn.Code != 200 || signIn.Redeemed) throw new ServiceError(400, "Uwierzytelnianie nie zakończyło się sukcesem lub tokeny już wydano.");
            signIn.Redeemed = true;
            return Reply.Json(200, new JsonObject { ["accessToken"] = Token("access", signIn.Nip, 15), ["refreshToken"] = Token("refresh", signIn.Nip, 7 * 24 * 60) });
        }

        private Reply Refresh(string bearer) => Reply.Json(200, new JsonObject { ["accessToken"] = Token("access", Subject(bearer, "refresh"), 15) });

        private JsonObject Token(string kind, string nip, int minutes)
        {
            var until = DateTimeOffset.UtcNow.AddMinutes(minutes);
            return new JsonObject { ["token"] = Jwt(kind, nip, until, null), ["validUntil"] = Iso(until) };
        }

        #endregion

        #region JWT

        private static string B64Url(byte[] b) => Convert.ToBase64String(b).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static byte[] FromB64Url(string s)
        {
            s = s.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s.PadRight(s.Length + (4 - s.Length % 4) % 4, '='));
        }

        /// <summary>An RS256 JWT signed with its own key: kind ("auth", "access", "refresh"), subject NIP and expiry.</summary>
        private string Jwt(string kind, string nip, DateTimeOffset until, string reference)
        {
            var payload = new JsonObject { ["typ"] = kind, ["sub"] = nip, ["iat"] = DateTimeOffset.UtcNow.ToUnixTimeSeconds(), ["exp"] = until.ToUnixTimeSeconds(), ["jti"] = Hex(8) };
            if (reference != null) payload["ref"] = reference;
            string head = B64Url(Encoding.UTF8.GetBytes("{\"alg\":\"RS256\",\"typ\":\"JWT\"}")) + "." + B64Url(Encoding.UTF8.GetBytes(payload.ToJsonString()));
            return head + "." + B64Url(_key.SignData(Encoding.ASCII.GetBytes(head), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1));
        }

        private JsonObject Verify(string jwt, string kind)
        {
            string[] parts = (jwt ?? "").Split('.');
            if (parts.Length != 3) throw new ServiceError(401, "Brak tokena dostępu.");
            bool ok;
            try { ok = _key.VerifyData(Encoding.ASCII.GetBytes(parts[0] + "." + parts[1]), FromB64Url(parts[2]), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1); }
            catch (FormatException) { ok = false; }
            if (!ok) throw new ServiceError(401, "Nieprawidłowy token.");
            var payload = (JsonObject)JsonNode.Parse(FromB64Url(parts[1]));
            if ((string)payload["typ"] != kind) throw new ServiceError(401, "Token nie jest tokenem typu " + kind + ".");
            if ((long)payload["exp"] <= DateTimeOffset.UtcNow.ToUnixTimeSeconds()) throw new ServiceError(401, "Token wygasł.");
            return payload;
        }

        private string Subject(string bearer, string kind) => (string)Verify(bearer, kind)["sub"];

        #endregion

        #region Sessions and invoices

        private Reply OpenSession(string nip, JsonObject body)
        {
            var enc = body["encryption"] ?? throw new ServiceError(400, "Brak klucza szyfrującego.");
            var session = new Session { Nip = nip, ValidUntil = DateTimeOffset.UtcNow.AddHours(12) };
            try
            {
                session.Key = _key.Decrypt(Convert.FromBase64String((string)enc["encryptedSymmetricKey"]), RSAEncryptionPadding.OaepSHA256);
                session.IV = Convert.FromBase64String((string)enc["initializationVector"]);
            }
            catch (Exception)
            {
                throw new ServiceError(400, "Nie można odszyfrować klucza sesji.");
            }
            if (session.Key.Length != 32 || session.IV.Length != 16) throw new ServiceError(400, "Klucz sesji musi mieć 32 bajty, wektor 16.");
            string reference = ReferenceNumber("SO");
            _sessions[reference] = session;
            return Reply.Json(201, new JsonObject { ["referenceNumber"] = reference, ["validUntil"] = Iso(session.ValidUntil) });
        }

        private Session SessionOf(string nip, string reference)
        {
            if (!_sessions.TryGetValue(reference, out var session) || session.Nip != nip) throw new ServiceError(404, "Nieznana sesja: " + reference);
            return session;
        }

        private Reply CloseSession(string nip, string reference)
        {
            var session = SessionOf(nip, reference);
            if (session.Closed) throw new ServiceError(400, "Sesja jest już zamknięta.");
            session.Closed = true;
            return new Reply { Status = 204, ContentType = "application/json", Body = new byte[0] };
        }

        /// <summary>
        /// Decrypts the invoice with the session's key, checks the sizes and hashes it was sent with, reads the invoice's
        /// parties, number, date and gross amount, and keeps it under a new KSeF number; a failed check rejects it (status 400).
        /// </summary>
        private Reply SendInvoice(string nip, string reference, JsonObject body)
        {
            // Here the invoice is decrypted, checked and numbered within this call, so its status
            // is final before the 202 reply. The real KSeF processes a sent invoice
            // asynchronously, so its status can still show it in progress when first asked.
            var session = SessionOf(nip, reference);
            if (session.Closed || session.ValidUntil < DateTimeOffset.UtcNow) throw new ServiceError(400, "Sesja nie jest aktywna.");
            string invoiceRef = ReferenceNumber("EE");
            var element = new JsonObject
            {
                ["ordinalNumber"] = session.Invoices.Count + 1,
                ["referenceNumber"] = invoiceRef,
                ["invoiceHash"] = (string)body["invoiceHash"],
                ["invoicingMode"] = (bool?)body["offlineMode"] == true ? "Offline" : "Online",
            };
            session.Invoices.Add(element);
            try
            {
                byte[] encrypted = Convert.FromBase64String((string)body["encryptedInvoiceContent"] ?? "");
                if (encrypted.Length != (int)body["encryptedInvoiceSize"] || Sha256(encrypted) != (string)body["encryptedInvoiceHash"])
                    throw new InvalidDataException("Skrót lub rozmiar zaszyfrowanej faktury się nie zgadza.");
                byte[] plain;
                using (var aes = Aes.Create())
                {
                    aes.Key = session.Key;
                    plain = aes.DecryptCbc(encrypted, session.IV, PaddingMode.PKCS7);
                }
                if (plain.Length != (int)body["invoiceSize"] || Sha256(plain) != (string)body["invoiceHash"])
                    throw new InvalidDataException("Skrót lub rozmiar faktury się nie zgadza.");
                var meta = ReadInvoice(plain);
                if ((string)meta["seller"]["nip"] != nip) throw new InvalidDataException("NIP sprzedawcy nie jest NIP-em uwierzytelnionego podmiotu.");
                string ksef = $"{nip}-{DateTime.UtcNow:yyyyMMdd}-{Hex(6)}";
                ksef += "-" + Checksum(ksef);
                meta["ksefNumber"] = ksef;
                meta["invoicingMode"] = (string)element["invoicingMode"];
                meta["invoiceHash"] = Sha256(plain);
                meta["acquisitionDate"] = Iso(DateTimeOffset.UtcNow);
                File.WriteAllBytes(Path.Combine(DataDir, "faktury", ksef + ".xml"), plain);
                File.WriteAllText(Path.Combine(DataDir, "faktury", ksef + ".json"), meta.ToJsonString());
                element["invoiceNumber"] = (string)meta["invoiceNumber"];
                element["ksefNumber"] = ksef;
                element["status"] = Status(200, "Sukces");
            }
            catch (Exception e) when (e is InvalidDataException || e is CryptographicException || e is FormatException || e is System.Xml.XmlException)
            {
                element["status"] = new JsonObject { ["code"] = 400, ["description"] = "Weryfikacja faktury zakończona niepowodzeniem", ["details"] = new JsonArray(e.Message) };
            }
            return Reply.Json(202, new JsonObject { ["referenceNumber"] = invoiceRef });
        }

        /// <summary>The metadata of an invoice (FA schema): parties, number, issue date and gross amount.</summary>
        private static JsonObject ReadInvoice(byte[] xml)
        {
            // Only the few elements read below are checked. The real KSeF validates the whole
            // invoice against the FA XML schema and rejects one that does not conform.
            XElement root;
            using (var ms = new MemoryStream(xml)) root = XDocument.Load(ms).Root;
            XElement First(XElement e, string name) => e?.Descendants().FirstOrDefault(d => d.Name.LocalName == name);
            string Value(XElement e, string name) => First(e, name)?.Value ?? throw new InvalidDataException("Brak elementu " + name + ".");
            var seller = First(root, "Podmiot1");
            var buyer = First(root, "Podmiot2");
            var fa = First(root, "Fa");
            string issue = Value(fa, "P_1");
            DateTime.ParseExact(issue, "yyyy-MM-dd", CultureInfo.InvariantCulture);
            var buyerId = First(buyer, "DaneIdentyfikacyjne")?.Elements().FirstOrDefault();
            return new JsonObject
            {
                ["invoiceNumber"] = Value(fa, "P_2"),
                ["issueDate"] = issue,
                ["grossAmount"] = decimal.Parse(Value(fa, "P_15"), CultureInfo.InvariantCulture),
                ["currency"] = First(fa, "KodWaluty")?.Value ?? "PLN",
                ["seller"] = new JsonObject { ["nip"] = Value(seller, "NIP"), ["name"] = First(seller, "Nazwa")?.Value },
                ["buyer"] = new JsonObject
                {
                    ["identifier"] = new JsonObject { ["type"] = buyerId?.Name.LocalName == "NIP" ? "Nip" : "Other", ["value"] = buyerId?.Value ?? "" },
                    ["name"] = First(buyer, "Nazwa")?.Value,
                },
            };
        }

        private Reply SessionStatus(string nip, string reference)
        {
            var session = SessionOf(nip, reference);
            var status = session.Closed ? Status(200, "Sesja przetworzona") : session.ValidUntil < DateTimeOffset.UtcNow ? Status(440, "Sesja wygasła") : Status(100, "Sesja otwarta");
            int ok = session.Invoices.Count(i => (int)i["status"]["code"] == 200);
            return Reply.Json(200, new JsonObject
            {
                ["status"] = status,
                ["validUntil"] = Iso(session.ValidUntil),
                ["invoiceCount"] = session.Invoices.Count,
                ["successfulInvoiceCount"] = ok,
                ["failedInvoiceCount"] = session.Invoices.Count - ok,
            });
        }

        /// <summary>A page of the session's invoices; the continuation token is the offset of the next page.</summary>
        private Reply SessionInvoices(string nip, string reference, Call c)
        {
            var session = SessionOf(nip, reference);
            int size = int.TryParse(c.Query["pageSize"], out var ps) && ps > 0 ? ps : 10;
            int from = int.TryParse(c.ContinuationToken, out var f) ? f : 0;
            var page = new JsonArray(session.Invoices.Skip(from).Take(size).Select(i => i.DeepClone()).ToArray());
            return Reply.Json(200, new JsonObject
            {
                ["continuationToken"] = from + size < session.Invoices.Count ? (from + size).ToString(CultureInfo.InvariantCulture) : null,
                ["invoices"] = page,
            });
        }

        private Reply InvoiceStatus(string nip, string reference, string invoiceRef)
        {
            var element = SessionOf(nip, reference).Invoices.FirstOrDefault(i => (string)i["referenceNumber"] == invoiceRef)
                ?? throw new ServiceError(404, "Nieznana faktura: " + invoiceRef);
            return Reply.Json(200, element.DeepClone());
        }

        private JsonObject Meta(string ksef)
        {
            string file = Path.Combine(DataDir, "faktury", Path.GetFileName(ksef) + ".json");
            return File.Exists(file) ? (JsonObject)JsonNode.Parse(File.ReadAllText(file)) : null;
        }

        private static bool IsParty(JsonObject meta, string nip) => (string)meta["seller"]["nip"] == nip || (string)meta["buyer"]["identifier"]["value"] == nip;

        private Reply GetInvoice(string nip, string ksef)
        {
            var meta = Meta(ksef);
            if (meta == null || !IsParty(meta, nip)) throw new ServiceError(404, "Nie znaleziono faktury o numerze KSeF " + ksef + ".");
            return Reply.Bytes(File.ReadAllBytes(Path.Combine(DataDir, "faktury", ksef + ".xml")));
        }

        /// <summary>
        /// The invoices in which the signed-in subject is the seller (Subject1) or the buyer (Subject2), issued within the date
        /// range (whole days, the range's ends included), oldest first, one page at a time.
        /// </summary>
        private Reply QueryMetadata(string nip, JsonObject body, Call c)
        {
            string subject = (string)body["subjectType"];
            if (subject != "Subject1" && subject != "Subject2") throw new ServiceError(400, "Nieobsługiwany typ podmiotu: " + subject);
            DateTime? Day(string name) => DateTimeOffset.TryParse((string)body["dateRange"]?[name], CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal, out var d) ? d.UtcDateTime.Date : (DateTime?)null;
            DateTime? from = Day("from"), to = Day("to");
            // Only subjectType and the issue-date range filter the list here, and any other
            // criteria in the request body are ignored. The real KSeF applies the query's other
            // filters as well.
            var all = Directory.GetFiles(Path.Combine(DataDir, "faktury"), "*.json")
                .Select(f => (JsonObject)JsonNode.Parse(File.ReadAllText(f)))
                .Where(m => subject == "Subject1" ? (string)m["seller"]["nip"] == nip : (string)m["buyer"]["identifier"]["value"] == nip)
                .Select(m => (meta: m, issue: DateTime.ParseExact((string)m["issueDate"], "yyyy-MM-dd", CultureInfo.InvariantCulture)))
                .Where(x => (from == null || x.issue >= from) && (to == null || x.issue <= to))
                .OrderBy(x => x.issue).ThenBy(x => (string)x.meta["acquisitionDate"], StringComparer.Ordinal)
                .Select(x => x.meta).ToList();
            int size = int.TryParse(c.Query["pageSize"], out var ps) && ps > 0 ? ps : 10;
            int offset = int.TryParse(c.Query["pageOffset"], out var po) ? po : 0;
            if (c.Query["sortOrder"] == "Desc") all.Reverse();
            return Reply.Json(200, new JsonObject
            {
                ["hasMore"] = (offset + 1) * size < all.Count,
                ["isTruncated"] = false,
                ["invoices"] = new JsonArray(all.Skip(offset * size).Take(size).Select(m => (JsonNode)m).ToArray()),
            });
        }

        #endregion
    }
}
