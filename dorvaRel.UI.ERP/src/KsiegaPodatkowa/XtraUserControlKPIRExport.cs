/*
 * Collects header values for a PKPIR export, loads the tax-book entries for the chosen period and
 * writes them to an XML file. The Load handler fills the purpose lookup and defaults, and LoadData
 * then supplies the model and entity that the export click works on. On export the form is
 * validated and the UI values are copied into the shared _jpkPKPIR model. The model is then
 * serialized, with the entity element inserted before the list. For the JPK formats the output is
 * also transformed with XSLT and optionally checked against an XSD.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.DXErrorProvider;
using dorvaRel.ORM;
using DevExpress.XtraLayout.Utils;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.KsiegaPodatkowa;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;



namespace dorvaRel.UI.ERP.KsiegaPodatkowa
{
    public partial class XtraUserControlKPIRExport : MyXtraUserControl
    {
        /// <summary>
        /// Filled in the Load handler and bound as the lookup's data source, with Kod as the stored
        /// value and Wartosc as the shown text.
        /// </summary>
        protected List<Slownik> _slownikCelZlozenia;
        /// <summary>
        /// Assigned only by LoadData and changed in place by the export, which overwrites its
        /// header, PKPIRInfo and Details. The export click dereferences it, so LoadData must run
        /// before the button is used.
        /// </summary>
        private PKPIR _jpkPKPIR;

        #region KONSTRUKTORY

        
        
        public XtraUserControlKPIRExport()
        {
            InitializeComponent();            
        }


        /// <summary>
        /// Skipped in design mode so that the repository is not queried in the designer. Setting
        /// the format index to 0 selects "XML" and raises SelectedValueChanged, which hides the
        /// entity and validation tabs. The encoding index 0 selects "utf-8".
        /// </summary>
        private void XtraUserControlKPIRExport_Load(object sender, EventArgs e)
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                _slownikCelZlozenia = dorvaRelRepository.Instance.Slowniki.GetSlownikJPKCelZlozenia().ToList();
                lookUpEditCelZlozenia.Properties.DataSource = _slownikCelZlozenia;
                lookUpEditCelZlozenia.Properties.DisplayMember = nameof(Slownik.Wartosc);
                lookUpEditCelZlozenia.Properties.ValueMember = nameof(Slownik.Kod);

                comboBoxEditFormat.SelectedIndex = 0; // "XML";
                comboBoxEditEncoding.SelectedIndex = 0;
                saveFileDialog1.Filter = "Plik *.xml|*.xml";
            }
        }

        #endregion


        /// <summary>
        /// Only the header fields and the entity are loaded here. The four income spin edits are
        /// not set here, so they keep their zero defaults until the user edits them.
        /// </summary>
        public void LoadData(PKPIR jpkPKPIR, Podmiot podmiot)
        {
            _jpkPKPIR = jpkPKPIR;

            dateEditDataOd.EditValue = jpkPKPIR.Naglowek.DataOd;
            dateEditDataDo.EditValue = jpkPKPIR.Naglowek.DataDo;
            checkEditKasowyPIT.EditValue = jpkPKPIR.Naglowek.KasowyPIT;
            lookUpEditCelZlozenia.EditValue = jpkPKPIR.Naglowek.CelZlozenia.ToString();
            textEditDomyslnyKodWaluty.EditValue = jpkPKPIR.Naglowek.DomyslnyKodWaluty;
            
            xtraUserControlPodmiot1.LoadData(podmiot);
        }


        #region VALIDATION


        /// <summary>
        /// The field checks run only when the base Validate() succeeds. Each check either sets or
        /// clears its error, so a field that has been corrected loses its old message. The result
        /// is false if any error is still set on the provider, or if the entity control reports
        /// invalid data.
        /// </summary>
        private bool ValidateData()
        {
            // sprawdzenia standardowych warunków z atrybutów kontrolek i modelu danych
            bool validData = Validate();
            if (validData)
            {
                if (comboBoxEditFormat.EditValue == null)
                {
                    dxErrorProvider1.SetError(comboBoxEditFormat, "Wybierz format eksportu danych.");
                }
                else
                {
                    dxErrorProvider1.SetError(comboBoxEditFormat, "");
                }

                if (comboBoxEditEncoding.EditValue == null)
                {
                    dxErrorProvider1.SetError(comboBoxEditEncoding, "Wybierz kodowanie znaków.");
                }
                else
                {
                    dxErrorProvider1.SetError(comboBoxEditEncoding, "");
                }

                if (String.IsNullOrEmpty(buttonEditOutputFile.Text))
                {
                    dxErrorProvider1.SetError(buttonEditOutputFile, "Podaj nazwę dla pliku eksportu.");
                }
                else
                {
                    dxErrorProvider1.SetError(buttonEditOutputFile, "");
                }

                if (string.IsNullOrEmpty(textEditDomyslnyKodWaluty.Text))
                {
                    dxErrorProvider1.SetError(textEditDomyslnyKodWaluty, "Podaj kod lokalnej waluty.");
                }
                else
                {
                    dxErrorProvider1.SetError(textEditDomyslnyKodWaluty, "");
                }

                if (lookUpEditCelZlozenia.EditValue == null)
                {
                    dxErrorProvider1.SetError(lookUpEditCelZlozenia, "Wybierz cel złożenia.");
                }
                else
                {
                    dxErrorProvider1.SetError(lookUpEditCelZlozenia, "");
                }

                if (dateEditDataOd.EditValue == null)
                {
                    dxErrorProvider1.SetError(dateEditDataOd, "Podaj datę początkową okresu.");
                }
                else
                {
                    dxErrorProvider1.SetError(dateEditDataOd, "");
                }

                if (dateEditDataDo.EditValue == null)
                {
                    dxErrorProvider1.SetError(dateEditDataDo, "Podaj datę końcową okresu.");
                }
                else
                {
                    dxErrorProvider1.SetError(dateEditDataDo, "");
                }

                // This runs whatever format is chosen, so the entity data must be valid even for a
                // plain "XML" export where its tab is hidden.
                bool validPodmiot1SS = xtraUserControlPodmiot1.ValidateData();                

                validData = !dxErrorProvider1.HasErrors && validPodmiot1SS;
            }
            return validData;
        }


        #endregion


        /// <summary>
        /// Selects entries by date only, with every contractor filter off. On each export it
        /// replaces Details with a fresh list built from the current date range.
        /// </summary>
        private void LoadEwidencjaList()
        {
            List<ZapisKsiegowyKPiRList> ksiegaPodatkowaList = dorvaRelRepository.Instance.KsiegaPodatkowa.GetKPIRListByParams(
                byDate: true,
                dataOd: dateEditDataOd.DateTime,
                dataDo: dateEditDataDo.DateTime,
                byKontrahent: false, kontrahentId: null, byKontrahentNazwa: false, kontrahentNazwa: null).ToList();

            _jpkPKPIR.Details = ksiegaPodatkowaList;
        }


        private void simpleButtonExport_Click(object sender, EventArgs e)
        {
            if (ValidateData())
            {
                // These values overwrite what LoadData put into the header, so the exported header
                // always reflects the editors at the moment of the click.
                _jpkPKPIR.Naglowek.DomyslnyKodWaluty = textEditDomyslnyKodWaluty.Text ?? "PLN";
                _jpkPKPIR.Naglowek.DataOd = dateEditDataOd.DateTime;
                _jpkPKPIR.Naglowek.DataDo = dateEditDataDo.DateTime;

                _jpkPKPIR.Naglowek.KasowyPIT = checkEditKasowyPIT.Checked;

                // This relies on ValidateData having run, which checks that
                // lookUpEditCelZlozenia has a value. The value must be the numeric Kod string that LoadData
                // wrote with ToString().
                _jpkPKPIR.Naglowek.CelZlozenia = int.Parse(lookUpEditCelZlozenia.EditValue.ToString());

                // Convert.ToDecimal reads the spin edit values, which start at 0 when the user has
                // not changed them.
                _jpkPKPIR.PKPIRInfo.SpisZNaturyPoczatkowy = Convert.ToDecimal(spinEditSpisZNaturyPoczatkowy.EditValue);
                _jpkPKPIR.PKPIRInfo.SpisZNaturyKoncowy = Convert.ToDecimal(spinEditSpisZNaturyKoncowy.EditValue);
                _jpkPKPIR.PKPIRInfo.KosztyUzyskaniaPrzychodu = Convert.ToDecimal(spinEditKosztUzyskaniaPrzychoduRazem.EditValue);
                _jpkPKPIR.PKPIRInfo.Dochod = Convert.ToDecimal(spinEditDochod.EditValue);

                try
                {
                    // The cursor is restored in finally on every path. If an error occurs, the
                    // status shows "Błąd." and the exception is rethrown to the caller.
                    Cursor = Cursors.WaitCursor;
                    LoadEwidencjaList();

                    simpleLabelItemStatus.Text = "Eksport w trakcie wykonywania...";
                    memoEditWalidacjaXMLBledy.Text = "";

                    XMLExporter exporter = new XMLExporter();
                    exporter.DocumentElement = nameof(PKPIR);
                    // The combo text is used directly as the encoding name. Its text editor is
                    // disabled, so only the five listed names can be chosen.
                    exporter.OutputEncoding = Encoding.GetEncoding(comboBoxEditEncoding.Text);

                    bool czyWalidowac = false;
                    // Any format other than "XML" turns on transformation. The format text is also
                    // the file stem: "JPK_PKPIR (3)" gives PKPIR/JPK_PKPIR (3).xslt and
                    // XSD/JPK_PKPIR (3).xsd under GetAppXsltPath. XSD validation is only possible
                    // together with transformation.
                    bool czyTransformowac = comboBoxEditFormat.Text != "XML";

                    if (czyTransformowac)
                    {
                        var selectedJPKFormat = comboBoxEditFormat.Text;
                        czyWalidowac = checkEditWalidacjaXML.Checked;

                        //tworzenie kolekcji schematow xsd
                        #region XML_SCHEMA_XSD
                        if (czyWalidowac)
                        {
                            // Each JPK format registers its own target namespace, so the schema
                            // file must declare the namespace it is added with.
                            System.Xml.Schema.XmlSchemaSet schemaSet = new System.Xml.Schema.XmlSchemaSet();

                            if (selectedJPKFormat == "JPK_PKPIR (2)")
                            {
                                // dla JPK_PKPIR (2) obowiązuje xml namespace: "http://jpk.mf.gov.pl/wzor/2016/10/26/10262/"
                                schemaSet.Add("http://jpk.mf.gov.pl/wzor/2016/10/26/10262/", Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "XSD", selectedJPKFormat + ".xsd"));
                            }
                            else if (selectedJPKFormat == "JPK_PKPIR (3)")
                            {
                                // dla JPK_PKPIR (3) obowiązuje xml namespace: "http://jpk.mf.gov.pl/wzor/2024/10/30/10302/"
                                schemaSet.Add("http://jpk.mf.gov.pl/wzor/2024/10/30/10302/", Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "XSD", selectedJPKFormat + ".xsd"));
                            }
                           
                            // If the format text matches neither branch, the assigned set stays
                            // empty.
                            exporter.ValidationSchemaSet = schemaSet;
                        }
                        #endregion

                        //ustalenie xslt dla transformacji do JPK
                        exporter.TransformingXslt = Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "PKPIR", selectedJPKFormat + ".xslt");                       
                    }

                    // Transformacja danych i wygenerowanie pliku
                    exporter.ExportToXml(_jpkPKPIR.GetType(), _jpkPKPIR);

                    //wstawienie elementu PODMIOT powyżej elementu LISTA
                    Podmiot podmiot = xtraUserControlPodmiot1.Item;
                    // The entity is serialized on its own and then placed before /PKPIR/Lista.
                    // This XPath depends on the document root being named PKPIR, as set through
                    // DocumentElement above. The insertion happens before SaveToFile, which
                    // receives the transform and validate flags.
                    string podmiotString = XMLExporter.SerializeToXmlString(podmiot.GetType(), podmiot, nameof(Podmiot), true);
                    exporter.InsertXmlBefore(podmiotString, "/PKPIR/Lista"); //wstawienie przed elementem "Lista"
                    

                    // When SaveToFile returns false, the status reports a cancelled export and the
                    // exporter's validation messages are shown in the errors memo on the
                    // validation tab.
                    if (exporter.SaveToFile(buttonEditOutputFile.Text, czyTransformowac, czyWalidowac))
                    {
                        simpleLabelItemStatus.Text = "Eksport zakończony.";
                    }
                    else
                    {
                        simpleLabelItemStatus.Text = "Eksport anulowany - wystąpiły błędy walidacji.";
                        memoEditWalidacjaXMLBledy.EditValue = exporter.GetValidationMessages();
                    }
                }
                catch (Exception)
                {
                    simpleLabelItemStatus.Text = "Błąd.";
                    throw;
                }
                finally
                {
                    Cursor = Cursors.Arrow;
                }
            }
        }

        /// <summary>
        /// The dialog filter, set in Load, allows only *.xml files. Choosing a file clears any
        /// earlier "missing file name" error on this field.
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
        /// The entity and XML validation tabs are shown only for the two JPK formats, and the
        /// status is reset to its ready text whenever the format changes.
        /// </summary>
        private void comboBoxEditFormat_SelectedValueChanged(object sender, EventArgs e)
        {
            simpleLabelItemStatus.Text = "Gotowy.";

            if (comboBoxEditFormat.Text == "JPK_PKPIR (2)" || comboBoxEditFormat.Text == "JPK_PKPIR (3)")
            {
                layoutControlGroupPodmiotInfo.Visibility = LayoutVisibility.Always;
                layoutControlGroupWalidacjaXML.Visibility = LayoutVisibility.Always;
            }
            else
            {
                layoutControlGroupPodmiotInfo.Visibility = LayoutVisibility.Never;
                layoutControlGroupWalidacjaXML.Visibility = LayoutVisibility.Never;
            }
        }        
    }
}
