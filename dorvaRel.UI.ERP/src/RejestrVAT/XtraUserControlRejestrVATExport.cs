/*
 * Exports a VAT register either as raw XML or, through an XSLT transform chosen by the format
 * name, as one of the JPK_V7M, JPK_V7K or JPK_VAT files. LoadData must run first: it stores the
 * VAT model in _jpkVAT and fills the header editors, and the export handler dereferences that
 * field. On export the control validates the inputs and copies them into the model's header. It
 * then reloads the register and declaration records from the repository, checks their completeness
 * for the JPK formats and writes the file with the entity data inserted. The format combo decides
 * which groups are shown, and those visible groups in turn decide what validation and export
 * include.
 */
using DevExpress.Spreadsheet;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.RejestrVAT;
using dorvaRel.UI.ERP.JPK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.RejestrVAT
{
    public partial class XtraUserControlRejestrVATExport : MyXtraUserControl
    {
        /// <summary>
        /// Set by LoadData and then filled in place by the export handler, which overwrites its
        /// header and record lists on each run; while it is null, exporting throws.
        /// </summary>
        private ORM.Models.JPK.VAT _jpkVAT = null;
        public XtraUserControlRejestrVATExport()
        {
            InitializeComponent();
        }
        void XtraUserControlDokumentyRejestrVAT_Load(object sender, EventArgs e)
        {
            comboBoxEditFormat.SelectedIndex = 0;
            comboBoxEditEncoding.SelectedIndex = 0;
            saveFileDialog1.Filter = @"Plik *.xml|*.xml";
        }
        /// <summary>
        /// The date range and currency come from the model's header, so whatever a previous export
        /// wrote back into that header is shown again on a later call.
        /// </summary>
        public void LoadData(ORM.Models.JPK.VAT jpkVAT, ORM.Models.JPK.Podmiot podmiot)
        {
            _jpkVAT = jpkVAT;
            dateEditDataOd.EditValue = jpkVAT.Naglowek.DataOd;
            dateEditDataDo.EditValue = jpkVAT.Naglowek.DataDo;
            textEditDomyslnyKodWaluty.EditValue = jpkVAT.Naglowek.DomyslnyKodWaluty;
            xtraUserControlPodmiot1.LoadData(podmiot);
        }
        /// <summary>
        /// False whenever the register group is hidden; otherwise it reads the check state of the
        /// one header button tagged "Ewidencja". Single throws if that tag is missing or repeated.
        /// </summary>
        private bool IncludeEwidencja
        {
            get
            {
                bool result = false;
                // IsChecked is compared with true because it is nullable, so an unset state counts
                // as not included.
                if (layoutControlGroupEwidencja.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                    result = layoutControlGroupEwidencja.CustomHeaderButtons.Where((w) => (string)w.Properties.Tag == "Ewidencja").Single().IsChecked == true;
                return result;
            }
        }
        /// <summary>
        /// Same rule as IncludeEwidencja, for the declaration group and its "Deklaracja" header
        /// button; the group starts hidden in the designer.
        /// </summary>
        private bool IncludeDeklaracja
        {
            get
            {
                bool result = false;
                if (layoutControlGroupDeklaracja.Visibility == DevExpress.XtraLayout.Utils.LayoutVisibility.Always)
                    result = layoutControlGroupDeklaracja.CustomHeaderButtons.Where((w) => (string)w.Properties.Tag == "Deklaracja").Single().IsChecked == true;
                return result;
            }
        }
        private bool IsKorekta
        {
            get
            {
                return checkEditKorekta.Checked;
            }
        }
        /// <summary>
        /// Runs the standard WinForms Validate first and checks nothing else if it fails. Then
        /// every rule sets or clears its own error, and the result combines the provider's
        /// HasErrors with the entity control's own check.
        /// </summary>
        private bool ValidateData()
        {
            bool result = Validate();
            if (result)
            {
                if (comboBoxEditFormat.EditValue == null)
                    dxErrorProvider1.SetError(comboBoxEditFormat, "Wybierz format eksportu danych.");
                else
                    dxErrorProvider1.SetError(comboBoxEditFormat, "");
                if (comboBoxEditEncoding.EditValue == null)
                    dxErrorProvider1.SetError(comboBoxEditEncoding, "Wybierz kodowanie znaków.");
                else
                    dxErrorProvider1.SetError(comboBoxEditEncoding, "");
                if (string.IsNullOrEmpty(buttonEditOutputFile.Text))
                    dxErrorProvider1.SetError(buttonEditOutputFile, "Podaj nazwę dla pliku eksportu.");
                else
                    dxErrorProvider1.SetError(buttonEditOutputFile, "");
                if (string.IsNullOrEmpty(textEditDomyslnyKodWaluty.Text))
                    dxErrorProvider1.SetError(textEditDomyslnyKodWaluty, "Podaj kod lokalnej waluty.");
                else
                    dxErrorProvider1.SetError(textEditDomyslnyKodWaluty, "");
                // A correction needs an integer number; export later calls int.Parse on the same
                // text, which is safe only because of this check.
                if (IsKorekta && !int.TryParse(comboBoxEditKorektaNumer.Text, out _))
                    dxErrorProvider1.SetError(comboBoxEditKorektaNumer, "Podaj numer korekty.");
                else
                    dxErrorProvider1.SetError(comboBoxEditKorektaNumer, "");
                // The conditional fields are cleared up front, so an error left over from a
                // previous format or option does not block the current one when its rule no longer
                // applies.
                dxErrorProvider1.SetError(dateEditDataOd, "");
                dxErrorProvider1.SetError(dateEditDataDo, "");
                dxErrorProvider1.SetError(comboBoxEditRok, "");
                dxErrorProvider1.SetError(comboBoxEditMiesiac, "");
                dxErrorProvider1.SetError(comboBoxEditKwartal, "");

                if (IncludeEwidencja)
                {
                    if (dateEditDataOd.EditValue == null)
                        dxErrorProvider1.SetError(dateEditDataOd, "Podaj datę początkową okresu ewidencji.");
                    else
                        dxErrorProvider1.SetError(dateEditDataOd, "");

                    if (dateEditDataDo.EditValue == null)
                        dxErrorProvider1.SetError(dateEditDataDo, "Podaj datę końcową okresu ewidencji.");
                    else
                        dxErrorProvider1.SetError(dateEditDataDo, "");
                }

                // Year and month are required for XML, V7M and V7K when the declaration is
                // included, so a V7K export also needs a month even though its period is built
                // from the quarter.
                if (comboBoxEditFormat.Text.StartsWith("XML") || comboBoxEditFormat.Text.StartsWith("JPK_V7M") || comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                {
                    if (IncludeDeklaracja)
                    {
                        if (string.IsNullOrEmpty(comboBoxEditRok.Text))
                            dxErrorProvider1.SetError(comboBoxEditRok, "Podaj rok deklaracji.");
                        else
                            dxErrorProvider1.SetError(comboBoxEditRok, "");

                        if (string.IsNullOrEmpty(comboBoxEditMiesiac.Text))
                            dxErrorProvider1.SetError(comboBoxEditMiesiac, "Podaj miesiąc deklaracji.");
                        else
                            dxErrorProvider1.SetError(comboBoxEditMiesiac, "");

                        if (comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                        {
                            if (string.IsNullOrEmpty(comboBoxEditKwartal.Text))
                                dxErrorProvider1.SetError(comboBoxEditKwartal, "Podaj kwartał deklaracji.");
                            else
                                dxErrorProvider1.SetError(comboBoxEditKwartal, "");
                        }
                    }
                }
                bool validatePodmiot = xtraUserControlPodmiot1.ValidateData();

                result = !dxErrorProvider1.HasErrors && validatePodmiot;
            }
            return result;
        }
        /// <summary>
        /// Short record description used in the completeness warnings, for example "Lp: 5, Data
        /// zapisu: 2024-03-14, Nr dokumentu: FV/1"; a null document number prints as empty.
        /// </summary>
        private static string GetZapisInfo(RejestrVATList z)
        {
            return $"Lp: {z.Lp}, Data zapisu: {z.DataZapisu.ToString("yyyy-MM-dd")}, Nr dokumentu: {z.NumerDokumentu ?? ""}";
        }
        /// <summary>
        /// Stops at the first failing rule, shows the first offending record and returns false.
        /// Lists that are null are skipped and count as valid.
        /// </summary>
        private bool ValidateZapisyEwidencjiDeklaracji_JPK_VAT(string kodFormularza)
        {
            bool result = true;

            // validate ewidencja
            if (_jpkVAT.EwidencjaLista != null)
            {
                if (_jpkVAT.EwidencjaLista.Where(w => w.PrzedmiotOpodatkowaniaId == null).Any())
                {
                    RejestrVATList z = _jpkVAT.EwidencjaLista.Where(w => w.PrzedmiotOpodatkowaniaId == null).First();
                    ErrorSink.Instance.ShowWarning("Zapisy ewidencji VAT zawierają pozycje bez podanego przedmiotu opodatkowania:\r\n" +
                        GetZapisInfo(z) + "\r\n\r\nEksport do formatu JPK_VAT nie jest możliwy, gdyż byłby niekompletny.");
                    return false;
                }

                if (_jpkVAT.EwidencjaLista.Where(w => w.DataWystawieniaDokumentu == null).Any())
                {
                    RejestrVATList z = _jpkVAT.EwidencjaLista.Where(w => w.DataWystawieniaDokumentu == null).First();
                    ErrorSink.Instance.ShowWarning("Zapisy ewidencji VAT zawierają pozycje bez podania daty wystawienia dokumentu:\r\n" +
                        GetZapisInfo(z) + "\r\n\r\nEksport do formatu JPK_VAT nie jest możliwy, gdyż byłby niekompletny.");
                    return false;
                }

                // The version is read from the text in parentheses: "JPK_V7M (3)" splits to "(3)",
                // which becomes 3, so the KSeF number is required; "JPK_V7K (2)" gives 2 and skips
                // the rule. JPK_VAT never reaches this branch.
                if (kodFormularza.StartsWith("JPK_V7K") || kodFormularza.StartsWith("JPK_V7M"))
                {
                    // Assumes a space followed by a numeric part; a format name without one would
                    // make the index or the parse throw.
                    if (int.Parse(kodFormularza.Split(' ')[1].Replace("(", "").Replace(")", "")) >= 3)
                    {
                        if (_jpkVAT.EwidencjaLista.Any((RejestrVATList w) => string.IsNullOrEmpty(w.NumerKSeF)))
                        {
                            RejestrVATList rejestrVATList = _jpkVAT.EwidencjaLista.First((RejestrVATList w) => string.IsNullOrEmpty(w.NumerKSeF));
                            ErrorSink.Instance.ShowWarning("Zapisy ewidencji VAT zawierają pozycje bez podanego numeru KSeF lub oznaczenia: BFK, DI lub OFF:\r\n" + GetZapisInfo(rejestrVATList) + "\r\n\r\nEksport do formatu JPK_VAT nie jest możliwy, gdyż byłby niekompletny.");
                            return false;
                        }
                    }
                }

            }
            // validate deklaracja
            if (_jpkVAT.DeklaracjaLista != null)
            {
                if (_jpkVAT.DeklaracjaLista.Where(w => w.PrzedmiotOpodatkowaniaId == null).Any())
                {
                    RejestrVATList z = _jpkVAT.DeklaracjaLista.Where(w => w.PrzedmiotOpodatkowaniaId == null).First();
                    ErrorSink.Instance.ShowWarning("Zapisy deklaracji VAT zawierają pozycje bez podanego przedmiotu opodatkowania:\r\n" +
                        GetZapisInfo(z) + "\r\n\r\nEksport do formatu JPK_VAT nie jest możliwy, gdyż byłby niekompletny.");
                    return false;
                }
            }
            return result;
        }
        /// <summary>
        /// Replaces the register list with the repository records for the chosen date range. The
        /// fixed flags are passed as they stand.
        /// </summary>
        private void LoadEwidencjaList()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                _jpkVAT.EwidencjaLista = dorvaRelRepository.Instance.RejestrVAT.GetRejestrVATListByParams(true, true, true, 
                    dateEditDataOd.DateTime, dateEditDataDo.DateTime, false, null, false, null).ToList();
            }
            finally
            {
                // Runs in finally so the wait cursor is cleared even when the query throws.
                Cursor.Current = Cursors.Arrow;
            }
        }
        /// <summary>
        /// Does nothing for JPK_VAT, so that format never gets a declaration list from here. The
        /// other formats build a whole-month or whole-quarter range from the year, month and
        /// quarter combos.
        /// </summary>
        private void LoadDeklaracjaList()
        {
            if (comboBoxEditFormat.Text.StartsWith("XML") || comboBoxEditFormat.Text.StartsWith("JPK_V7M") || comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
            {
                // generate date od date do
                DateTime? dateFrom = null;
                DateTime? dateTo = null;

                if (comboBoxEditFormat.Text.StartsWith("JPK_V7M"))
                {

                    int rok = int.Parse(comboBoxEditRok.Text);
                    int miesiac = int.Parse(comboBoxEditMiesiac.Text);

                    // The month runs from day 1 to DaysInMonth, so 2024 and "02" give 2024-02-01
                    // to 2024-02-29.
                    dateFrom = new DateTime(rok, miesiac, 1);
                    dateTo = new DateTime(rok, miesiac, DateTime.DaysInMonth(rok, miesiac));
                }
                else if (comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                {
                    int rok = int.Parse(comboBoxEditRok.Text);
                    int kwartal = int.Parse(comboBoxEditKwartal.Text);

                    // A quarter covers months kwartal*3-2 to kwartal*3; "02" gives April 1 to June
                    // 30 of the chosen year.
                    dateFrom = new DateTime(rok, kwartal * 3 - 3 + 1, 1);
                    dateTo = new DateTime(rok, kwartal * 3, DateTime.DaysInMonth(rok, kwartal * 3));
                }
                else if (comboBoxEditFormat.Text.StartsWith("XML"))
                {
                    // XML takes the quarter when one is selected and otherwise falls back to the
                    // month. The quarter combo is never cleared for XML, so a quarter left from an
                    // earlier V7K choice still wins.
                    if (!string.IsNullOrEmpty(comboBoxEditKwartal.Text))
                    {
                        int rok = int.Parse(comboBoxEditRok.Text);
                        int kwartal = int.Parse(comboBoxEditKwartal.Text);

                        dateFrom = new DateTime(rok, kwartal * 3 - 3 + 1, 1);
                        dateTo = new DateTime(rok, kwartal * 3, DateTime.DaysInMonth(rok, kwartal * 3));
                    }
                    else
                    {
                        int rok = int.Parse(comboBoxEditRok.Text);
                        int miesiac = int.Parse(comboBoxEditMiesiac.Text);

                        dateFrom = new DateTime(rok, miesiac, 1);
                        dateTo = new DateTime(rok, miesiac, DateTime.DaysInMonth(rok, miesiac));
                    }
                }

                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // Records with document type "FP" are left out of the declaration, though they
                    // are not filtered from the register list.
                    _jpkVAT.DeklaracjaLista = dorvaRelRepository.Instance.RejestrVAT.GetRejestrVATListByParams(true, 
                        true, true, dateFrom, dateTo, false, null, false, null)
                                            .Where(w => w.TypDokumentu != "FP").ToList();
                }
                finally
                {
                    Cursor.Current = Cursors.Arrow;
                }
            }
        }
        /// <summary>
        /// Export order matters. Validation comes first, then the header is filled, then the lists
        /// are reloaded from the repository, so the checks see fresh data. The completeness checks
        /// run only for JPK formats, and the file is written only if they pass.
        /// </summary>
        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            if (ValidateData())
            {
                _jpkVAT.Naglowek.Ewidencja = IncludeEwidencja;
                // Header values are written before validation of the records, so a failed check
                // still leaves the model holding the new header.
                _jpkVAT.Naglowek.DomyslnyKodWaluty = textEditDomyslnyKodWaluty.Text ?? "PLN";
                _jpkVAT.Naglowek.DataOd = dateEditDataOd.DateTime;
                _jpkVAT.Naglowek.DataDo = dateEditDataDo.DateTime;
                _jpkVAT.Naglowek.Deklaracja = IncludeDeklaracja;
                _jpkVAT.Naglowek.Rok = comboBoxEditRok.Text ?? "";
                _jpkVAT.Naglowek.Miesiac = comboBoxEditMiesiac.Text ?? "";
                _jpkVAT.Naglowek.Kwartal = comboBoxEditKwartal.Text ?? "";
                // Zero marks an original submission; otherwise the combo's number, already proven
                // numeric by ValidateData, is used.
                _jpkVAT.Naglowek.Korekta = IsKorekta ? int.Parse(comboBoxEditKorektaNumer.Text) : 0;
                bool result = true;

                // ewidencja
                if (_jpkVAT.Naglowek.Ewidencja)
                    LoadEwidencjaList();
                // deklaracja
                if (_jpkVAT.Naglowek.Deklaracja)
                    LoadDeklaracjaList();

                // check if export all witch deklaracja or ewidencja
                if (comboBoxEditFormat.Text.StartsWith("JPK_VAT") || comboBoxEditFormat.Text.StartsWith("JPK_V7M") || comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                    result = ValidateZapisyEwidencjiDeklaracji_JPK_VAT(comboBoxEditFormat.Text);

                if (result)
                {
                    try
                    {
                        // This sets the control's own Cursor property, unlike the load helpers,
                        // which set the static Cursor.Current.
                        Cursor = Cursors.WaitCursor;
                        simpleLabelItemStatus.Text = "Eksport w trakcie wykonywania...";
                        XMLExporter export = new XMLExporter();
                        export.DocumentElement = "VAT";
                        export.OutputEncoding = Encoding.GetEncoding(comboBoxEditEncoding.Text);
                        // Only the exact "XML" choice skips the transform. Every other format
                        // needs a stylesheet named after the combo text, such as "JPK_V7M
                        // (3).xslt", in the VAT folder under the configured XSLT path.
                        bool makeTransformXslt = comboBoxEditFormat.Text != "XML";
                        if (makeTransformXslt)
                            export.TransformingXslt = Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "VAT", comboBoxEditFormat.Text + ".xslt");
                        // The model must be serialized before the entity fragment can be placed,
                        // because the insert targets the "/VAT/Lista" node of the document
                        // produced here.
                        export.ExportToXml(_jpkVAT.GetType(), _jpkVAT);

                        // insert podmiot
                        ORM.Models.JPK.Podmiot podmiot = xtraUserControlPodmiot1.Item;
                        string podmiot_string = XMLExporter.SerializeToXmlString(podmiot.GetType(), podmiot, "Podmiot", true);
                        export.InsertXmlBefore(podmiot_string, "/VAT/Lista");

                        // The transform flag is passed again so the stylesheet is applied when
                        // saving.
                        export.SaveToFile(buttonEditOutputFile.Text, makeTransformXslt, false);
                        simpleLabelItemStatus.Text = "Eksport zakończony.";

                        // For V7M/V7K files with a declaration part, the notice and the
                        // preview/edit button appear, and the user is warned that the declaration
                        // still has to be filled in. Every other outcome hides both.
                        if (comboBoxEditFormat.Text.StartsWith("JPK_V7M") || comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                        {
                            if (_jpkVAT.Naglowek.Deklaracja)
                            {
                                layoutControlItemEdytorDeklaracjiJPKVATInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                                layoutControlItemEdytorDeklaracjiJPKVATPodglad.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                                ErrorSink.Instance.ShowWarning("UWAGA: Wygenerowany plik " + comboBoxEditFormat.Text + " nie jest kompletny i wymaga wypełnienia deklaracji VAT.");
                            }
                            else
                            {
                                layoutControlItemEdytorDeklaracjiJPKVATInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                                layoutControlItemEdytorDeklaracjiJPKVATPodglad.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                            }
                        }
                        else
                        {
                            layoutControlItemEdytorDeklaracjiJPKVATInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                            layoutControlItemEdytorDeklaracjiJPKVATPodglad.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                        }
                    }
                    catch (Exception)
                    {
                        simpleLabelItemStatus.Text = "Operacja przerwana! Wystąpił nieoczekiwany błąd.";
                        throw;
                    }
                    finally
                    {
                        Cursor = Cursors.Arrow;
                    }
                }
            }
        }
        /// <summary>
        /// A chosen path replaces the text and clears any earlier "missing file name" error;
        /// cancelling leaves both as they were.
        /// </summary>
        private void buttonEditOutputFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                buttonEditOutputFile.EditValue = saveFileDialog1.FileName;
                dxErrorProvider1.SetError(buttonEditOutputFile, null);
            }
        }
        /// <summary>
        /// Resets the status and the groups to a default state, then narrows them by format. XML
        /// keeps both parts but hides the entity tab; JPK_VAT shows the entity tab and hides the
        /// declaration. V7M/V7K show everything, and the quarter is enabled only for V7K.
        /// </summary>
        private void comboBoxEditFormat_SelectedValueChanged(object sender, EventArgs e)
        {
            simpleLabelItemStatus.Text = "Gotowy.";
            layoutControlGroupEwidencja.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            layoutControlGroupDeklaracja.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            // The declaration notice and preview button are hidden on every format change and only
            // reappear after a successful V7M/V7K export.
            layoutControlItemEdytorDeklaracjiJPKVATInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            layoutControlItemEdytorDeklaracjiJPKVATPodglad.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            if (comboBoxEditFormat.Text.StartsWith("JPK_VAT") || comboBoxEditFormat.Text.StartsWith("JPK_V7M") || comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
            {
                layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                if (comboBoxEditFormat.Text.StartsWith("JPK_V7M") || comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                {
                    layoutControlGroupDeklaracja.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                    if (comboBoxEditFormat.Text.StartsWith("JPK_V7K"))
                    {
                        comboBoxEditKwartal.Enabled = true;
                    }
                    else
                    {
                        // For V7M the quarter is cleared as well as disabled, so a stale quarter
                        // cannot reach the header or the XML period choice later.
                        comboBoxEditKwartal.EditValue = null;
                        comboBoxEditKwartal.Enabled = false;
                    }
                }
                else
                {
                    layoutControlGroupDeklaracja.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                }
            }
            else
            {
                layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
        /// <summary>
        /// Preview needs both the exported file on disk and a companion "&lt;format&gt;.html.xslt"
        /// stylesheet; each missing piece gets its own information message.
        /// </summary>
        private void simpleButtonPreview_Click(object sender, EventArgs e)
        {
            string fullFileName = buttonEditOutputFile.EditValue as string ?? "";
            if (File.Exists(fullFileName))
            {
                if (File.Exists(Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "VAT", comboBoxEditFormat.Text + ".html.xslt")))
                {
                    // WebView2 is used unless CEF mode is on and WebView2 mode is off. In both
                    // branches the dialog opens only if the editor loads the file, and the using
                    // block disposes the form.
                    if (!AppConfiguration.IsCEFMode || AppConfiguration.IsWebView2Mode)
                    {
                        using (XtraFormEdytorJPKWebView2 form = new XtraFormEdytorJPKWebView2())
                        {
                            if (form.XtraUserControlEdytorJPKWebView2.LoadJPKFile(fullFileName))
                                form.ShowDialog();
                        }
                    }
                    else
                    {
                        using (XtraFormEdytorJPKCEF form = new XtraFormEdytorJPKCEF())
                        {
                            if (form.XtraUserControlEdytorJPKCEF.LoadJPKFile(fullFileName))
                                form.ShowDialog();
                        }
                    }
                }
                else
                {
                    ErrorSink.Instance.ShowInformation("Brak pliku xslt podglądu.");
                    return;
                }
            }
            else
                ErrorSink.Instance.ShowInformation("Brak pliku wejściowego xml.");
        }
        /// <summary>
        /// Enables the correction number only while the correction box is checked; the number keeps
        /// its value (initially "1") when disabled.
        /// </summary>
        private void checkEditKorekta_CheckedChanged(object sender, EventArgs e)
        {
            if (checkEditKorekta.Checked)
                comboBoxEditKorektaNumer.Enabled = true;
            else
                comboBoxEditKorektaNumer.Enabled = false;
        }

    }
}
