/*
 * Exports an income register object (EWP) to an XML file, either as plain serialized XML or
 * transformed by XSLT into one of four JPK_EWP formats and optionally checked against a matching
 * XSD. The host must call LoadData before the export button is used, because it sets _jpkEWP,
 * which the export handler reads and changes. On export the header fields are copied back into
 * that object, register rows for the chosen dates and an optional fixed-asset list are attached,
 * and XMLExporter serializes it. The serialized Podmiot is then inserted before /EWP/Lista and the
 * result is saved. Changing the format shows or hides the Podmiot and validation tabs.
 */
using DevExpress.XtraEditors;
using dorvaRel.Base.Classes;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.UI.ERP.JPK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.EwidencjaPrzychodow
{
    public partial class XtraUserControlEwPrzychodowExport : MyXtraUserControl
    {
        /// <summary>
        /// Dictionary rows bound to the purpose lookup, showing Wartosc and storing Kod as the edit
        /// value.
        /// </summary>
        protected List<Slownik> _slownikCelZlozenia;
        /// <summary>
        /// Set only by LoadData; each export overwrites its header, Details and Wykaz, so repeated
        /// exports reuse and change the same instance.
        /// </summary>
        EWP _jpkEWP;

        public XtraUserControlEwPrzychodowExport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The design-mode check keeps repository calls out of the designer. Selecting index 0
        /// picks "XML" and "utf-8", and setting the format raises SelectedValueChanged, which hides
        /// the Podmiot and validation tabs.
        /// </summary>
        private void XtraUserControlKPIRExport_Load(object sender, EventArgs e)
        {
            if (dorvaRelUI.IsDesignMode == false)
            {
                _slownikCelZlozenia = dorvaRelRepository.Instance.Slowniki.GetSlownikJPKCelZlozenia().ToList();
                lookUpEditCelZlozenia.Properties.DataSource = _slownikCelZlozenia;
                lookUpEditCelZlozenia.Properties.DisplayMember = "Wartosc";
                lookUpEditCelZlozenia.Properties.ValueMember = "Kod";
                comboBoxEditFormat.SelectedIndex = 0;
                comboBoxEditEncoding.SelectedIndex = 0;

                saveFileDialog1.Filter = "Plik *.xml|*.xml";
            }
        }

        /// <summary>
        /// Fills the editors from the given header. CelZlozenia is passed as a string so it can
        /// match a Kod value in the lookup, and export turns it back into an int with int.Parse.
        /// </summary>
        public void LoadData(EWP jpkEWP, Podmiot podmiot)
        {
            _jpkEWP = jpkEWP;

            dateEditDataOd.EditValue = jpkEWP.Naglowek.DataOd;
            dateEditDataDo.EditValue = jpkEWP.Naglowek.DataDo;
            checkEditKasowyPIT.EditValue = jpkEWP.Naglowek.KasowyPIT;
            lookUpEditCelZlozenia.EditValue = jpkEWP.Naglowek.CelZlozenia.ToString();
            textEditDomyslnyKodWaluty.EditValue = jpkEWP.Naglowek.DomyslnyKodWaluty;
            xtraUserControlPodmiot1.LoadData(podmiot);
        }

        /// <summary>
        /// Base Validate runs first, and the field checks run only if it passes. Each check either
        /// sets a message or clears it with an empty string, so an error from an earlier attempt
        /// goes away once the field is filled in.
        /// </summary>
        private bool ValidateData()
        {
            bool result = Validate();

            if (result == true)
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

                if (lookUpEditCelZlozenia.EditValue == null)
                    dxErrorProvider1.SetError(lookUpEditCelZlozenia, "Wybierz cel złożenia.");
                else
                    dxErrorProvider1.SetError(lookUpEditCelZlozenia, "");

                if (dateEditDataOd.EditValue == null)
                    dxErrorProvider1.SetError(dateEditDataOd, "Podaj datę początkową okresu.");
                else
                    dxErrorProvider1.SetError(dateEditDataOd, "");

                if (dateEditDataDo.EditValue == null)
                    dxErrorProvider1.SetError(dateEditDataDo, "Podaj datę końcową okresu.");
                else
                    dxErrorProvider1.SetError(dateEditDataDo, "");

                // Podmiot validation runs even when fields here already have errors, so all
                // messages show at once.
                bool result2 = xtraUserControlPodmiot1.ValidateData();

                // True only when no error remains on this provider and the Podmiot control also
                // passes.
                result = (!dxErrorProvider1.HasErrors) && (result2);
            }

            return result;
        }

        private void LoadEwidencjaList()
        {
            // Rows are chosen by the DateTime of both date editors, with the other filter
            // arguments fixed. The list replaces Details entirely rather than adding to it.
            var list = dorvaRelRepository.Instance.EwidencjaPrzychodow.
                GetEwPrzychodowListByParams(true, dateEditDataOd.DateTime, dateEditDataDo.DateTime, false, null, false, null).ToList();

            _jpkEWP.Details = list;
        }

        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            if (ValidateData())
            {
                // Copying the edited values back before export makes the serialized header match
                // what is on screen.
                _jpkEWP.Naglowek.DomyslnyKodWaluty = textEditDomyslnyKodWaluty.Text ?? "PLN";
                _jpkEWP.Naglowek.DataOd = dateEditDataOd.DateTime;
                _jpkEWP.Naglowek.DataDo = dateEditDataDo.DateTime;
                _jpkEWP.Naglowek.KasowyPIT = checkEditKasowyPIT.Checked;
                // ValidateData has already rejected a null purpose, so EditValue is set here.
                _jpkEWP.Naglowek.CelZlozenia = int.Parse(lookUpEditCelZlozenia.EditValue.ToString());

                try
                {
                    this.Cursor = Cursors.WaitCursor;

                    //Ładowanie listy ewidencji przychodów
                    LoadEwidencjaList();

                    if (checkEditDolaczWykazST.Checked)
                    {
                        var wykazJPK = dorvaRelRepository.Instance.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychJPK();
                        _jpkEWP.Wykaz = wykazJPK;
                    }
                    else
                    {
                        // Cleared explicitly because _jpkEWP is reused, so a list attached by an
                        // earlier export would otherwise be written again.
                        _jpkEWP.Wykaz = null;
                    }

                    simpleLabelItemStatus.Text = "Eksport w trakcie wykonywania...";
                    memoEditWalidacjaXMLBledy.Text = "";

                    //Definiowanie exportera XML
                    XMLExporter exporter = new XMLExporter();
                    exporter.DocumentElement = "EWP";
                    // The encoding name comes straight from the combo text, for example
                    // "windows-1250".
                    Encoding enc = Encoding.GetEncoding(this.comboBoxEditEncoding.Text);
                    exporter.OutputEncoding = enc;
                    // Stays false for plain "XML", so that format is never schema-validated.
                    bool inlineXmlValidation = false;

                    //Definiowanie sposobu eksportu
                    bool transform = (this.comboBoxEditFormat.Text != "XML");
                    if (transform)
                    {
                        // The format text also names the files, for example "JPK_EWP (3)" selects
                        // XSD/JPK_EWP (3).xsd and EWP/JPK_EWP (3).xslt under the configured XSLT
                        // path.
                        var exportFormat = this.comboBoxEditFormat.Text;

                        inlineXmlValidation = checkEditWalidacjaXML.Checked;
                        if (inlineXmlValidation)
                        {
                            var xsdMarkup = new System.Xml.Schema.XmlSchemaSet();

                            // Each JPK_EWP format is paired with its own target namespace and XSD
                            // file in the schema set.
                            if (exportFormat == "JPK_EWP (1)")
                            {
                                xsdMarkup.Add("http://jpk.mf.gov.pl/wzor/2016/03/09/03097/", Path.Combine(Configuration.AppConfiguration.Instance.GetAppXsltPath, "XSD", exportFormat + ".xsd"));
                            }
                            else if (exportFormat == "JPK_EWP (2)")
                            {
                                xsdMarkup.Add("http://jpk.mf.gov.pl/wzor/2021/01/25/01251/", Path.Combine(Configuration.AppConfiguration.Instance.GetAppXsltPath, "XSD", exportFormat + ".xsd"));
                            }
                            else if (exportFormat == "JPK_EWP (3)")
                            {
                                xsdMarkup.Add("http://jpk.mf.gov.pl/wzor/2022/02/01/02011/", Path.Combine(Configuration.AppConfiguration.Instance.GetAppXsltPath, "XSD", exportFormat + ".xsd"));
                            }
                            else if (exportFormat == "JPK_EWP (4)")
                            {
                                xsdMarkup.Add("http://jpk.mf.gov.pl/wzor/2024/10/30/10301/", Path.Combine(Configuration.AppConfiguration.Instance.GetAppXsltPath, "XSD", exportFormat + ".xsd"));
                            }

                            exporter.ValidationSchemaSet = xsdMarkup;
                        }

                        //Ustawienia dla eksportu danych do formatu JPK_EWP
                        exporter.TransformingXslt = Path.Combine(Configuration.AppConfiguration.Instance.GetAppXsltPath, "EWP", exportFormat + ".xslt");
                    }

                    //Eksport danych JPK do XML
                    exporter.ExportToXml(_jpkEWP.GetType(), _jpkEWP);

                    // This runs after ExportToXml, so the document exists for the insert. Podmiot
                    // is serialized on its own with the root "Podmiot" and placed before the
                    // /EWP/Lista node.
                    var podm = xtraUserControlPodmiot1.Item;
                    string xmlPodmiotString = XMLExporter.SerializeToXmlString(podm.GetType(), podm, "Podmiot", true);
                    exporter.InsertXmlBefore(xmlPodmiotString, "/EWP/Lista");                    

                    //Zapis pliku XML
                    if (exporter.SaveToFile(this.buttonEditOutputFile.Text, transform, inlineXmlValidation))
                    {
                        simpleLabelItemStatus.Text = "Eksport zakończony.";
                    }
                    else
                    {
                        // A false result from SaveToFile is handled as a validation failure, and
                        // the exporter's messages are shown on the validation tab.
                        simpleLabelItemStatus.Text = "Eksport anulowany - wystąpiły błędy walidacji.";
                        memoEditWalidacjaXMLBledy.EditValue = exporter.GetValidationMessages();
                    }
                }
                catch (Exception)
                {
                    // The status shows the failure, and the exception is rethrown so the caller
                    // still receives it. The finally block restores the cursor in every case.
                    simpleLabelItemStatus.Text = "Błąd.";
                    throw;
                }
                finally
                {
                    this.Cursor = Cursors.Arrow;
                }

            }
        }

        /// <summary>
        /// A cancelled dialog leaves the path unchanged. After a chosen file, any earlier
        /// missing-path error is cleared.
        /// </summary>
        private void buttonEditOutputFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.buttonEditOutputFile.EditValue = saveFileDialog1.FileName;
                dxErrorProvider1.SetError(buttonEditOutputFile, null);
            }
        }

        /// <summary>
        /// Resets the status text. The Podmiot and validation tabs are shown only for the four
        /// JPK_EWP formats and are hidden for any other selection.
        /// </summary>
        private void comboBoxEditFormat_SelectedValueChanged(object sender, EventArgs e)
        {
            simpleLabelItemStatus.Text = "Gotowy.";

            if (this.comboBoxEditFormat.Text == "JPK_EWP (1)"
                || this.comboBoxEditFormat.Text == "JPK_EWP (2)"
                || this.comboBoxEditFormat.Text == "JPK_EWP (3)"
                || this.comboBoxEditFormat.Text == "JPK_EWP (4)")
            {
                layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
                layoutControlGroupWalidacjaXML.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
            }
            else
            {
                layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
                layoutControlGroupWalidacjaXML.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }
    }
}
