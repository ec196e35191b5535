/*
 * Looks up a company or person by tax number (NIP) through a GUS proxy, and separately checks the
 * VAT status and bank accounts on the VAT white list. Both lookups are asynchronous and report
 * back through events that take an object result and an optional exception, rather than through
 * return values. A GUS lookup is a chain of downloads. The first one searches by NIP and yields
 * the REGON and the address. The second fetches a full report chosen by entity type. For natural
 * persons a third fetches the person report. One DanePodmiotu instance rides along as the download
 * user state and collects the fields.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml;

namespace dorvaRel.Services.GUS
{
    public class KontrahentService
    {

        //=====================================================================
        // Pobranie danych podmiotu
        //=====================================================================
        
        /// <summary>
        /// The GUS proxy's address: the GusUrl setting of the program's config, or the service's own.
        /// </summary>
        static string GusUrl => System.Configuration.ConfigurationManager.AppSettings["GusUrl"] ?? "https://gus-proxy.example/services/";

        /// <summary>
        /// Raised when a GUS lookup chain ends. It carries a DanePodmiotu on success, null with no
        /// exception when the search returns nothing, or null with the exception that stopped the
        /// chain.
        /// </summary>
        public event MFServiceResultEH PobierzDanePodmiotuResult;
        protected void OnPobierzDanePodmiotuResult(object result, Exception ex = null)
        {
            PobierzDanePodmiotuResult?.Invoke(this, result, ex);
        }

        /// <summary>
        /// Returns at once, and the outcome comes through PobierzDanePodmiotuResult. Each call
        /// creates its own WebClient and its own DanePodmiotu later on, so concurrent lookups share
        /// no state. The NIP is appended to the query string as given.
        /// </summary>
        public void PobierzDanePodmiotuAsync(string nip)
        {
            WebClient webC = new WebClient();
            webC.DownloadStringCompleted += WebC_GUSDaneSzukajDownloadStringCompleted;
            webC.Encoding = Encoding.UTF8;
            webC.Headers.Add("APIKEY", "YOUR_API_KEY");
            webC.DownloadStringAsync(new Uri(GusUrl + "gus.php?nip=" + nip));
        }

        /// <summary>
        /// Handles the NIP search response. On success it starts the report download and raises no
        /// event itself. Every failure path, including the exceptions thrown below, ends in the
        /// catch, which raises the event with null and the exception.
        /// </summary>
        private void WebC_GUSDaneSzukajDownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    // Rethrowing moves transport errors into the shared catch, so they are
                    // reported through the event.
                    throw e.Error;
                }
                string response = e.Result;
                // The proxy can answer with plain text instead of XML. This check comes before
                // parsing so the user gets a readable message rather than a parser error.
                if (response.Contains("Service Unavailable"))
                {
                    throw new Exception("Serwis GUS jest chwilowo niedostępny.");
                }
                XmlDocument xDoc = new XmlDocument();
                try
                {
                    xDoc.LoadXml(response);
                }
                catch (Exception ex)
                {
                    throw new Exception("Wystąpił problem z serwisem GUS: " + ex.Message + ".");
                }
                string typ, silosID;
                typ = "";
                silosID = "";
                // A false result means the search payload was empty, which is treated as no entity
                // found rather than as an error.
                if (DecodeGUSDaneSzukajResponse(xDoc, out string nazwaPodmiotu, out string regon, out string wojewodztwo, out string powiat,
                    out string gmina, out string miejscowosc, out string ulica, out string kodPocztowy, out typ, out silosID))
                {
                    string publRaport = GetRaportPublDaneNazwa(typ, silosID);
                    DanePodmiotu danePodmiotu = new DanePodmiotu()
                    {
                        TypPodmiotu = typ,
                        Wojewodztwo = wojewodztwo,
                        Powiat = powiat,
                        Gmina = gmina,
                        KodPocztowy = kodPocztowy,
                        Miejscowosc = miejscowosc,
                        NazwaPodmiotu = nazwaPodmiotu,
                        REGON = regon,
                        Ulica = ulica
                    };
                    WebClient webC = new WebClient();
                    webC.DownloadStringCompleted += WebC_GUSDaneRaportDownloadStringCompleted;
                    webC.Encoding = Encoding.UTF8;
                    webC.Headers.Add("APIKEY", "YOUR_API_KEY");
                    // The REGON sent here may already be shortened to 9 digits by the decoder.
                    // Passing danePodmiotu as user state is how the report handler gets the same
                    // object back through e.UserState.
                    webC.DownloadStringAsync(new Uri(GusUrl + "gus2.php?regon=" + regon + "&raport=" + publRaport), danePodmiotu);
                }
                else
                {
                    // A null result with no exception is how subscribers can tell that the entity
                    // was not found.
                    OnPobierzDanePodmiotuResult(null);
                }
            }
            catch (Exception ex)
            {
                OnPobierzDanePodmiotuResult(null, ex);
            }
        }

        /// <summary>
        /// Maps the entity type and silo to a report name. For example, typ "F" with silosID "2"
        /// gives the agricultural report, and "F" with any silo other than "1" or "2" gives the
        /// "Pozostala" one. Any typ other than P, F, LP or LF gives an empty string, which is still
        /// sent as the raport parameter.
        /// </summary>
        private static string GetRaportPublDaneNazwa(string typ, string silosID)
        {
            string publRaport = "";
            if (typ == "P")
            {
                publRaport = "PublDaneRaportPrawna";
            }
            else if (typ == "F")
            {
                if (silosID == "1")
                {
                    publRaport = "PublDaneRaportDzialalnoscFizycznejCeidg";
                }
                else if (silosID == "2")
                {
                    publRaport = "PublDaneRaportDzialalnoscFizycznejRolnicza";
                }
                else
                {
                    publRaport = "PublDaneRaportDzialalnoscFizycznejPozostala";
                }
            }
            else if (typ == "LP")
            {
                publRaport = "PublDaneRaportLokalnaPrawnej";
            }
            else if (typ == "LF")
            {
                publRaport = "PublDaneRaportLokalnaFizycznej";
            }
            return publRaport;
        }

        /// <summary>
        /// Takes the SOAP envelope, pulls out the escaped DaneSzukajResult text, and parses it as a
        /// second XML document. If the result node or any //dane child read below is absent,
        /// SelectSingleNode returns null and the InnerText access throws. The caller's catch turns
        /// that into the error event. All out values are set to empty first, so they are defined on
        /// the false path.
        /// </summary>
        public static bool DecodeGUSDaneSzukajResponse(XmlDocument xDoc, out string nazwaPodmiotu, out string regon, out string wojewodztwo, out string powiat,
        out string gmina, out string miejscowosc, out string ulica, out string kodPocztowy, out string typ, out string silosID)
        {
            nazwaPodmiotu = "";
            regon = "";
            wojewodztwo = "";
            powiat = "";
            gmina = "";
            miejscowosc = "";
            ulica = "";
            kodPocztowy = "";
            typ = "";
            silosID = "";

            XmlNamespaceManager ns = new XmlNamespaceManager(xDoc.NameTable);
            ns.AddNamespace("s", "http://www.w3.org/2003/05/soap-envelope");
            ns.AddNamespace("a", "http://www.w3.org/2005/08/addressing");
            ns.AddNamespace("ns", "http://CIS/BIR/PUBL/2014/07");

            // The search result arrives as XML escaped inside the text of a SOAP element, so it
            // must be decoded before it can be parsed.
            var respDecode = xDoc.SelectSingleNode("//s:Body/ns:DaneSzukajResponse/ns:DaneSzukajResult", ns).InnerText;
            respDecode = HttpUtility.HtmlDecode(respDecode);

            if (!string.IsNullOrEmpty(respDecode))
            {
                // HtmlDecode turns the escaped payload back into XML but also turns &amp; inside
                // values into a bare &, which LoadXml rejects. Every & left after decoding is
                // therefore re-escaped. Dropping this breaks parsing of names such as "A & B".
                respDecode = respDecode.Replace("&", "&amp;");
                // The XPath reads below take the first dane element, so when the payload lists
                // several entities, only the first is used.
                xDoc = new XmlDocument();
                xDoc.LoadXml(respDecode);

                nazwaPodmiotu = xDoc.SelectSingleNode("//dane/Nazwa").InnerText;
                // Long legal-form names are shortened. For example, "X SPÓŁKA Z OGRANICZONĄ
                // ODPOWIEDZIALNOŚCIĄ" becomes "X SP. Z O.O.".
                nazwaPodmiotu = nazwaPodmiotu.Replace("SPÓŁKA AKCYJNA", "S.A.");
                nazwaPodmiotu = nazwaPodmiotu.Replace("SPÓŁKA Z OGRANICZONĄ ODPOWIEDZIALNOŚCIĄ", "SP. Z O.O.");
                nazwaPodmiotu = nazwaPodmiotu.Replace("SPÓŁKA JAWNA", "SP. J.");
                nazwaPodmiotu = nazwaPodmiotu.Replace("SPÓŁKA KOMANDYTOWA", "SP. K.");

                regon = xDoc.SelectSingleNode("//dane/Regon").InnerText;
                // A 14-digit REGON ending in five zeros is cut to its first 9 digits. For example,
                // 12345678900000 becomes 123456789. Any other REGON is kept unchanged.
                if (regon.Length == 14 && regon.EndsWith("00000"))
                {
                    regon = regon.Substring(0, 9);
                }
                wojewodztwo = xDoc.SelectSingleNode("//dane/Wojewodztwo").InnerText;
                powiat = xDoc.SelectSingleNode("//dane/Powiat").InnerText;
                gmina = xDoc.SelectSingleNode("//dane/Gmina").InnerText;
                miejscowosc = xDoc.SelectSingleNode("//dane/Miejscowosc").InnerText;
                ulica = xDoc.SelectSingleNode("//dane/Ulica").InnerText;
                kodPocztowy = xDoc.SelectSingleNode("//dane/KodPocztowy").InnerText;
                typ = xDoc.SelectSingleNode("//dane/Typ").InnerText;
                silosID = xDoc.SelectSingleNode("//dane/SilosID").InnerText;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Handles a report response. For types F and LF this handler runs twice on the same
        /// DanePodmiotu: first for the report chosen by GetRaportPublDaneNazwa, then for the person
        /// report. The Checked flag tells the two passes apart.
        /// </summary>
        private void WebC_GUSDaneRaportDownloadStringCompleted(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                // This is the instance built in the search handler, or the one passed along by
                // this handler's own first pass.
                DanePodmiotu danePodmiotu = (DanePodmiotu)e.UserState;
                XmlDocument xDoc = new XmlDocument();
                xDoc.LoadXml(e.Result);
                string imie, nazwisko, numerNieruchomosci, numerLokalu;
                imie = "";
                nazwisko = "";
                numerNieruchomosci = "";
                numerLokalu = "";
                if (DecodeGUSDaneRaportResponse(xDoc, out imie, out nazwisko, out numerNieruchomosci, out numerLokalu))
                {
                    // Fields are only filled while still empty. On the first pass they are all
                    // unset, so the first report fills whatever it has, and the person report on
                    // the second pass only fills the gaps.
                    if (string.IsNullOrEmpty(danePodmiotu.Imie))
                    {
                        danePodmiotu.Imie = imie;
                    }
                    if (string.IsNullOrEmpty(danePodmiotu.Nazwisko))
                    {
                        danePodmiotu.Nazwisko = nazwisko;
                    }
                    if (string.IsNullOrEmpty(danePodmiotu.NumerNieruchomosci))
                    {
                        danePodmiotu.NumerNieruchomosci = numerNieruchomosci;
                    }
                    if (string.IsNullOrEmpty(danePodmiotu.NumerLokalu))
                    {
                        danePodmiotu.NumerLokalu = numerLokalu;
                    }
                    // Checked is set before the second request is started, so the second pass
                    // falls through to the event instead of requesting the person report again.
                    if (!danePodmiotu.Checked)
                    {
                        if (danePodmiotu.TypPodmiotu=="F" || danePodmiotu.TypPodmiotu == "LF")
                        {
                            danePodmiotu.Checked = true;
                            WebClient webC = new WebClient();
                            webC.DownloadStringCompleted += WebC_GUSDaneRaportDownloadStringCompleted;
                            webC.Encoding = Encoding.UTF8;
                            webC.Headers.Add("APIKEY", "YOUR_API_KEY");
                            webC.DownloadStringAsync(new Uri(GusUrl + "gus2.php?regon=" + danePodmiotu.REGON + "&raport=PublDaneRaportFizycznaOsoba"), danePodmiotu);
                            return;
                        }
                    }
                    // For types other than F and LF, one report is enough and the chain ends here.
                    danePodmiotu.Checked = true;
                    OnPobierzDanePodmiotuResult(danePodmiotu);
                }
                else
                {
                    // Includes the whole outer envelope in the message, so the error event shows
                    // what the service returned.
                    throw new Exception("Serwis zwrócił niepoprawną odpowiedź (2/2).\r\nDane:\r\n" + xDoc.OuterXml);
                }
            }
            catch (Exception ex)
            {
                OnPobierzDanePodmiotuResult(null, ex);
            }
        }

        /// <summary>
        /// Decodes a full report the same way as the search result: escaped text in the SOAP body
        /// is decoded, its ampersands are re-escaped, and the text is reparsed. Absent fields stay
        /// empty. It returns false only when the report text is empty, and the result node itself
        /// must exist.
        /// </summary>
        public static bool DecodeGUSDaneRaportResponse(XmlDocument xmlDoc, out string imie, out string nazwisko, out string numerNieruchomosci, out string numerLokalu)
        {
            imie = "";
            nazwisko = "";
            numerLokalu = "";
            numerNieruchomosci = "";

            XmlNamespaceManager ns = new XmlNamespaceManager(xmlDoc.NameTable);
            ns.AddNamespace("s", "http://www.w3.org/2003/05/soap-envelope");
            ns.AddNamespace("a", "http://www.w3.org/2005/08/addressing");
            ns.AddNamespace("ns", "http://CIS/BIR/PUBL/2014/07");

            string rawData = xmlDoc.SelectSingleNode("//s:Body/ns:DanePobierzPelnyRaportResponse/ns:DanePobierzPelnyRaportResult", ns).InnerText;
            rawData = HttpUtility.HtmlDecode(rawData);
            if (!string.IsNullOrEmpty(rawData))
            {
                rawData = rawData.Replace("&", "&amp;");
                xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(rawData);
                if (xmlDoc.SelectSingleNode("//dane/fiz_imie1") != null)
                {
                    imie = xmlDoc.SelectSingleNode("//dane/fiz_imie1").InnerText.ToLower();
                    // Names come back in capitals and are turned into title case on the first
                    // letter only. For example, "JAN" becomes "Jan", and "ANNA-MARIA" becomes
                    // "Anna-maria". This needs non-empty text, because an empty element makes
                    // imie[0] throw.
                    imie = imie[0].ToString().ToUpper() + imie.Substring(1);
                }
                if (xmlDoc.SelectSingleNode("//dane/fiz_nazwisko") != null)
                {
                    nazwisko = xmlDoc.SelectSingleNode("//dane/fiz_nazwisko").InnerText.ToLower();
                    nazwisko = nazwisko[0].ToString().ToUpper() + nazwisko.Substring(1);
                }
                if (xmlDoc.SelectSingleNode("//dane/fiz_adSiedzNumerNieruchomosci") != null)
                {
                    numerNieruchomosci = xmlDoc.SelectSingleNode("//dane/fiz_adSiedzNumerNieruchomosci").InnerText;
                }
                // praw_ fields are read after fiz_ ones, so when a report holds both, the praw_
                // value wins. The same holds for the premises number below.
                if (xmlDoc.SelectSingleNode("//dane/praw_adSiedzNumerNieruchomosci") != null)
                {
                    numerNieruchomosci = xmlDoc.SelectSingleNode("//dane/praw_adSiedzNumerNieruchomosci").InnerText;
                }
                if (xmlDoc.SelectSingleNode("//dane/fiz_adSiedzNumerLokalu") != null)
                {
                    numerLokalu = xmlDoc.SelectSingleNode("//dane/fiz_adSiedzNumerLokalu").InnerText;
                }
                if (xmlDoc.SelectSingleNode("//dane/praw_adSiedzNumerLokalu") != null)
                {
                    numerLokalu = xmlDoc.SelectSingleNode("//dane/praw_adSiedzNumerLokalu").InnerText;
                }
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Carried through the download chain as user state. The search fills the address and name,
        /// and the reports add the person's name and the building and premises numbers. Checked
        /// records that the final report pass has run.
        /// </summary>
        public class DanePodmiotu
        {
            public bool Checked
            {
                get; set;
            }
            public string TypPodmiotu
            {
                get; set;
            }
            public string Imie
            {
                get; set;
            }
            public string Nazwisko
            {
                get; set;
            }
            public string NazwaPodmiotu
            {
                get; set;
            }
            public string REGON
            {
                get; set;
            }
            public string Wojewodztwo
            {
                get; set;
            }
            public string Powiat
            {
                get; set;
            }
            public string Gmina
            {
                get; set;
            }
            public string Miejscowosc
            {
                get; set;
            }
            public string KodPocztowy
            {
                get; set;
            }
            public string Ulica
            {
                get; set;
            }
            public string NumerNieruchomosci
            {
                get; set;
            }
            public string NumerLokalu
            {
                get; set;
            }

        }


        //=====================================================================
        // Pobranie statusu podmiotu
        //=====================================================================

        public event MFServiceResultEH StatusPodatnikaVATResult;

        protected void OnStatusPodatnikaVATResult(StatusPodmiotu statusPodmiotu, Exception ex = null)
        {
            StatusPodatnikaVATResult?.Invoke(this, statusPodmiotu, ex);
        }

        /// <summary>
        /// Queries the VAT white list for today's date, formatted as yyyy-MM-dd, at the
        /// VatWhiteListUrl setting or the built-in address. The outcome arrives through
        /// StatusPodatnikaVATResult.
        /// </summary>
        public void StatusPodatnikaVATNewAsync(string nip)
        {
            WebClient webClient = new WebClient();
            webClient.DownloadStringCompleted += WebClient_StatusPodatnikaVATNew_Completed;
            webClient.Encoding = Encoding.UTF8;
            webClient.DownloadStringAsync(new Uri((System.Configuration.ConfigurationManager.AppSettings["VatWhiteListUrl"] ?? "https://wl-api.mf.gov.pl/") + "api/search/nip/" + nip + "?date=" + DateTime.Today.ToString("yyyy-MM-dd")));
        }

        /// <summary>
        /// Builds a status code and message from a white-list response. An error body with a code
        /// field gives that code and message. A found subject gives an empty code and the
        /// lowercased status, with the accounts appended one per line. Anything else gives "brak
        /// informacji". It always returns true. A body with neither code nor result throws on the
        /// result indexing.
        /// </summary>
        public static bool DecodeStatusPodatnikaVATNewResponse(JObject jO, out string kod, out string komunikat)
        {
            if (jO["code"] != null)
            {
                kod = jO["code"].Value<string>() ?? "";
                komunikat = jO["message"].Value<string>() ?? "";
            }
            else if (jO["result"]["subject"] != null && jO["result"]["subject"].Type != JTokenType.Null)
            {
                string statusVat = (jO["result"]["subject"]["statusVat"].Value<string>() ?? "").ToLower();
                kod = "";
                komunikat = "Aktualny status VAT podmiotu: " + statusVat + ".";

                JToken accountNumbers = jO["result"]["subject"]?["accountNumbers"];
                if (accountNumbers != null && accountNumbers.Type != JTokenType.Null)
                {
                    JArray accountNumbersJarray = jO["result"]["subject"]["accountNumbers"].Value<JArray>();
                    komunikat += "\r\nRachunki bankowe:\r\n" + string.Join("\r\n", (accountNumbersJarray as JToken).ToObject<string[]>());
                }
            }
            else
            {
                kod = "";
                komunikat = "Aktualny status VAT podmiotu: brak informacji.";
            }
            return true;
        }

        /// <summary>
        /// Turns the white-list response into a StatusPodmiotu. Kod is "OK" only when a subject was
        /// found. Czynny is true only when the lowercased status equals "czynny", so "Czynny" gives
        /// true and "Zwolniony" gives false. Parse errors and missing result keys end in the catch
        /// as an error event.
        /// </summary>
        private void WebClient_StatusPodatnikaVATNew_Completed(object sender, DownloadStringCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                {
                    throw e.Error;
                }
                var jO = JObject.Parse(e.Result);
                string komunikat, kod;
                bool czynny = false;
                // Starts as an empty array, so subscribers get an empty list, not null, when there
                // are no accounts.
                string[] rachunkiBankowe = new string[0];
                if (jO["result"]["subject"]!=null && jO["result"]["subject"].Type != JTokenType.Null)
                {
                    kod = "OK";
                    string statusVat = (jO["result"]["subject"]["statusVat"].Value<string>() ?? "").ToLower();
                    czynny = statusVat == "czynny";
                    komunikat = "Aktualny status VAT podmiotu: " + statusVat + ".";
                    JToken accountNumbers = jO["result"]["subject"]?["accountNumbers"];
                    if (accountNumbers != null && accountNumbers.Type != JTokenType.Null)
                    {
                        // The same account list is kept both as an array for callers and as text
                        // lines in the message.
                        rachunkiBankowe = jO["result"]["subject"]["accountNumbers"].Value<JArray>().Values<string>().ToArray();
                        JArray accountNumbersJarray = jO["result"]["subject"]["accountNumbers"].Value<JArray>();
                        komunikat += "\r\nRachunki bankowe:\r\n" + string.Join("\r\n", (accountNumbersJarray as JToken).ToObject<string[]>());
                    }
                }
                else
                {
                    kod = "";
                    komunikat = "Aktualny status VAT podmiotu: brak informacji.";
                }
                OnStatusPodatnikaVATResult(new StatusPodmiotu() { Komunikat = komunikat, Kod = kod, Czynny = czynny, RachunkiBankowe = rachunkiBankowe });
            }
            catch (Exception ex)
            {
                OnStatusPodatnikaVATResult(null, ex);
            }
        }

        /// <summary>
        /// Result of the VAT status check. When it is built by the handler, RachunkiBankowe is
        /// never null and Kod is either "OK" or empty.
        /// </summary>
        public class StatusPodmiotu
        {
            public string Kod
            {
                get; set;
            }
            public string Komunikat
            {
                get; set;
            }
            public bool Czynny
            {
                get; set;
            }
            public string[] RachunkiBankowe
            {
                get; set;
            }
        }
        /// <summary>
        /// Shared by both events. The result is typed as object, so subscribers cast it to
        /// DanePodmiotu or StatusPodmiotu, and they must check for null before the cast.
        /// </summary>
        public delegate void MFServiceResultEH(object sender, object result, Exception ex = null);
    }
}
