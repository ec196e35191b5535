/*
 * Shows a fixed, read-only change history in a memo editor that fills the whole control. The
 * history is a single text constant held in code, and it is written into the editor each time the
 * Load event fires. The Load event is wired in InitializeComponent, so the steps run as
 * construction builds the layout, the control loads, and then the text is filled in. No data is
 * read from outside and no state is kept apart from the editor's own text.
 */
using System;
using System.Windows.Forms;

namespace dorvaRel.UI.Widgets
{
    public partial class XtraUserControlMojaFirmaNowosci : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Does nothing beyond building the designer layout. The memo stays empty until the control
        /// raises Load, so code that reads memoEditWhatsNew.Text before the control is loaded will
        /// see no history.
        /// </summary>
        public XtraUserControlMojaFirmaNowosci()
                {
                        // Creates the layout control, the group titled for the module and the memo
                        // editor, and subscribes XtraUserControlMojaFirmaNowosci_Load to Load. It
                        // must run before anything touches memoEditWhatsNew, because the field is
                        // null until this call assigns it.
                        InitializeComponent();
                }

                /// <summary>
                /// Handles the Load event subscribed in InitializeComponent. Filling the text here
                /// rather than in the constructor means the memo is populated only once the control
                /// is actually being loaded into a parent, and sender and e are not used.
                /// </summary>
                private void XtraUserControlMojaFirmaNowosci_Load(object sender, EventArgs e)
                {
                        // Delegates to a separate method, so the same history can be reapplied
                        // from other code by calling it again. Each call overwrites the memo text
                        // rather than adding to it.
                        this.WczytajHistorieZmian();
                }

