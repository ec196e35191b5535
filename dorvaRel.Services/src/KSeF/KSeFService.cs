using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Net.Http;
using System.Globalization;
using System.Text.RegularExpressions;
using System.IO;
using dorvaRel.Base.Helpers;
using dorvaRel.Crypto.Helpers;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace dorvaRel.Services.KSeF
{
    public class KSeFService
    {
        /// <summary>
        /// Selects the base address through GetBaseURI on every request: "T", "D" or "P", or any
        /// value that has a "KSeF.Adres." config entry. With the empty default and no such entry,
        /// the first request throws.
        /// </summary>
        public string ENV { get; set; } = "";
        public string ENV_VERSION { get; set; } = "2";
        /// <summary>
        /// FASchema and FASchemaVersion go into formCode.systemCode and formCode.schemaVersion when
        /// OpenSessionOnlineV2Async opens a session, so they must match the invoices that will be
        /// sent in that session.
        /// </summary>
        public string FASchema = "FA (3)";
        public string FASchemaVersion = "1-0E";

        /// <summary>
        /// Shared by every instance. It decides whether the three-byte UTF-8 preamble comes before
        /// the invoice bytes that are hashed, sent and saved by the one-argument public helpers.
        /// </summary>
        private static bool WithBOM { get; set; } = false;
        /// <summary>
        /// UTF8Encoding(true) only affects GetPreamble and writers such as File.WriteAllText;
        /// GetBytes never emits the BOM, so the code adds the preamble by hand wherever the bytes
        /// must contain it.
        /// </summary>
        private static readonly Encoding _utf8WithBOM = new UTF8Encoding(true);
        private static readonly Encoding _utf8WithoutBOM = new UTF8Encoding(false);

        /// <summary>
        /// "T" authenticates with Token through /auth/ksef-token, "C" with the CertType1
        /// certificate through /auth/xades-signature; any other value makes Autoryzuj throw.
        /// </summary>
        public string AuthType { get; set; } = "T";
        /// <summary>
        /// Encrypted together with the challenge timestamp as "Token|milliseconds" under the
        /// KsefTokenEncryption certificate before it is sent.
        /// </summary>
        public string Token { get; set; } = "";
        public string CertType1 { get; set; } = ""; //zawartość certyfikatu + || + zawartość klucza prywatnego
        public string CertType2 { get; set; } = ""; //zawartość certyfikatu + || + zawartość klucza prywatnego
        /// <summary>
        /// Only ContextIdentifier is read by the authentication requests, as the NIP of the
        /// context; the token request writes the literal type "Nip".
        /// </summary>
        public string ContextIdentifierType { get; set; } = "Nip";
        public string ContextIdentifier { get; set; } = "";

        /// <summary>
        /// Keyed by invoice reference number. OdczytajStatusSesji and OdczytajStatusFaktury add or
        /// overwrite entries, so a later status replaces an earlier one for the same invoice; this
        /// class never removes entries.
        /// </summary>
        public Dictionary<string, InvoiceStatus> InvoiceStatuses = new Dictionary<string, InvoiceStatus>();

        /// <summary>
        /// One static client serves every instance and environment; each request carries its own
        /// full address and Authorization header, so no default headers are set on it.
        /// </summary>
        protected static readonly HttpClient _httpClient = new HttpClient();
        /// <summary>
        /// Bearer token for session, invoice and query calls. An empty value means not
        /// authenticated, which is what CzyUwierzytelniono tests.
        /// </summary>
        protected string _access_token = "";
        /// <summary>
        /// Used only when the access token's exp has passed. A refresh replaces the access token
        /// but leaves this value as it is.
        /// </summary>
        protected string _refresh_token = "";
        /// <summary>
        /// Stays null until a session is opened or its status is read. A null value makes
        /// CzySesjaAktywna return false and clear the session data.
        /// </summary>
        protected DateTime? _session_validUntil = null;
        protected string _session_referenceNumber = "";
        /// <summary>
        /// Filled in place by RandomizeEncryptionKey each time a session is opened.
        /// SendInvoiceV2Async encrypts with whatever key and IV are held at that moment, so opening
        /// another session changes the key used for all later sends.
        /// </summary>
        protected byte[] _AESKey = new byte[32];
        protected byte[] _AESIV = new byte[16];

        /// <summary>
        /// Base64 certificates read from /security/public-key-certificates during full
        /// authentication. They are not cleared afterwards, so later sessions opened on a reused or
        /// refreshed token still find them.
        /// </summary>
        private string _ksefTokenEncryptionCert = "";
        private string _symmetricKeyEncryptionCert = "";

        /// <summary>
        /// Page size for both the session invoice-status listing and the metadata query; the
        /// callers loop through pages until the server reports no more.
        /// </summary>
        private const int PAGE_SIZE = 10;

        /// <summary>
        /// Shared instance that StworzLinkCertyfikatu and WeryfikujSesjeInteraktywna read from. The
        /// constructor is public too, so separate instances with their own tokens and sessions can
        /// exist beside it.
        /// </summary>
        public static readonly KSeFService Instance = new KSeFService();

        public KSeFService() { }

        /// <summary>
        /// Base for all operation results: Success is set only as the last step of a try block, and
        /// any exception caught after authentication is stored here instead of being thrown.
        /// </summary>
        public class KSeFResultBase
        {
            public bool Success { get; set; }
            public Exception CatchedException { get; set; }
        }

        /// <summary>
        /// Base for results parsed from JSON responses; GetInvoiceResult, whose data comes back as
        /// raw bytes, derives from KSeFResultBase directly.
        /// </summary>
        public class KSeFJSONResultBase : KSeFResultBase
        {
        }

        public class SessionBaseResult : KSeFJSONResultBase
        {
            public string ReferenceNumber { get; set; } = "";
            public DateTime? ValidUntil { get; set; }
        }

        /// <summary>
        /// Captures ENV, session reference and hash at send time, so the result still identifies
        /// where the invoice went after the environment or session changes.
        /// </summary>
        public class SendInvoiceResult : KSeFJSONResultBase
        {
            public string ENV { get; set; } = "";
            public string Hash { get; set; } = "";
            public string SessionReferenceNumber { get; set; } = "";
            public string InvoiceReferenceNumber { get; set; } = "";
        }

        /// <summary>
        /// ObrazXML is the downloaded invoice decoded to text, and Hash is the Base64 SHA-256 of
        /// the exact bytes received, computed before any decoding.
        /// </summary>
        public class GetInvoiceResult : KSeFResultBase
        {
            public string ObrazXML { get; set; } = "";
            public string Hash { get; set; } = "";
        }

        /// <summary>
        /// ProcessingCode 100 is what this class treats as a session still open. InvoiceStatusList
        /// is filled only when OdczytajStatusSesji is called with withInvoices set.
        /// </summary>
        public class SessionStatusResult : SessionBaseResult
        {
            public int ProcessingCode { get; set; }
            public string ProcessingDescription { get; set; } = "";
            public List<InvoiceStatus> InvoiceStatusList { get; set; } = new List<InvoiceStatus>();
        }

        public class InvoiceStatusResult : KSeFJSONResultBase
        {
            public int ProcessingCode { get; set; }
            public string ProcessingDescription { get; set; } = "";
            public string ReferenceNumber { get; set; } = "";
            public InvoiceStatus InvoiceStatus { get; set; } = new InvoiceStatus();
        }

        /// <summary>
        /// Built by MapInvoiceElementToInvoiceStatus. ProcessingDetails, InvoiceNumber,
        /// InvoicingMode and KSeFNumber become null when the response omits them, replacing the
        /// empty-string defaults.
        /// </summary>
        public class InvoiceStatus
        {
            public int ProcessingCode { get; set; }
            public string[] ProcessingDetails { get; set; }
            public string InvoiceReferenceNumber { get; set; } = "";
            public string InvoiceHash { get; set; } = "";
            public string ProcessingDescription { get; set; } = "";
            public string InvoiceNumber { get; set; } = "";
            public string InvoicingMode { get; set; } = "";
            public string KSeFNumber { get; set; } = "";
        }

        /// <summary>
        /// One row of the invoice metadata query, mapped by MapInvoiceQueryToInvoiceMeta; IssueDate
        /// carries only the date part.
        /// </summary>
        public class InvoiceMeta
        {
            public DateTime IssueDate { get; set; }
            public decimal GrossAmount { get; set; }

            public string KSeFNumber { get; set; } = "";
            public string InvoiceNumber { get; set; } = "";
            public string InvoicingMode { get; set; } = "";
            public string SellerName { get; set; } = "";
            public string SellerNIP { get; set; } = "";
            public string BuyerName { get; set; } = "";
            public string BuyerIdentifier { get; set; } = "";
        }

        public class InvoicesQueryResult : KSeFJSONResultBase
        {
            public List<InvoiceMeta> InvoiceMetaList { get; set; } = new List<InvoiceMeta>();
        }

        /// <summary>
        /// The program's config (appSettings "KSeF.Adres.T", ".D", ".P") may give the base address of an
        /// environment; where it gives none, the service's own address stands.
        /// </summary>
        public static string GetBaseURI(string env)
        {
            // A configured address wins for any env value, even one outside "T", "D" and "P". The
            // trailing slash is trimmed because every caller appends a path that starts with "/".
            string adres = System.Configuration.ConfigurationManager.AppSettings["KSeF.Adres." + env];
            if (!string.IsNullOrEmpty(adres)) return adres.TrimEnd('/');
            // An env without a config entry and outside the three letters throws, and so does
            // every request made while ENV holds that value.
            return env switch
            {
                "T" => "https://api-test.ksef.mf.gov.pl",
                "D" => "https://api-demo.ksef.mf.gov.pl",
                "P" => "https://api.ksef.mf.gov.pl",
                _ => throw new Exception($"Nieokreślone środowisko KSeF: '{env}'"),
            };
        }

        /// <summary>
        /// Reads ENV on each call, so a change to ENV takes effect from the next request onward.
        /// </summary>
        private string GetBaseAPIURI()
        {
            return GetBaseURI(this.ENV);
        }

        /// <summary>
        /// String.Replace swaps every "api" in the base address for "qr", which turns the API host
        /// prefix into the QR host prefix; a configured address containing "api" elsewhere changes
        /// there as well.
        /// </summary>
        private static string GetBaseQRURI(string env)
        {
            return GetBaseURI(env).Replace("api", "qr");
        }

        /// <summary>
        /// Closes an open session while its expiry still lies ahead and only forgets it otherwise,
        /// then drops both tokens so the next call authenticates again. ZamknijSesje authenticates
        /// against whatever ENV holds while it runs.
        /// </summary>
        public async Task EnviromentChange()
        {
            if (CzySesjaOtwarta())
            {
                if (CzySesjaAktywna()) await ZamknijSesje();
                else CleanSessionData();
            }
            ClearAuthData();
        }

        /// <summary>
        /// When true, every invoice sent is marked offlineMode, whatever WyslijFakture is given.
        /// </summary>
        public bool TrybFakturowaniaOffline { get; set; } = false;

        private void ClearAuthData()
        {
            _access_token = "";
            _refresh_token = "";
        }

        private void CleanSessionData()
        {
            _session_referenceNumber = "";
            _session_validUntil = null;
        }

        public string NumerRefSesji => _session_referenceNumber;

        /// <summary>
        /// Checks only that an access token is held, not whether it has expired; Autoryzuj decodes
        /// exp for that.
        /// </summary>
        public bool CzyUwierzytelniono()
        {
            return !string.IsNullOrEmpty(_access_token);
        }

        public bool CzySesjaOtwarta()
        {
            return !string.IsNullOrEmpty(_session_referenceNumber);
        }

        public bool CzySesjaAktywna()
        {
            // A lifted comparison with a null _session_validUntil is false, so an unknown expiry
            // counts as inactive. Any false result also clears the stored session reference and
            // expiry as a side effect.
            bool czy_ok = DateTime.Now < _session_validUntil;
            if (!czy_ok) CleanSessionData();
            return czy_ok;
        }
        /// <summary>
        /// Wraps Autoryzuj so that any failure drops both tokens before rethrowing, which forces
        /// the next call to start a full authentication instead of retrying a half-valid state.
        /// </summary>
        private async Task Uwierzytelnienie()
        {
            try
            {
                await Autoryzuj();
            }
            catch
            {
                ClearAuthData();
                throw;
            }
        }

        /// <summary>
        /// Runs in three steps: keep a valid access token; otherwise refresh while the refresh
        /// token's exp lies ahead; otherwise load the API certificates, get a challenge, answer it
        /// with a token or a signature, poll until authentication finishes, and redeem for a new
        /// access and refresh token pair.
        /// </summary>
        private async Task Autoryzuj()
        {
            JObject jObj = null;
            string responseContent = "";

            if (CzyUwierzytelniono())
            {
                var jp = TextExt.DecodeJWTPayload(_access_token);
                DateTime kSeFTokenExp = GetKSeFTokenExp(jp);
                // Expiry is compared with DateTime.Now, so a token whose exp is one second away
                // still counts as valid for this call.
                if (kSeFTokenExp > DateTime.Now) return;

                if (!string.IsNullOrEmpty(_refresh_token))
                {
                    jp = TextExt.DecodeJWTPayload(_refresh_token);
                    kSeFTokenExp = GetKSeFTokenExp(jp);
                    if (kSeFTokenExp > DateTime.Now)
                    {
                        // Only the access token is replaced. The refresh response is not checked
                        // for a new refresh token, so a failure here throws and Uwierzytelnienie
                        // clears both tokens.
                        responseContent = await AuthRefreshTokenV2Async(_refresh_token);
                        jObj = JObject.Parse(responseContent);
                        _access_token = jObj["accessToken"]["token"].Value<string>();
                        return;
                    }
                }
            }
            // The certificate list is read again on every full authentication, so certificates the
            // server rotates are picked up at the next login.
            responseContent = await GetPublicKeyCertificatesV2Async();
            JArray jArr = JArray.Parse(responseContent);
            // Only the first two entries are examined, and each sets at most one certificate, with
            // KsefTokenEncryption checked before SymmetricKeyEncryption; a certificate absent from
            // both entries keeps its earlier value, or stays empty.
            if (jArr.Count > 0)
            {
                if (jArr[0]["usage"].Value<JArray>().Values<string>().Contains("KsefTokenEncryption"))
                {
                    _ksefTokenEncryptionCert = jArr[0]["certificate"].Value<string>()!;
                }
                else if (jArr[0]["usage"].Value<JArray>().Values<string>().Contains("SymmetricKeyEncryption"))
                {
                    _symmetricKeyEncryptionCert = jArr[0]["certificate"].Value<string>()!;
                }
                if (jArr.Count > 1)
                {
                    if (jArr[1]["usage"].Value<JArray>().Values<string>().Contains("KsefTokenEncryption"))
                    {
                        _ksefTokenEncryptionCert = jArr[1]["certificate"].Value<string>()!;
                    }
                    else if (jArr[1]["usage"].Value<JArray>().Values<string>().Contains("SymmetricKeyEncryption"))
                    {
                        _symmetricKeyEncryptionCert = jArr[1]["certificate"].Value<string>()!;
                    }
                }
            }

            responseContent = await AuthChallengeV2Async();
            jObj = JObject.Parse(responseContent);

            string challenge = jObj["challenge"].Value<string>();
            // The challenge timestamp is needed only by the token method, which encrypts it as
            // Unix milliseconds next to the token; the certificate method ignores it.
            DateTime timestamp = jObj["timestamp"].Value<DateTime>();

            if (AuthType == "T")
                responseContent = await AuthTokenV2Async(challenge, timestamp);
            else if (AuthType == "C")
                responseContent = await AuthCertV2Async(challenge, timestamp);
            else
                throw new Exception($"Nieznany typ metody uwierzytelninia.");

            jObj = JObject.Parse(responseContent);

            string authReferenceNumber = jObj["referenceNumber"].Value<string>();
            string authToken = jObj["authenticationToken"]["token"].Value<string>();

            // Starts at 100 so that the loop body always runs; code 100 means authentication is
            // still in progress and the poll repeats.
            int statusCode = 100;
            string statusDesc = "";
            int tryNumber = 0;
            do
            {
                tryNumber++;
                // Waits 500 ms before each poll, including the first, so even a fast server costs
                // at least half a second here.
                await Task.Delay(500);
                responseContent = await AuthV2Async(authReferenceNumber, authToken);
                jObj = JObject.Parse(responseContent);
                statusCode = jObj["status"]["code"].Value<int>();
                statusDesc = jObj["status"]["description"].Value<string>();
                // Once tryNumber passes 60, on the 61st poll, the loop throws, which bounds the
                // wait at about 61 × 500 ms plus request time.
                if (tryNumber > 60) throw new Exception($"KSeF: błąd na etapie uwierzytelniania / autoryzacji: zbyt długi czas autoryzacji ({tryNumber} prób uzyskania statusu).");
            }
            while (statusCode == 100);
            // Any final code other than 200 fails, and the exception carries the whole last status
            // response.
            if (statusCode != 200)
            {
                throw new Exception($"KSeF: błąd na etapie uwierzytelniania / autoryzacji: {statusCode}:'{statusDesc}'.\r\nDane:\r\n{responseContent}");
            }

            // The temporary authenticationToken is exchanged here for a pair; both are stored, and
            // the temporary token is not kept.
            responseContent = await AuthTokenRedeemV2Async(authToken);
            jObj = JObject.Parse(responseContent);
            _access_token = jObj["accessToken"]["token"].Value<string>();
            _refresh_token = jObj["refreshToken"]["token"].Value<string>();
        }

        /// <summary>
        /// Unlike the other operations this throws instead of returning a result. Any failure,
        /// including an inactive session, clears the stored session so CzySesjaOtwarta reports
        /// false afterwards.
        /// </summary>
        public async Task WeryfikujSesjeInteraktywna()
        {
            await Uwierzytelnienie();
            try
            {
                // Reads the session reference and the status call from the shared Instance, not
                // from this object.
                if (string.IsNullOrEmpty(KSeFService.Instance.NumerRefSesji)) throw new Exception("Numer referencyjny sesji jest nieokreślony.");
                SessionStatusResult ssr = await KSeFService.Instance.OdczytajStatusSesji(KSeFService.Instance.NumerRefSesji);
                if (!ssr.Success)
                {
                    if (ssr.CatchedException != null) throw ssr.CatchedException;
                    else throw new Exception("Status sesji KSeF nie jest poprawny.");
                }
                // The server's expiry is stored before the code check, so it is set even when the
                // session turns out to be inactive, and the catch then clears it.
                _session_validUntil = ssr.ValidUntil;
                if (ssr.ProcessingCode != 100) throw new Exception($"Sesja KSeF nie jest aktywna ({ssr.ProcessingCode}).");
            }
            catch
            {
                CleanSessionData();
                throw;
            }
        }

        public async Task<SessionStatusResult> OdczytajStatusSesji(string referenceNumber, bool withInvoices = false)
        {
            // Runs before the try, so an authentication failure throws instead of being returned
            // in CatchedException.
            await Uwierzytelnienie();
            SessionStatusResult sessionStatusResult = new SessionStatusResult();
            try
            {
                JObject jResp = JObject.Parse(await GetSessionStatusV2Async(referenceNumber));
                sessionStatusResult.ReferenceNumber = referenceNumber;
                sessionStatusResult.ProcessingCode = jResp["status"]["code"].Value<int>();
                sessionStatusResult.ProcessingDescription = jResp["status"]["description"].Value<string>()!;

                // validUntil may be missing or JSON null; in either case ValidUntil stays null and
                // the stored expiry is left alone.
                if (jResp["validUntil"] != null && jResp["validUntil"].Type != JTokenType.Null)
                {
                    sessionStatusResult.ValidUntil = jResp["validUntil"].Value<DateTime>();
                    // Only the session this instance holds is updated, and only while it reports
                    // code 100; statuses of other sessions leave local state unchanged.
                    if (sessionStatusResult.ProcessingCode == 100 && sessionStatusResult.ReferenceNumber == _session_referenceNumber)
                    {
                        _session_validUntil = sessionStatusResult.ValidUntil.Value;
                    }
                }
                // A status other than 100 for the held session clears it, so CzySesjaOtwarta turns
                // false after a status read shows the session closed.
                if (sessionStatusResult.ProcessingCode != 100 && sessionStatusResult.ReferenceNumber == _session_referenceNumber)
                    CleanSessionData();

                // invoiceCount only guards entry into the listing; the loop itself follows
                // continuation tokens and never compares against the count.
                if (withInvoices && jResp["invoiceCount"] != null && jResp["invoiceCount"].Type != JTokenType.Null)
                {
                    int invoiceCount = jResp["invoiceCount"].Value<int>();
                    string continuationToken = "";
                    do
                    {
                        // The first page goes out without a continuation token; an absent or null
                        // token in a response ends the loop after that page is stored.
                        jResp = JObject.Parse(await GetSessionInvoicesStatuesV2Async(referenceNumber, continuationToken));
                        if (jResp["continuationToken"] != null && jResp["continuationToken"].Type != JTokenType.Null)
                        {
                            continuationToken = jResp["continuationToken"].Value<string>() ?? "";
                        }
                        else continuationToken = "";
                        if (jResp["invoices"] != null && jResp["invoices"].Type != JTokenType.Null)
                        {
                            var faList = jResp["invoices"].Value<JArray>()!.Select(s => MapInvoiceElementToInvoiceStatus(s)).ToList();
                            sessionStatusResult.InvoiceStatusList.AddRange(faList);
                            // Besides the returned list, each status is cached in InvoiceStatuses,
                            // overwriting older entries for the same reference.
                            faList.ForEach(el => InvoiceStatuses[el.InvoiceReferenceNumber] = el);
                        }
                    }
                    while (!string.IsNullOrEmpty(continuationToken));
                }
                sessionStatusResult.Success = true;
            }
            catch (Exception ex)
            {
                // Invoices already added before a failure stay in InvoiceStatusList and in
                // InvoiceStatuses, while Success stays false.
                sessionStatusResult.CatchedException = ex;
            }
            return sessionStatusResult;
        }

        /// <summary>
        /// An empty response body leaves the default InvoiceStatus in place and still counts as
        /// success.
        /// </summary>
        public async Task<InvoiceStatusResult> OdczytajStatusFaktury(string referenceNumber, string invoiceReferenceNumber)
        {
            await Uwierzytelnienie();
            InvoiceStatusResult invoiceStatusResult = new InvoiceStatusResult();
            invoiceStatusResult.ReferenceNumber = referenceNumber;
            try
            {
                string responseContent = await GetSessionInvoiceStatusV2Async(referenceNumber, invoiceReferenceNumber);
                if (!string.IsNullOrEmpty(responseContent))
                {
                    var jObj = JObject.Parse(responseContent);
                    var inv = MapInvoiceElementToInvoiceStatus(jObj);
                    invoiceStatusResult.InvoiceStatus = inv;
                    // The cache holds the latest status from either this call or the session
                    // listing, whichever ran last for that invoice.
                    InvoiceStatuses[inv.InvoiceReferenceNumber] = inv; //zapamiętanie stanu faktury z szczegółowymi polami
                }
                invoiceStatusResult.Success = true;
            }
            catch (Exception ex)
            {
                invoiceStatusResult.CatchedException = ex;
            }
            return invoiceStatusResult;
        }

        /// <summary>
        /// status.code, status.description, referenceNumber and invoiceHash are read
        /// unconditionally, so an element missing any of them throws, and OdczytajStatusSesji or
        /// OdczytajStatusFaktury return that exception as their failure.
        /// </summary>
        private InvoiceStatus MapInvoiceElementToInvoiceStatus(JToken s)
        {
            return new InvoiceStatus
            {
                ProcessingCode = s["status"]["code"].Value<int>(),
                ProcessingDescription = s["status"]["description"].Value<string>()!,
                ProcessingDetails = s["status"]["details"] != null ? s["status"]["details"].ToObject<string[]>() : null,
                InvoiceReferenceNumber = s["referenceNumber"].Value<string>(),
                InvoiceHash = s["invoiceHash"].Value<string>()!,
                InvoiceNumber = s["invoiceNumber"] != null ? s["invoiceNumber"].Value<string>() : null,
                InvoicingMode = s["invoicingMode"] != null ? s["invoicingMode"].Value<string>() : null,
                KSeFNumber = s["ksefNumber"] != null ? s["ksefNumber"].Value<string>() : null,
            };
        }

        /// <summary>
        /// Every open creates a new random AES key and IV inside OpenSessionOnlineV2Async, so
        /// invoices must be sent through the instance that opened this session.
        /// </summary>
        public async Task<SessionBaseResult> OtworzSesje()
        {
            await Uwierzytelnienie();
            SessionBaseResult sessionOnlineOpenResult = new SessionBaseResult();
            try
            {
                // Forgetting the old session first means a failed open leaves no session recorded
                // rather than the previous one.
                CleanSessionData();
                JObject result = null;
                result = JObject.Parse(await OpenSessionOnlineV2Async());
                _session_referenceNumber = result["referenceNumber"].Value<string>();
                // Both values are required; a response without them throws here after the server
                // may already have opened the session, and the reference is then lost locally.
                _session_validUntil = result["validUntil"].Value<DateTime>();
                sessionOnlineOpenResult.ReferenceNumber = _session_referenceNumber;
                sessionOnlineOpenResult.ValidUntil = _session_validUntil;
                sessionOnlineOpenResult.Success = true;
            }
            catch (Exception ex)
            {
                sessionOnlineOpenResult.CatchedException = ex;
            }
            return sessionOnlineOpenResult;
        }

        /// <summary>
        /// Closes whatever session reference is stored; the finally block forgets it locally
        /// whether the close succeeds or fails.
        /// </summary>
        public async Task<SessionBaseResult> ZamknijSesje()
        {
            await Uwierzytelnienie();
            SessionBaseResult sessionOnlineCloseResult = new SessionBaseResult();
            try
            {
                await CloseSessionOnlineV2Async(_session_referenceNumber);
                sessionOnlineCloseResult.ReferenceNumber = _session_referenceNumber;
                sessionOnlineCloseResult.ValidUntil = null;
                sessionOnlineCloseResult.Success = true;
            }
            catch (Exception ex)
            {
                sessionOnlineCloseResult.CatchedException = ex;
            }
            finally
            {
                CleanSessionData();
            }
            return sessionOnlineCloseResult;
        }

        /// <summary>
        /// Sends to the stored session. xmlFA is encoded as UTF-8 without a BOM, and the preamble
        /// is prepended only when WithBOM is set, so the hash always covers exactly the bytes sent.
        /// </summary>
        public async Task<SendInvoiceResult> WyslijFakture(string xmlFA, bool offlineMode = false, string hashOfCorrectedInvoice = null)
        {
            await Uwierzytelnienie();
            SendInvoiceResult sessionOnlineSendInvoiceResult = new SendInvoiceResult();
            try
            {
                string sessionReferenceNumber = _session_referenceNumber;
                string env = ENV;
                // Example: with WithBOM set, a 1 000-byte UTF-8 document becomes 1 003 bytes, the
                // three extra being the preamble, and that whole buffer is hashed and encrypted.
                byte[] faBytes = (WithBOM ? _utf8WithBOM.GetPreamble() : new byte[] { }).Concat(_utf8WithoutBOM.GetBytes(xmlFA)).ToArray();
                // Base64 SHA-256 of the plain bytes; it goes into the request as invoiceHash and
                // is returned so the caller can later build a verification link.
                string faHash = CalcFAHASH(faBytes);

                JObject jResp = JObject.Parse(await SendInvoiceV2Async(sessionReferenceNumber, faBytes, faHash, offlineMode, hashOfCorrectedInvoice));
                sessionOnlineSendInvoiceResult.ENV = env;
                sessionOnlineSendInvoiceResult.Hash = faHash;
                sessionOnlineSendInvoiceResult.SessionReferenceNumber = sessionReferenceNumber;
                // A missing or null referenceNumber leaves InvoiceReferenceNumber empty while
                // Success is still set to true.
                if (jResp["referenceNumber"] != null && jResp["referenceNumber"].Type != JTokenType.Null)
                {
                    sessionOnlineSendInvoiceResult.InvoiceReferenceNumber = jResp["referenceNumber"].Value<string>()!;
                }
                sessionOnlineSendInvoiceResult.Success = true;
            }
            catch (Exception ex)
            {
                sessionOnlineSendInvoiceResult.CatchedException = ex;
            }
            return sessionOnlineSendInvoiceResult;
        }

        /// <summary>
        /// The invoice is fetched by its KSeF number and needs only the access token, not an open
        /// session.
        /// </summary>
        public async Task<GetInvoiceResult> PobierzFakture(string numerKSeF)
        {
            await Uwierzytelnienie();
            GetInvoiceResult getInvoiceResult = new GetInvoiceResult();
            try
            {
                byte[] responseData = await GetInvoiceV2Async(numerKSeF);
                // Decoding detects a BOM, so a body with or without the UTF-8 preamble yields the
                // same text.
                getInvoiceResult.ObrazXML = ReadFABytesAsString(responseData);
                // Hashing the raw bytes rather than ObrazXML keeps the result equal to the hash
                // recorded when the invoice was sent, preamble included.
                string faHash = CalcFAHASH(responseData);
                getInvoiceResult.Hash = faHash;
                getInvoiceResult.Success = true;
            }
            catch (Exception ex)
            {
                getInvoiceResult.CatchedException = ex;
            }
            return getInvoiceResult;
        }

        private InvoiceMeta MapInvoiceQueryToInvoiceMeta(JToken s)
        {
            // ksefNumber, invoiceNumber, invoicingMode, issueDate, buyer.identifier.value,
            // seller.nip and grossAmount are required, and issueDate must be exactly yyyy-MM-dd;
            // only the two names fall back to "" when missing or null.
            return new InvoiceMeta()
            {
                KSeFNumber = s["ksefNumber"].Value<string>()!,
                InvoiceNumber = s["invoiceNumber"].Value<string>()!,
                InvoicingMode = s["invoicingMode"].Value<string>()!,
                IssueDate = DateTime.ParseExact(s["issueDate"].Value<string>()!, "yyyy-MM-dd", CultureInfo.InvariantCulture),
                BuyerIdentifier = s["buyer"]["identifier"]["value"].Value<string>()!,
                BuyerName = s["buyer"]["name"] != null ? s["buyer"]["name"].Value<string>() ?? "" : "",
                SellerNIP = s["seller"]["nip"].Value<string>()!,
                SellerName = s["seller"]["name"] != null ? s["seller"]["name"].Value<string>() ?? "" : "",
                GrossAmount = s["grossAmount"].Value<decimal>(),
            };
        }

        /// <summary>
        /// Collects all pages into one list. A truncated answer raises an exception, which is
        /// returned in CatchedException together with whatever pages were gathered before it.
        /// </summary>
        public async Task<InvoicesQueryResult> PobierzListeFaktur(string subjectType, DateTime? dateRangeFrom, DateTime? dateRangeTo)
        {
            await Uwierzytelnienie();
            InvoicesQueryResult invoicesQueryResult = new InvoicesQueryResult();
            try
            {
                // Offsets go 0, 1, 2 and so on, one page of PAGE_SIZE per request, with the
                // post-increment moving to the next page for the following pass.
                int pageOffset = 0;
                bool hasMore = false;
                do
                {
                    // Reset on every pass so that an empty body or a missing hasMore ends the loop
                    // instead of repeating the previous answer.
                    hasMore = false;
                    string responseContent = await InvoicesQueryV2Async(subjectType, dateRangeFrom, dateRangeTo, pageOffset++);
                    if (!string.IsNullOrEmpty(responseContent))
                    {
                        var jObj = JObject.Parse(responseContent);
                        // isTruncated means the server cut the result set, so the date range has
                        // to be narrowed; the list would otherwise be silently incomplete.
                        if (jObj["isTruncated"] != null && jObj["isTruncated"].Value<bool>())
                        {
                            throw new Exception($"Zbyt szeroki zakres danych przy pobieraniu listy faktur - dane przycięte.");
                        }
                        if (jObj["invoices"] != null && jObj["invoices"].Type != JTokenType.Null)
                        {
                            var invList = jObj["invoices"].Value<JArray>()!.Select(s => MapInvoiceQueryToInvoiceMeta(s)).ToList();
                            invoicesQueryResult.InvoiceMetaList.AddRange(invList);
                        }
                        if (jObj["hasMore"] != null)
                        {
                            hasMore = jObj["hasMore"].Value<bool>();
                        }
                    }
                }
                while (hasMore);
                invoicesQueryResult.Success = true;
            }
            catch (Exception ex)
            {
                invoicesQueryResult.CatchedException = ex;
            }
            return invoicesQueryResult;
        }

        /// <summary>
        /// Looks for the first KSeF number anywhere in the text, for example inside a file name, by
        /// running IsValidNumerKSeF without anchors.
        /// </summary>
        public static bool FindValidNumerKSeF(string text, ref string numerKSeF)
        {
            return IsValidNumerKSeF(text, ref numerKSeF, false);
        }

        public static bool IsValidNumerKSeF(string text, ref string numerKSeF, bool exact = true)
        {
            // numerKSeF is set to null first, so after a false return it never holds a stale
            // value; a null text makes Regex.Match throw.
            numerKSeF = null;
            Match m;
            if (exact)
            {
                // Accepts 10 digits, 8 digits, 6 hex, an optional dash, 6 hex and 2 hex; for
                // example 1234567890-12345678-ABCDEF-123456-0F matches, and so does the same
                // string without the fourth dash.
                m = Regex.Match(text, @"^(?<numerKSeF>[0-9]{10}-[0-9]{8}-[a-fA-F0-9]{6}(-){0,1}[a-fA-F0-9]{6}-[a-fA-F0-9]{2})$");
            }
            else
            {
                // Without anchors the first match inside a longer text is returned, so surrounding
                // characters are ignored.
                m = Regex.Match(text, @"(?<numerKSeF>[0-9]{10}-[0-9]{8}-[a-fA-F0-9]{6}(-){0,1}[a-fA-F0-9]{6}-[a-fA-F0-9]{2})");
            }
            if (m.Success)
            {
                numerKSeF = m.Groups["numerKSeF"].Value;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Accepts 8 digits, "-SO-", two groups of 10 hex and one of 2 hex; the whole text must
        /// match, and it is returned unchanged.
        /// </summary>
        public static bool IsValidNumerRefSesjiKSeF(string text, ref string numerRefSesjiKSeF)
        {
            numerRefSesjiKSeF = null;
            if (Regex.IsMatch(text, @"^[0-9]{8}-SO-[a-fA-F0-9]{10}-[a-fA-F0-9]{10}-[a-fA-F0-9]{2}$"))
            {
                numerRefSesjiKSeF = text;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Uses the shared WithBOM setting. A one-argument call always binds here, because C#
        /// prefers the overload that needs no default value filled in, so the private overload is
        /// reached only with an explicit bool.
        /// </summary>
        public static string WyliczHashObrazuXML(string xmlFA)
        {
            return CalcFAHASH(xmlFA, WithBOM);
        }

        private static string WyliczHashObrazuXML(string xmlFA, bool withBOM = false)
        {
            return CalcFAHASH(xmlFA, withBOM);
        }

        public static void ZapiszObrazXMLFADoPliku(string fileName, string obrazXMLKSeF)
        {
            ZapiszObrazXMLFADoPliku(fileName, obrazXMLKSeF, WithBOM);
        }

        /// <summary>
        /// A null image is written as an empty file; with the BOM encoding File.WriteAllText also
        /// writes the preamble first, matching what CalcFAHASH hashes for the same setting.
        /// </summary>
        private static void ZapiszObrazXMLFADoPliku(string fileName, string obrazXMLKSeF, bool withBOM = false)
        {
            System.IO.File.WriteAllText(fileName, obrazXMLKSeF ?? "", withBOM ? _utf8WithBOM : _utf8WithoutBOM);
        }

        private static string CalcFAHASH(string xmlFA, bool withBOM)
        {
            Encoding enc = withBOM ? _utf8WithBOM : _utf8WithoutBOM;
            // GetBytes leaves the preamble out even for the BOM encoding, so it is prepended here
            // to hash the same bytes that a file saved with a BOM would contain.
            if (withBOM)
            {
                byte[] u8b = enc.GetBytes(xmlFA);
                return CalcFAHASH([.. enc.GetPreamble(), .. u8b]);
            }
            return CalcFAHASH(enc.GetBytes(xmlFA));
        }

        /// <summary>
        /// Returns the standard Base64 form of the 32-byte SHA-256 digest, which is 44 characters
        /// ending in "="; link builders turn it into Base64url.
        /// </summary>
        private static string CalcFAHASH(byte[] faBytes)
        {
            var hasher = new SHA256Managed();
            return Convert.ToBase64String(hasher.ComputeHash(faBytes));
        }

        public static string ReadFABytesAsString(byte[] data)
        {
            string encoded = "";
            // detectEncodingFromByteOrderMarks strips a leading UTF-8 BOM and falls back to UTF-8,
            // so the preamble never appears in the returned text.
            using (var streamReader = new StreamReader(new MemoryStream(data), true))
            {
                encoded = streamReader.ReadToEnd();
            }
            return encoded;
        }

        /// <summary>
        /// exp is read as a whole number of seconds since the Unix epoch; the caller compares the
        /// converted value with DateTime.Now.
        /// </summary>
        private DateTime GetKSeFTokenExp(JObject jOJWTPayload)
        {
            return DateTimeExt.UnixTimeStampToDateTime(jOJWTPayload["exp"].Value<int>());
        }

        //Certyfikaty

        private void RandomizeEncryptionKey()
        {
            // Overwrites the existing key and IV arrays in place with cryptographically random
            // bytes, 32 for the key and 16 for the IV.
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(this._AESKey);
                rng.GetBytes(this._AESIV);
            }
        }

        // Metody obsługujące dodatkowe funkcjonalności KSeF

        public static string StworzLinkWeryfikacyjny(string env, string sellerNIP, DateTime issueDate, string invoiceHash)
        {
            // The date is formatted as day-month-year with invariant culture, so separators do not
            // depend on the machine's locale.
            string issueDateStr = issueDate.ToString("dd-MM-yyyy", CultureInfo.InvariantCulture);
            // The stored hash is standard Base64; it is decoded and re-encoded as Base64url so
            // that "+", "/" and "=" cannot break the link path.
            string invoiceHashUrlSafe = TextExt.Base64UrlEncode(Convert.FromBase64String(invoiceHash));
            return $"{GetBaseQRURI(env)}/invoice/{sellerNIP}/{issueDateStr}/{invoiceHashUrlSafe}";
        }

        /// <summary>
        /// Produces the "certificate||key" string that CertType1 and CertType2 expect: the
        /// certificate file text followed by the private key PEM decrypted with the password.
        /// </summary>
        public static string LoadCertificateAndPrivateKeyFromFileToPEM(string certFile, string privKeyFile, string password)
        {
            string cert = File.ReadAllText(certFile);
            string privKeyPem = File.ReadAllText(privKeyFile);
            string key = KeyTools.ConvertPrivateKeyEncryptedPemToPem(privKeyPem, password);
            return cert + "||" + key;
        }

        public static bool IsCertType1(string certFile)
        {
            var clientCert = new X509Certificate2(certFile);
            // True only when a key-usage extension lists DigitalSignature; a certificate without
            // that extension returns false.
            bool canBeUsedForKSeFAuth = clientCert.Extensions
                    .OfType<X509KeyUsageExtension>()
                    .Where(w => w.KeyUsages.HasFlag(X509KeyUsageFlags.DigitalSignature))
                    .Any();
            return canBeUsedForKSeFAuth;
        }

        /// <summary>
        /// Same check as IsCertType1 but for NonRepudiation, the usage this class expects of the
        /// key that signs certificate links.
        /// </summary>
        public static bool IsCertType2(string certFile)
        {
            var clientCert = new X509Certificate2(certFile);
            bool canBeUsedForKSeFAuth = clientCert.Extensions
                    .OfType<X509KeyUsageExtension>()
                    .Where(w => w.KeyUsages.HasFlag(X509KeyUsageFlags.NonRepudiation))
                    .Any();
            return canBeUsedForKSeFAuth;
        }

        /// <summary>
        /// Builds the certificate link from the shared Instance's CertType2. The path holds the
        /// context type and value, the seller NIP, the certificate serial and the Base64url hash,
        /// with a signature of that path appended.
        /// </summary>
        public static string StworzLinkCertyfikatu(string env, string sellerNIP, string invoiceHash)
        {
            // Without a type 2 certificate no link can be signed, so an empty string is returned
            // instead of throwing.
            if (string.IsNullOrEmpty(KSeFService.Instance.CertType2)) return "";
            // Locals shadow the instance properties of the same names: the context here is always
            // the seller's NIP, not the instance's ContextIdentifier.
            string ContextIdentifierType = "Nip";
            string ContextIdentifier = sellerNIP;
            //Wyliczenie podpisu
            string[] certParts = KSeFService.Instance.CertType2.Split(new string[] { "||" }, StringSplitOptions.None);
            // The string must contain "||"; without it certParts has one element and reading
            // certParts[1] throws IndexOutOfRangeException.
            string certB64 = certParts[0];
            string keyPem = certParts[1];
            X509Certificate2 mergedCert = KeyTools.CreateMergedCertificate(certB64, keyPem);

            // The serial is the hex string from X509Certificate2.SerialNumber and goes into the
            // path unchanged.
            string certSerial = mergedCert.SerialNumber;
            string invoiceHashUrlSafe = TextExt.Base64UrlEncode(Convert.FromBase64String(invoiceHash)); // FA
            string urlCntXtoSign = $"{GetBaseQRURI(env)}/certificate/{ContextIdentifierType}/{ContextIdentifier}/{sellerNIP}/{certSerial}/{invoiceHashUrlSafe}";
            urlCntXtoSign = urlCntXtoSign.Replace("https://", "");
            // The SHA-256 of the UTF-8 text is signed directly as a hash, so SignHash receives a
            // 32-byte digest, not the text.
            byte[] urlCntXtoSignSha256 = HashLib.SHA256Bytes(Encoding.UTF8.GetBytes(urlCntXtoSign));
            string signature = SignHash(mergedCert, keyPem, urlCntXtoSignSha256);

            // The returned link repeats the signed path with its scheme and adds the Base64url
            // signature as the last segment.
            return $"{GetBaseQRURI(env)}/certificate/{ContextIdentifierType}/{ContextIdentifier}/{sellerNIP}/{certSerial}/{invoiceHashUrlSafe}/{signature}";
        }

        /// <summary>
        /// Prefers an RSA key, signed with SHA-256 and PSS padding, and falls back to ECDSA.
        /// ECDsa.SignHash returns the fixed-length r‖s form, and either result is Base64url
        /// encoded.
        /// </summary>
        private static string SignHash(X509Certificate2 cert, string keyPem, byte[] sha)
        {
            string signature = "";

            if (cert.HasPrivateKey)
            {
                // GetRSAPrivateKey returns null for a non-RSA key, which is what sends EC
                // certificates to the ECDSA branch.
                RSA rsa = cert.GetRSAPrivateKey();
                if (rsa != null)
                {
                    //RSA część II
                    signature = TextExt.Base64UrlEncode(rsa.SignHash(sha, HashAlgorithmName.SHA256, RSASignaturePadding.Pss));
                }
                else
                {
                    var ecdsa = cert.GetECDsaPrivateKey();
                    if (ecdsa != null)
                    {
                        //ECDSA część II
                        signature = TextExt.Base64UrlEncode(ecdsa.SignHash(sha));
                    }
                    else throw new Exception("Brak klucza prywatnego RSA lub EC w zmergowanym certyfikacie");
                }
            }
            else throw new Exception("Brak klucza prywatnego w zmergowanym certyfikacie");
            return signature;
        }

        private string GetKsefTokenEncryptionCert()
        {
            return _ksefTokenEncryptionCert;
        }

        private string GetSymmetricKeyEncryptionCert()
        {
            return _symmetricKeyEncryptionCert;
        }

        /// <summary>
        /// Takes a Base64 DER certificate and encrypts with its RSA public key. The output length
        /// equals the modulus size, so a 2048-bit key yields 256 bytes whatever the input size.
        /// </summary>
        private static byte[] EncryptWithCertRSA_OAEP_SHA256(string base64Cert, byte[] dataToEncrypt)
        {
            // An empty certificate means Autoryzuj never found one of the needed usage, so this
            // fails with a clear message instead of a Base64 error.
            if (string.IsNullOrEmpty(base64Cert)) throw new Exception($"Nieudana próba szyfrowania RSA z użyciem certyfikatu - nie określono zawartości certyfikatu.");
            byte[] ba = Convert.FromBase64String(base64Cert);
            var cert = new X509Certificate2(ba);
            using (RSA rsa = cert.GetRSAPublicKey())
            {
                try
                {
                    return rsa.Encrypt(dataToEncrypt, RSAEncryptionPadding.OaepSHA256);
                }
                catch (CryptographicException)
                {
                    // Mono's RSA pads OAEP with SHA-1 only: the same OAEP SHA-256 padding through BouncyCastle.
                    var oaep = new Org.BouncyCastle.Crypto.Encodings.OaepEncoding(new Org.BouncyCastle.Crypto.Engines.RsaEngine(), new Org.BouncyCastle.Crypto.Digests.Sha256Digest());
                    // Only the public parameters are exported into BouncyCastle, which pads with
                    // OAEP and SHA-256.
                    oaep.Init(true, Org.BouncyCastle.Security.DotNetUtilities.GetRsaPublicKey(rsa.ExportParameters(false)));
                    return oaep.ProcessBlock(dataToEncrypt, 0, dataToEncrypt.Length);
                }
            }
        }

        private static string ToUnixTimeMilliSeconds(DateTime dateTime)
        {
            // ToUniversalTime treats a DateTime of Unspecified kind as local time, so the
            // timestamp's kind decides the milliseconds sent next to the token.
            DateTimeOffset dto = new DateTimeOffset(dateTime.ToUniversalTime());
            return dto.ToUnixTimeMilliseconds().ToString();
        }

        /// <summary>
        /// Needs no Authorization header; it is the first call of full authentication.
        /// </summary>
        private async Task<string> GetPublicKeyCertificatesV2Async()
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Get, GetBaseAPIURI() + "/api/v2/security/public-key-certificates"))
            {
                req.Headers.Add("Accept", "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    // The body is read before the status check so that the exception can include
                    // the server's error text and the request path.
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        private async Task<string> AuthChallengeV2Async()
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/auth/challenge"))
            {
                req.Headers.Add("Accept", "application/json");
                // The challenge request has an empty JSON body; the challenge and timestamp come
                // back in the response.
                req.Content = new StringContent("", Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// Encrypts "Token|milliseconds" under the KsefTokenEncryption certificate and posts it
        /// with the challenge and context NIP; the reply holds the authentication reference and the
        /// temporary token that Autoryzuj polls with.
        /// </summary>
        private async Task<string> AuthTokenV2Async(string challenge, DateTime timestamp)
        {
            string responseContent = "";
            string encryptedTokenB64 = "";
            string processData = "";
            string body = "";

            if (string.IsNullOrEmpty(Token)) throw new Exception($"Uwierzytelnienie z użyciem token KSeF zakończone niepowiedziem - brak tokena KSeF.");

            processData = $"{Token}|{ToUnixTimeMilliSeconds(timestamp)}";

            // The certificate is loaded by the list call in Autoryzuj earlier in the same flow; if
            // neither examined entry had this usage, authentication stops here.
            string cert = GetKsefTokenEncryptionCert();
            if (string.IsNullOrEmpty(cert)) throw new Exception($"Nie określono zawartości certyfikatu API KSeF - 'KsefTokenEncryption'.");
            encryptedTokenB64 = Convert.ToBase64String(EncryptWithCertRSA_OAEP_SHA256(cert, Encoding.UTF8.GetBytes(processData)));

            // The JSON template fixes the field layout, and the assignments below fill it, so
            // values are escaped by the JSON writer and not spliced into text.
            var bodyObj = JObject.Parse(
@"{
  ""challenge"": """",
  ""contextIdentifier"": {
    ""type"": """",
    ""value"": """"
  },
  ""encryptedToken"": """"
}");
            bodyObj["challenge"] = challenge;
            bodyObj["contextIdentifier"]["type"] = "Nip";
            bodyObj["contextIdentifier"]["value"] = this.ContextIdentifier;
            bodyObj["encryptedToken"] = encryptedTokenB64;
            body = bodyObj.ToString(Newtonsoft.Json.Formatting.None);

            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/auth/ksef-token"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Content = new StringContent(body, Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// Signs an AuthTokenRequest XML holding the challenge and the context NIP with the
        /// CertType1 certificate and posts the signed XML; the reply has the same shape as the
        /// token method's.
        /// </summary>
        private async Task<string> AuthCertV2Async(string challenge, DateTime timestamp)
        {
            string responseContent = "";
            string signedXml = "";

            if (string.IsNullOrEmpty(CertType1)) throw new Exception($"Uwierzytelnienie z użyciem certyfikatu KSeF zakończone niepowiedziem - brak certyfikatu KSeF typu 1.");

            //Wyliczenie podpisu XADES
            string xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\r\n"
                        + "<AuthTokenRequest xmlns=\"http://ksef.mf.gov.pl/auth/token/2.0\">\r\n"
                        + $"  <Challenge>{challenge}</Challenge>\r\n"
                        + "  <ContextIdentifier>\r\n"
                        + $"    <Nip>{ContextIdentifier}</Nip>\r\n"
                        + "  </ContextIdentifier>\r\n"
                        + "  <SubjectIdentifierType>certificateSubject</SubjectIdentifierType>\r\n"
                        + "</AuthTokenRequest>\r\n";
            // CertType1 must hold "certificate||key"; without the separator certParts[1] throws.
            string[] certParts = CertType1.Split(new string[] { "||" }, StringSplitOptions.None);
            string certB64 = certParts[0];
            string keyPem = certParts[1];
            X509Certificate2 mergedCert = KeyTools.CreateMergedCertificate(certB64, keyPem);
            signedXml = SignatureService.Sign(xml, mergedCert);

            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/auth/xades-signature"))
            {
                req.Headers.Add("Accept", "application/json");
                // This header asks the server to enforce strict XAdES checking on the signed
                // document.
                req.Headers.Add("X-KSeF-Feature", "enforce-xades-compliance");
                req.Content = new StringContent(signedXml, Encoding.UTF8, "application/xml");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        private async Task<string> AuthV2Async(string authReferenceNumber, string authToken)
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Get, GetBaseAPIURI() + @"/api/v2/auth/" + authReferenceNumber))
            {
                req.Headers.Add("Accept", "application/json");
                // Polling uses the temporary authenticationToken from the challenge answer, not
                // the access token.
                req.Headers.Add("Authorization", "Bearer " + authToken);
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// Trades the temporary authenticationToken, once its status reached 200, for the access
        /// and refresh token pair.
        /// </summary>
        private async Task<string> AuthTokenRedeemV2Async(string authToken)
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/auth/token/redeem"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + authToken);
                req.Content = new StringContent("", Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        private async Task<string> AuthRefreshTokenV2Async(string refreshToken)
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/auth/token/refresh"))
            {
                req.Headers.Add("Accept", "application/json");
                // The refresh token itself is the bearer here; the response carries a new access
                // token.
                req.Headers.Add("Authorization", "Bearer " + refreshToken);
                req.Content = new StringContent("", Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// Opens an online session for the configured FA schema. A fresh AES key is generated,
        /// wrapped with the SymmetricKeyEncryption certificate by RSA-OAEP-SHA256, and sent with
        /// the plain IV.
        /// </summary>
        private async Task<string> OpenSessionOnlineV2Async()
        {
            string responseContent = "";
            string body = "";
            var bodyObj = JObject.Parse(
@"{
  ""formCode"": {
    ""systemCode"": """",
    ""schemaVersion"": """",
    ""value"": ""FA""
  },
  ""encryption"": {
    ""encryptedSymmetricKey"": """",
    ""initializationVector"": """"
  }
}");
            bodyObj["formCode"]["systemCode"] = FASchema;
            bodyObj["formCode"]["schemaVersion"] = FASchemaVersion;

            // Runs before the certificate check, so a missing certificate still replaces the key
            // and IV held by the instance.
            RandomizeEncryptionKey();
            string cert = GetSymmetricKeyEncryptionCert();
            if (string.IsNullOrEmpty(cert)) throw new Exception($"Nie określono zawartości certyfikatu API KSeF - 'SymmetricKeyEncryption'.");
            bodyObj["encryption"]["encryptedSymmetricKey"] = Convert.ToBase64String(EncryptWithCertRSA_OAEP_SHA256(cert, _AESKey));
            // The IV travels unencrypted in Base64; only the key is wrapped.
            bodyObj["encryption"]["initializationVector"] = Convert.ToBase64String(_AESIV);

            body = bodyObj.ToString(Formatting.None);

            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/sessions/online"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                req.Content = new StringContent(body, Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        private async Task<string> CloseSessionOnlineV2Async(string sessionReferenceNumber)
        {
            string responseContent = "";
            // The reference is inserted into the path unchanged, so it has to be the one returned
            // when the session was opened.
            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/sessions/online/" + sessionReferenceNumber + @"/close"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                req.Content = new StringContent("", Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// Encrypts the invoice with the session's AES key and IV and sends both the plain hash and
        /// size and the encrypted hash and size, so the server can check both forms.
        /// </summary>
        private async Task<string> SendInvoiceV2Async(string sessionReferenceNumber, byte[] faBytes, string faHash, bool offlineMode, string hashOfCorrectedInvoice)
        {
            string responseContent = "";
            string body = "";
            var bodyObj = JObject.Parse(@"
{
""invoiceHash"": """",
""invoiceSize"": 0,
""encryptedInvoiceHash"": """",
""encryptedInvoiceSize"": 0,
""encryptedInvoiceContent"": """",
""offlineMode"": false
}
");
            // Uses the key and IV from the last OpenSessionOnlineV2Async on this instance;
            // encrypting with any other key would not match the session the server knows.
            byte[] encryptedFA = AESLib.AESEncrypt(faBytes, _AESKey, _AESIV);

            bodyObj["invoiceHash"] = faHash;
            bodyObj["invoiceSize"] = faBytes.Length;
            // The encrypted hash covers the ciphertext bytes exactly as they are Base64 encoded
            // into encryptedInvoiceContent.
            bodyObj["encryptedInvoiceHash"] = CalcFAHASH(encryptedFA);
            bodyObj["encryptedInvoiceSize"] = encryptedFA.Length;
            bodyObj["encryptedInvoiceContent"] = Convert.ToBase64String(encryptedFA);
            // Bitwise OR of two bools: either the instance flag or the caller's argument switches
            // offline mode on.
            if (TrybFakturowaniaOffline | offlineMode)
            {
                bodyObj["offlineMode"] = true;
            }
            // A correction hash always forces offlineMode true and adds the hashOfCorrectedInvoice
            // field, which is absent otherwise.
            if (!string.IsNullOrEmpty(hashOfCorrectedInvoice))
            {
                bodyObj["offlineMode"] = true;
                bodyObj["hashOfCorrectedInvoice"] = hashOfCorrectedInvoice;
            }
            body = bodyObj.ToString(Newtonsoft.Json.Formatting.None);

            using (var req = new HttpRequestMessage(HttpMethod.Post, GetBaseAPIURI() + "/api/v2/sessions/online/" + sessionReferenceNumber + @"/invoices"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                req.Content = new StringContent(body, Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// Asks for octet-stream and returns the raw bytes, so hashing in PobierzFakture sees the
        /// invoice exactly as stored, BOM included.
        /// </summary>
        private async Task<byte[]> GetInvoiceV2Async(string ksefNumber)
        {
            byte[] responseData = new byte[] { };
            using (var req = new HttpRequestMessage(HttpMethod.Get, GetBaseAPIURI() + "/api/v2/invoices/ksef/" + ksefNumber))
            {
                req.Headers.Add("Accept", "application/octet-stream");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseData = await res.Content.ReadAsByteArrayAsync();
                    // On failure the body is decoded with the same BOM-aware reader so that the
                    // exception shows readable error text.
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{ReadFABytesAsString(responseData)}");
                }
            }
            return responseData;
        }

        /// <summary>
        /// Returns the raw JSON; OdczytajStatusSesji reads status, validUntil and invoiceCount from
        /// it.
        /// </summary>
        private async Task<string> GetSessionStatusV2Async(string referenceNumber)
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Get, GetBaseAPIURI() + "/api/v2/sessions/" + referenceNumber))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// One page of invoice statuses; the page size is a query parameter, but the continuation
        /// token is sent as a header.
        /// </summary>
        private async Task<string> GetSessionInvoicesStatuesV2Async(string referenceNumber, string continuationToken = null)
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Get, $"{GetBaseAPIURI()}/api/v2/sessions/{referenceNumber}/invoices?pageSize={PAGE_SIZE}"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                // The first page is requested without the header; OdczytajStatusSesji passes ""
                // for that call.
                if (!string.IsNullOrEmpty(continuationToken))
                {
                    req.Headers.Add("x-continuation-token", continuationToken);
                }
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        private async Task<string> GetSessionInvoiceStatusV2Async(string referenceNumber, string invoiceReferenceNumber)
        {
            string responseContent = "";
            using (var req = new HttpRequestMessage(HttpMethod.Get, GetBaseAPIURI() + "/api/v2/sessions/" + referenceNumber + "/invoices/" + invoiceReferenceNumber))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }

        /// <summary>
        /// One page of invoice metadata filtered by issue date, sorted ascending so that stepping
        /// pageOffset moves through a stable order.
        /// </summary>
        private async Task<string> InvoicesQueryV2Async(string subjectType, DateTime? dateRangeFrom, DateTime? dateRangeTo, int pageOffset = 0)
        {
            string responseContent = "";
            string body = "";
            var bodyObj = JObject.Parse(@"
{
""subjectType"": """",
""dateRange"": {
    ""dateType"": """",
    ""from"": """",
    ""to"": """"
  }
}
");
            bodyObj["subjectType"] = subjectType;
            bodyObj["dateRange"]["dateType"] = "Issue";
            // The start is truncated to local midnight and then converted to UTC; without a value
            // "from" stays an empty string in the body.
            if (dateRangeFrom.HasValue)
            {
                bodyObj["dateRange"]["from"] = dateRangeFrom.Value.Date.ToUniversalTime().ToString("o");
            }
            if (dateRangeTo.HasValue)
            {
                // The end is widened to the last millisecond of its local day, 23:59:59.999, then
                // converted to UTC, so invoices issued on that day are included.
                bodyObj["dateRange"]["to"] = dateRangeTo.Value.Date.AddDays(1).AddMilliseconds(-1).ToUniversalTime().ToString("o");
            }
            body = bodyObj.ToString(Newtonsoft.Json.Formatting.None);
            // pageOffset counts pages, not records; with PAGE_SIZE 10, offset 2 asks for records
            // 21 to 30.
            using (var req = new HttpRequestMessage(HttpMethod.Post, $"{GetBaseAPIURI()}/api/v2/invoices/query/metadata?sortOrder=Asc&pageOffset={pageOffset}&pageSize={PAGE_SIZE}"))
            {
                req.Headers.Add("Accept", "application/json");
                req.Headers.Add("Authorization", "Bearer " + _access_token);
                req.Content = new StringContent(body, Encoding.UTF8, "application/json");
                using (var res = await _httpClient.SendAsync(req))
                {
                    responseContent = await res.Content.ReadAsStringAsync();
                    if (!res.IsSuccessStatusCode) throw new Exception($"KSeF: błąd na etapie: {req.RequestUri.PathAndQuery}.\r\nDane:\r\n{responseContent}");
                }
            }
            return responseContent;
        }
    }
}
