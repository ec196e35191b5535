/*
 * Prepares and exports a document's KSeF e-invoice XML image, creates a cash operation or a
 * settlement for a saved document without opening a form, and validates the document before it is
 * saved. GenerateXMLKSeFFA loads the document by id and refuses unsupported types, KSeF-issued
 * documents and imported documents. After the user's answers to prompts it either reuses the
 * stored image or builds a new one, hashes it and persists both. ExportXMLKSeFFA asks for a target
 * file first and calls GenerateXMLKSeFFA only when no image is stored yet. ValidateData runs
 * blocking checks, then warning prompts, then the position grid and WalidacjaAtrybutow only while
 * everything so far passed; the two NoShow methods and the Validating handler read and write the
 * shared Item.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;



using System.Windows.Forms;
using dorvaRel.ORM;
using dorvaRel.ORM.Models;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.ERP.Kontrahenci;
using dorvaRel.Configuration;
using dorvaRel.Services.KSeF;
using dorvaRel.ORM.Models.Dokumenty;
using dorvaRel.ORM.Utils;
using dorvaRel.ORM.Models.OperacjeFinansowe;
using dorvaRel.ORM.Models.Ogolne;
using dorvaRel.ORM.Models.Slowniki;
using dorvaRel.ORM.Models.Rozrachunki;
using DaneFirmy = dorvaRel.ORM.Models.Ogolne.DaneFirmy;
using AtrybutEncji = dorvaRel.ORM.Models.Ogolne.AtrybutEncji;

namespace dorvaRel.UI.ERP.Dokumenty
{
    public partial class XtraUserControlDokumentDetails : MyXtraUserControl
    {
        #region KSeF

        /// <summary>
        /// Returns true when obrazXML holds an image, either a stored one the user chose to keep or
        /// a freshly built one. Returns false when the document is refused, or when the user keeps
        /// a "P" document that has no stored image. statusKSeF is passed unchanged to
        /// UpdateDokumentObrazXML.
        /// </summary>
        public static bool GenerateXMLKSeFFA(int dokumentId, out string obrazXML, string statusKSeF = null)
        {
            // The out parameter must be assigned before the early returns, so every false path
            // leaves it null.
            obrazXML = null;

            var modelDokument = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);
            // Only the FVS and FVSK type codes are accepted; any other code shows a message and
            // stops before any prompt or write.
            if (modelDokument.TypDokumentuKod != "FVS" && modelDokument.TypDokumentuKod != "FVSK")
            {
                XtraMessageBox.Show("Nieobsługiwany typ dokumentu - " + modelDokument.TypDokumentuKod + ". Operacja generowania obrazu e-Faktury została anulowana.",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            // Status "1" marks a document already issued in KSeF, so its image is never
            // regenerated here.
            if (modelDokument.StatusKSeF == "1") //dokument z kseF
            {
                XtraMessageBox.Show("e-Faktura dla dokumentu '" + modelDokument.NumerWewnetrzny + "' została już wystawiona w KSeF. Operacja generowania obrazu e-Faktury została anulowana.",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            // Imported documents keep the image that came with the import.
            if (modelDokument.ImportKSeF)
            {
                XtraMessageBox.Show("Obraz e-Faktury dla dokumentu '" + modelDokument.NumerWewnetrzny + "' pochodzi z operacji importu. Operacja generowania obrazu e-Faktury została anulowana.",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation);
                return false;
            }

            // Button2 (No) is the default, so pressing Enter keeps the stored image, which is
            // returned without touching the database. Answering Yes falls through to the "P" check
            // and then to regeneration.
            if (!string.IsNullOrEmpty(modelDokument.ObrazXMLKSeF))
            {
                if (XtraMessageBox.Show("Obraz e-Faktury dla dokumentu '" + modelDokument.NumerWewnetrzny + "' już istnieje. Czy chcesz wygenerować nowy obraz e-Fakury?",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    obrazXML = modelDokument.ObrazXMLKSeF;
                    return true;
                }
            }

            // This prompt can follow the previous one for the same document. Answering No returns
            // the stored image if there is one, otherwise false with obrazXML still null.
            if (modelDokument.StatusKSeF == "P")  //wysłany do KsEF ale bez poprawnej odpowiedzi
            {
                if (XtraMessageBox.Show("Obraz e-Faktury dla dokumentu '" + modelDokument.NumerWewnetrzny + "' został już przesłany do KSeF. Czy na pewno chcesz wygenerować nowy obraz e-Fakury?",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button2) == DialogResult.No)
                {
                    if (!string.IsNullOrEmpty(modelDokument.ObrazXMLKSeF))
                    {
                        obrazXML = modelDokument.ObrazXMLKSeF;
                        return true;
                    }
                    else
                        return false;
                }
            }

            // The hash is computed from the same string that is stored on the model, so the
            // persisted image and hash match; UpdateDokumentObrazXML then saves both with the
            // given status.
            obrazXML = CreateObrazXMLKSeFFA(modelDokument);
            modelDokument.ObrazXMLKSeF = obrazXML;
            modelDokument.HashObrazuXMLKSeF = dorvaRel.Services.KSeF.KSeFService.WyliczHashObrazuXML(obrazXML);
            dorvaRelRepository.Instance.Dokumenty.UpdateDokumentObrazXML(modelDokument, statusKSeF);

            return true;
        }

        /// <summary>
        /// Works on its own loaded copy of the document; if the user cancels the save dialog
        /// nothing is generated or written.
        /// </summary>
        public static void ExportXMLKSeFFA(int dokumentId)
        {
            var modelDokument = dorvaRelRepository.Instance.Dokumenty.GetDokumentById(dokumentId);

            using (SaveFileDialog sd = new SaveFileDialog())
            {
                // Slashes are not allowed in Windows file names, so they are replaced with
                // underscores, e.g. "FV/12/A" gives the suggested name "FV_12_A FA".
                string backslashNumerWewnetrznyDokumentu = modelDokument.NumerWewnetrzny.Replace("/", "_");

                sd.DefaultExt = "xml";
                sd.FileName = backslashNumerWewnetrznyDokumentu + " " + "FA";
                sd.Filter = "Plik (*.xml)|*.xml";
                if (sd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // GenerateXMLKSeFFA reloads the document itself, so the local model only sees
                    // the new image through the out value. Status "0" is passed for this save; if
                    // generation returns false, the model stays empty.
                    if (string.IsNullOrEmpty(modelDokument.ObrazXMLKSeF))
                    {
                        string obrazXML = "";
                        if (GenerateXMLKSeFFA(dokumentId, out obrazXML, "0"))
                        {
                            modelDokument.ObrazXMLKSeF = obrazXML;
                        }
                    }
                    // When there is still no image, for example after declining the "P" prompt,
                    // the confirmed dialog ends with no file written and no message.
                    if (!string.IsNullOrEmpty(modelDokument.ObrazXMLKSeF))
                        KSeFService.ZapiszObrazXMLFADoPliku(sd.FileName, modelDokument.ObrazXMLKSeF);
                }
            }
        }

        #endregion //KSeF

        /// <summary>
        /// Runs only when the document has a payment method whose code equals the configured
        /// cash-operation code and the document is marked as paid. Single() throws if that payment
        /// id is missing from _slownikFormaPlatnosci or appears there more than once.
        /// </summary>
        private void UtworzOperacjeKasowaNoShow()
        {
            if (Item.FormaPlatnosciId.HasValue)
            {
                if (_slownikFormaPlatnosci.Where(w => w.Id == Item.FormaPlatnosciId).Select(s => s.Kod).Single() == ConfigurationManager.Instance.OperacjeKasoweSettings.TworzOperacjeKasoweDlaDokumentowHandlowychFormaPlatnosciKod &&
                    Item.Zaplacono)
                {
                    string rejestrFinansowyKod = ConfigurationManager.Instance.OperacjeKasoweSettings.TworzOperacjeKasoweDlaDokumentowHandlowychKasaKod;
                    // If no financial register matches the configured code, the method ends
                    // silently without creating an operation.
                    int? rejestrFinansowyKasaId = dorvaRelRepository.Instance.OperacjeFinansowe.GetRejestrFinansowyByKod(rejestrFinansowyKod);
                    if (rejestrFinansowyKasaId.HasValue)
                    {
                        // Sales with gross >= 0 and purchases with gross < 0 give "KP"; the other
                        // two combinations give "KW". The four branches cover every case, so the
                        // initial value is always reassigned.
                        string rodzajOperacji = "KP";
                        if (Item.IsDokumentSprzedazy() && Item.WartoscBrutto >= 0)
                            rodzajOperacji = "KP";
                        else if (Item.IsDokumentSprzedazy() && Item.WartoscBrutto < 0)
                            rodzajOperacji = "KW";
                        else if (!Item.IsDokumentSprzedazy() && Item.WartoscBrutto >= 0)
                            rodzajOperacji = "KW";
                        else if (!Item.IsDokumentSprzedazy() && Item.WartoscBrutto < 0)
                            rodzajOperacji = "KP";
                        string numeracja = "";

                        // Each kind has its own numbering scheme. Only "KP" and "KW" can reach
                        // this switch, so numeracja is always set.
                        switch (rodzajOperacji)
                        {
                            case "KP":
                                numeracja = dorvaRelRepository.Instance.OperacjeFinansowe.NumeracjaKP;
                                break;
                            case "KW":
                                numeracja = dorvaRelRepository.Instance.OperacjeFinansowe.NumeracjaKW;
                                break;
                        }
                        string numerWewnetrznyPrefix = "";
                        string numerWewnetrznyNumer = "";
                        string numerWewnetrznySuffix = "";
                        // Splits the scheme into the prefix, number and suffix parts stored on the
                        // new operation.
                        NumeracjaSchemat.GetPrefixSuffixNumerSchema(numeracja, out numerWewnetrznyPrefix, out numerWewnetrznyNumer, out numerWewnetrznySuffix);

                        // Kwota is the net value and KwotaVAT is gross minus net, both negated for
                        // "KW". For a purchase with gross 123 and net 100 this gives "KW", Kwota
                        // -100 and KwotaVAT -23. Both dates fall back to today when the
                        // business-operation date is null.
                        var item = new dorvaRel.ORM.Models.OperacjeFinansowe.OperacjaFinansowaKasowaDetails()
                        {
                            DataOperacji = Item.DataOperacjiGospodarczej ?? DateTime.Today,
                            DataKsiegowania = Item.DataOperacjiGospodarczej ?? DateTime.Today,
                            KontrahentId = Item.KontrahentId,
                            Kwota = rodzajOperacji == "KP" ? Item.WartoscNetto : -1 * Item.WartoscNetto,
                            KwotaVAT = rodzajOperacji == "KP" ? Item.WartoscBrutto - Item.WartoscNetto : -1 * (Item.WartoscBrutto - Item.WartoscNetto),
                            RejestrFinansowyId = rejestrFinansowyKasaId,
                            NumerWewnetrznyNumer = numerWewnetrznyNumer,
                            NumerWewnetrznyPrefix = numerWewnetrznyPrefix,
                            NumerWewnetrznySuffix = numerWewnetrznySuffix,
                            RodzajOperacji = rodzajOperacji,
                            Tytulem = Item.NumerWewnetrzny,
                            Opis = ""
                        };
                        // The operation is saved immediately, independently of whether the
                        // document itself is later saved.
                        dorvaRelRepository.Instance.OperacjeFinansowe.AddOperacjaFinansowaKasowa(item);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the cash-operation method for unpaid documents: a matching configured payment
        /// code plus Zaplacono false builds a settlement from Item and saves it at once. It uses
        /// the same Single() lookup, so it has the same throwing cases.
        /// </summary>
        private void UtworzRozrachunekNoShow()
        {
            if (Item.FormaPlatnosciId.HasValue)
            {
                if (_slownikFormaPlatnosci.Where(w => w.Id == Item.FormaPlatnosciId).Select(s => s.Kod).Single() == ConfigurationManager.Instance.RozrachunkiSettings.TworzRozrachunkiDlaDokumentowHandlowychFormaPlatnosciKod &&
                    !Item.Zaplacono)
                {
                    var rozrachunek = RozrachunekDetails.CreateFromDokumentDetails(Item);
                    dorvaRelRepository.Instance.Rozrachunki.AddRozrachunek(rozrachunek);
                }
            }
        }

        /// <summary>
        /// Blocking failures return false at once. Later checks only lower valid, so every warning
        /// prompt is still shown after an earlier one was declined. Side effects: Item.DaneFirmyId
        /// is set, and the private-person name fields may be cleared.
        /// </summary>
        public bool ValidateData()
        {
            //wersja Demo max 60 faktur na rok
            if (!ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
            {
                // Blocks only when the count returned for the current calendar year exceeds 60; a
                // count of exactly 60 still passes.
                if (dorvaRelRepository.Instance.Dokumenty.GetDokumentTotalCount(DateTime.Today.Year) > 60)
                {
                    XtraMessageBox.Show("Przekroczono maksymalną liczbę dokumentów dla wersji DEMO.",
                        dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                    return false;
                }
            }

            DateTime dataWystawienia = DateTime.Today.Date;
            //walidacja daty wystawienia dokumentu
            if (dateEditDataWystawieniaDokumentu.EditValue == null || dateEditDataWystawieniaDokumentu.EditValue == DBNull.Value)
            {
                // A missing date stops validation here, before the company data, which depends on
                // this date, is looked up.
                dxErrorProvider1.SetError(dateEditDataWystawieniaDokumentu, "Podaj datę wystawienia dokumentu");
                return false;
            }
            else
            {
                // Clears an error left by an earlier failed attempt.
                dxErrorProvider1.SetError(dateEditDataWystawieniaDokumentu, string.Empty);
                dataWystawienia = (DateTime)dateEditDataWystawieniaDokumentu.EditValue;
            }

            //Walidacja czy zdefiniowano dane firmy (nazwa i adres) - na wypadek pierwszego dokumentu w firmie
            DaneFirmy daneFirmy = dorvaRelRepository.Instance.SystemRep.GetDaneFirmyByDate(dataWystawienia);
            // Company data is resolved for the issue date; with none defined nothing further can
            // be checked.
            if (daneFirmy == null)
            {
                XtraMessageBox.Show("Przed wystawieniem pierwszego dokumentu wprowadź dane firmy w ustawieniach aplikacji.",
                    dorvaRelUI.MainFormAppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
                return false;
            }
            // An address that was never saved (IsNew) counts as missing.
            if (daneFirmy.FirmaAdres == null || daneFirmy.FirmaAdres.IsNew)
            {
                XtraMessageBox.Show("Przed wystawieniem pierwszego dokumentu wprowadź dane adresowe firmy w ustawieniach aplikacji.",
                   dorvaRelUI.MainFormAppName,
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Asterisk);
                return false;
            }
            // Binds the document to the company record valid on its issue date.
            Item.DaneFirmyId = daneFirmy.Id;

            // The result of the control's own validation seeds valid; the checks below can only
            // lower it.
            var valid = Validate();

            bool isExist = false;

            //Walidacja unikalno?ci numeru wewnetrznego dokumentu w ramach danego typu dokumentu		
            if (!dorvaRelRepository.Instance.Dokumenty.CheckUniqueNumerDokumentu(Item, out isExist))
            {
                // A false result from the uniqueness check puts this error on the prefix editor
                // and continues, so the remaining prompts still appear.
                dxErrorProvider1.SetError(textEditNumerWewnetrznyPrefix, "Numer kolejny powinien być liczbą");
                valid = false;
            }
            else
            {
                // A duplicate number is only a warning; answering Yes keeps valid unchanged.
                dxErrorProvider1.SetError(textEditNumerWewnetrznyPrefix, string.Empty);
                //Ostrze?enie w przypadku istnienia dokumentu o wprowadzonym numerze
                if (isExist)
                {
                    if (XtraMessageBox.Show("Podany numer dokumentu już istnieje.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                    }
                }
            }

            //Wyswietlenie informacji o braku podaniu tekstu podstawy prawnej zwolnienia VAT
            if (checkEditZwolnienieVAT.Checked)
            {
                // An exemption without legal-basis text is a warning the user can accept.
                if (String.IsNullOrEmpty(comboEditAdnotacjaPrawna.Text))
                {
                    if (XtraMessageBox.Show("Nie podano podstawy prawnej zwolnienia z podatku z VAT.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                    }
                }
            }

            // The MPP prompt requires a configured VAT-payer flag that is true, split payment not
            // ticked and gross strictly above 15000. A gross of exactly 15000 gives no prompt, and
            // the value is compared as stored, with no currency conversion.
            if (ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat != null)
            {
                if (!checkEditMPP.Checked)
                {
                    if (ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat.Value) //firma jest płatnikiem VAT
                    {
                        //Czy wartość brutto faktury przekracza 15 000 PLN (średni kurs NBP z dnia poprzedzającego dzień powstania obowiązku podatkowego)
                        //Faktura sprzeda?y dla w.w. transakcji w zakresie sektorów VAT mo?e zawiera? dowolne stawki podatku VAT, a nie jak dotychczas tylko o wysoko?ci 0%. Ponadto, je?eli na fakturze jest skorelowana dostawa towarów i ?wiadczenie us?ug, ka?da z tych kwot powinna by? wykazana osobno na fakturze.
                        if (Item.WartoscBrutto > 15000)
                        {
                            if (XtraMessageBox.Show("Ten dokument może podlegać obowiązkowemu MPP.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                            {
                                valid = false;
                            }
                        }
                    }
                }
            }

            //ustawienie odpowiedniej wartości dla nowego kontrahenta
            if ((string)toggleSwitchKontrahentTyp.EditValue != "OF")
            {
                // For any contractor type other than "OF", first and last name are cleared in both
                // Item and the editors. This runs even when validation has already failed.
                textEditKontrahentImie.EditValue = Item.KontrahentImie = null;
                textEditKontrahentNazwisko.EditValue = Item.KontrahentNazwisko = null;
            }
            //walidacja pozycj dokumentu
            if (valid)
            {
                // Grid validation and the attribute checks run only if every earlier check passed,
                // so declining an earlier prompt skips them.
                valid = xtraUserControlDokumentPozycjaList1.XtraUserControlDokumentPozycjeGrid.ValidateData();
            }

            //wstępna walidacja atrybutów
            if(valid)
            {
                valid = WalidacjaAtrybutow();
            }

            return valid;
        }

        /// <summary>
        /// Each known attribute is checked only if present. An invalid value asks the user; No
        /// returns false at once and skips the remaining checks, Yes moves on. SingleOrDefault
        /// throws if the same code occurs twice in Item.Atrybuty.
        /// </summary>
        private bool WalidacjaAtrybutow()
        {
            bool valid = true;

            AtrybutEncji atrybutEncji = null;

            //ATRYBUT: WDT_NŚT_RODZAJ_ŚRODKA_TRANSPORTU
            atrybutEncji = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_RODZAJ_ŚRODKA_TRANSPORTU").SingleOrDefault();
            if (atrybutEncji != null)
            {
                // A null value is treated as empty and therefore fails the check.
                string wartoscAtrybutu = atrybutEncji.Wartosc ?? "";
                // The match is exact and case-sensitive against the three allowed texts.
                if (wartoscAtrybutu != "pojazd lądowy" && wartoscAtrybutu != "jednostka pływająca" && wartoscAtrybutu != "statek powietrzny")
                {
                    if (XtraMessageBox.Show($"Błędna wartość atrybutu: '{atrybutEncji.Nazwa}'.\r\nDopuszczalne wartości: 'pojazd lądowy', 'jednostka pływająca', 'statek powietrzny'.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            ////ATRYBUT: WDT_NŚT_PRZEBIEG_LICZBA_GODZIN_ROBOCZYCH
            atrybutEncji = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_PRZEBIEG_LICZBA_GODZIN_ROBOCZYCH").SingleOrDefault();
            if (atrybutEncji != null)
            {
                int num = 0;
                // TryParse fails on null or non-integer text, and negatives are rejected too: "12"
                // passes, while "-1" and "1.5" prompt.
                if (!int.TryParse(atrybutEncji.Wartosc, out num) || num < 0)
                {
                    if (XtraMessageBox.Show($"Błędna wartość atrybutu: '{atrybutEncji.Nazwa}'.\r\nDopuszczalna wartość: liczba >= 0.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            ////ATRYBUT: WDT_NŚT_DATA_DOPUSZCZENIA_DO_UŻYTKU - formatu rrrr-MM-dd
            atrybutEncji = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_DATA_DOPUSZCZENIA_DO_UŻYTKU").SingleOrDefault();
            if (atrybutEncji != null)
            {
                DateTime dateValue = DateTime.MinValue;
                // Parsing uses the invariant culture with no fixed format, so month/day/year text
                // is also accepted, not only the rrrr-MM-dd form named in the message.
                if (!DateTime.TryParse(atrybutEncji.Wartosc, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dateValue))
                {
                    if (XtraMessageBox.Show($"Błędna wartość atrybutu: '{atrybutEncji.Nazwa}'.\r\nDopuszczalna wartość: data w formacie rrrr-MM-dd.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            ////ATRYBUT: WDT_NŚT_NR_WIERSZA_FAKTURY
            atrybutEncji = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_NR_WIERSZA_FAKTURY").SingleOrDefault();
            if (atrybutEncji != null)
            {
                int num = 0;
                // Allowed range is 1 to the number of positions. With three positions "3" passes
                // and "4" prompts; with no positions every value prompts.
                if (!int.TryParse(atrybutEncji.Wartosc, out num) || num < 1 || num > Item.Pozycje.Count)
                {
                    if (XtraMessageBox.Show($"Błędna wartość atrybutu: '{atrybutEncji.Nazwa}'.\r\nDopuszczalna wartość: liczba od 1 do {Item.Pozycje.Count}.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            ////ATRYBUT: WDT_NŚT_OBOWIAZEK_WYSTAWIENIA_DOK_VAT22
            atrybutEncji = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_OBOWIAZEK_WYSTAWIENIA_DOK_VAT22").SingleOrDefault();
            if (atrybutEncji != null)
            {
                // Upper-casing makes the check case-insensitive, so "tak", "Tak" and "NIE" all
                // pass.
                string wartoscAtrybutu = (atrybutEncji.Wartosc ?? "").ToUpper();
                if (wartoscAtrybutu != "TAK" && wartoscAtrybutu != "NIE")
                {
                    if (XtraMessageBox.Show($"Błędna wartość atrybutu: '{atrybutEncji.Nazwa}'.\r\nDopuszczalne wartości: 'Tak' lub 'Nie''.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            //SPRAWDZENIE: WDT_NŚT_RODZAJ_ŚRODKA_TRANSPORTU (wymagany atrybut) razem z <PrzebiegWytworzonychTowarowUslug> i <DataWytworzeniaTowarowUslug>
            int countNST = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_RODZAJ_ŚRODKA_TRANSPORTU").Count();
            if(countNST > 0)
            {
                //sprawdzenie atrybutów przebiegu i daty wytworzenia
                bool brakNSTParams = Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_PRZEBIEG_LICZBA_GODZIN_ROBOCZYCH").Count() == 0 ||
                    Item.Atrybuty.Where(w => w.Kod == "WDT_NŚT_DATA_DOPUSZCZENIA_DO_UŻYTKU").Count() == 0;
                if (brakNSTParams)
                {
                    if (XtraMessageBox.Show("Brak wszystkich wymaganych atrybutów NŚT.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            ////ATRYBUT: WSTO_PROCEDURA_VAT_OSS
            atrybutEncji = Item.Atrybuty.Where(w => w.Kod == "WSTO_PROCEDURA_VAT_OSS").SingleOrDefault();
            if (atrybutEncji != null)
            {
                // Only "TAK" is accepted, in any letter case.
                string wartoscAtrybutu = (atrybutEncji.Wartosc ?? "").ToUpper();
                if (wartoscAtrybutu != "TAK")
                {
                    if (XtraMessageBox.Show($"Błędna wartość atrybutu: '{atrybutEncji.Nazwa}'.\r\nDopuszczalna wartość: 'Tak'.\r\nCzy chcesz kontynuować?", dorvaRelUI.MainFormAppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        valid = false;
                        return valid;
                    }
                }
            }

            // Reached only when every present attribute passed or every prompt was answered Yes.
            return valid;
        }



        private void XtraUserControlDokumentDetails_Validating(object sender, CancelEventArgs e)
        {
            //zapisz kontrahenta
            Item.KontrahentId = xtraUserControlKontrahentChooser1.SelectedItem?.Id;

            Item.KontrahentNipTyp = checkButtonKontrahentNipTypR.Checked ? "R" :
                                    checkButtonKontrahentNipTypP.Checked ? "P" :
                                    checkButtonKontrahentNipTypI.Checked ? "I" : "N";
        }
    }
}
