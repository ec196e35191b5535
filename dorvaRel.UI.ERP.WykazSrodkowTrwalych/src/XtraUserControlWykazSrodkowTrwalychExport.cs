/*
 * Exports the register items held in an ST object to an XML file, either as raw XML or transformed
 * into the JPK_ST (1) structure. The host calls LoadData first, which stores the ST object and
 * fills the header editors and the Podmiot control. The export button then checks the inputs,
 * copies the header values back into that object and reloads its Details from the repository. For
 * JPK formats it also refuses items without an acquisition document type. XMLExporter serialises
 * the object, optionally validates it against an XSD and applies an XSLT, then a Podmiot fragment
 * is inserted and the result is saved to the chosen file.
 */
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using dorvaRel.Base.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.JPK;
using dorvaRel.ORM.Models.Ustawienia;
using dorvaRel.ORM.Models.WykazSrodkowTrwalych;
using dorvaRel.UI.ERP.JPK;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;
using Slownik = dorvaRel.ORM.Models.Ustawienia.Slownik;

namespace dorvaRel.UI.ERP.WykazSrodkowTrwalych
{

  public partial class XtraUserControlWykazSrodkowTrwalychExport : MyXtraUserControl
  {
    /// <summary>
    /// Dictionary rows behind the filing-purpose lookup: Kod is the lookup's value and Wartosc its
    /// display text.
    /// </summary>
    protected List<Slownik> _slownikCelZlozenia;
    /// <summary>
    /// Set only by LoadData. The export handler writes header fields and Details into it, so
    /// LoadData must run before the first export click.
    /// </summary>
    private ST _jpkST;

    public XtraUserControlWykazSrodkowTrwalychExport()
    {
      InitializeComponent();
    }

    private void XtraUserControlWykazSrodkowTrwalychExport_Load(object sender, EventArgs e)
    {
      // Skipped in design mode so the designer does not query the repository.
      if (!dorvaRelUI.IsDesignMode)
      {
        // Ustawienia.Slownik
        _slownikCelZlozenia = dorvaRelRepository.Instance.Slowniki.GetSlownikJPKCelZlozenia().ToList();
        lookUpEditCelZlozenia.Properties.DataSource = _slownikCelZlozenia;
        lookUpEditCelZlozenia.Properties.DisplayMember = "Wartosc";
        lookUpEditCelZlozenia.Properties.ValueMember = "Kod";

        // Index 0 selects "XML" and "utf-8", the first items defined in the designer.
        comboBoxEditFormat.SelectedIndex = 0;
        comboBoxEditEncoding.SelectedIndex = 0;
        saveFileDialog1.Filter = "Plik *.xml|*.xml";

        comboBoxEditFormat.Properties.Items.Add("JPK_ST (1)");
      }
    }

    public void LoadData(ST jpkST, Podmiot podmiot)
    {
      _jpkST = jpkST;

      // The default period runs from 1 January of the current year up to today.
      dateEditDataOd.EditValue = new DateTime(DateTime.Today.Year, 1, 1);
      dateEditDataDo.EditValue = DateTime.Today;

      // Converted to string because the lookup's values are Kod strings. For example, CelZlozenia
      // 1 selects the row whose Kod is "1", and the export handler parses it back to 1.
      lookUpEditCelZlozenia.EditValue = jpkST.Naglowek.CelZlozenia.ToString();
      radioGroupZnacznikST.EditValue = jpkST.Naglowek.ZnacznikST;

      // Wczytaj dane do kontrolki Podmiot
      xtraUserControlPodmiot1.LoadData(podmiot);
    }

