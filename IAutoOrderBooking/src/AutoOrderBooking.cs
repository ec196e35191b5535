/*
 * Matches bank transactions against shop orders and books the payments it recognizes.
 * ProcessTransactionsWithOrderNumber and ProcessTransactionsWithoutOrderNumberOrGrouped walk the
 * candidate orders. For each one they drop non-unique candidates through IsUniquenessPassed or
 * IsUniquenessPassed2, then test it with the paired IsMatching… method, which checks the amount
 * first and then the identifiers enabled in BookingRules. The first order that both matches and
 * books successfully stops the loop. BookRecognizedPayment then runs a chain of virtual hooks; the
 * base UpdateReceivedPaymentData returns false, so nothing is booked unless a derived class
 * overrides it. The e-mail template, the given-name list and the company-word lists are static,
 * loaded once and shared by all instances.
 */
using dorvaRel.Configuration;
using IAccount;
using IAutoOrderBooking.Interface;
using ITransaction;
using ITransaction.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace IAutoOrderBooking
{
    /// <summary>
    /// Implementuje funkcjonalność automatycznego księgowania płatności.
    /// </summary>
    public class AutoOrderBooking : IAutoOrderBooking.Interface.IAutoOrderBooking
    {
        /// <summary>
        /// Replaced by the static constructor with the text of payment_confirmation.html.
        /// SendBookingEmailToCustomer uses the loaded text as the HTML body, and takes the e-mail
        /// subject from its &lt;title&gt; element when one is present.
        /// </summary>
        private static string _paymentConfirmationHTMLTemplate = "emSzmal 3: Zaksięgowano Twoją wpłatę";

        /// <summary>
        /// Lower-cased given names, filled once by the static constructor. FixCustomerLastname and
        /// both matching methods use this list to avoid taking a first name for a surname. Lookups
        /// are linear Contains calls on the array, and the repeated entries in the source text do
        /// not change any result.
        /// </summary>
        private static string[] IMIONA = null;

        /// <summary>
        /// "$V" is replaced with the Regex.Escape'd value before matching, and the pattern runs
        /// with RegexOptions.Multiline. Before the value there must be a line start or at least one
        /// space, non-word or punctuation character. After it there must be spaces or punctuation,
        /// or the line end with an optional \r. For example, "kowalski" matches in "od kowalski,
        /// zam" but not in "kowalskiego", because the letter "e" that follows is not allowed.
        /// </summary>
        private const string REGEX_PATTERN_CUSTOMER_IDENTITY = @"(^|[ \W\p{P}]+)$V([ \p{P}]+|\r?$)";

        /// <summary>
        /// Same substitution as the identity pattern, but the left boundary accepts any non-digit
        /// (plus space, "#" or punctuation), so letters may directly precede the number. For "123",
        /// both "zam. 123." and "nr#123" match. "nr 1234" fails because a digit follows, and "5123"
        /// fails because a digit precedes.
        /// </summary>
        private const string REGEX_PATTERN_ORDER_NO_INVOICE_NO = @"(^|[ #\D\p{P}]+)$V([ \p{P}]+|\r?$)";

        /// <summary>
        /// Lower-case legal-form tokens that are ignored when names are compared.
        /// FixCustomerLastname removes them, together with a lone "z", and the word-subset tests in
        /// both matching methods skip them. As a result, "kowalski sp.j." and "kowalski" compare
        /// the same. Entries must stay lower case because the words they are compared with are
        /// lower-cased first.
        /// </summary>
        protected static readonly string[] COMMON_COMPANY_FORMS = new string[] { "p.p.h.u", "pphu", "p.h.u.", "phu", "f.h.u.", "fhu", "zoo", "o.o.", "oo", "sp.", "sp", "s.a.", "sa", "s.c.", "sc", "sp.j.", "j.", "sp.k.", "sp.k", "sp.z", "sp.z.", "akcyjna", "cywilna", "jawna", "komandytowa", "ograniczoną", "odpowiedzialnością", "spadku", "organizacji", "partnerzy", "wspólnicy" };
        /// <summary>
        /// Phrase-to-abbreviation map applied by CommonCompanyFormsMakeShort. StringBuilder.Replace
        /// is ordinal and case-sensitive, so a phrase is replaced only in already lower-cased text.
        /// For example, "nowak spółka jawna" becomes "nowak sp. j.", and its tokens "sp." and "j."
        /// are then dropped as legal forms.
        /// </summary>
        protected static Dictionary<string, string> COMMON_COMPANY_FORMS_SHORTCUTS = new Dictionary<string, string> {{"spółka z ograniczoną odpowiedzialnością", "sp. z o.o."}, { "spółka akcyjna", "sp. s.a." }, { "spółka cywilna", "sp. s.c." }, { "spółka jawna", "sp. j." }, { "spółka komandytowa", "sp. k." } };
        /// <summary>
        /// Generic business words that FixCustomerLastname strips before it looks for a surname.
        /// For example, "zakład usługowy jan nowak" is reduced to "jan nowak", from which "nowak"
        /// is then chosen.
        /// </summary>
        protected static readonly string[] COMMON_COMPANY_NAMES = new string[] { "spółka", "firma", "zakład", "handlowo-usługowy", "przedsiębiorstwo", "handlowo-usługowe", "handlowo-usługowa", "handlowo", "usługowy", "usługowe", "usługowa", "salon", "gabinet", "klinika", "biuro", "centrum", "pośrednictwo", "wydawnictwo", "kancelaria", "księgowa", "buchalter", "transport" };
        /// <summary>
        /// Further descriptive trade words, removed by FixCustomerLastname in a separate pass after
        /// COMMON_COMPANY_NAMES; the pass works the same way.
        /// </summary>
        protected static readonly string[] COMMON_COMPANY_NAMES_EXT = new string[] { "kosmetyczny", "instalacyjny", "rachunkowe", "rachunkowa", "podatkowe", "podatkowy", "prawna", "podatkowo-prawne", "rachunkowość", "informatyczne", "finansowe", "meble" };

        /// <summary>
        /// Konstruktor statyczny (iniciujący dane statyczne).
        /// </summary>
        static AutoOrderBooking()
        {
            // Runs once, before the class is first used. The template is read from the
            // config/plugins folder under the user's app-data path when that file exists, and
            // otherwise from the plugins config path. In the fallback case File.ReadAllText throws
            // if the file is absent, which makes the type initializer fail and leaves the class
            // unusable.
            string pluginsConfigPath = "";

            // załaduj template dla potwierdzenia zaksięgowania wpłaty (użytkownika?, w przeciwnym razie inicjalny):
            pluginsConfigPath = AppConfiguration.Instance.GetPluginsConfigPath;
            string templatePath = Path.Combine(Path.Combine(AppConfiguration.Instance.GetUserAppDataPath(), "config", "plugins"), "payment_confirmation.html");
            
            if (File.Exists(templatePath))
            {
                _paymentConfirmationHTMLTemplate = File.ReadAllText(templatePath);
            }
            else
            {
                templatePath = Path.Combine(pluginsConfigPath, "payment_confirmation.html");
                _paymentConfirmationHTMLTemplate = File.ReadAllText(templatePath);
            }
            // The whole text is lower-cased before it is split on commas, so lookups with
            // lower-cased words find the names. RemoveEmptyEntries discards any empty pieces
            // between commas.
            IMIONA = ("ANNA,JAN,MARIA,ANDRZEJ,KATARZYNA,PIOTR,MAŁGORZATA,KRZYSZTOF,AGNIESZKA,STANISŁAW,KRYSTYNA,TOMASZ,BARBARA,PAWEŁ,EWA,JÓZEF,ELŻBIETA,MARCIN,ZOFIA,MAREK,JANINA,MICHAŁ,TERESA,GRZEGORZ,JOANNA,JERZY,MAGDALENA,TADEUSZ,MONIKA,ADAM,JADWIGA,ŁUKASZ,DANUTA,ZBIGNIEW,IRENA,RYSZARD,HALINA,DARIUSZ,HELENA,HENRYK,BEATA,MARIUSZ,ALEKSANDRA,KAZIMIERZ,MARTA,WOJCIECH,DOROTA,ROBERT,MARIANNA,MATEUSZ,GRAŻYNA,MARIAN,JOLANTA,RAFAŁ,STANISŁAWA,JACEK,IWONA,JANUSZ,KAROLINA,MIROSŁAW,BOŻENA,MACIEJ,URSZULA,SŁAWOMIR,JUSTYNA,JAROSŁAW,RENATA,KAMIL,ALICJA,WIESŁAW,PAULINA,ROMAN,SYLWIA,WŁADYSŁAW,NATALIA,JAKUB,WANDA,ARTUR,AGATA,ZDZISŁAW,ANETA,EDWARD,IZABELA,MIECZYSŁAW,EWELINA,DAMIAN,MARZENA,DAWID,WIESŁAWA,PRZEMYSŁAW,GENOWEFA,SEBASTIAN,PATRYCJA,CZESŁAW,KAZIMIERA,LESZEK,EDYTA,DANIEL,STEFANIA,WALDEMAR,KONRAD,ZENON,ADA,ADAM,ADELA,ADELAJDA,ADRIAN,ADRIANA,ADRIANNA,AGATA,AGNIESZKA,ALAN,ALBERT,ALEKS,ALEKSANDER,ALEKSANDRA,ALEKSY,ALEX,ALEXANDER,ALEXANDRA,ALICJA,ALINA,AMADEUSZ,AMANDA,AMELIA,ANASTAZJA,ANATOL,ANDRZEJ,ANDŻELIKA,ANETA,ANGELIKA,ANIELA,ANIKA,ANITA,ANNA,ANTONI,ANTONIA,ANTONINA,APOLONIA,ARIANNA,ARKADIUSZ,ARON,ARTUR,AUGUST,AURELIA,BARBARA,BARTŁOMIEJ,BARTOSZ,BEATA,BENEDYKT,BENIAMIN,BENJAMIN,BERNARD,BIANKA,BLANKA,BŁAŻEJ,BOGDAN,BOGNA,BOGUSŁAW,BOLESŁAW,BORYS,BRAJAN,BRAYAN,BRONISŁAW,BRUNO,BRUNON,BRYAN,BRYGIDA,CARMEN,CECYLIA,CELINA,CEZARY,CYPRIAN,CYRYL,DAGMARA,DALIA,DAMIAN,DANIEL,DANIELA,DANUTA,DARIA,DARIUSZ,DAVID,DAWID,DENIS,DIANA,DIEGO,DOBRAWA,DOBROCHNA,DOMINIK,DOMINIKA,DONATAN,DORIAN,DOROTA,EDWARD,EDYTA,ELENA,ELIZA,ELŻBIETA,EMANUEL,EMIL,EMILIA,EMILIAN,EMILY,EMMA,ERNEST,ERYK,ESTERA,EWA,EWELINA,FABIAN,FAUSTYNA,FELICJA,FELIKS,FILIP,FLORIAN,FRANCISZEK,FRANCISZKA,FRYDERYK,GABRIEL,GABRIELA,GAJA,GLORIA,GNIEWKO,GNIEWOMIR,GRACJAN,GRETA,GRZEGORZ,GUSTAW,HALINA,HANA,HANNA,HELENA,HENRYK,HONORATA,HUBERT,HUGO,IDA,IDALIA,IGA,IGNACY,IGOR,ILONA,INES,INEZ,INGA,INKA,IRENA,IRENEUSZ,IVO,IWO,IWONA,IZABELA,IZABELLA,JACEK,JADWIGA,JAGNA,JAGODA,JAKUB,JAN,JANA,JANINA,JANUSZ,JAREMA,JAROSŁAW,JAŚMINA,JEREMI,JEREMIASZ,JERZY,JESSICA,JĘDRZEJ,JOACHIM,JOANNA,JOEL,JOLANTA,JONASZ,JONATAN,JOWITA,JÓZEF,JUDYTA,JULIA,JULIAN,JULIANNA,JULITA,JULIUSZ,JUSTYNA,KACPER,KAI,KAJA,KAJETAN,KALINA,KAMIL,KAMILA,KARIM,KARINA,KAROL,KAROLINA,KASJAN,KASPIAN,KATARZYNA,KATIA,KAZIMIERZ,KEVIN,KEWIN,KINGA,KLARA,KLAUDIA,KLAUDIUSZ,KLEMENS,KLEMENTYNA,KONRAD,KONSTANCJA,KONSTANTY,KORDIAN,KORNEL,KORNELIA,KORNELIUSZ,KOSMA,KRYSPIN,KRYSTIAN,KRYSTYNA,KRZYSZTOF,KSAWERY,KSAWIER,KSENIA,KUBA,LARA,LARYSA,LAURA,LEA,LENA,LEO,LEON,LEONARD,LEONARDO,LEOPOLD,LESZEK,LIDIA,LILA,LILIA,LILIANA,LILIANNA,LILLA,LIVIA,LIWIA,LUCJAN,LUCYNA,LUDWIK,LUDWIKA,LUIZA,ŁUCJA,ŁUKASZ,MACIEJ,MAGDA,MAGDALENA,MAJA,MAJKA,MAKS,MAKSYM,MAKSYMILIAN,MALINA,MALWINA,MAŁGORZATA,MARCEL,MARCELA,MARCELI,MARCELINA,MARCIN,MARCJANNA,MAREK,MARIA,MARIANNA,MARIKA,MARIUSZ,MARLENA,MARTA,MARTIN,MARTYNA,MARZENA,MATEUSZ,MATYLDA,MAURYCY,MAX,MAXIMILIAN,MAXYMILIAN,MAYA,MELANIA,MELISA,MIA,MICHAEL,MICHALINA,MICHAŁ,MICHELLE,MIECZYSŁAW,MIESZKO,MIKOŁAJ,MILA,MILAN,MILENA,MIŁOSZ,MIRA,MIRIAM,MIRON,MIROSŁAW,MONIKA,NADIA,NAOMI,NATALIA,NATAN,NATANIEL,NATASZA,NATHAN,NATHANIEL,NEL,NELA,NICOL,NICOLA,NICOLAS,NICOLE,NIKODEM,NIKOLA,NIKOLAS,NINA,NOEMI,NORBERT,OKSANA,OKTAWIA,OKTAWIAN,OLA,OLAF,OLEG,OLGA,OLGIERD,OLIMPIA,OLIVER,OLIVIA,OLIVIER,OLIWER,OLIWIA,OLIWIER,ORIANA,OSCAR,OSKAR,OTYLIA,PASCAL,PATRYCJA,PATRYK,PAULA,PAULINA,PAWEŁ,PHILIP,PIOTR,POLA,PRZEMYSŁAW,RADOSŁAW,RAFAŁ,REMIGIUSZ,RITA,ROBERT,ROCH,ROKSANA,ROMA,ROMAN,ROXANA,ROZALIA,RÓŻA,RYAN,RYSZARD,SABINA,SAMANTA,SAMUEL,SANDRA,SANTIAGO,SARA,SEBASTIAN,SELENA,SERGIUSZ,SEWERYN,SŁAWOMIR,SOFIA,SONIA,SOPHIE,STANISŁAW,STEFAN,STEFANIA,STELLA,SYLWESTER,SYLWIA,SZCZEPAN,SZYMON,TADEUSZ,TAMARA,TATIANA,TEODOR,TEOFIL,TERESA,TOBIASZ,TOLA,TOMASZ,TYMON,TYMOTEUSZ,TYTUS,URSZULA,VANESSA,VICTOR,VICTORIA,VIKTORIA,VINCENT,VIVIANA,WANDA,WANESA,WANESSA,WERONIKA,WIKTOR,WIKTORIA,WILHELM,WILLIAM,WINCENTY,WIOLETTA,WITOLD,WŁADYSŁAW,WOJCIECH,XAVIER,ZACHARY,ZBIGNIEW,ZIEMOWIT,ZOFIA,ZOJA,ZUZANNA,ŻANETA").ToLower().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Connection data that SetConnectivityData replaces. The fields are protected, so a
        /// derived class can read them. Until the setter is called, the defaults are an empty
        /// connection string, 60000 as the command timeout, operator id 0 and an empty GUID.
        /// </summary>
        protected string _connectionString = "";
        protected int _timeoutCmd = 60000;
        protected string _operatorName = "";
        protected int? _operatorId = 0;
        protected Guid? _operatorGuid = Guid.Empty;

        #region Konstruktory

        /// <summary>
        /// Tworzy instancję typu AutoOrderBooking.
        /// </summary>
        public AutoOrderBooking()
        {
            // The only place where this list is created, since its setter is private.
            // BookRecognizedPayment appends one entry per booked payment, and nothing here clears
            // the list, so it grows for the life of the instance.
            BookedOrdersTransactions = new List<OrderTransactionMatch>();
        }

        /// <summary>
        /// Ustanawia dane używane do komunikacji z systemem zewnętrznym.
        /// </summary>
        /// <param name="connectionString">Ciąg połączenia.</param>
        /// <param name="timeoutCmd">Limit czasu połączenia (s).</param>
        /// <param name="operatorName">Nazwa użytkownika nawiązującego połączenie.</param>
        /// <param name="operatorId">Identyfikator użytkownika.</param>
        /// <param name="operatorGuid">Globalny identyfikator użytkownika.</param>
        public void SetConnectivityData(string connectionString, int timeoutCmd, string operatorName, int? operatorId = null, Guid? operatorGuid = null)
        {
            // All five values are overwritten together. If the optional arguments are omitted, the
            // operator id and GUID become null, replacing the field defaults of 0 and Guid.Empty.
            _connectionString = connectionString;
            _timeoutCmd = timeoutCmd;
            _operatorName = operatorName;
            _operatorId = operatorId;
            _operatorGuid = operatorGuid;
        }

        #endregion

        /// <summary>
        /// Wyodrębnia nazwisko klienta z jego nazwy (pomija formy prawne, typowe nazwy firm oraz imiona).
        /// </summary>
        /// <param name="o">Obiekt typu Order reprezentujący zamówienie w sklepie.</param>
        public static void FixCustomerLastname(Order o)
        {
            // A null lastname becomes empty so the later Trim calls cannot throw. The working copy
            // is lower-cased, so a surname chosen below is stored in lower case.
            o.CustomerLastname = o.CustomerLastname ?? "";
            string lastname = o.CustomerLastname.ToLower();
            // Long legal-form phrases are abbreviated first. This lets the next Except pass remove
            // their short tokens, which would otherwise survive as words such as "spółka" and
            // "jawna" split apart.
            lastname = CommonCompanyFormsMakeShort(lastname);
            // Each pass splits on spaces and rejoins what Except leaves. Except also removes
            // repeated words, so "jan jan kowalski" becomes "jan kowalski". Adding "z" lets the
            // whole of "sp. z o.o." disappear.
            lastname = string.Join(" ", lastname.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Except(COMMON_COMPANY_FORMS.Concat(new string[] { "z" })));
            lastname = string.Join(" ", lastname.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Except(COMMON_COMPANY_NAMES));
            lastname = string.Join(" ", lastname.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).Except(COMMON_COMPANY_NAMES_EXT));

            // If stripping leaves nothing, as for "Sp. z o.o.", this block is skipped. The
            // original, not lower-cased value is then kept, and only the final trimming touches
            // it.
            if (!string.IsNullOrEmpty(lastname))
            {
                string[] words = lastname.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length != 0)
                {
                    // A surname is extracted only when at least one word of three or more letters
                    // is a known given name. Otherwise the lastname is cleared. A lone "kowalski"
                    // therefore ends up empty, while "jan kowalski" keeps "kowalski".
                    if (words.Any(s => IMIONA.Contains(s.ToLower()) && s.Length >= 3))
                    {
                        string candidate = "";
                        // For four or more words led by a given name, the second or third word is
                        // used if it is not a given name. For example, "anna maria nowak kowalska"
                        // yields "nowak", because "maria" is itself a given name.
                        if (words.Length > 3 && words[0].Length >= 3 && IMIONA.Contains(words[0]))
                        {
                            if (words[1].Length >= 3 && !IMIONA.Contains(words[1]))
                            {
                                candidate = words[1];
                            }
                            else if (words[2].Length >= 3 && !IMIONA.Contains(words[2]))
                            {
                                candidate = words[2];
                            }
                        }
                        if (string.IsNullOrEmpty(candidate))
                        {
                            // Fallback on the last word. For "jan kowalski", the last word
                            // "kowalski" is taken. For "kowalski jan", the last word is a given
                            // name, so the text before it is used, cut at its first space:
                            // "kowalski".
                            int index = lastname.LastIndexOf(" ");
                            if (index != -1)
                            {
                                candidate = lastname.Substring(index + 1).Trim();
                                if (IMIONA.Contains(candidate.ToLower()))
                                {
                                    candidate = lastname.Substring(0, index).Trim();
                                    index = candidate.IndexOf(" ");
                                    if (index != -1)
                                    {
                                        candidate = candidate.Remove(index);
                                    }
                                }
                            }
                        }
                        // The chosen word is accepted only if it has at least three characters and
                        // is not a given name. Anything else clears the lastname rather than
                        // keeping a weak candidate.
                        if (candidate.Length >= 3 && !IMIONA.Contains(candidate.ToLower()))
                        {
                            o.CustomerLastname = candidate;
                        }
                        else
                        {
                            o.CustomerLastname = "";
                        }
                    }
                    else
                    {
                        o.CustomerLastname = "";
                    }
                }
                else
                {
                    o.CustomerLastname = "";
                }
            }
            // Commas are trimmed first, then double quotes, then single quotes, and each only at
            // the ends. An outer comma is therefore removed before the quotes it encloses.
            o.CustomerLastname = o.CustomerLastname.Trim(',').Trim('"').Trim('\'');
        }

        /// <summary>
        /// Poprawia opis transakcji (wydziela dane adresowe do osobnych linii).
        /// </summary>
        /// <param name="transactionDescription">Opis transakcji.</param>
        /// <returns>Poprawiony opis transakcji.</returns>
        public static string GetTransactionDescriptionFixed(string transactionDescription)
        {
            // Breaks are inserted only when the text has no "@". An e-mail address such as one
            // ending in ".pl." is therefore left whole for the e-mail regex. For example, "jan
            // kowalski ul.polna 1" becomes "jan kowalski \r\nul. polna 1". The address then starts
            // a new line, so the Multiline ^ and $ anchors in the identity patterns bound the
            // name.
            if (!transactionDescription.Contains("@"))
            {
                transactionDescription = transactionDescription.Replace("ul.", "\r\nul. ");
                transactionDescription = transactionDescription.Replace("al.", "\r\nal. ");
                transactionDescription = transactionDescription.Replace("pl.", "\r\npl. ");
            }
            // A space is added before this phrase so that a value directly before it still has a
            // boundary character that the identity pattern can match.
            if (transactionDescription.Contains("wpłata w up"))
            {
                transactionDescription = transactionDescription.Replace("wpłata w up", " wpłata w up");
            }
            return transactionDescription;
        }

        #region Właściwości
        /// <summary>
        /// Pobiera nazwę systemu/programu, w którym wykonywane są płatności.
        /// </summary>
        public virtual string BookingSystem
        {
            // Appears in the error text logged by BookRecognizedPayment. The property is virtual
            // so a derived class can supply its own system name.
            get { return "Unknown"; }
        }

        /// <summary>
        /// Pobiera lub ustawia reguły księgowania płatności dla konta sprzedażowego.
        /// </summary>
        public IBookingRules BookingRules { get; set; }

        /// <summary>
        /// Pobiera pobiera lub ustawia konto sprzedażowe (w sklepie) używane do księgowania płatności.
        /// </summary>
        public IAccount.IAccount Account { get; set; }

        /// <summary>
        /// Pobiera lub ustawia delegatę do obsługi logów.
        /// </summary>
        public ILogger Logger { get; set; }

        /// <summary>
        /// Pobiera lub ustawia delegat obsługujący metodę wysyłania wiadomości email.
        /// </summary>
        public SendMailDelegate SendMailMethod { get; set; }

        #endregion

        #region Metody

        /// <summary>
        /// Metoda startu procesu księgowania wpłat (potrzebna do określenia ilości wpłat księgowanych w jej obrębie).
        /// </summary>
        public void Start()
        {
            // Takes a snapshot of the running booked total. The number booked since this call is
            // TransactionBookedCounter minus this value, because BookRecognizedPayment only ever
            // increments the total.
            TransactionLastBookedCounter = TransactionBookedCounter;
        }
        #endregion

        #region Właściwości
        /// <summary>
        /// Pobiera ilość przetworzonych transakcji.
        /// </summary>
        public int TransactionProcessedCounter { get; set; }

        /// <summary>
        /// Pobiera ilość poprawnie zaksięgowanych transakcji.
        /// </summary>
        public int TransactionBookedCounter { get; set; }

        /// <summary>
        /// Pobiera ilość niezaksięgowanych (pominiętych) transakcji.
        /// </summary>
        public int TransactionNonBookedCounter { get; set; }

        /// <summary>
        /// Pobiera ilość transakcji zaksięgowanych w ostatnim wykonaniu.
        /// </summary>
        public int TransactionLastBookedCounter { get; set; }

        /// <summary>
        /// Pobiera listę zaksięgowanych wpłat.
        /// </summary>
        public List<OrderTransactionMatch> BookedOrdersTransactions { get; private set; }
        #endregion

        #region Metody
        /// <summary>
        /// Określa, czy warunki unikatowości zostały spełnione.
        /// </summary>
        /// <param name="o">Obiekt typu Order reprezentujący zamówienie w sklep.</param>
        /// <param name="orders">Lista obiektów typu Order reprezentujących zamówienia w sklepie.</param>
        /// <param name="bookingRules">Obiekt typu IBookingRules reprezentujący reguły księgowania.</param>
        /// <param name="LogMsg">Obiekt typu LogMsgDelegate reprezentujący delegatę zapisu logów.</param>
        public static bool IsUniquenessPassed(Order o, List<Order> orders, IBookingRules bookingRules, LogMsgDelegate LogMsg)
        {
            // Only active when name matching is enabled and the order has a customer. Because o is
            // itself in orders, the count is normally at least 1. Two orders from "kowalski" for
            // 100.00 give a count of 2, so both are skipped unless an order number is mandatory.
            if (bookingRules.BookByCustomerNameOrNick && !string.IsNullOrEmpty(o.Customer))
            {
                if (orders.Where(w => w.Customer == o.Customer && w.OrderValue == o.OrderValue).Count() != 1 && !bookingRules.BookOnlyIfOrderNumberIsProvided)
                {
                    if (LogMsg != null) LogMsg("Transakcja #: " + o.Id + " - POMINĘTO (brak unikatowości - klient nazwa: '" + o.Customer + "').");
                    return false;
                }
            }
            // Same check keyed on lastname and amount. When BookOnlyIfOrderNumberIsProvided is
            // set, duplicates are tolerated, because the mandatory number decides the match
            // instead.
            if (bookingRules.BookByCustomerLastname && !string.IsNullOrEmpty(o.CustomerLastname))
            {
                if (orders.Where(w => w.CustomerLastname == o.CustomerLastname && w.OrderValue == o.OrderValue).Count() != 1 && !bookingRules.BookOnlyIfOrderNumberIsProvided)
                {
                    if (LogMsg != null) LogMsg("Transakcja #: " + o.Id + " - POMINĘTO (brak unikatowości - klient nazwisko: '" + o.CustomerLastname + "').");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Określa, czy transakcja została rozpoznana (po numerze zamówienia/faktury jako dane obowiązkowe do rozpoznania) i czy została zaksięgowana.
        /// </summary>
        /// <param name="transaction">Obiekt typu ITransaction, reprezentujący transakcję.</param>
        /// <param name="orders">Lista obiektów typu Order reprezentujących zamówienia w sklepie.</param>
        /// <param name="mdc">Instancja klasy MatchDataCollector przechowującej informacje o zidentyfikowanych danych zamówienia.</param>
        /// <param name="LogMsg">Obiekt typu LogMsgDelegate reprezentujący delegatę zapisu logów.</param>
        public bool ProcessTransactionsWithOrderNumber(ITransaction.ITransaction transaction, List<Order> orders, MatchDataCollector mdc, LogMsgDelegate LogMsg)
        {
            // LogMsg is invoked here without a null check, so callers must pass a delegate. Every
            // OrderValue must have a value, or the log line in the loop throws.
            bool result = false;

            LogMsg("<Przetwarzanie transakcji z numerem>");
            LogMsg(string.Format("Operacja: #: {0}, kwota: {1}", transaction.TransactionId, transaction.TransactionAmount));
            LogMsg("Opis operacji: " + transaction.GetSingleLineDescription());

            // result keeps the value from the last order tried. A match whose booking fails does
            // not stop the loop, so a later order may still be matched and booked.
            foreach (Order o in orders)
            {
                LogMsg(string.Format("Transakcja #: {0}, kwota: {1}", o.Id, o.OrderValue.Value));

                if (IsUniquenessPassed(o, orders, BookingRules, LogMsg))
                {
                    // The same collector instance is passed for every order tried. Its messages
                    // and SummaryLogMsg therefore reflect whichever orders were evaluated, with
                    // the summary coming from the most recent order that passed the amount test.
                    result = IsMatchingTransactionWithOrderNumber(transaction, o, BookingRules, mdc);
                    LogMsg(mdc.LoggedMsg);
                    if (result)
                    {
                        LogMsg("Transakcja #: " + o.Id + " - KSIĘGOWANIE " + mdc.LogId.ToString());
                        result = BookRecognizedPayment(transaction, o, mdc);
                        if (result)
                        {
                            LogMsg("Transakcja #: " + o.Id + " - ZAKSIĘGOWANO " + mdc.LogId.ToString());
                            // Breaking here ensures that one transaction books at most one order.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Określa, czy warunki unikatowości zostały spełnione (brak wymaganego numeru zamówienia/faktury).
        /// </summary>
        /// <param name="o">Obiekt typu Order reprezentujący zamówienie w sklep.</param>
        /// <param name="orders">Lista obiektów typu Order reprezentujących zamówienia w sklepie.</param>
        /// <param name="bookingRules">Obiekt typu IBookingRules reprezentujący reguły księgowania.</param>
        /// <param name="LogMsg">Obiekt typu LogMsgDelegate reprezentujący delegatę zapisu logów.</param>
        public static bool IsUniquenessPassed2(Order o, List<Order> orders, IBookingRules bookingRules, LogMsgDelegate LogMsg)
        {
            // Same rule as IsUniquenessPassed, but gated by the second set of flags,
            // BookByCustomerNameOrNick2 and BookByCustomerLastname2, which the no-number matching
            // path uses. It still honours BookOnlyIfOrderNumberIsProvided.
            if (bookingRules.BookByCustomerNameOrNick2 && !string.IsNullOrEmpty(o.Customer))
            {
                if (orders.Where(w => w.Customer == o.Customer && w.OrderValue == o.OrderValue).Count() != 1 && !bookingRules.BookOnlyIfOrderNumberIsProvided)
                {
                    if (LogMsg != null) LogMsg("Transakcja #: " + o.Id + " - POMINĘTO (brak unikatowości - klient nazwa: '" + o.Customer + "').");
                    return false;
                }
            }
            if (bookingRules.BookByCustomerLastname2 && !string.IsNullOrEmpty(o.CustomerLastname))
            {
                if (orders.Where(w => w.CustomerLastname == o.CustomerLastname && w.OrderValue == o.OrderValue).Count() != 1 && !bookingRules.BookOnlyIfOrderNumberIsProvided)
                {
                    if (LogMsg != null) LogMsg("Transakcja #: " + o.Id + " - POMINĘTO (brak unikatowości - klient nazwisko: '" + o.CustomerLastname + "').");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Określa, czy transakcja została rozpoznana (bez numeru zamówienia/faktury lub grupa faktur FXXXX - SXXXX) i czy została zaksięgowana.
        /// </summary>
        /// <param name="transaction">Obiekt typu ITransaction reprezentujący przetwarzaną transakcję przelewu.</param>
        /// <param name="orders">Lista obiektów typu Order z zamówieniami przypadającymi na okres przetwarzania transakcji.</param>
        /// <param name="LogMsg">Obiekt typu LogMsgDelegate reprezentujący delegatę zapisu logów.</param>
        public bool ProcessTransactionsWithoutOrderNumberOrGrouped(ITransaction.ITransaction transaction, List<Order> orders, LogMsgDelegate LogMsg)
        {
            // LogMsg must be non-null, because it is called directly.
            bool result = false;

            LogMsg("<Przetwarzanie transakcji bez numeru>");
            LogMsg(string.Format("Operacja: #: {0}, kwota: {1}", transaction.TransactionId, transaction.TransactionAmount));
            LogMsg("Opis operacji: " + transaction.GetSingleLineDescription());

            foreach (Order o in orders)
            {
                LogMsg(string.Format("Transakcja #: {0}, kwota: {1}", o.Id, o.OrderValue.Value));

                if (IsUniquenessPassed2(o, orders, BookingRules, LogMsg))
                {
                    // A fresh collector is created for every order. Its SbLogMsg is passed as the
                    // logging delegate, so each order's messages and LogId stay separate, unlike
                    // the shared collector in ProcessTransactionsWithOrderNumber.
                    MatchDataCollector matchDataCollector = new MatchDataCollector();
                    LogMsg(matchDataCollector.LogId.ToString());
                    result = IsMatchingTransactionWithoutOrderNumberOrGrouped(transaction, o, BookingRules, matchDataCollector.SbLogMsg);
                    LogMsg(matchDataCollector.LoggedMsg);
                    if (result)
                    {
                        LogMsg("Transakcja #: " + o.Id + " - KSIĘGOWANIE...");
                        // The collector passed to booking is the per-order one, so the note
                        // formatting reads this order's LogId. SummaryLogMsg is never set on this
                        // path.
                        result = BookRecognizedPayment(transaction, o, matchDataCollector);
                        if (result)
                        {
                            LogMsg("Transakcja #: " + o.Id + " - ZAKSIĘGOWANO");
                            break;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Dokonuje zamiany w nazwie formy prawnej firmy jej bardziej skrócona postacią (dla poprawy dopasowania nazwy firmy nadawcy do nazwy zamówienia).
        /// </summary>
        /// <param name="companyName">Nazwa firmy od którego pochodzi wpłata przelewu.</param>
        protected static string CommonCompanyFormsMakeShort(string companyName)
        {
            // Applies every phrase in COMMON_COMPANY_FORMS_SHORTCUTS in turn. Matching is ordinal
            // and case-sensitive, which is why callers lower-case first. Text with no listed
            // phrase is returned unchanged.
            StringBuilder sb = new StringBuilder(companyName);
            foreach (KeyValuePair<string, string> kv in COMMON_COMPANY_FORMS_SHORTCUTS)
            {
                sb.Replace(kv.Key, kv.Value);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Określa, czy transakcja pasuje (po numerze zamówienia/faktury jako dane obowiązkowe do rozpoznania) do bierzącego zamówienia i musi być zaksięgowana.
        /// </summary>
        /// <param name="transaction">Obiekt typu ITransaction, reprezentujący transakcję.</param>
        /// <param name="order">Obiekt typu Order, reprezentujący zamówienie w sklepie.</param>
        /// <param name="bookingRules">Obiekt typu IBookingRules, reprezentujący reguły księgowania.</param>
        /// <param name="mdc">Instancja klasy MatchDataCollector przechowującej informacje o zidentyfikowanych danych zamówienia.</param>
        public static bool IsMatchingTransactionWithOrderNumber(ITransaction.ITransaction transaction, IOrder order, IBookingRules bookingRules, MatchDataCollector mdc)
        {
            bool Matched = false;

            // All diagnostic messages go to the collector's SbLogMsg rather than to an external
            // logger. The caller reads them back later.
            LogMsgDelegate LogMsg = new LogMsgDelegate(mdc.SbLogMsg);

            // kwota:
            decimal _orderValue = order.OrderValue.Value;
            // The absolute value is compared, so a refund of -100.00 is tested as 100.00. The
            // order must have an OrderValue, or .Value throws.
            decimal _transactionAmount = System.Math.Abs(transaction.TransactionAmount);
            LogMsg(String.Format("Transakcja nr: {0} - KWOTA: {1}", order.Id, _orderValue));

            bool passed = false;
            // && binds tighter than ||, so exact matching applies to a cash-on-delivery order when
            // the rule ignores tolerance, or to any negative transaction. Adding 0.0 on both sides
            // makes this an equality test: 100.00 passes only as 100.00.
            if ((order.PayOnDelivery ?? false) && bookingRules.IgnoreToleranceWhenPaidOnDelivery || transaction.TransactionAmount < 0)
            {
                // ignorowanie tolerancji kwoty dla zamówień ze statusem pobranie
                // ignorowanie tolerancji kwoty dla transakcji o ujemnej wartości
                passed = (_transactionAmount >= _orderValue - Convert.ToDecimal(0.0) && _transactionAmount <= _orderValue + Convert.ToDecimal(0.0));
                if (passed)
                {
                    LogMsg(String.Format("Transakcja nr: {0} - KWOTA (DOKŁADNA) OK", order.Id));
                }
            }
            else
            {
                // Tolerance window. For example, with an order of 100.00, ToleranceBelow 0.50 and
                // ToleranceAbove 1.00, amounts from 99.50 to 101.00 pass and 99.49 fails.
                passed = (_transactionAmount >= _orderValue - bookingRules.ToleranceBelow && _transactionAmount <= _orderValue + bookingRules.ToleranceAbove);
                if (passed)
                {
                    LogMsg(String.Format("Transakcja nr: {0} - KWOTA (TOLERANCJI) OK", order.Id));
                }
            }

            // Returning here skips the identifier checks, so SummaryLogMsg and mdc.Matched are
            // left as they were.
            if (!passed)
            {
                LogMsg(String.Format("Transakcja nr: {0} - KWOTA NIEPOPRAWNA", order.Id));
                return false;
            }

            // TransactionDescription is lower-cased without a null guard, so it must be non-null.
            // The other three fields are coalesced to empty strings.
            string transactionDescriptionLower = GetTransactionDescriptionFixed(transaction.TransactionDescription.ToLower());
            string transactionRefNumberLower = (transaction.TransactionRefNumber ?? "").Trim().ToLower();
            string transactionPaymentDetailsLower = (transaction.TransactionPaymentDetails ?? "").Trim().ToLower();
            string transactionPartnerNameLower = (transaction.TransactionPartnerName ?? "").Trim().ToLower();


            /* ---------- NEW IMPLEMENTATION for Customer Name, Nick and Company ---------- */
            bool passedCustomerNameNickCompany = false;
            // Up to five attempts run in order, and each runs only while nothing has matched yet.
            // They are: the exact customer name in the description; all significant words of the
            // name within the partner-name words; a punctuation-free substring test; the company,
            // tested in the same two ways; and the nick in the description.
            if (bookingRules.BookByCustomerNameOrNick)
            {
                string _orderCustomer = (order.Customer ?? "").Trim();
                string _orderCompany = (order.CustomerCompany ?? "").Trim();
                string _orderNick = (order.CustomerNick ?? "").Trim();
                // When customer, company and nick are all empty, no attempt runs and this
                // identifier stays false.
                if (!string.IsNullOrEmpty(_orderCustomer) || !string.IsNullOrEmpty(_orderCompany) || !string.IsNullOrEmpty(_orderNick))
                {

                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderCustomer))
                        {
                            _orderCustomer = _orderCustomer.ToLower();
                            LogMsg(String.Format("Transakcja nr: {0} - NAZWA KONTRAHENTA/KLIENTA: {1}", order.Id, _orderCustomer));
                            if (Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderCustomer)), RegexOptions.Multiline).Success) // musi być dokładne dopasowanie w opisie przelewu
                            {
                                passedCustomerNameNickCompany = true;
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderCustomer))
                        {
                            // This modifies _orderCustomer itself, so the substring test below
                            // sees the value without quotes, with hyphens turned into spaces and,
                            // where the partner has two or more words, with legal forms
                            // abbreviated.
                            _orderCustomer = _orderCustomer.Replace("\"", "").Replace("'", "").Replace("-", " ");
                            string partnerName = (transaction.GetPartnerName() ?? "").Trim().ToLower().Replace("\"", "").Replace("'", "").Replace("-", " ");
                            string[] partnerNameParts = partnerName.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            // The word test needs a partner name of at least two words. A
                            // single-word partner falls through to the substring test.
                            if (partnerNameParts.Length >= 2)
                            {
                                _orderCustomer = CommonCompanyFormsMakeShort(_orderCustomer);
                                // Significant words are those of two or more characters that are
                                // not legal forms, and word order does not matter. "jan
                                // kowalski-nowak" against the partner "KOWALSKI-NOWAK JAN" passes.
                                // If no word survives the filter, All returns true and the attempt
                                // passes.
                                if ((_orderCustomer.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                                                        .Where(w => w.Length >= 2 && !COMMON_COMPANY_FORMS.Contains(w.ToLower())).All(s => partnerNameParts.Contains(s))))
                                {
                                    passedCustomerNameNickCompany = true;
                                }
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderCustomer))
                        {
                            // Uses TransactionPartnerName, which must be longer than three
                            // characters. Both strings have punctuation and spaces removed. For
                            // example, customer "abc-serwis" becomes "abcserwis", which a partner
                            // named "abcserwis" contains.
                            if (transactionPartnerNameLower.Length > 3 && Regex.Replace(transactionPartnerNameLower, "[\\p{P} ]", "").Contains(Regex.Replace(_orderCustomer.ToLower(), "[\\p{P} ]", "")))
                            {
                                passedCustomerNameNickCompany = true;
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        // The company attempts need at least two characters and repeat the word
                        // test and the substring test on the company name, using the same
                        // normalisation as the customer name.
                        if (!string.IsNullOrEmpty(_orderCompany))
                        {
                            if ((_orderCompany ?? "").Length > 1)
                            {
                                _orderCompany = _orderCompany.ToLower();
                                LogMsg(String.Format("Transakcja nr: {0} - FIRMA KONTRAHENTA/KLIENTA: {1}", order.Id, _orderCompany));
                                _orderCompany = _orderCompany.Replace("\"", "").Replace("'", "").Replace("-", " ");
                                string partnerName = (transaction.GetPartnerName() ?? "").Trim().ToLower().Replace("\"", "").Replace("'", "").Replace("-", " ");
                                string[] partnerNameParts = partnerName.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                if (partnerNameParts.Length >= 2)
                                {
                                    _orderCompany = CommonCompanyFormsMakeShort(_orderCompany);
                                    if ((_orderCompany.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                                                            .Where(w => w.Length >= 2 && !COMMON_COMPANY_FORMS.Contains(w.ToLower())).All(s => partnerNameParts.Contains(s))))
                                    {
                                        passedCustomerNameNickCompany = true;
                                    }
                                }
                                if (!passedCustomerNameNickCompany)
                                {
                                    if (transactionPartnerNameLower.Length > 3 && Regex.Replace(transactionPartnerNameLower, "[\\p{P} ]", "").Contains(Regex.Replace(_orderCompany.ToLower(), "[\\p{P} ]", "")))
                                    {
                                        passedCustomerNameNickCompany = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        // The nick must appear as a bounded token in the description. A
                        // partner-name comparison is not tried for it.
                        if (!string.IsNullOrEmpty(_orderNick))
                        {
                            _orderNick = _orderNick.ToLower();
                            LogMsg(String.Format("Transakcja nr: {0} - NICK KONTRAHENTA/KLIENTA: {1}", order.Id, _orderNick));
                            if (Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderNick)), RegexOptions.Multiline).Success) // musi być dokładne dopasowanie w opisie przelewu
                            {
                                passedCustomerNameNickCompany = true;
                            }
                        }
                    }
                    if (passedCustomerNameNickCompany)
                    {
                        LogMsg(String.Format("Transakcja nr: {0} - NAZWA/FIRMA/NICK OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Customer Name, Nick and Company ---------- */


            /* ---------- NEW IMPLEMENTATION for Customer Lastname ---------- */
            bool passedCustomerLastname = false;
            if (bookingRules.BookByCustomerLastname)
            {
                string _orderCustomerLastname = (order.CustomerLastname ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderCustomerLastname))
                {
                    _orderCustomerLastname = _orderCustomerLastname.ToLower();
                    LogMsg(String.Format("Transakcja nr: {0} - NAZWISKO KONTRAHENTA/KLIENTA: {1}", order.Id, _orderCustomerLastname));
                    // A lastname that is itself a given name, such as "adam", is never tested, so
                    // it cannot identify the order on its own.
                    if (!IMIONA.Contains(_orderCustomerLastname))
                    {
                        passedCustomerLastname = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderCustomerLastname)), RegexOptions.Multiline).Success; // musi być dokładne dopasowanie w opisie przelewu
                    }
                    if (passedCustomerLastname)
                    {
                        LogMsg(string.Format("Transakcja nr: {0} - NAZWISKO OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Customer Lastname ---------- */


            /* ---------- NEW IMPLEMENTATION for Customer Email ---------- */
            bool passedCustomerEmail = false;
            if (bookingRules.BookByCustomerEmail)
            {
                string _orderCustomerEmail = (order.CustomerEmail ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderCustomerEmail))
                {
                    _orderCustomerEmail = _orderCustomerEmail.ToLower();
                    LogMsg(String.Format("Transakcja nr: {0} - EMAIL KONTRAHENTA/KLIENTA: {1}", order.Id, _orderCustomerEmail));
                    // The e-mail must appear as a whole, bounded token. Because the description
                    // contains "@", GetTransactionDescriptionFixed inserted no line breaks that
                    // could split the address.
                    passedCustomerEmail = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderCustomerEmail)), RegexOptions.Multiline).Success; // musi być dokładne dopasowanie w opisie przelewu
                    if (passedCustomerEmail)
                    {
                        LogMsg(string.Format("Transakcja nr: {0} - EMAIL OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Customer Email ---------- */


            /* ---------- NEW IMPLEMENTATION for Delivery Number ---------- */
            bool passedDeliveryNumber = false;
            if (bookingRules.BookByDeliveryNumber)
            {
                string _orderDeliveryNumber = (order.DeliveryNumber ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderDeliveryNumber))
                {
                    _orderDeliveryNumber = _orderDeliveryNumber.ToLower();
                    LogMsg(String.Format("Transakcja nr: {0} - NR NADANIA ZAMÓWIENIA: {1}", order.Id, _orderDeliveryNumber));
                    // A plain substring test with no boundary rule, so the number may be embedded
                    // in a longer string.
                    if (transactionDescriptionLower.Contains(_orderDeliveryNumber))
                        passedDeliveryNumber = true;
                    if (passedDeliveryNumber)
                    {
                        LogMsg(string.Format("Transakcja nr: {0} - NR NADANIA OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Delivery Number ---------- */


            /* ---------- NEW IMPLEMENTATION for Custom Identifier ---------- */
            bool passedCustomIdentifier = false;
            if (bookingRules.BookByCustomIdentifier)
            {
                string _orderOrderComment = (order.OrderComment ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderOrderComment) && !string.IsNullOrEmpty(bookingRules.CustomIdentifierFormat))
                {
                    // CustomIdentifierFormat is a regular expression taken from the rules and
                    // applied to the order comment, ignoring case, with "." also matching
                    // newlines.
                    Match m = Regex.Match(_orderOrderComment, bookingRules.CustomIdentifierFormat, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (m.Success)
                    {
                        // Uses the named group "identyfikator" when it captured text, otherwise
                        // the whole match. For example, with the format "ID:(?<identyfikator>\d+)"
                        // and the comment "ID:4521", the identifier is "4521".
                        string customIdentifier = !string.IsNullOrEmpty(m.Groups["identyfikator"].Value) ? m.Groups["identyfikator"].Value : m.Value;
                        customIdentifier = customIdentifier.ToLower();
                        LogMsg(String.Format("Transakcja nr: {0} - IDENTYFIKATOR WŁASNY: {1}", order.Id, customIdentifier));
                        if (!string.IsNullOrEmpty(customIdentifier))
                        {
                            // The identifier is accepted as a plain substring of either the
                            // description or the bank reference number.
                            if (transactionDescriptionLower.Contains(customIdentifier))
                                passedCustomIdentifier = true;
                            else if (transactionRefNumberLower.Contains(customIdentifier))
                                passedCustomIdentifier = true;
                        }
                        if (passedCustomIdentifier)
                        {
                            LogMsg(string.Format("Transakcja nr: {0} - IDENTYFIKATOR WŁASNY OK", order.Id));
                        }
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Custom Identifier ---------- */


            /* ---------- NEW IMPLEMENTATION for Order Number / Order Number Alternative ---------- */
            bool passedOrderNumber = false;

            // szukanie po numerze KSeF:
            if (!passedOrderNumber && bookingRules.BookByOrderNumber)
            {
                string _orderNumber = (order.OrderInvoiceKSeFNumber ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderNumber))
                {
                    _orderNumber = _orderNumber.ToLower();
                    LogMsg(string.Format("Transakcja nr: {0} - NR KSEF: {1}", order.Id, _orderNumber));

                    // Carriage returns, line feeds, tabs and spaces are removed from the
                    // description first. A KSeF number printed with spaces, such as "1234 5678",
                    // therefore still matches the stored "12345678". The escaped number is
                    // searched as a plain substring.
                    passedOrderNumber = Regex.Match(transactionDescriptionLower
                                                                 .Replace("\r", "")
                                                                 .Replace("\n", "")
                                                                 .Replace("\t", "")
                                                                 .Replace(" ", ""),
                                                            Regex.Escape(_orderNumber),
                                                            RegexOptions.IgnoreCase | RegexOptions.Singleline).Success;
                    if (passedOrderNumber)
                    {
                        LogMsg("Transakcja nr: " + order.Id + " - NR KSEF OK");
                    }
                }
            }

            // szukanie po zamówieniu/fakturze
            if (!passedOrderNumber && bookingRules.BookByOrderNumber)
            {
                string _orderNumber = (order.OrderNumber ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderNumber))
                {
                    // RequiredOrderNumberPrefix is prepended before the search. With the prefix
                    // "zam" and the number "123", the text "zam123" is what must appear, for
                    // example in "zapłata zam123.".
                    _orderNumber = (bookingRules.RequiredOrderNumberPrefix ?? "").Trim().ToLower() + _orderNumber.ToLower();

                    // sprawdzenie, czy opis przelewu zawiera numer zamówienia
                    LogMsg(string.Format("Transakcja nr: {0} - NR AUKCJI/ZAMÓWIENIA/FAKTURY: {1}", order.Id, _orderNumber));
                    passedOrderNumber = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_ORDER_NO_INVOICE_NO.Replace("$V", Regex.Escape(_orderNumber)), RegexOptions.Multiline).Success; // musi się dopasować w opisie transakcji

                    // szukanie ew. samego numeru dokumentu w szczegółach płatności (bez znaków rozdzielających)
                    if (!passedOrderNumber)
                    {
                        // Fallback for numbers that start with a non-digit. Separators are removed
                        // from both strings before the substring test. For example, "fv/12/05"
                        // becomes "fv1205", which matches the details text "FV 12-05".
                        if (!string.IsNullOrEmpty(transactionPaymentDetailsLower) && Regex.IsMatch(_orderNumber, @"^[^0-9]"))
                        {
                            passedOrderNumber = StripNumerDokumentuFinansowego(transactionPaymentDetailsLower).Contains(StripNumerDokumentuFinansowego(_orderNumber));
                        }
                    }


                    // sprawdzenie, czy szczegóły płatności zawierają numer zamówienia/faktury z dozwolonym prefiksem
                    if (!passedOrderNumber && !string.IsNullOrEmpty(transactionPaymentDetailsLower) && !string.IsNullOrEmpty(bookingRules.AllowedOrderNumberPrefixes))
                    {
                        string[] transactionPaymentDetailsSplitted = transactionPaymentDetailsLower.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        var allowedOrderNumberPrefixes = GetAllowedOrderNumberPrefixes(bookingRules.AllowedOrderNumberPrefixes.ToLower());
                        foreach (string s in transactionPaymentDetailsSplitted)
                        {
                            foreach (string p in allowedOrderNumberPrefixes)
                            {
                                if (StripNumerDokumentuFinansowego(p + s).Contains(StripNumerDokumentuFinansowego(_orderNumber)))
                                {
                                    passedOrderNumber = true;
                                    break;
                                }
                            }
                        }
                    }
                    if (passedOrderNumber)
                    {
                        LogMsg(string.Format("Transakcja nr: {0} - NR AUKCJI/ZAMÓWIENIA/FAKTURY OK", order.Id));
                    }
                }

                string _orderNumberAlternative = (order.OrderNumberAlternative ?? "").Trim();
                // The alternative number is tried only when the main number failed, and a value of
                // "0" counts as absent. It gets the prefix, the description test and the
                // separator-free fallback, but not the allowed-prefix scan.
                if (!passedOrderNumber && !string.IsNullOrEmpty(_orderNumberAlternative) && _orderNumberAlternative != "0")
                {
                    _orderNumberAlternative = (bookingRules.RequiredOrderNumberPrefix ?? "").Trim().ToLower() + _orderNumberAlternative.ToLower();

                    // sprawdzenie, czy opis przelewu zawiera alternatywny numer zamówienia
                    LogMsg(string.Format("Transakcja nr: {0} - NR AUKCJI/ZAMÓWIENIA/FAKTURY (ALTERNATYWNY): {1}", order.Id, _orderNumberAlternative));
                    passedOrderNumber = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_ORDER_NO_INVOICE_NO.Replace("$V", Regex.Escape(_orderNumberAlternative)), RegexOptions.Multiline).Success; // musi się dopasować w opisie transakcji

                    // szukanie ew. samego numeru dokumentu w szczegółach płatności (bez znaków rozdzielających)
                    if (!passedOrderNumber)
                    {
                        if (!string.IsNullOrEmpty(transactionPaymentDetailsLower) && Regex.IsMatch(_orderNumberAlternative, @"^[^0-9]"))
                        {
                            passedOrderNumber = StripNumerDokumentuFinansowego(transactionPaymentDetailsLower).Contains(StripNumerDokumentuFinansowego(_orderNumberAlternative));
                        }
                    }

                    if (passedOrderNumber)
                    {
                        LogMsg(string.Format("Transakcja nr: {0} - NR AUKCJI/ZAMÓWIENIA/FAKTURY (ALTERNATYWNY) OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Order Number / Order Number Alternative ---------- */


            /* ---------- NEW IMPLEMENTATION for Order Invoice Number ---------- */
            bool passedOrderInvoiceNumber = false;
            // The invoice number is searched with the order-number boundary pattern and the
            // separator-free fallback, without any required prefix.
            if (bookingRules.BookByOrderInvoiceNumber)
            {
                string _orderInvoiceNumber = (order.OrderInvoiceNumber ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderInvoiceNumber))
                {
                    _orderInvoiceNumber = _orderInvoiceNumber.ToLower();

                    // sprawdzenie, czy opis przelewu zawiera numer dokumentu
                    LogMsg(string.Format("Transakcja nr: {0} - NR FAKTURY DO ZAMÓWIENIA: {1}", order.Id, _orderInvoiceNumber));
                    passedOrderInvoiceNumber = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_ORDER_NO_INVOICE_NO.Replace("$V", Regex.Escape(_orderInvoiceNumber)), RegexOptions.Multiline).Success; // musi się dopasować w opisie przelewu

                    // szukanie ew. samego numeru dokumentu w szczegółach płatności (bez znaków rozdzielających)
                    if (!passedOrderInvoiceNumber)
                    {
                        if (!string.IsNullOrEmpty(transactionPaymentDetailsLower) && Regex.IsMatch(_orderInvoiceNumber, @"^[^0-9]"))
                        {
                            passedOrderInvoiceNumber = StripNumerDokumentuFinansowego(transactionPaymentDetailsLower).Contains(StripNumerDokumentuFinansowego(_orderInvoiceNumber));
                        }
                    }

                    if (passedOrderInvoiceNumber)
                    {
                        LogMsg(string.Format("Transakcja nr: {0} - NR FAKTURY DO ZAMÓWIENIA OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Order Invoice Number ---------- */


            /* ---------- CHECKING IF PAYMENT ON DELIVERY HANDLING IS ON ---------- */
            bool allowedPayOnDelivery = true; LogMsg(String.Format("Transakcja nr: {0} - ZAMÓWIENIE ZA POBRANIEM: {1}", order.Id, (order.PayOnDelivery ?? false) ? "TAK" : "NIE"));
            // Cash-on-delivery orders are blocked only when the rules exclude them and the order
            // is explicitly flagged true. A null flag counts as allowed.
            if (!bookingRules.BookPayOnDeliveryOrders)
            {
                if (order.PayOnDelivery.HasValue)
                {
                    if (order.PayOnDelivery.Value) allowedPayOnDelivery = false;
                }
            }
            /* ---------- END - CHECKING IF PAYMENT ON DELIVERY HANDLING IS ON ---------- */


            /* ---------- LOGGING RESULTS ---------- */
            StringBuilder sbLogMessage = new StringBuilder();
            // Builds a readable summary of which identifiers passed and how the mandatory rules
            // were met. It is stored in mdc.SummaryLogMsg, from which FormatLogMsg later
            // substitutes "LogSummary" into the transaction note.
            sbLogMessage.AppendLine("> IDENTYFIKACJE:");
            if (bookingRules.BookByCustomerNameOrNick && passedCustomerNameNickCompany)
            {
                sbLogMessage.AppendLine(">> NAZWA/FIRMA/NICK: (+)");
            }
            if (bookingRules.BookByCustomerLastname && passedCustomerLastname)
            {
                sbLogMessage.AppendLine(">> NAZWISKO: (+)");
            }
            if (bookingRules.BookByCustomerEmail && passedCustomerEmail)
            {
                sbLogMessage.AppendLine(">> EMAIL: (+)");
            }
            if (bookingRules.BookByOrderNumber && passedOrderNumber)
            {
                sbLogMessage.AppendLine(">> NUMER / NUMER ALT.: (+)");
            }
            if (bookingRules.BookByOrderInvoiceNumber && passedOrderInvoiceNumber)
            {
                sbLogMessage.AppendLine(">> NUMER DOK. DO ZAM.: (+)");
            }
            if (bookingRules.BookByCustomIdentifier && passedCustomIdentifier)
            {
                sbLogMessage.AppendLine(">> IDENTYFIKATOR WŁASNY: (+)");
            }
            if (bookingRules.BookByDeliveryNumber && passedDeliveryNumber)
            {
                if (order.PayOnDelivery ?? false)
                {
                    sbLogMessage.AppendLine(">> NUMER NADANIA: (+)");
                }
                else
                {
                    sbLogMessage.AppendLine(">> NUMER NADANIA: (+/-) (brak statusu pobranie)");
                }
            }
            sbLogMessage.AppendLine(">");
            if (allowedPayOnDelivery)
            {
                sbLogMessage.AppendLine("> UWZGLĘDNIAJ ZA POBRANIEM = " + (bookingRules.BookPayOnDeliveryOrders ? "TAK" : "NIE") + ": (+)");
            }
            else
            {
                sbLogMessage.AppendLine("> UWZGLĘDNIAJ ZA POBRANIEM = " + (bookingRules.BookPayOnDeliveryOrders ? "TAK" : "NIE") + ": (-)");
            }
            if (!bookingRules.BookOnlyIfOrderNumberIsProvided || passedOrderNumber)
            {
                sbLogMessage.AppendLine("> NUMER WYMAGANY = " + (bookingRules.BookOnlyIfOrderNumberIsProvided ? "TAK" : "NIE") + ": (+)");
            }
            else
            {
                sbLogMessage.AppendLine("> NUMER WYMAGANY = " + (bookingRules.BookOnlyIfOrderNumberIsProvided ? "TAK" : "NIE") + ": (-)");
            }
            if (!bookingRules.BookOnlyIfCustomerLastnameIsProvided || passedCustomerLastname)
            {
                sbLogMessage.AppendLine("> NAZWISKO WYMAGANE = " + (bookingRules.BookOnlyIfCustomerLastnameIsProvided ? "TAK" : "NIE") + ": (+)");
            }
            else
            {
                sbLogMessage.AppendLine("> NAZWISKO WYMAGANE = " + (bookingRules.BookOnlyIfCustomerLastnameIsProvided ? "TAK" : "NIE") + ": (-)");
            }
            sbLogMessage.AppendLine(">");
            if (passed)
            {
                sbLogMessage.AppendLine("> KWOTA: (+)");
            }
            else
            {
                sbLogMessage.AppendLine("> KWOTA: (-)");
            }
            mdc.SummaryLogMsg = sbLogMessage.ToString();
            LogMsg(mdc.SummaryLogMsg);
            /* ---------- END - LOGGING RESULTS ---------- */


            /* ---------- FINALIZATION - COUNTING RESULTS ---------- */
            bool passedIdentification = !(bookingRules.BookByCustomerNameOrNick && passedCustomerNameNickCompany) &&
                           !(bookingRules.BookByCustomerLastname && passedCustomerLastname) &&
                           !(bookingRules.BookByCustomerEmail && passedCustomerEmail) &&
                           !(bookingRules.BookByOrderNumber && passedOrderNumber) &&
                           !(bookingRules.BookByOrderInvoiceNumber && passedOrderInvoiceNumber) &&
                           !(bookingRules.BookByCustomIdentifier && passedCustomIdentifier) &&
                           (bookingRules.BookByDeliveryNumber && passedDeliveryNumber) && (order.PayOnDelivery ?? false) || (bookingRules.BookByCustomerNameOrNick && passedCustomerNameNickCompany) ||
                                                                                                                           (bookingRules.BookByCustomerEmail && passedCustomerEmail) ||
                                                                                                                           (bookingRules.BookByCustomerLastname && passedCustomerLastname) ||
                                                                                                                           (bookingRules.BookByOrderNumber && passedOrderNumber) ||
                                                                                                                           (bookingRules.BookByOrderInvoiceNumber && passedOrderInvoiceNumber) ||
                                                                                                                           (bookingRules.BookByCustomIdentifier && passedCustomIdentifier);
            // passedIdentification is true if any enabled identifier other than the delivery
            // number matched. It is also true when none of them matched, but the delivery number
            // matched on a cash-on-delivery order. The gate also enforces the cash-on-delivery
            // setting and the mandatory number and lastname. passed is necessarily true here,
            // because a failed amount returned earlier.
            if (passedIdentification && allowedPayOnDelivery 
                        && (!bookingRules.BookOnlyIfOrderNumberIsProvided || passedOrderNumber) 
                        && (!bookingRules.BookOnlyIfCustomerLastnameIsProvided || passedCustomerLastname)
                        && passed)
            {
                // Matched is set only on success. On failure the collector's flag is left
                // unchanged and the method returns the local false.
                mdc.Matched = true;
                LogMsg("Transakcja nr: " + order.Id + " - WYNIK OK");
                return true;
            }
            /* ---------- END - FINALIZATION - COUNTING RESULTS ---------- */

            return Matched;
        }

        /// <summary>
        ///  Metoda uproszczonego sprawdzenia numeru dokumentu finansowego (usuwa wszystkie nieistotne znaki dla uproszczenia opisu w przelewie).
        /// </summary>
        /// <param name="nrDokumentu">Numer dokumentu finansowego.</param>
        /// <returns>Uproszczona wartość numeru dokumentu.</returns>
        protected static string StripNumerDokumentuFinansowego(string nrDokumentu)
        {
            // Removes spaces, hyphens, forward and back slashes, and underscores, so "FV/12-05"
            // becomes "FV1205". Letters and dots are kept.
            return nrDokumentu.Replace(" ", "").Replace("-", "").Replace("/", "").Replace("\\", "").Replace("_", "");
        }

        /// <summary>
        /// Określa, czy transakcja pasuje (bez numeru zamówienia/faktury lub grupa faktur FXXXX - SXXXX) do bierzącego zamówienia i musi być zaksięgowana.
        /// </summary>
        /// <param name="transaction">Obiekt typu ITransaction, reprezentujący transakcję.</param>
        /// <param name="order">Obiekt typu Order, reprezentujący zamówienie w sklepie.</param>
        /// <param name="bookingRules">Obiekt typu IBookingRules, reprezentujący reguły księgowania.</param>
        /// <param name="LogMsg">Obiekt typu LogMsgDelegate reprezentujący delegatę zapisu logów.</param>
        public static bool IsMatchingTransactionWithoutOrderNumberOrGrouped(ITransaction.ITransaction transaction, IOrder order, IBookingRules bookingRules, LogMsgDelegate LogMsg)
        {
            // A reduced variant of the matching method, driven by the "2" rule flags. It tests
            // only the name/company/nick, the lastname, the e-mail (with the shared
            // BookByCustomerEmail flag) and the delivery number. Logging goes to the supplied
            // delegate, which must be non-null, and no collector state is set.
            bool Matched = false;

            // kwota:
            decimal _orderValue = order.OrderValue.Value;
            decimal _transactionAmount = System.Math.Abs(transaction.TransactionAmount);
            LogMsg(String.Format("Transakcja nr: {0} - KWOTA: {1}", order.Id, _orderValue));

            bool passed = false;
            bool transactionIsAnOrderRefund = transaction.TransactionAmount < 0;

            // The amount rule is the same as in IsMatchingTransactionWithOrderNumber: exact for
            // cash-on-delivery orders that ignore tolerance and for negative amounts, otherwise
            // within ToleranceBelow and ToleranceAbove.
            if ((order.PayOnDelivery ?? false) && bookingRules.IgnoreToleranceWhenPaidOnDelivery || transactionIsAnOrderRefund)
            {
                // ignorowanie tolerancji kwoty dla zamówień ze statusem pobranie
                // ignorowanie tolerancji kwoty dla transakcji o ujemnej wartości
                passed = (_transactionAmount >= _orderValue - Convert.ToDecimal(0.0) && _transactionAmount <= _orderValue + Convert.ToDecimal(0.0));
                if (passed)
                {
                    LogMsg(String.Format("Transakcja nr: {0} - KWOTA (DOKŁADNA) OK", order.Id));
                }
            }
            else
            {
                passed = (_transactionAmount >= _orderValue - bookingRules.ToleranceBelow && _transactionAmount <= _orderValue + bookingRules.ToleranceAbove);
                if (passed)
                {
                    LogMsg(String.Format("Transakcja nr: {0} - KWOTA (TOLERANCJI) OK", order.Id));
                }
            }

            if (!passed)
            {
                LogMsg(String.Format("Transakcja nr: {0} - KWOTA NIEPOPRAWNA", order.Id));
                return false;
            }

            // Unlike the numbered path, reference numbers and payment details are not read. The
            // punctuation-free substring test on the partner name is not tried either.
            string transactionDescriptionLower = GetTransactionDescriptionFixed(transaction.TransactionDescription.ToLower());


            /* ---------- NEW IMPLEMENTATION for Customer Name, Nick and Company ---------- */
            bool passedCustomerNameNickCompany = false;
            if (bookingRules.BookByCustomerNameOrNick2)
            {
                string _orderCustomer = (order.Customer ?? "").Trim();
                string _orderCompany = (order.CustomerCompany ?? "").Trim();
                string _orderNick = (order.CustomerNick ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderCustomer) || !string.IsNullOrEmpty(_orderCompany) || !string.IsNullOrEmpty(_orderNick))
                {
                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderCustomer))
                        {
                            _orderCustomer = _orderCustomer.ToLower();
                            LogMsg("Transakcja nr: " + order.Id + " - NAZWA KONTRAHENTA/KLIENTA: " + _orderCustomer);
                            if (Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderCustomer)), RegexOptions.Multiline).Success) // musi być dokładne dopasowanie w opisie przelewu
                            {
                                passedCustomerNameNickCompany = true;
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderCustomer))
                        {
                            _orderCustomer = _orderCustomer.Replace("\"", "").Replace("'", "").Replace("-", " ");
                            // Here the partner name from GetPartnerName is only lower-cased before
                            // splitting. Its quotes and hyphens remain, so "kowalski-nowak" stays
                            // one word, while the customer side has already been split into
                            // "kowalski" and "nowak".
                            string partnerName = (transaction.GetPartnerName() ?? "");
                            string[] partnerNameParts = partnerName.ToLower().Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                            if (partnerNameParts.Length >= 2)
                            {
                                _orderCustomer = CommonCompanyFormsMakeShort(_orderCustomer);
                                if ((_orderCustomer.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                                                        .Where(w => w.Length >= 2 && !COMMON_COMPANY_FORMS.Contains(w.ToLower())).All(s => partnerNameParts.Contains(s))))
                                {
                                    passedCustomerNameNickCompany = true;
                                }
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderCompany))
                        {
                            if ((_orderCompany ?? "").Length > 1)
                            {
                                _orderCompany = _orderCompany.ToLower();
                                LogMsg(String.Format("Transakcja nr: {0} - FIRMA KONTRAHENTA/KLIENTA: {1}", order.Id, _orderCompany));
                                _orderCompany = _orderCompany.Replace("\"", "").Replace("'", "").Replace("-", " ");

                                string partnerName = (transaction.GetPartnerName() ?? "").Trim().ToLower().Replace("\"", "").Replace("'", "").Replace("-", " ");
                                string[] partnerNameParts = partnerName.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                                if (partnerNameParts.Length >= 2)
                                {
                                    _orderCompany = CommonCompanyFormsMakeShort(_orderCompany);
                                    if ((_orderCompany.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries)
                                                            .Where(w => w.Length >= 2 && !COMMON_COMPANY_FORMS.Contains(w.ToLower())).All(s => partnerNameParts.Contains(s))))
                                    {
                                        passedCustomerNameNickCompany = true;
                                    }
                                }
                            }
                        }
                    }
                    if (!passedCustomerNameNickCompany)
                    {
                        if (!string.IsNullOrEmpty(_orderNick))
                        {
                            _orderNick = _orderNick.ToLower();
                            LogMsg(String.Format("Transakcja nr: {0} - NICK KONTRAHENTA/KLIENTA: {1}", order.Id, _orderNick));
                            if (Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderNick)), RegexOptions.Multiline).Success) // musi być dokładne dopasowanie w opisie przelewu
                            {
                                passedCustomerNameNickCompany = true;
                            }
                        }
                    }
                    if (passedCustomerNameNickCompany)
                    {
                        LogMsg(String.Format("Transakcja nr: {0} - NAZWA/FIRMA/NICK OK", order.Id));
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Customer Name, Nick and Company ---------- */


            /* ---------- NEW IMPLEMENTATION for Customer Lastname ---------- */
            bool passedCustomerLastname = false;
            if (bookingRules.BookByCustomerLastname2)
            {
                string _orderCustomerLastname = (order.CustomerLastname ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderCustomerLastname))
                {
                    _orderCustomerLastname = _orderCustomerLastname.ToLower();
                    LogMsg("Transakcja nr: " + order.Id + " - NAZWISKO KONTRAHENTA/KLIENTA: " + _orderCustomerLastname);
                    // As in the numbered path, a lastname found in the given-name list is never
                    // tested.
                    if (!IMIONA.Contains(_orderCustomerLastname))
                    {
                        passedCustomerLastname = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderCustomerLastname)), RegexOptions.Multiline).Success; // musi być dokładne dopasowanie w opisie przelewu
                    }
                    if (passedCustomerLastname)
                    {
                        LogMsg("Transakcja nr: " + order.Id + " - NAZWISKO OK");
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Customer Lastname ---------- */


            /* ---------- NEW IMPLEMENTATION for Customer Email ---------- */
            bool passedCustomerEmail = false;
            if (bookingRules.BookByCustomerEmail)
            {
                string _orderCustomerEmail = (order.CustomerEmail ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderCustomerEmail))
                {
                    _orderCustomerEmail = _orderCustomerEmail.ToLower();
                    LogMsg("Transakcja nr: " + order.Id + " - EMAIL KONTRAHENTA/KLIENTA: " + _orderCustomerEmail);
                    passedCustomerEmail = Regex.Match(transactionDescriptionLower, REGEX_PATTERN_CUSTOMER_IDENTITY.Replace("$V", Regex.Escape(_orderCustomerEmail)), RegexOptions.Multiline).Success; // musi być dokładne dopasowanie w opisie przelewu
                    if (passedCustomerEmail)
                    {
                        LogMsg("Transakcja nr: " + order.Id + " - EMAIL OK");
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Customer Email ---------- */


            /* ---------- NEW IMPLEMENTATION for Delivery Number ---------- */
            bool passedDeliveryNumber = false;
            // A plain substring test, gated by BookByDeliveryNumber2. It counts toward
            // identification only for cash-on-delivery orders.
            if (bookingRules.BookByDeliveryNumber2)
            {
                string _orderDeliveryNumber = (order.DeliveryNumber ?? "").Trim();
                if (!string.IsNullOrEmpty(_orderDeliveryNumber))
                {
                    _orderDeliveryNumber = _orderDeliveryNumber.ToLower();
                    LogMsg(String.Format("Transakcja nr: {0} - NR NADANIA ZAMÓWIENIA: {1}", order.Id, _orderDeliveryNumber));
                    if (transactionDescriptionLower.Contains(_orderDeliveryNumber))
                        passedDeliveryNumber = true;
                    if (passedDeliveryNumber)
                    {
                        LogMsg("Transakcja nr: " + order.Id + " - NR NADANIA OK");
                    }
                }
            }
            /* ---------- END - NEW IMPLEMENTATION for Delivery Number ---------- */


            /* ---------- CHECKING IF PAYMENT ON DELIVERY HANDLING IS ON ---------- */
            LogMsg(String.Format("Transakcja nr: {0} - ZAMÓWIENIE ZA POBRANIEM: {1}", order.Id, (order.PayOnDelivery ?? false) ? "TAK" : "NIE"));
            // Same cash-on-delivery gate as in the numbered path: only an explicit true flag
            // blocks the order when the rules exclude such orders.
            bool allowedPayOnDelivery = true;
            if (!bookingRules.BookPayOnDeliveryOrders)
            {
                if (order.PayOnDelivery.HasValue)
                {
                    if (order.PayOnDelivery.Value) allowedPayOnDelivery = false;
                }
            }
            if (allowedPayOnDelivery)
            {
                LogMsg(string.Format("Transakcja nr: {0} - KSIĘGUJ POBRANIA OK", order.Id));
            }
            /* ---------- END - CHECKING IF PAYMENT ON DELIVERY HANDLING IS ON ---------- */


            /* ---------- FINALIZATION - COUNTING RESULTS ---------- */
            bool passedIdentification = (bookingRules.BookByCustomerNameOrNick2 && passedCustomerNameNickCompany) ||
                                (bookingRules.BookByCustomerEmail && passedCustomerEmail) ||
                                (bookingRules.BookByCustomerLastname2 && passedCustomerLastname) ||
                                (bookingRules.BookByDeliveryNumber2 && passedDeliveryNumber) && (order.PayOnDelivery ?? false);

            // passedIdentification is true when the name, e-mail or lastname matched under its
            // flag, or when the delivery number matched on a cash-on-delivery order. There are no
            // mandatory-number or mandatory-lastname checks here. passed is necessarily true,
            // since a failed amount returned earlier.
            if (passedIdentification && allowedPayOnDelivery && passed)
            {
                return true;
            }
            /* ---------- END - FINALIZATION - COUNTING RESULTS ---------- */

            return Matched;
        }

        private static string[] GetAllowedOrderNumberPrefixes(string allowedOrderNumberPrefixes)
        {
            // Commas, spaces and semicolons all separate prefixes, and empty pieces are dropped.
            // For example, "fv, zam;pro" gives "fv", "zam" and "pro".
            return allowedOrderNumberPrefixes.Split(new string[] { ",", " ", ";" }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Sprawdza, czy rodzaj prefiksu zamówienia jest dozwolony.
        /// </summary>
        /// <param name="orderNumber">Numer zamówienia.</param>
        /// <param name="allowedOrderNumberPrefixes">Dozwolone prefiksy numerów zamówień.</param>
        /// <returns>True, jeżeli został rozpoznany dozwolony prefiks.</returns>
        public static bool CheckIfAllowedOrderNumberPrefix(string orderNumber, string allowedOrderNumberPrefixes)
        {
            // A null or empty prefix setting allows every order number.
            if (string.IsNullOrEmpty(allowedOrderNumberPrefixes))
            {
                return true;
            }

            string[] prefixes = GetAllowedOrderNumberPrefixes(allowedOrderNumberPrefixes);
            // A setting made only of separators, such as ", ;", yields no prefixes and is treated
            // as allowing everything.
            if (prefixes.Length == 0) return true;

            foreach (string p in prefixes)
            {
                // The comparison is case-insensitive through ToLower on both sides. For example,
                // "FV/1" starts with "fv", so it is allowed. orderNumber must be non-null.
                if (orderNumber.Trim().ToLower().StartsWith(p.Trim().ToLower()))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Formatuje ciąg na podstawie danych zamówienia.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="formatString">Szablon do formatowania.</param>
        /// <returns>Sformatowany szablon.</returns>
        private static string FormatTransactionNote(IOrder order, string formatString)
        {
            // Replaces plain words in the template with order data, with no delimiters, so any
            // occurrence of a token in the text is substituted. Each field has an older "tr_",
            // "cs_" or "au_" token and one or more Polish tokens that produce the same value.
            var s = new StringBuilder(formatString);
            s.Replace("tr_Id", order.Id.ToString()); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("IdTransakcji", order.Id.ToString());
            s.Replace("IdFaktury", order.Id.ToString());
            s.Replace("IdZamówienia", order.Id.ToString());

            s.Replace("tr_Payment", order.OrderValue.HasValue ? order.OrderValue.Value.ToString() : string.Empty); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("KwotaTransakcji", order.OrderValue.HasValue ? order.OrderValue.Value.ToString() : string.Empty);
            s.Replace("KwotaFaktury", order.OrderValue.HasValue ? order.OrderValue.Value.ToString() : string.Empty);
            s.Replace("KwotaZamówienia", order.OrderValue.HasValue ? order.OrderValue.Value.ToString() : string.Empty);

            s.Replace("tr_CreationDate", order.CreateDate.HasValue?order.CreateDate.Value.ToString():string.Empty); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("DataTransakcji", order.CreateDate.HasValue ? order.CreateDate.Value.ToString() : string.Empty);
            s.Replace("DataFaktury", order.CreateDate.HasValue ? order.CreateDate.Value.ToString() : string.Empty);
            s.Replace("DataZamówienia", order.CreateDate.HasValue ? order.CreateDate.Value.ToString() : string.Empty);

            s.Replace("tr_Source", order.OrderItem ?? string.Empty); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("NazwaTowaru", order.OrderItem ?? string.Empty);

            s.Replace("cs_Nick", order.Customer ?? string.Empty); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("IdKlienta", order.Customer ?? string.Empty);

            s.Replace("cs_Name", order.CustomerLastname ?? string.Empty); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("NazwaKlienta", order.CustomerLastname ?? string.Empty);

            // This token must be replaced before "NumerFaktury". Otherwise the shorter token would
            // consume its beginning and leave "DoZamówienia" behind in the note.
            s.Replace("NumerFakturyDoZamówienia", order.OrderInvoiceNumber ?? string.Empty);
            s.Replace("au_Number", order.OrderNumber ?? string.Empty); // ZNANE WCZEŚNIEJ WSTECZ KOMPATYBILNOŚĆ
            s.Replace("NumerTransakcji", order.OrderNumber ?? string.Empty);
            s.Replace("NumerFaktury", order.OrderNumber ?? string.Empty);
            s.Replace("NumerZamówienia", order.OrderNumber ?? string.Empty);

            s.Replace("NumerAlternatywny", order.OrderNumberAlternative ?? string.Empty);

            s.Replace("PoleWłasneZamówienia", order.OrderCustomField ?? string.Empty);

            return s.ToString();
        }

        /// <summary>
        /// Tworzy notatkę transakcji oraz przypisuje grupę dla transakcji.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="t">Transakcja.</param>
        /// <param name="mdc">Kolektor danych dopasowania.</param>
        public virtual void UpdateTransactionNoteAndTransactionGroupName(IOrder order, ITransaction.ITransaction t, MatchDataCollector mdc)
        {
            // When at least one of the three settings is present, all three transaction fields are
            // rewritten, with unset ones cleared to null, and the transaction is saved through
            // Account. When none is set, nothing changes and Account is not called.
            if (!string.IsNullOrEmpty(BookingRules.AssignTransactionGroupName) ||
                !string.IsNullOrEmpty(BookingRules.AssignTransactionStatusName) ||
                !string.IsNullOrEmpty(BookingRules.TransactionProcessedComment))
            {
                // przypisz nazwę grupy:
                if (!string.IsNullOrEmpty(BookingRules.AssignTransactionGroupName))
                {
                    t.TransactionGroupName = BookingRules.AssignTransactionGroupName;
                }
                else
                {
                    t.TransactionGroupName = null;
                }

                // przypisz nazwę statusu (o ile obsługiwane):
                if (!string.IsNullOrEmpty(BookingRules.AssignTransactionStatusName))
                {
                    t.TransactionStatusName = BookingRules.AssignTransactionStatusName;
                }
                else
                {
                    t.TransactionStatusName = null;
                }

                // dodaj/zmień komentarz transakcji (notatkę):
                if (!string.IsNullOrEmpty(BookingRules.TransactionProcessedComment))
                {
                    // Order tokens are substituted first, then FormatLogMsg replaces "LogId" and
                    // "LogSummary" with values from the collector.
                    t.TransactionNote = FormatLogMsg(AutoOrderBooking.FormatTransactionNote(order, BookingRules.TransactionProcessedComment), mdc);
                }
                else
                {
                    t.TransactionNote = null;
                }

                // zapisz zmiany w transakcji: 
                Account.UpdateTransaction(t);
            }
        }

        /// <summary>
        /// Formatuje komentarze transakcji.
        /// </summary>
        /// <param name="input">Tekst wejściowy.</param>
        /// <param name="mdc">Kolektor danych dopasowania.</param>
        /// <returns>Sformatowany tekst wyjściowy.</returns>
        private string FormatLogMsg(string input, MatchDataCollector mdc)
        {
            // Each token is replaced by a line break followed by the collector value. On the
            // no-number path SummaryLogMsg is never set, so "LogSummary" receives only the line
            // break plus whatever value the collector holds by default.
            input = input.Replace("LogId", Environment.NewLine + mdc.LogId.ToString());
            input = input.Replace("LogSummary", Environment.NewLine + mdc.SummaryLogMsg);

            return input;
        }

        /// <summary>
        /// Dodaje do systemu historię zamówień wpłatę nierozpoznaną.
        /// </summary>
        /// <param name="transaction">Transakcja.</param>
        public virtual bool AddUnrecognizedPayment(ITransaction.ITransaction transaction)
        {
            // The base implementation records nothing and reports failure. BookUnrecognizedPayment
            // therefore returns false unless a derived class overrides this.
            return false;
        }

        /// <summary>
        /// Uzupełnia informację o wpłacie w systemie sklepu.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="transaction">Transakcja.</param>
        /// <param name="amount">Wpłacona kwota.</param>
        public virtual bool UpdateReceivedPaymentData(IOrder order, ITransaction.ITransaction transaction, decimal amount)
        {
            // Returning false here makes BookRecognizedPayment stop before any list entry, counter
            // change, note, e-mail or history step. A derived class must override this and return
            // true for a booking to happen.
            return false;
        }

        /// <summary>
        /// Dodaje do systemu historię zamówień uzupełnienie informacji o nadpłacie jako wpłacie za transmisję.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="transaction">Transakcja.</param>
        public virtual void UpdateDeliveryCostOverPayment(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Dodaje do systemu historię zamówień wpłatę rozpoznaną.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="transaction">Transakcja.</param>
        public virtual void AddHistoryLogEntry(IOrder order, ITransaction.ITransaction transaction)
        {
        }

        /// <summary>
        /// Wysyła wiadomość email do klienta informującą o poprawnym zaksięgowanej wpłacie.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="t">Transakcja.</param>
        public virtual void SendBookingEmailToCustomer(IOrder order, ITransaction.ITransaction t)
        {
            // Mail is attempted only when the rules enable it and the order has an e-mail address.
            if (BookingRules.SendMail && !string.IsNullOrEmpty(order.CustomerEmail))
            {
                try
                {
                    StringBuilder bsb = new StringBuilder(_paymentConfirmationHTMLTemplate);

                    string subject = "emSzmal 3: Zaksięgowano Twoją wpłatę"; // default
                    // The subject is taken from the template's <title> text. If there is none, the
                    // fixed default above is used.
                    Match m = Regex.Match(_paymentConfirmationHTMLTemplate, @"<title>(?<subject>[^<>]+)</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                    if (m.Success)
                    {
                        subject = m.Groups["subject"].Value;
                    }

                    bsb.Replace("%OrderItem%", WebUtility.HtmlEncode(order.OrderItem ?? ""));
                    // Null and empty order numbers both print as "-". The inserted values are
                    // HTML-encoded because they are placed into the HTML body.
                    bsb.Replace("%OrderNumber%", WebUtility.HtmlEncode((order.OrderNumber ?? "-") == string.Empty ? "-" : order.OrderNumber));
                    bsb.Replace("%TransactionDescription%", WebUtility.HtmlEncode(t.TransactionDescription));

                    // When SendMailMethod is null, the null-conditional call sends nothing and
                    // raises no error.
                    SendMailMethod?.Invoke(order.CustomerEmail, subject, bsb.ToString());
                }
                catch (System.Exception ex)
                {
                    // Send failures are logged and not rethrown, so a mail error does not undo the
                    // booking. Logger must be set for this path.
                    Logger.LogEx(ex, string.Format("Nie wysłano wiadomości e-mail do {0}.\r\nTransakcja:\r\n{1}.", order.CustomerEmail, t.TransactionDescription));
                }
            }
        }

        /// <summary>
        /// Księguje płatność z transakcji.
        /// </summary>
        /// <param name="transaction">Transakcja.</param>
        /// <param name="order">Zamówienie.</param>
        /// <param name="mdc">Obiekt do rejestracji logów i ustawień.</param>
        public bool BookRecognizedPayment(ITransaction.ITransaction transaction, IOrder order, MatchDataCollector mdc)
        {
            bool Result = false;
            try
            {
                // The full transaction amount, sign included, is passed to the hook. A false
                // result skips every step below.
                Result = UpdateReceivedPaymentData(order, transaction, transaction.TransactionAmount);
                if (Result)
                {
                    // The entry is recorded and the counter incremented before the note,
                    // overpayment, e-mail and history steps. If one of those later steps throws,
                    // the catch logs it, but Result stays true and the booking still counts.
                    BookedOrdersTransactions.Add(new OrderTransactionMatch(order, transaction, mdc));
                    TransactionBookedCounter++;
                    UpdateTransactionNoteAndTransactionGroupName(order, transaction, mdc);
                    UpdateDeliveryCostOverPayment(order, transaction);
                    // The confirmation mail is skipped only for orders explicitly flagged as cash
                    // on delivery. A null flag still receives the mail.
                    if (!order.PayOnDelivery.HasValue || !order.PayOnDelivery.Value)
                    {
                        SendBookingEmailToCustomer(order, transaction); // nie wysyłaj maila do klienta, jeżeli zamówienie pobraniowe: klient i tak został poinformowany w momencie jego składania, a zamówienia pobraniowe są opłacane w momencie DOTARCIA paczki do KLIENTA
                    }
                    AddHistoryLogEntry(order, transaction);
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions are logged with the system name, message and stack trace, and then
                // swallowed. The method reports whatever Result held when the failure occurred.
                string s = "Błąd importu płatności w " + BookingSystem + "." + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace;
                Logger.LogEx(ex, s);
            }
            return Result;
        }

        /// <summary>
        /// Księguje nierozpoznaną płatność z transakcji.
        /// </summary>
        /// <param name="transaction">Transakcja.</param>
        public bool BookUnrecognizedPayment(ITransaction.ITransaction transaction)
        {
            bool result = false;
            // Unrecognized payments are handed to AddUnrecognizedPayment only when the rules allow
            // it. Otherwise the method returns false without calling the hook.
            if (BookingRules.BookUnrecognizedPayments)
            {
                result = AddUnrecognizedPayment(transaction);
            }
            return result;
        }

        /// <summary>
        /// Pobiera i formatuje komentarze transakcji.
        /// </summary>
        /// <param name="order">Zamówienie.</param>
        /// <param name="transaction">Transakcja.</param>
        /// <returns>Sformatowany tekst wyjściowy komentarza transakcji.</returns>
        public virtual string GetBookedOrderExternalNote(IOrder order, ITransaction.ITransaction transaction)
        {
            // Delegates to the template overload using the note template from the current
            // BookingRules.
            return GetBookedOrderExternalNote(BookingRules.BookedOrderExternalNoteTemplate, order, transaction);
        }

        /// <summary>
        /// Pobiera i formatuje komentarze transakcji dla zaakceptowanych faktur.
        /// </summary>
        /// <param name="template">Szablon komentarza wejściowy.</param>
        /// <param name="order">Zamówienie.</param>
        /// <param name="transaction">Transakcja.</param>
        /// <returns>Sformatowany tekst wyjściowy komentarza transakcji.</returns>
        public virtual string GetBookedOrderExternalNote(string template, IOrder order, ITransaction.ITransaction transaction)
        {
            // The template must be non-null. The two-character sequences "\r" and "\n" typed in
            // the settings are turned into real control characters before the placeholders are
            // filled.
            var sb = new StringBuilder(template.Replace("\\r", "\r").Replace("\\n", "\n"));
            // The current time and the amounts are formatted with the current culture. Only the
            // booking date has a fixed yyyy-MM-dd format.
            sb.Replace("%DateTime%", DateTime.Now.ToString());
            sb.Replace("%OrderValue%", (order.OrderValue ?? 0.0m).ToString());
            sb.Replace("%OrderNumber%", order.OrderNumber ?? String.Empty);
            sb.Replace("%OrderNumberAlternative%", order.OrderNumberAlternative ?? String.Empty);
            sb.Replace("%OrderInvoiceNumber%", order.OrderInvoiceNumber ?? String.Empty);
            sb.Replace("%OrderCustomField%", order.OrderCustomField ?? String.Empty);
            sb.Replace("%DeliveryNumber%", order.DeliveryNumber ?? String.Empty);
            sb.Replace("%TransactionRefNumber%", transaction.TransactionRefNumber ?? String.Empty);
            sb.Replace("%TransactionNote%", transaction.TransactionNote ?? String.Empty);
            sb.Replace("%TransactionAmount%", transaction.TransactionAmount.ToString());
            sb.Replace("%TransactionBookingDate%", transaction.TransactionBookingDate.ToString("yyyy-MM-dd"));
            sb.Replace("%TransactionPartnerAccountNo%", transaction.TransactionPartnerAccountNo ?? String.Empty);
            sb.Replace("%TransactionPartnerAccountNoVirtual%", transaction.TransactionPartnerAccountNoVirtual ?? String.Empty);
            sb.Replace("%TransactionDescription%", transaction.TransactionDescription ?? String.Empty);
            sb.Replace("%TransactionPartnerName%", transaction.TransactionPartnerName ?? String.Empty);
            sb.Replace("%TransactionPaymentDetails%", transaction.TransactionPaymentDetails ?? String.Empty);
            // Account must be set, since its name and number are read here without a null check on
            // the account itself.
            sb.Replace("%AccountName%", Account.AccountName ?? String.Empty);
            sb.Replace("%AccountNumber%", Account.AccountNumber ?? String.Empty);

            return sb.ToString();
        }
        #endregion
    }
}
