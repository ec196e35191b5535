/*
 * Builds the export of an FA object to an XML file, either plain or passed through an XSLT and an
 * optional XSD check. LoadData copies the header currency and the document date range into editors
 * and hands the entity to a child control. The export click validates the form and writes the
 * edited values back onto the FA header. For JPK_FA it then checks the document types and drives
 * XMLExporter in a fixed order: serialize the FA, insert the serialized entity, then save. The
 * format combo decides which tabs are shown and whether the transform and validation steps run.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Schema;

using dorvaRel.Base.Classes;
using dorvaRel.ORM.Models.Dokumenty;
using System.IO;
using dorvaRel.Configuration;
using dorvaRel.ORM.Models.JPK;
using IReport;
using dorvaRel.UI.ERP.JPK;


namespace dorvaRel.UI.ERP.Dokumenty
{
	/// <summary>
	/// Panel that exports the FA passed to LoadData as plain XML or, through an XSLT, as JPK_FA. A
	/// "Podmiot" node with the entity details is inserted before the document list.
	/// </summary>
	public class XtraUserControlDokumentExport : MyXtraUserControl
	{
		/// <summary>
		/// Set by LoadData and read by the export click, which also writes the edited currency and
		/// dates into its header.
		/// </summary>
		private FA _faJPK;

		/// <summary>
		/// Designer container. dxErrorProvider1 is created with it, so Dispose releases that
		/// provider through it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
		private DevExpress.XtraEditors.ButtonEdit buttonEditOutputFile;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditEncoding;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditFormat;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFormat;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemEncoding;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemOutputFile;
		private DevExpress.XtraEditors.SimpleButton simpleButtonExport;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBtnExport;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private XtraUserControlPodmiot xtraUserControlPodmiot1;
		private DevExpress.XtraEditors.TextEdit textEditDomyslnyKodWaluty;
		private DevExpress.XtraLayout.TabbedControlGroup tabbedControlGroupDaneDodatkowe;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupPodmiotInfo;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPodmiot;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupJPKFAInfo;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDomyslnyKodWaluty;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraLayout.SimpleLabelItem simpleLabelItemStatus;
		private DevExpress.XtraEditors.DateEdit dateEditDataDo;
		private DevExpress.XtraEditors.DateEdit dateEditDataOd;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataPoczatkowa;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDataKoncowa;
		private DevExpress.XtraEditors.MemoEdit memoEditWalidacjaXMLBledy;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupWalidacjaXML;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWalidacjaXMLBledy;
		private DevExpress.XtraEditors.CheckEdit checkEditWalidacjaXML;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemWalidacjaXML;

		public XtraUserControlDokumentExport()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Index 0 is the first item added in InitializeComponent, "XML" and "utf-8", so the panel
		/// opens in plain XML mode with the JPK tabs hidden.
		/// </summary>
		private void XtraUserControlDokumentyExport_Load( object sender, EventArgs e )
		{
			comboBoxEditFormat.SelectedIndex = 0;
			comboBoxEditEncoding.SelectedIndex = 0;

			// Limits the save dialog to .xml files, but a path typed into buttonEditOutputFile is
			// used as it stands.
			saveFileDialog1.Filter = "Plik *.xml|*.xml";
		}

		/// <summary>
		/// Must be called before the export button is used, because the click handler reads _faJPK
		/// without a null check.
		/// </summary>
		public void LoadData( FA faJPK, Podmiot podmiot )
		{
			_faJPK = faJPK;

			// Min and Max skip null dates. If every document has no date, or the list is empty,
			// the XMLExporter limits are used instead.
			DateTime dataPoczatkowa = faJPK.Details.Min( m => m.DataWystawieniaDokumentu ) ?? XMLExporter.JPK_MIN_DATE;
			DateTime dataKoncowa = faJPK.Details.Max( m => m.DataWystawieniaDokumentu ) ?? XMLExporter.JPK_MAX_DATE;

			// The editor shows the header currency, and the export click writes the edited text
			// back.
			textEditDomyslnyKodWaluty.EditValue = faJPK.Naglowek.DomyslnyKodWaluty;
			dateEditDataOd.EditValue = dataPoczatkowa;
			dateEditDataDo.EditValue = dataKoncowa;

			// The export reads xtraUserControlPodmiot1.Item rather than this argument, so any
			// edits made in the child control are what get serialized.
			xtraUserControlPodmiot1.LoadData( podmiot );
		}

		/// <summary>
		/// Returns true only when base validation passes, every required field below has a value
		/// and, for JPK_FA formats, the entity control validates as well.
		/// </summary>
		private bool ValidateData()
		{
			// Validate() runs the standard control validation first. The checks below run only if
			// it passes.
			bool result = Validate();
			if ( result == true )
			{
				// walidacja specyficzna dla komponentu :
				if ( comboBoxEditFormat.EditValue == null ) dxErrorProvider1.SetError( comboBoxEditFormat, "Wybierz format eksportu danych." );
				else dxErrorProvider1.SetError( comboBoxEditFormat, "" );

				if ( comboBoxEditEncoding.EditValue == null ) dxErrorProvider1.SetError( comboBoxEditEncoding, "Wybierz kodowanie znaków." );
				else dxErrorProvider1.SetError( comboBoxEditEncoding, "" );

				// Only null or empty text fails, so a path made only of spaces passes here.
				if ( string.IsNullOrEmpty( buttonEditOutputFile.Text ) ) dxErrorProvider1.SetError( buttonEditOutputFile, "Podaj nazwę dla pliku eksportu." );
				else dxErrorProvider1.SetError( buttonEditOutputFile, "" );

				// The designer sets MaxLength to 3, so this check only rejects an empty code.
				if ( string.IsNullOrEmpty( textEditDomyslnyKodWaluty.Text ) ) dxErrorProvider1.SetError( textEditDomyslnyKodWaluty, "Podaj kod lokalnej waluty." );
				else dxErrorProvider1.SetError( textEditDomyslnyKodWaluty, "" );

				if ( dateEditDataOd.EditValue == null ) dxErrorProvider1.SetError( dateEditDataOd, "Podaj datę początkową okresu." );
				else dxErrorProvider1.SetError( dateEditDataOd, "" );

				if ( dateEditDataDo.EditValue == null ) dxErrorProvider1.SetError( dateEditDataDo, "Podaj datę końcową okresu." );
				else dxErrorProvider1.SetError( dateEditDataDo, "" );

				// Stays true for plain XML, so the entity control is not consulted then.
				bool jpkPodmiotDataValid = true;
				// The entity details are required only for JPK_FA formats, whose tabs are hidden
				// for plain XML.
				if ( comboBoxEditFormat.Text.StartsWith( "JPK_FA" ) )
				{
					jpkPodmiotDataValid = xtraUserControlPodmiot1.ValidateData();
				}



				// HasErrors also counts errors set earlier, for example by
				// buttonEditOutputFile_ButtonClick. Every check above must therefore clear its own
				// error with "" when it passes.
				result = !dxErrorProvider1.HasErrors && jpkPodmiotDataValid;
			}
			return result;
		}

		/// <summary>
		/// Builds a one-line description of a document for the warning text. A missing issue date
		/// leaves an empty slot between the commas, and a present one is printed as yyyy-MM-dd.
		/// </summary>
		private static string GetFakturaInfo(DokumentList d)
		{
			string info = 
				"Nr dokumentu: " + d.NumerDokumentu + ", " +
				"Data dokumentu: " + ( d.DataWystawieniaDokumentu.HasValue ? d.DataWystawieniaDokumentu.Value.ToString( "yyyy-MM-dd" ) : "" ) + ", " +
				"Typ dokumentu: " + d.TypDokumentuKod;
			
			return info;
		}

		/// <summary>
		/// JPK_FA accepts only FVS and FVSK documents. The warning names only the first document
		/// that breaks this rule, not all of them. A null list is treated as valid.
		/// </summary>
		private bool ValidateListaFaktur_JPK_FA( List<DokumentList> listaFaktur )
		{
			bool valid = true;

			if ( listaFaktur != null )
			{
				// The comparison is ordinal and case sensitive, so a code such as "fvs" counts as
				// invalid. An empty list passes.
				if ( listaFaktur.Where( w => w.TypDokumentuKod != "FVS" && w.TypDokumentuKod != "FVSK" ).Any() )
				{
					// Runs the same filter again to fetch the first offending document for the
					// message.
					DokumentList doc = listaFaktur.Where( w => w.TypDokumentuKod != "FVS" && w.TypDokumentuKod != "FVSK" ).First();
					ErrorSink.Instance.ShowWarning( "Lista faktur zawieraja pozycje o niepoprawnym typie dokumentu:\r\n" +
						GetFakturaInfo( doc ) + "\r\n\r\n" +
						"Eksport do formatu JPK_FA nie jest możliwy, gdyż byłby niepoprawny." );
					valid = false;
				}
			}
			return valid;
		}

		private void simpleButtonExport_Click( object sender, EventArgs e )
		{
			// On failure nothing happens beyond the error icons that ValidateData has set.
			if ( ValidateData() )
			{
				// uaktualnij nagłówek JPK :
				_faJPK.Naglowek.DomyslnyKodWaluty = textEditDomyslnyKodWaluty.Text ?? "PLN";
				// The header dates are overwritten with the dates the user picked, not the ones
				// computed in LoadData.
				_faJPK.Naglowek.DataOd = dateEditDataOd.DateTime;
				// DateTime is read only after ValidateData has rejected null EditValue on both
				// date editors.
				_faJPK.Naglowek.DataDo = dateEditDataDo.DateTime;

				// Despite its name, this holds the result of the JPK_FA document-type check. It
				// stays true for plain XML.
				bool jsonValidate = true;
				// walidacja JPK_FA
				if ( comboBoxEditFormat.Text.StartsWith( "JPK_FA" ) )
				{
					// This runs after the header has already been updated. A failed check
					// therefore still leaves the new dates and currency on _faJPK.
					jsonValidate = ValidateListaFaktur_JPK_FA( _faJPK.Details );
				}


				// When the check fails, the warning has already been shown and no file is written.
				if ( jsonValidate == true )
				{

					try
					{

						// The cursor is restored in the finally block, on success and on
						// exceptions alike.
						Cursor = Cursors.WaitCursor;

						// inicjuj eksport XML :
						simpleLabelItemStatus.Text = "Eksport w trakcie wykonywania...";
						// Clears messages left over from an earlier run, so the memo only ever
						// shows the current validation result.
						memoEditWalidacjaXMLBledy.Text = "";

						XMLExporter xmlExporter = new XMLExporter();
						// The root name must match the "/Dokumenty/Lista" path used for the entity
						// insertion below.
						xmlExporter.DocumentElement = "Dokumenty";

						// The item names in the encoding combo are passed straight to
						// Encoding.GetEncoding. Any item added there must be a name that
						// GetEncoding recognises.
						xmlExporter.OutputEncoding = Encoding.GetEncoding( comboBoxEditEncoding.Text );

						// Stays false for plain XML, so the validation checkbox has no effect in
						// that mode.
						bool validateXML = false;

						// Every format other than "XML" is run through an XSLT named after the
						// format text, under GetAppXsltPath/FA. Adding a format item needs a
						// matching .xslt file.
						bool applyXSLTOnExport = comboBoxEditFormat.Text != "XML";
						if ( applyXSLTOnExport )
						{
							string format = comboBoxEditFormat.Text;

							// The checkbox defaults to checked in InitializeComponent.
							validateXML = checkEditWalidacjaXML.Checked;
							if ( validateXML )
							{
								XmlSchemaSet schema = new XmlSchemaSet();

								// A schema is registered only for "JPK_FA (4)". Any other
								// transformed format with validation on gets an empty schema set.
								if ( format == "JPK_FA (4)" )
								{
									// The namespace must match the target namespace declared in
									// the XSD file, or schema loading fails.
									schema.Add(
										@"http://jpk.mf.gov.pl/wzor/2022/02/17/02171/",
										Path.Combine( AppConfiguration.Instance.GetAppXsltPath, "XSD", format + ".xsd" ) );
								}

								// The schema set is assigned only when validation is on. Otherwise
								// ValidationSchemaSet is left as the exporter has it.
								xmlExporter.ValidationSchemaSet = schema;
							}

							// For "JPK_FA (4)" this resolves to the FA subfolder with the file
							// name "JPK_FA (4).xslt".
							xmlExporter.TransformingXslt = Path.Combine( AppConfiguration.Instance.GetAppXsltPath, "FA", format + ".xslt" );

						}


						// eksport dokumentów :
						xmlExporter.ExportToXml( _faJPK.GetType(), _faJPK );



						// eksport podmiotu
						Podmiot item = xtraUserControlPodmiot1.Item;
						string xmlData = XMLExporter.SerializeToXmlString( item.GetType(), item, "Podmiot", true );
						// The Podmiot fragment goes in as a sibling placed before the Lista node
						// under the Dokumenty root.
						xmlExporter.InsertXmlBefore( xmlData, "/Dokumenty/Lista" );


						// The file is saved after the Podmiot insertion, so the transform and
						// validation see the full document. A false result means validation
						// failed.
						bool savedOK = xmlExporter.SaveToFile( buttonEditOutputFile.Text, applyXSLTOnExport, validateXML );

						// Saved with no validation errors, or with validation switched off.
						if ( savedOK )
						{
							simpleLabelItemStatus.Text = "Eksport zakończony.";
						}
						else
						{
							simpleLabelItemStatus.Text = "Eksport anulowany - wystąpiły błędy walidacji.";

							// Replaces the memo text with the exporter's collected messages. The
							// Walidacja XML tab holds the memo and is visible for JPK_FA formats.
							memoEditWalidacjaXMLBledy.EditValue = xmlExporter.GetValidationMessages();
						}

					}
					catch ( Exception )
					{
						simpleLabelItemStatus.Text = "Błąd.";
						// The status label is set first, and then the exception is rethrown to the
						// caller. The finally block still restores the cursor.
						throw;
					}
					finally
					{
						// Arrow is set explicitly rather than restoring whatever cursor was shown
						// before the click.
						Cursor = Cursors.Arrow;
					}

				}
			}

		}


		/// <summary>
		/// Cancelling the dialog leaves the current path and any error on the editor unchanged.
		/// </summary>
		private void buttonEditOutputFile_ButtonClick( object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e )
		{
			if ( saveFileDialog1.ShowDialog() == DialogResult.OK )
			{
				buttonEditOutputFile.EditValue = saveFileDialog1.FileName;
				// Clears the error as soon as a file is picked, so the next ValidateData does not
				// carry the old error over.
				dxErrorProvider1.SetError( buttonEditOutputFile, null );
			}
		}

		/// <summary>
		/// Shows the JPK header, entity and validation tabs only for JPK_FA formats. This event
		/// also fires from Load, when SelectedIndex is set to 0.
		/// </summary>
		private void comboBoxEditFormat_SelectedValueChanged( object sender, EventArgs e )
		{
			// Any format change resets the status text left by an earlier export.
			simpleLabelItemStatus.Text = "Gotowy.";

			// The same StartsWith("JPK_FA") test is used in ValidateData and the export click. A
			// new JPK_FA item therefore gets the tabs, the entity check and the type check
			// together.
			if ( comboBoxEditFormat.Text.StartsWith( "JPK_FA" ) )
			{
				layoutControlGroupJPKFAInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
				layoutControlGroupWalidacjaXML.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;
			}
			else
			{
				layoutControlGroupJPKFAInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				layoutControlGroupPodmiotInfo.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
				layoutControlGroupWalidacjaXML.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			}
		}

		/// <summary>
		/// Disposes the designer container and then lets the base control dispose itself and its
		/// child controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The format and encoding item texts set here are used as data by the export. The format
		/// text becomes the XSLT and XSD file names, and the encoding text is passed to
		/// Encoding.GetEncoding. Renaming an item therefore changes which files and encodings the
		/// export looks up.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			this.checkEditWalidacjaXML = new DevExpress.XtraEditors.CheckEdit();
			this.memoEditWalidacjaXMLBledy = new DevExpress.XtraEditors.MemoEdit();
			this.dateEditDataDo = new DevExpress.XtraEditors.DateEdit();
			this.dateEditDataOd = new DevExpress.XtraEditors.DateEdit();
			this.xtraUserControlPodmiot1 = new XtraUserControlPodmiot();
			this.textEditDomyslnyKodWaluty = new DevExpress.XtraEditors.TextEdit();
			this.simpleButtonExport = new DevExpress.XtraEditors.SimpleButton();
			this.buttonEditOutputFile = new DevExpress.XtraEditors.ButtonEdit();
			this.comboBoxEditEncoding = new DevExpress.XtraEditors.ComboBoxEdit();
			this.comboBoxEditFormat = new DevExpress.XtraEditors.ComboBoxEdit();
			this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemFormat = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemEncoding = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemOutputFile = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemBtnExport = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.tabbedControlGroupDaneDodatkowe = new DevExpress.XtraLayout.TabbedControlGroup();
			this.layoutControlGroupJPKFAInfo = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemDomyslnyKodWaluty = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemDataPoczatkowa = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemDataKoncowa = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupPodmiotInfo = new DevExpress.XtraLayout.LayoutControlGroup();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemPodmiot = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlGroupWalidacjaXML = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemWalidacjaXMLBledy = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemWalidacjaXML = new DevExpress.XtraLayout.LayoutControlItem();
			this.simpleLabelItemStatus = new DevExpress.XtraLayout.SimpleLabelItem();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider( this.components );
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlMain ) ).BeginInit();
			this.layoutControlMain.SuspendLayout();
			( (System.ComponentModel.ISupportInitialize)( this.checkEditWalidacjaXML.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.memoEditWalidacjaXMLBledy.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataDo.Properties.CalendarTimeProperties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataDo.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataOd.Properties.CalendarTimeProperties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataOd.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.textEditDomyslnyKodWaluty.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.buttonEditOutputFile.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.comboBoxEditEncoding.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.comboBoxEditFormat.Properties ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupMain ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemFormat ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemEncoding ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemOutputFile ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemBtnExport ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem2 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem1 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.tabbedControlGroupDaneDodatkowe ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupJPKFAInfo ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemDomyslnyKodWaluty ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem4 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemDataPoczatkowa ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemDataKoncowa ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupPodmiotInfo ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem3 ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemPodmiot ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupWalidacjaXML ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemWalidacjaXMLBledy ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemWalidacjaXML ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.simpleLabelItemStatus ) ).BeginInit();
			( (System.ComponentModel.ISupportInitialize)( this.dxErrorProvider1 ) ).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControlMain
			// 
			this.layoutControlMain.AllowCustomization = false;
			this.layoutControlMain.Controls.Add( this.checkEditWalidacjaXML );
			this.layoutControlMain.Controls.Add( this.memoEditWalidacjaXMLBledy );
			this.layoutControlMain.Controls.Add( this.dateEditDataDo );
			this.layoutControlMain.Controls.Add( this.dateEditDataOd );
			this.layoutControlMain.Controls.Add( this.xtraUserControlPodmiot1 );
			this.layoutControlMain.Controls.Add( this.textEditDomyslnyKodWaluty );
			this.layoutControlMain.Controls.Add( this.simpleButtonExport );
			this.layoutControlMain.Controls.Add( this.buttonEditOutputFile );
			this.layoutControlMain.Controls.Add( this.comboBoxEditEncoding );
			this.layoutControlMain.Controls.Add( this.comboBoxEditFormat );
			this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlMain.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlMain.Name = "layoutControlMain";
			this.layoutControlMain.OptionsCustomizationForm.DesignTimeCustomizationFormPositionAndSize = new System.Drawing.Rectangle( 451, 12, 250, 350 );
			this.layoutControlMain.Root = this.layoutControlGroupMain;
			this.layoutControlMain.Size = new System.Drawing.Size( 404, 361 );
			this.layoutControlMain.TabIndex = 0;
			this.layoutControlMain.Text = "layoutControl1";
			// 
			// checkEditWalidacjaXML
			// 
			this.checkEditWalidacjaXML.EditValue = true;
			this.checkEditWalidacjaXML.Location = new System.Drawing.Point( 24, 166 );
			this.checkEditWalidacjaXML.Name = "checkEditWalidacjaXML";
			this.checkEditWalidacjaXML.Properties.Caption = "Przeprowadź walidację XML";
			this.checkEditWalidacjaXML.Size = new System.Drawing.Size( 339, 19 );
			this.checkEditWalidacjaXML.StyleController = this.layoutControlMain;
			this.checkEditWalidacjaXML.TabIndex = 13;
			// 
			// memoEditWalidacjaXMLBledy
			// 
			this.memoEditWalidacjaXMLBledy.Location = new System.Drawing.Point( 24, 205 );
			this.memoEditWalidacjaXMLBledy.Name = "memoEditWalidacjaXMLBledy";
			this.memoEditWalidacjaXMLBledy.Size = new System.Drawing.Size( 339, 229 );
			this.memoEditWalidacjaXMLBledy.StyleController = this.layoutControlMain;
			this.memoEditWalidacjaXMLBledy.TabIndex = 12;
			// 
			// dateEditDataDo
			// 
			this.dateEditDataDo.EditValue = null;
			this.dateEditDataDo.Location = new System.Drawing.Point( 118, 214 );
			this.dateEditDataDo.Name = "dateEditDataDo";
			this.dateEditDataDo.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.dateEditDataDo.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.dateEditDataDo.Size = new System.Drawing.Size( 245, 20 );
			this.dateEditDataDo.StyleController = this.layoutControlMain;
			this.dateEditDataDo.TabIndex = 11;
			// 
			// dateEditDataOd
			// 
			this.dateEditDataOd.EditValue = null;
			this.dateEditDataOd.Location = new System.Drawing.Point( 118, 190 );
			this.dateEditDataOd.Name = "dateEditDataOd";
			this.dateEditDataOd.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.dateEditDataOd.Properties.CalendarTimeProperties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.dateEditDataOd.Size = new System.Drawing.Size( 245, 20 );
			this.dateEditDataOd.StyleController = this.layoutControlMain;
			this.dateEditDataOd.TabIndex = 10;
			// 
			// xtraUserControlPodmiot1
			// 
			this.xtraUserControlPodmiot1.Location = new System.Drawing.Point( 24, 166 );
			this.xtraUserControlPodmiot1.Name = "xtraUserControlPodmiot1";
			this.xtraUserControlPodmiot1.Size = new System.Drawing.Size( 339, 258 );
			this.xtraUserControlPodmiot1.TabIndex = 9;
			// 
			// textEditDomyslnyKodWaluty
			// 
			this.textEditDomyslnyKodWaluty.Location = new System.Drawing.Point( 118, 166 );
			this.textEditDomyslnyKodWaluty.Name = "textEditDomyslnyKodWaluty";
			this.textEditDomyslnyKodWaluty.Properties.MaxLength = 3;
			this.textEditDomyslnyKodWaluty.Size = new System.Drawing.Size( 245, 20 );
			this.textEditDomyslnyKodWaluty.StyleController = this.layoutControlMain;
			this.textEditDomyslnyKodWaluty.TabIndex = 8;
			// 
			// simpleButtonExport
			// 
			this.simpleButtonExport.Location = new System.Drawing.Point( 196, 467 );
			this.simpleButtonExport.Name = "simpleButtonExport";
			this.simpleButtonExport.Size = new System.Drawing.Size( 179, 22 );
			this.simpleButtonExport.StyleController = this.layoutControlMain;
			this.simpleButtonExport.TabIndex = 7;
			this.simpleButtonExport.Text = "Eksportuj dane";
			this.simpleButtonExport.Click += new System.EventHandler( this.simpleButtonExport_Click );
			// 
			// buttonEditOutputFile
			// 
			this.buttonEditOutputFile.Location = new System.Drawing.Point( 12, 108 );
			this.buttonEditOutputFile.Name = "buttonEditOutputFile";
			this.buttonEditOutputFile.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton()} );
			this.buttonEditOutputFile.Size = new System.Drawing.Size( 363, 20 );
			this.buttonEditOutputFile.StyleController = this.layoutControlMain;
			this.buttonEditOutputFile.TabIndex = 6;
			this.buttonEditOutputFile.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler( this.buttonEditOutputFile_ButtonClick );
			// 
			// comboBoxEditEncoding
			// 
			this.comboBoxEditEncoding.Location = new System.Drawing.Point( 12, 68 );
			this.comboBoxEditEncoding.Name = "comboBoxEditEncoding";
			this.comboBoxEditEncoding.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.comboBoxEditEncoding.Properties.Items.AddRange( new object[] {
			"utf-8",
			"utf-7",
			"windows-1250",
			"iso-8859-2",
			"ibm852"} );
			this.comboBoxEditEncoding.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditEncoding.Size = new System.Drawing.Size( 363, 20 );
			this.comboBoxEditEncoding.StyleController = this.layoutControlMain;
			this.comboBoxEditEncoding.TabIndex = 5;
			// 
			// comboBoxEditFormat
			// 
			this.comboBoxEditFormat.Location = new System.Drawing.Point( 12, 28 );
			this.comboBoxEditFormat.Name = "comboBoxEditFormat";
			this.comboBoxEditFormat.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)} );
			this.comboBoxEditFormat.Properties.Items.AddRange( new object[] {
			"XML",
			"JPK_FA (4)"} );
			this.comboBoxEditFormat.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditFormat.Size = new System.Drawing.Size( 363, 20 );
			this.comboBoxEditFormat.StyleController = this.layoutControlMain;
			this.comboBoxEditFormat.TabIndex = 4;
			this.comboBoxEditFormat.SelectedValueChanged += new System.EventHandler( this.comboBoxEditFormat_SelectedValueChanged );
			// 
			// layoutControlGroupMain
			// 
			this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupMain.GroupBordersVisible = false;
			this.layoutControlGroupMain.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemFormat,
			this.layoutControlItemEncoding,
			this.layoutControlItemOutputFile,
			this.layoutControlItemBtnExport,
			this.emptySpaceItem2,
			this.emptySpaceItem1,
			this.tabbedControlGroupDaneDodatkowe,
			this.simpleLabelItemStatus} );
			this.layoutControlGroupMain.Name = "layoutControlGroupMain";
			this.layoutControlGroupMain.Size = new System.Drawing.Size( 387, 511 );
			this.layoutControlGroupMain.TextVisible = false;
			// 
			// layoutControlItemFormat
			// 
			this.layoutControlItemFormat.Control = this.comboBoxEditFormat;
			this.layoutControlItemFormat.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItemFormat.Name = "layoutControlItemFormat";
			this.layoutControlItemFormat.Size = new System.Drawing.Size( 367, 40 );
			this.layoutControlItemFormat.Text = "Format";
			this.layoutControlItemFormat.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemFormat.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// layoutControlItemEncoding
			// 
			this.layoutControlItemEncoding.Control = this.comboBoxEditEncoding;
			this.layoutControlItemEncoding.Location = new System.Drawing.Point( 0, 40 );
			this.layoutControlItemEncoding.Name = "layoutControlItemEncoding";
			this.layoutControlItemEncoding.Size = new System.Drawing.Size( 367, 40 );
			this.layoutControlItemEncoding.Text = "Kodowanie znaków";
			this.layoutControlItemEncoding.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemEncoding.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// layoutControlItemOutputFile
			// 
			this.layoutControlItemOutputFile.Control = this.buttonEditOutputFile;
			this.layoutControlItemOutputFile.Location = new System.Drawing.Point( 0, 80 );
			this.layoutControlItemOutputFile.Name = "layoutControlItemOutputFile";
			this.layoutControlItemOutputFile.Size = new System.Drawing.Size( 367, 40 );
			this.layoutControlItemOutputFile.Text = "Plik docelowy";
			this.layoutControlItemOutputFile.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemOutputFile.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// layoutControlItemBtnExport
			// 
			this.layoutControlItemBtnExport.Control = this.simpleButtonExport;
			this.layoutControlItemBtnExport.Location = new System.Drawing.Point( 184, 455 );
			this.layoutControlItemBtnExport.Name = "layoutControlItemBtnExport";
			this.layoutControlItemBtnExport.Size = new System.Drawing.Size( 183, 26 );
			this.layoutControlItemBtnExport.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItemBtnExport.TextVisible = false;
			// 
			// emptySpaceItem2
			// 
			this.emptySpaceItem2.AllowHotTrack = false;
			this.emptySpaceItem2.Location = new System.Drawing.Point( 0, 481 );
			this.emptySpaceItem2.Name = "emptySpaceItem2";
			this.emptySpaceItem2.Size = new System.Drawing.Size( 367, 10 );
			this.emptySpaceItem2.TextSize = new System.Drawing.Size( 0, 0 );
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point( 0, 455 );
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size( 184, 26 );
			this.emptySpaceItem1.TextSize = new System.Drawing.Size( 0, 0 );
			// 
			// tabbedControlGroupDaneDodatkowe
			// 
			this.tabbedControlGroupDaneDodatkowe.Location = new System.Drawing.Point( 0, 120 );
			this.tabbedControlGroupDaneDodatkowe.Name = "tabbedControlGroupDaneDodatkowe";
			this.tabbedControlGroupDaneDodatkowe.SelectedTabPage = this.layoutControlGroupJPKFAInfo;
			this.tabbedControlGroupDaneDodatkowe.SelectedTabPageIndex = 0;
			this.tabbedControlGroupDaneDodatkowe.Size = new System.Drawing.Size( 367, 318 );
			this.tabbedControlGroupDaneDodatkowe.TabPages.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlGroupJPKFAInfo,
			this.layoutControlGroupPodmiotInfo,
			this.layoutControlGroupWalidacjaXML} );
			// 
			// layoutControlGroupJPKFAInfo
			// 
			this.layoutControlGroupJPKFAInfo.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemDomyslnyKodWaluty,
			this.emptySpaceItem4,
			this.layoutControlItemDataPoczatkowa,
			this.layoutControlItemDataKoncowa} );
			this.layoutControlGroupJPKFAInfo.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlGroupJPKFAInfo.Name = "layoutControlGroupJPKFAInfo";
			this.layoutControlGroupJPKFAInfo.Size = new System.Drawing.Size( 343, 272 );
			this.layoutControlGroupJPKFAInfo.Text = "Nagłówek JPK_FA";
			// 
			// layoutControlItemDomyslnyKodWaluty
			// 
			this.layoutControlItemDomyslnyKodWaluty.Control = this.textEditDomyslnyKodWaluty;
			this.layoutControlItemDomyslnyKodWaluty.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItemDomyslnyKodWaluty.Name = "layoutControlItemDomyslnyKodWaluty";
			this.layoutControlItemDomyslnyKodWaluty.Size = new System.Drawing.Size( 343, 24 );
			this.layoutControlItemDomyslnyKodWaluty.Text = "Kod waluty";
			this.layoutControlItemDomyslnyKodWaluty.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.Location = new System.Drawing.Point( 0, 72 );
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size( 343, 200 );
			this.emptySpaceItem4.TextSize = new System.Drawing.Size( 0, 0 );
			// 
			// layoutControlItemDataPoczatkowa
			// 
			this.layoutControlItemDataPoczatkowa.Control = this.dateEditDataOd;
			this.layoutControlItemDataPoczatkowa.Location = new System.Drawing.Point( 0, 24 );
			this.layoutControlItemDataPoczatkowa.Name = "layoutControlItemDataPoczatkowa";
			this.layoutControlItemDataPoczatkowa.Size = new System.Drawing.Size( 343, 24 );
			this.layoutControlItemDataPoczatkowa.Text = "Data początkowa";
			this.layoutControlItemDataPoczatkowa.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// layoutControlItemDataKoncowa
			// 
			this.layoutControlItemDataKoncowa.Control = this.dateEditDataDo;
			this.layoutControlItemDataKoncowa.Location = new System.Drawing.Point( 0, 48 );
			this.layoutControlItemDataKoncowa.Name = "layoutControlItemDataKoncowa";
			this.layoutControlItemDataKoncowa.Size = new System.Drawing.Size( 343, 24 );
			this.layoutControlItemDataKoncowa.Text = "Data końcowa";
			this.layoutControlItemDataKoncowa.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// layoutControlGroupPodmiotInfo
			// 
			this.layoutControlGroupPodmiotInfo.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.emptySpaceItem3,
			this.layoutControlItemPodmiot} );
			this.layoutControlGroupPodmiotInfo.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlGroupPodmiotInfo.Name = "layoutControlGroupPodmiotInfo";
			this.layoutControlGroupPodmiotInfo.Size = new System.Drawing.Size( 343, 272 );
			this.layoutControlGroupPodmiotInfo.Text = "Podmiot";
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.Location = new System.Drawing.Point( 0, 262 );
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size( 343, 10 );
			this.emptySpaceItem3.TextSize = new System.Drawing.Size( 0, 0 );
			// 
			// layoutControlItemPodmiot
			// 
			this.layoutControlItemPodmiot.Control = this.xtraUserControlPodmiot1;
			this.layoutControlItemPodmiot.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItemPodmiot.Name = "layoutControlItemPodmiot";
			this.layoutControlItemPodmiot.Size = new System.Drawing.Size( 343, 262 );
			this.layoutControlItemPodmiot.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItemPodmiot.TextVisible = false;
			// 
			// layoutControlGroupWalidacjaXML
			// 
			this.layoutControlGroupWalidacjaXML.Items.AddRange( new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemWalidacjaXMLBledy,
			this.layoutControlItemWalidacjaXML} );
			this.layoutControlGroupWalidacjaXML.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlGroupWalidacjaXML.Name = "layoutControlGroupWalidacjaXML";
			this.layoutControlGroupWalidacjaXML.Size = new System.Drawing.Size( 343, 272 );
			this.layoutControlGroupWalidacjaXML.Text = "Walidacja XML";
			// 
			// layoutControlItemWalidacjaXMLBledy
			// 
			this.layoutControlItemWalidacjaXMLBledy.Control = this.memoEditWalidacjaXMLBledy;
			this.layoutControlItemWalidacjaXMLBledy.Location = new System.Drawing.Point( 0, 23 );
			this.layoutControlItemWalidacjaXMLBledy.Name = "layoutControlItemWalidacjaXMLBledy";
			this.layoutControlItemWalidacjaXMLBledy.Size = new System.Drawing.Size( 343, 249 );
			this.layoutControlItemWalidacjaXMLBledy.Text = "Błędy walidacji:";
			this.layoutControlItemWalidacjaXMLBledy.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemWalidacjaXMLBledy.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// layoutControlItemWalidacjaXML
			// 
			this.layoutControlItemWalidacjaXML.Control = this.checkEditWalidacjaXML;
			this.layoutControlItemWalidacjaXML.Location = new System.Drawing.Point( 0, 0 );
			this.layoutControlItemWalidacjaXML.Name = "layoutControlItemWalidacjaXML";
			this.layoutControlItemWalidacjaXML.Size = new System.Drawing.Size( 343, 23 );
			this.layoutControlItemWalidacjaXML.TextSize = new System.Drawing.Size( 0, 0 );
			this.layoutControlItemWalidacjaXML.TextVisible = false;
			// 
			// simpleLabelItemStatus
			// 
			this.simpleLabelItemStatus.AllowHotTrack = false;
			this.simpleLabelItemStatus.Location = new System.Drawing.Point( 0, 438 );
			this.simpleLabelItemStatus.Name = "simpleLabelItemStatus";
			this.simpleLabelItemStatus.Size = new System.Drawing.Size( 367, 17 );
			this.simpleLabelItemStatus.Text = "Gotowy.";
			this.simpleLabelItemStatus.TextSize = new System.Drawing.Size( 91, 13 );
			// 
			// dxErrorProvider1
			// 
			this.dxErrorProvider1.ContainerControl = this;
			// 
			// XtraUserControlDokumentExport
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.layoutControlMain );
			this.Name = "XtraUserControlDokumentExport";
			this.Size = new System.Drawing.Size( 404, 361 );
			this.Load += new System.EventHandler( this.XtraUserControlDokumentyExport_Load );
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlMain ) ).EndInit();
			this.layoutControlMain.ResumeLayout( false );
			( (System.ComponentModel.ISupportInitialize)( this.checkEditWalidacjaXML.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.memoEditWalidacjaXMLBledy.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataDo.Properties.CalendarTimeProperties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataDo.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataOd.Properties.CalendarTimeProperties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.dateEditDataOd.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.textEditDomyslnyKodWaluty.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.buttonEditOutputFile.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.comboBoxEditEncoding.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.comboBoxEditFormat.Properties ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupMain ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemFormat ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemEncoding ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemOutputFile ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemBtnExport ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem2 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem1 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.tabbedControlGroupDaneDodatkowe ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupJPKFAInfo ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemDomyslnyKodWaluty ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem4 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemDataPoczatkowa ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemDataKoncowa ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupPodmiotInfo ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.emptySpaceItem3 ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemPodmiot ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlGroupWalidacjaXML ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemWalidacjaXMLBledy ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.layoutControlItemWalidacjaXML ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.simpleLabelItemStatus ) ).EndInit();
			( (System.ComponentModel.ISupportInitialize)( this.dxErrorProvider1 ) ).EndInit();
			this.ResumeLayout( false );

		}

	}
}