    private bool ValidateData()
    {
      // Validate runs the pending validation of the focused control, and the field checks below
      // run only when it succeeds.
      bool value = Validate();
      if (value)
      {
        // Each check either sets or clears its error, so a message from an earlier attempt
        // disappears once the field is filled.
        if (comboBoxEditFormat.EditValue == null)
          dxErrorProvider1.SetError(comboBoxEditFormat, $"Wybierz format eksportu danych.");
        else
          dxErrorProvider1.SetError(comboBoxEditFormat, string.Empty);

        if (comboBoxEditEncoding.EditValue == null)
          dxErrorProvider1.SetError(comboBoxEditEncoding, $"Wybierz kodowanie znaków.");
        else
          dxErrorProvider1.SetError(comboBoxEditEncoding, string.Empty);

        if (string.IsNullOrEmpty(buttonEditOutputFile.Text))
          dxErrorProvider1.SetError(buttonEditOutputFile, $"Podaj nazwę dla pliku eksportu.");
        else
          dxErrorProvider1.SetError(buttonEditOutputFile, string.Empty);

        if (dateEditDataOd.EditValue == null)
          dxErrorProvider1.SetError(dateEditDataOd, $"Podaj datę początkową okresu.");
        else
          dxErrorProvider1.SetError(dateEditDataOd, string.Empty);

        if (dateEditDataDo.EditValue == null)
          dxErrorProvider1.SetError(dateEditDataDo, $"Podaj datę końcową okresu.");
        else
          dxErrorProvider1.SetError(dateEditDataDo, string.Empty);

        if (lookUpEditCelZlozenia.EditValue == null)
          dxErrorProvider1.SetError(lookUpEditCelZlozenia, $"Wybierz cel złożenia.");
        else
          dxErrorProvider1.SetError(lookUpEditCelZlozenia, string.Empty);

        var dataValid = xtraUserControlPodmiot1.ValidateData();

        // The Podmiot control validates itself separately, so both its result and the provider's
        // state must pass.
        value = !dxErrorProvider1.HasErrors && dataValid;
      }

      return value;
    }

    private void LoadSrodkiTrwaleList()
    {
      try
      {
        Cursor.Current = Cursors.WaitCursor;
        // Details are replaced on every export, so the list matches the repository at click time
        // rather than when LoadData ran.
        var items = dorvaRelRepository.Instance.WykazSrodkowTrwalych.GetWykazSrodkowTrwalychJPK();

        _jpkST.Details = items;
      }
      finally
      {
        // Restored in finally so that a repository exception does not leave the wait cursor
        // showing.
        Cursor.Current = Cursors.Arrow;
      }
    }

    private static string GetZapisInfo(WykazSrodkowTrwalychList z)
      => $"Lp: {z.Lp}, Nazwa: {z.Nazwa ?? ""}";

    private bool ValidateZapisyDlaJPK()
    {
      bool ok = true;

      if (_jpkST.Details != null)
      {
        // Only the first offending item is named in the warning. Returning false stops the export
        // before any file is written.
        if (_jpkST.Details.Where(w => string.IsNullOrEmpty(w.DokumentNabyciaRodzaj)).Any())
        {
          var firstWithoutRodzaj = _jpkST.Details.Where(w => string.IsNullOrEmpty(w.DokumentNabyciaRodzaj)).First();

          ErrorSink.Instance.ShowWarning("Zapisy w ewidencji / wykazie środków trwałych zawierają pozycje bez określonego rodzaju dokumentu nabycia:\r\n" + 
            GetZapisInfo(firstWithoutRodzaj) + "\r\n\r\n" + 
            "Eksport do formatu JPK_ST nie jest możliwy, gdyż byłby niekompletny.");
          ok = false;
        }
      }

      return ok;
    }