                /// <summary>
                /// Replaces the memo's entire text with the built-in history. The editor is set
                /// read-only in the designer, so users cannot change what is written here and the
                /// text only changes when this method runs again. Calling it more than once gives
                /// the same result, because it assigns the whole string each time instead of
                /// appending.
                /// </summary>
                private void WczytajHistorieZmian()
                {
                        // The verbatim literal keeps its line breaks as written, and each doubled
                        // quote inside it shows as one quote mark, so a value written with doubled
                        // quotes around Numer KSeF appears in the memo with single quote marks
                        // around it. Trim removes the line break that follows the opening @" and
                        // the one before the closing quote, so without it the memo would start
                        // with a blank line. Entries are grouped under a date line with items
                        // starting with a dash, newest group at the top, and new entries follow
                        // the same layout at the top.
                        this.memoEditWhatsNew.Text = @"
2026-11-04:
- operacje finansowe - identyfikacja kontrahenta po numerze KSeF w opisie płatności
2026-03-18:
- ewidencja przychodów: nowa kolumna ""Numer KSeF"" na liście zapisów księgowych 
- księga przychodów i rozchodów: nowa kolumna ""Numer KSeF"" na liście zapisów księgowych 
2026-02-09:
- dokumenty handlowe - lista ostatnich faktur zakupowych wystawionych w KSeF 2.0
- dokumenty handlowe - możliwość podglądu e-faktury w źródłowym formacie XML
2026-01-26:
- ogólne - możliwość wyboru kontrahenta poprzez wyświetlenie okna z pełną kartoteką kontrahentów
- ogólne - możliwość wyboru dowodu księgowego poprzez wyświetlenie okna z pełną listą dokumentów handlowych
- ogólne - możliwość wyboru asortymentu poprzez wyświetlenie okna z pełną listą asortymentu
2026-01-22:
- dokumenty handlowe - import e-Faktur sprzedażowych oraz zakupowych z plików XML i bezpośrednio z KSeF 2.0
2026-01-17:
- kontrahenci - opcjonalny, uproszczony format danych adresowych (dwie linie adresowe)
2026-01-13:
- kontrahenci - lista rachunków bankowych oraz import z białej listy podatników VAT
2026-01-12:
- dokumenty handlowe - integracja z Krajowym Systemem e-Faktur (KSeF 2.0)
2026-01-05:
- rejestr VAT - eksport do jednolitego pliku kontrolnego JPK_VAT z deklaracją: JPK_V7M (3) i JPK_V7K (3) 
2025-11-24:
- środki trwałe - eksport wykazu / ewidencji środków trwałych do formatu JPK_ST (1)
2025-11-16:
- księga przychodów i rozchodów: eksport podatkowej księgi przychodów i rozchodów do formatu JPK_PKPIR (3)
2025-11-14:
- ewidencja przychodów - eksport ewidencji przychodów do formatu JPK_EWP (4)
- ewidencja przychodów - możliwość klonowania istniejących zapisów księgowych
2024-12-20:
- operacje finansowe - identyfikacja kontrahentów na podstawie identyfikatora własnego z pola ""uwagi"" na wystawionym dokumencie handlowym
2024-03-13:
- dokumenty handlowe - prezentacja linków płatniczych w postaci kodów QR na wydrukach i obrazach faktur w postaci PDF
2024-02-26:
- dokumenty handlowe - możliwość dokonania wpisu do rejestru VAT bezpośrednio po wystawieniu dokumentu handlowego
2024-02-03:
- dokumenty handlowe - wyszukiwanie dokumentów po zawartości pola ""uwagi""
2024-01-15:
- dokumenty handlowe - możliwość klonowania faktur i dokumentów pro forma 
2023-12-30:
- dokumenty handlowe - możliwość wystawiania faktur VAT liczonych od cen brutto 
2023-07-03:
- dokumenty handlowe - możliwość prezentacji wybranych atrybutów dokumentu na wydrukach 
2023-06-12:
- kontrahenci - serwis GUS - pobieranie imienia i nazwiska dla jednoosobowych działalności gospodarczych
2023-06-09:
- dokumenty handlowe - nowy rodzaj identyfikatora podatkowego - ""inny identyfikator podatkowy"" dla eFaktur
2023-06-03:
- kontrahenci: dane kontrahenta - nowe pola danych: imię i nazwisko dla osób fizycznych
2023-05-02:
- dane firmy: numer EORI oraz pełne dane adresowe podatnika (do faktury) w postaci osobnych pól danych
2023-04-26:
- kontrahenci: numer EORI oraz poszerzone dane adresowe o pola: województwo, powiat, gmina
2023-04-23:
- ustawienia: możliwość modyfikacji wprowadzonych danych firmy
2023-02-03:
- linki płatnicze: generator linków płatniczych dla bramki Blue Media
2022-12-30:
- linki płatnicze: generator linków płatniczych dla bramki PayNow
2022-09-05:
- dokumenty handlowe: możliwość wystawiania dokumentów na pozycje spoza katalogu asortymentu
2022-08-29:
- kartoteka kontrahentów: wyszukiwanie kontrahentów na podstawie danych kontaktowych
2022-08-02:
- kartoteka kontrahentów: nowa weryfikacja statusu VAT podmiotu
2022-04-04:
- ewidencja przychodów: eksport ewidencji przychodów do formatu JPK_EWP (3) - aktualizacja
2022-02-21:
- dokumenty handlowe: eksport do formatu JPK_FA (4)
2022-01-31:
- ewidencja przychodów: aktualizacja eksportu do formatu JPK_EWP (3)
2022-01-24:
- wykaz środków trwałych: ewidencja środków trwałych, wartości niematerialnych i prawnych oraz wyposażenia 
2021-12-31:
- ewidencja przychodów: eksport ewidencji przychodów do formatu JPK_EWP (3)
2021-12-30:
- rejestr VAT - eksport do zaktualizowanego formatu JPK_VAT z deklaracją: JPK_V7M (2) i JPK_V7K (2) 
2021-12-13:
- rejestr VAT - nowe procedury: WSTO_EE i IED oraz ""data zapłaty"" / ""termin płatności"" dla korekty podstawy opodatkowania
2021-12-10:
- dokumenty handlowe - możliwość wprowadzenia ""daty zapłaty""
2021-12-06:
- ewidencja przychodów - nowe stawki ryczałtu: 14% i 12% oraz wydruk wg wzoru na rok 2022
2021-01-27:
- pulpit - uniwersalny generator linków płatniczych
2021-01-11:
- ewidencja przychodów - nowe stawki ryczałtu, eksport do formatu JPK_EWP (2) oraz wydruk wg wzoru z roku 2021
2021-01-04:
- dokumenty handlowe - generowanie linków płatniczych: ING iMoje
2020-09-25:
- dokumenty handlowe - generowanie linków płatniczych: CashBill, DotPay, PayLane, PayU, Przelewy24, TPay
2020-08-18:
- dokumenty handlowe - korekty faktur zakupu
2020-07-06:
- rejestr VAT - aktualizacja schematów JPK_V7M (1), JPK_V7K (1) 
2020-05-25:
- dokumenty handlowe - atrybuty własne i linki płatnicze
2020-03-11:
- rejestr VAT - eksport do formatu JPK_VAT z deklaracją (JPK_V7M, JPK_V7K)
2020-02-17:
- rejestr VAT - oznaczenia MK (metoda kasowa), MPP (mechanizm podzielonej płatności), korekta podstawy opodatkowania
2020-02-14:
- rejestr VAT - grupy towarów i usług oraz procedury do wyszczególnienia w JPK_VAT z deklaracją
2020-02-03:
- rejestr VAT - opisowy przedmiot opodatkowania oraz typ dokumentu
2019-12-04:
- dokumenty handlowe - obsługa mechanizmu podzielonej płatności
2019-12-02:
- dokumenty handlowe - eksport do formatu JPK_FA (3)
2019-07-01:
- dokumenty handlowe - eksport do formatu JPK_FA (2)
2019-06-03:
- pulpit - statystyka sprzedaży i płatności
2019-05-08:
- dokumenty handlowe - automatyczna identyfikacja płatności
2019-05-07
- operacje finansowe - automatyczne rozliczanie dokumentów
2019-05-03:
- operacje finansowe - status rozliczenia operacji
2019-04-19:
- archiwum - elektroniczne archiwum dokumentów firmowych 
2019-04-01:
- asortyment: nowe atrybuty: niemagazynowany, nielimitowany
2019-03-25:
- kontrahenci: zgody handlowe i marketingowe
2019-03-22:
- dokumenty handlowe - status nie podlega księgowaniu oraz wybór kolumny KPIR
2019-03-15:
- kontrahenci: weryfikacja statusu podatnika VAT
2019-01-03:
- dokumenty handlowe - możliwość wystawiania paragonów niefiskalnych
2018-09-17:
- cenniki - wydruk cenników asortymentu 
2018-08-27:
- operacje finansowe - automatyczna identyfikacja kontrahentów
2018-08-21:
- rozrachunki - automatyczne tworzenie rozrachunków przy dodawaniu nowych dokumentów handlowych
2018-08-20:
- operacje finansowe - import operacji bankowych z rachunków powiązanych
2018-08-12:
- pulpit - prezentacja sald rejestrów finansowych
2018-08-09:
- operacje finansowe - automatyczne tworzenie operacji kasowch przy dodawaniu nowych dokumentów handlowych
2018-08-01:
- operacje finansowe - nowy moduł do rejestracji operacji finansowych
2018-07-09:
- rozrachunki - nowy moduł do monitorowania rozliczeń z kontrahentami
2018-06-21:
- dokumenty handlowe: opcja ""szybka faktura"" - błyskawiczne dodawanie nowych faktur na podstawie danych, w specjalnym formacie, skopiowanych do schowka
2018-06-13:
- kontrahenci: atrybuty własne
2018-06-08:
- kpir: tworzenie powiązania do dokumentu handlowego
- ewidencja przychodów: tworzenie powiązania do dokumentu handlowego
2018-06-06:
- rejestr vat - tworzenie powiązania do dokumentu handlowego
2018-06-04:
- dokumenty handlowe - wizualizacja statusów dokumentów - ""opłacono"" oraz ""skutek magazynowy"" 
2018-05-29:
- kontrahenci - polecenie: wyślij wiadomość e-mail
2018-02-06:
- ewidencja przychodów - dodawanie zapisów na podstawie wprowadzonych dokumentów
2018-01-17:
- raporty - zestawienia sprzedaży wg kontrahenta oraz asortymentu
2018-01-04:
- magazyn - obsługa magazynów i stanów magazynowych
2017-12-28:
- dokumenty handlowe - wyszukiwanie po przedmiocie transakcji
2017-12-20:
- dokumenty handlowe - wydruk i zapis do pliku pdf faktur zakupowych
2017-12-04:
- kpir - klonowanie istniejących zapisów księgowych
2017-11-27:
- rejestr vat: eksport zapisów rejestru vat do formatu JPK_VAT (3)
2017-11-24:
- kpir, ewidencja przychodów, rejestr vat: renumeracja kolejności zapisów 
2017-11-22:
- dokumenty handlowe: nowe filtry w wyszukiwarce dokumentów: typ dokumentu, kwota brutto, rola kontrahenta
2017-10-03:
- dokumenty handlowe: możliwość wprowadzania faktur zakupowych
2017-09-27:
- dokumenty handlowe: możliwość konwersji proformy na fakturę
2017-09-22:
- dokumenty handlowe: możliwość wystawienia proformy
2017-09-18:
- dokumenty handlowe: domyślne ustawienia formy i terminu płatności
2017-07-20:
- dokumenty handlowe: możliwość wystawienia duplikatu faktury
2017-05-19:
- pulpit: statystyki Ewidencji przychodów
2017-05-11:
- dokumenty handlowe: możliwość edycji adresu kontrahenta na fakturach
- dokumenty handlowe: akcje do wykonania - podgląd wydruku
2017-05-08:
- kontrahenci: pobieranie danych firm z GUS
2017-05-06
- ustawienia: możliwość określenia profilu firmy (podatnik VAT, ewidencja przychodów, podatkowa księga przychodów i rozchodów)
- słowniki: możliwość ustalania kolejności elementów w słownikach użytkownika
2017-05-02
- pulpit: rozbudowane statystyki KPIR
2017-03-13
- ewidencja przychodów: eksport ewidencji przychodów do formatu JPK_EWP (1)
2017-03-07
- ewidencja przychodów: możliwość prowadzenia ewidencji przychodów (ryczałt)
2017-02-20
- rejestr vat: eksport rejestru vat do formatu JPK_VAT (2)
2017-02-16
- rejestr vat: możliwość dokonywania zapisów z podaniem przedmiotu opodatkowania
2017-02-10
- dokumenty handlowe: możliwość wystawiania korekt do faktur sprzedaży
2017-02-07
- dokumenty handlowe: eksport faktur sprzedaży do formatu JPK_FA (1)
2017-01-18
- kpir: eksport podatkowej księgi przychodów i rozchodów do formatu JPK_PKPIR (2)
2017-01-09
- rejestr vat: wydruk ewidencji sprzedaży i zakupów vat
2017-01-02
- dokumenty handlowe: możliwość tworzenia not wewnętrznych
- kpir: wzór 2017 - rozszerzenie o kolumnę [16] 'koszty działalności badawczo-rozwojowej'
2016-12-29
- rejestr vat: ewidencja sprzedaży i zakupu vat
2016-12-15:
- faktury: możliwość tworzenia faktur vat - sprzedaż
- faktury: zmiana szablonu faktury (rachunek)
2015-05-26:
- faktury: możliwość tworzenia faktur vat - zakup 
- faktury: dodatkowe opcje filtrowania faktur
2015-05-22:
- cenniki: możliwość definicji cenników użytkownika 
2015-05-19: 
- faktury: nowe atrybuty: termin płatności, zapłacono, zapłacono kwota
- faktury: jednoczesne księgowanie dokumentu w KPiR
- słowniki: nowy słownik 'formy płatności'
2015-05-18:
- kontrahenci: edycja danych kontaktowych (e-mail, telefon, fax, osoba kontaktowa)
- słowniki: nowy słownik 'typy kontaktów'
2015-05-16:
- wszystkie moduły: uniwersalne menu kontekstowe Dodaj, Edytuj, Usuń, Pokaż wiersz
- faktury: weryfikacja unikalności numeru dokumentu
- kpir: weryfikacja unikalności numeru dowodu księgowego
2015-05-14:
- faktury: wydruk faktur
- pulpit: widget 'jaki to bank?' - sprawdzanie nazwy banku po numerze iban
2015-05-13:
- faktury: możliwość wystawiania faktur (rachunków)
2015-05-07:
- asortyment: możliwość definicji towarów i usług
2015-05-04:
- kpir: możliwość prowadzenia księgi przychodów i rozchodów
- kontrahenci: możliwość definicji odbiorców i dostawców
".Trim();
                }
            }
}