    private void simpleButtonExport_Click(object sender, EventArgs e)
    {
      if (ValidateData())
      {
        _jpkST.Naglowek.DataOd = dateEditDataOd.DateTime;
        _jpkST.Naglowek.DataDo = dateEditDataDo.DateTime;
        // EditValue is null if no purpose is chosen, and ValidateData rejects that case.
        _jpkST.Naglowek.CelZlozenia = int.Parse(lookUpEditCelZlozenia.EditValue.ToString());
        // The radio items carry the values 1 and 2, and the cast unboxes whichever one is
        // selected.
        _jpkST.Naglowek.ZnacznikST = (int)radioGroupZnacznikST.EditValue;

        bool exportValid = true;

        LoadSrodkiTrwaleList();

        // The document check applies to any format whose text starts with "JPK_ST". Raw XML
        // exports skip it.
        if (comboBoxEditFormat.Text.StartsWith("JPK_ST"))
          exportValid = ValidateZapisyDlaJPK();

        if (exportValid)
        {
          try
          {
            Cursor = Cursors.WaitCursor;

            simpleLabelItemStatus.Text = "Eksport w trakcie wykonywania...";
            memoEditWalidacjaXMLBledy.Text = "";

            XMLExporter exporter = new XMLExporter();

            // Ustawienia eksportu.
            exporter.DocumentElement = "ST";
            // The combo text is passed directly as the encoding name, for example "windows-1250".
            exporter.OutputEncoding = Encoding.GetEncoding(comboBoxEditEncoding.Text);

            bool validationChecked = false;

            // Ustawienie walidacji i transformacji XSLT dla wszystkich formatów oprócz 'na surowo', czyli XML.
            bool requiresTransform = comboBoxEditFormat.Text != "XML";

            if (requiresTransform)
            {
              // The format text doubles as a file name: "JPK_ST (1)" maps to ST/JPK_ST (1).xslt
              // under the XSLT path, and to XSD/JPK_ST (1).xsd for validation.
              string format = comboBoxEditFormat.Text;

              // Walidacja dokumentu JPK według schematu JPK_ST (1)
              validationChecked = checkEditWalidacjaXML.Checked;
              if (validationChecked)
              {
                XmlSchemaSet set = new XmlSchemaSet();
                // Only "JPK_ST (1)" adds a schema here, so for any other format the set is
                // assigned to the exporter empty.
                if (format == "JPK_ST (1)")
                  set.Add("http://jpk.mf.gov.pl/wzor/2024/11/26/11262/", Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "XSD", $"{format}.xsd"));

                exporter.ValidationSchemaSet = set;
              }

              // Plik XSLT dla wybranego formatu
              exporter.TransformingXslt = Path.Combine(AppConfiguration.Instance.GetAppXsltPath, "ST", $"{format}.xslt");
            }

            // Zapisz dane JPK_ST do pliku XML, ewentualnie transformuj.
            exporter.ExportToXml(_jpkST.GetType(), _jpkST);

            // Podmiot
            var podmiot = xtraUserControlPodmiot1.Item;
            // The Podmiot is serialised on its own and inserted before the /ST/Lista node. This
            // requires ExportToXml to have built the document first.
            string podmiotAsXml = XMLExporter.SerializeToXmlString(podmiot.GetType(), podmiot, "Podmiot", true);
            exporter.InsertXmlBefore(podmiotAsXml, "/ST/Lista");

            // Zapisz dane do wybranego pliku.
            if (exporter.SaveToFile(buttonEditOutputFile.Text, requiresTransform, validationChecked))
            {
              simpleLabelItemStatus.Text = "Eksport zakończony.";
            }
            else
            {
              // A false result from SaveToFile is reported as failed validation, and the
              // exporter's messages are shown in the validation tab.
              simpleLabelItemStatus.Text = "Eksport anulowany - wystąpiły błędy walidacji.";
              memoEditWalidacjaXMLBledy.EditValue = exporter.GetValidationMessages();
            }
          }
          catch (Exception)
          {
            // The status is updated before rethrowing, and handling of the exception is left to
            // the caller.
            simpleLabelItemStatus.Text = "Błąd.";
            throw;
          }
          finally
          {
            Cursor = Cursors.Arrow;
          }
        }
      }
    }

    private void buttonEditOutputFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
    {
      if (saveFileDialog1.ShowDialog() == DialogResult.OK)
      {
        buttonEditOutputFile.EditValue = saveFileDialog1.FileName;
        // Clears any earlier missing-file error as soon as a path is chosen.
        dxErrorProvider1.SetError(buttonEditOutputFile, null);
      }
    }

    private void comboBoxEditFormat_SelectedValueChanged(object sender, EventArgs e)
    {
      // Resets the status so that a result from a previous export no longer shows.
      simpleLabelItemStatus.Text = "Gotowy.";

      // The Podmiot and validation tabs are used only for JPK_ST (1), so they are hidden for raw
      // XML.
      if (comboBoxEditFormat.Text == "JPK_ST (1)")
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
