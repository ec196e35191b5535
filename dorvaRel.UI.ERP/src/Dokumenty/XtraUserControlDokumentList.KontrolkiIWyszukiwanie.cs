using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dorvaRel.Configuration;
using dorvaRel.Services.KSeF;

namespace dorvaRel.UI.ERP.Dokumenty
{
    partial class XtraUserControlDokumentList
    {
        private void InitControls()
        {
            SetDefaults();
            simpleButtonDelete.Enabled = simpleButtonShow.Enabled = false;
            this.checkedListBoxControlTypDokumentu.DataSource = _slownikTypDokumentu;
            this.checkedListBoxControlTypDokumentu.DisplayMember = "Wartosc";
            this.checkedListBoxControlTypDokumentu.ValueMember = "Id";

            this.checkedListBoxControlAtrybuty.DataSource = _slownikTypAtrybutu;
            this.checkedListBoxControlAtrybuty.DisplayMember = "Wartosc";
            this.checkedListBoxControlAtrybuty.ValueMember = "Id";

            this.xtraUserControlAsortymentChooser1.ShowAddButton = false;
            this.xtraUserControlAsortymentChooser1.AsortymentSelected += XtraUserControlAsortymentChooser1_AsortymentSelected;
            this.xtraUserControlKontrahentChooser1.AddButtonShown = false;
            this.xtraUserControlKontrahentChooser1.ShowButtonShown = false;

            this.gridViewDokumentList.RowCountChanged += this.gridViewDokumentList_RowCountChanged;
            this.gridViewDokumentList.GridControl.ContextMenuStrip.Opening += ContextMenuStrip_Opening;
            _contextMenuKopiujNumerDokumentu = myXtraGridControlDokumentList.EnhanceContextMenu("Kopiuj numer dokumentu", delegate(object sender, EventArgs e)
            {
                KopiujNumerDokumentu();
            }, myXtraGridControlDokumentList.toolStripMenuItemKopiujKomorke);

            _contextMenuPodgladWydruku = myXtraGridControlDokumentList.EnhanceContextMenu("Podgląd wydruku", delegate(object sender, EventArgs e)
            {
                PodgladWydruku();
            });

            _contextMenuZapiszJakoPDF = myXtraGridControlDokumentList.EnhanceContextMenu("Zapisz jako PDF", delegate(object sender, EventArgs e)
            {
                ZapiszJakoPDF();
            });

            _contextMenuZapiszJakoXML = myXtraGridControlDokumentList.EnhanceContextMenu("Zapisz jako XML", delegate(object sender, EventArgs e)
            {
                ZapiszJakoXML();
            });

            // Faktura elektroniczna
            myXtraGridControlDokumentList.EnhanceContextMenuSeparator();

            _contextMenuGenerujEFakture = myXtraGridControlDokumentList.EnhanceContextMenu("Generuj obraz e-Faktury", delegate(object sender, EventArgs e)
            {
                GenerujObrazXMLKSeFFA();
            });

            _contextMenuZapiszJakoEFakture = myXtraGridControlDokumentList.EnhanceContextMenu("Zapisz e-Fakturę do pliku XML", delegate(object sender, EventArgs e)
            {
                ZapiszJakoXMLKSeFFA();
            });

            _contextMenuWizualizacjaEFaktury = myXtraGridControlDokumentList.EnhanceContextMenu("Wizualizacja e-Faktury", delegate(object sender, EventArgs e)
            {
                OtworzFAHTML();
            });

            _contextMenuPrzekazEFaktureDoKSeF = myXtraGridControlDokumentList.EnhanceContextMenu("Przekaż e-Fakturę do KSeF", delegate(object sender, EventArgs e)
            {
                PrzekazEFaktureDoKSeF(false);
            });

            _contextMenuPrzekazEFaktureDoKSeFPlusStatus = myXtraGridControlDokumentList.EnhanceContextMenu("Przekaż e-Fakturę do KSeF i sprawdź jej status", delegate(object sender, EventArgs e)
            {
                PrzekazEFaktureDoKSeF(true);
            });

            _contextMenuOznaczJako = myXtraGridControlDokumentList.EnhanceContextMenu("Oznacz e-Fakturę jako...");
            _contextMenuOznaczEFaktureJakoOffline = _contextMenuOznaczJako.DropDownItems.Add("wystawioną offline", null, delegate (object sender, EventArgs e)
            {
                OznaczDokumentJakoWystawionyOfflineWKSeF();
            });
            _contextMenuOznaczJakoPrzekazanyDoKSeF = _contextMenuOznaczJako.DropDownItems.Add("przekazaną do KSeF", null, delegate (object sender, EventArgs e)
            {
                OznaczDokumentJakoPrzekazanyDoKSeF();
            });
            _contextMenuOznaczJakoWystawionaWKSeF = _contextMenuOznaczJako.DropDownItems.Add("wystawioną w KSeF", null, delegate (object sender, EventArgs e)
            {
                OznaczDokumentJakoWystawionyWKSeF();
            });

            _contextMenuKopiujNumerKSeFDokumentu = myXtraGridControlDokumentList.EnhanceContextMenu("Kopiuj numer KSeF dokumentu", delegate(object sender, EventArgs e)
            {
                KopiujNumerKSeFDokumentu();
            }, myXtraGridControlDokumentList.toolStripMenuItemKopiujKomorke);
            _contextMenuKopiujLinkWeryfikacyjnyKSeFDokumentu = myXtraGridControlDokumentList.EnhanceContextMenu("Kopiuj link weryfikacyjny KSeF dokumentu", delegate (object sender, EventArgs e)
            {
                KopiujLinkWeryfikacyjnyKSeFDokumentu();
            }, myXtraGridControlDokumentList.toolStripMenuItemKopiujKomorke);

            if (!KSeFService.Instance.TrybFakturowaniaOffline)
                barCheckItemInvoicingModeOnline.Checked = true;
            else
                barCheckItemInvoicingModeOffline.Checked = true;

            dropDownButtonKSeF.Text = "KSeF - " + (String.IsNullOrEmpty(ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko)?"WYŁ.":ConfigurationManager.Instance.KSeFSettings.AktywneSrodowisko) + (KSeFService.Instance.TrybFakturowaniaOffline ? " - offline" : " - online");

            myXtraGridControlDokumentList.EnhanceContextMenuSeparator();

            _contextMenuWystawFaktureDoProformy = myXtraGridControlDokumentList.EnhanceContextMenu("Wystaw fakturę do proformy", delegate (object sender, EventArgs e)
            {
                KonwertujProformeNaFakture();
            });
            _contextMenuKlonujDokument = myXtraGridControlDokumentList.EnhanceContextMenu("Klonuj fakturę lub proformę", delegate (object sender, EventArgs e)
            {
                KlonujFakture();
            });
            _contextMenuKorygujDokument = myXtraGridControlDokumentList.EnhanceContextMenu("Koryguj fakturę", delegate (object sender, EventArgs e)
            {
                KorygujFakture();
            });
            _contextMenuWystawDuplikat = myXtraGridControlDokumentList.EnhanceContextMenu("Generuj duplikat faktury", delegate (object sender, EventArgs e)
            {
                WystawDuplikat();
            });
            _contextMenuGenerujLinkPlatniczy = myXtraGridControlDokumentList.EnhanceContextMenu("Generuj link płatniczy", delegate (object sender, EventArgs e)
            {
                GenerujLinkPlatniczy();
            });

            myXtraGridControlDokumentList.EnhanceContextMenuSeparator();

            _contextMenuIdentyfikujNierozliczonaPlatnosc = myXtraGridControlDokumentList.EnhanceContextMenu("Identyfikuj nierozliczoną płatność", delegate (object sender, EventArgs e)
            {
                IdentyfikujNierozliczonaPlatnosc();
            });
            _contextMenuOznaczJakoOplacony = myXtraGridControlDokumentList.EnhanceContextMenu("Oznacz dokument jako opłacony", delegate (object sender, EventArgs e)
            {
                OznaczDokumentJakoOplacony();
            });
            
            _contextMenuUtworzNaleznoscZobowiazanie = myXtraGridControlDokumentList.EnhanceContextMenu("Utwórz rozrachunek (należność / zobowiązanie)", delegate (object sender, EventArgs e)
            {
                UtworzNaleznoscZobowiazanie();
            });

            myXtraGridControlDokumentList.EnhanceContextMenuSeparator();

            _contextMenuWywolajSkutekMagazynowy = myXtraGridControlDokumentList.EnhanceContextMenu("Wywołaj skutek magazynowy", delegate (object sender, EventArgs e)
            {
                WywolajSkutekMagazynowy();
            });
            _contextMenuWycofajSkutekMagazynowy = myXtraGridControlDokumentList.EnhanceContextMenu("Wycofaj skutek magazynowy", delegate (object sender, EventArgs e)
            {
                WycofajSkutekMagazynowy();
            });

            bool ewidencjaPrzychodow = false;
            if (ConfigurationManager.Instance.ProfilFirmySettings.EwidencjaPrzychodow.HasValue == true)
            {
                if (ConfigurationManager.Instance.ProfilFirmySettings.EwidencjaPrzychodow.Value == true)
                {
                    ewidencjaPrzychodow = true;
                }
            }
            else
                ewidencjaPrzychodow = true;

            bool KPiR = false;
            if (ConfigurationManager.Instance.ProfilFirmySettings.PKPIR.HasValue == true)
            {
                if (ConfigurationManager.Instance.ProfilFirmySettings.PKPIR.Value == true)
                {
                    KPiR = true;
                }
            }
            else
                KPiR = true;

            bool rejestrVAT = false;
            if (ConfigurationManager.Instance.ProfilFirmySettings.RejestrVAT.HasValue == true)
                {
                if (ConfigurationManager.Instance.ProfilFirmySettings.RejestrVAT.Value == true)
                {
                    rejestrVAT = true;
                }
            }
            else
                rejestrVAT = true;

            if (ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat.HasValue == true)
            {
                if (ConfigurationManager.Instance.ProfilFirmySettings.PodatnikVat.Value == true)
                {
                    // podatnik vat
                    barButtonItemFVS.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemFVZ.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemPROV.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                    barButtonItemFS.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    barButtonItemFZ.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemPRO.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else
                {
                    // nie podatnik vat
                    barButtonItemFVS.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemFVZ.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemPROV.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                    barButtonItemFS.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemFZ.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    barButtonItemPRO.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
            }

            myXtraGridControlDokumentList.EnhanceContextMenuSeparator();

            if (ewidencjaPrzychodow == true)
            {
                _contextMenuKsiegujEwPrzychodow = myXtraGridControlDokumentList.EnhanceContextMenu("Zaksięguj w ewidencji przychodów", delegate (object sender, EventArgs e)
                {
                    ImportToEwP();
                });

                barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByDokumentPowiazany.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonItemMarkDocumentsNotInEwidencjaPrzychodowByNumerDokumentu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            if (KPiR == true)
            {
                _contextMenuKsiegujKPIR = myXtraGridControlDokumentList.EnhanceContextMenu("Zaksięguj w księdze podatkowej", delegate (object sender, EventArgs e)
                {
                    ImportToKPIR();
                });

                barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barButtonItemMarkDocumentsNotInKPIRByDokumentPowiazany.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barButtonItemMarkDocumentsNotInKPIRByNumerDokumentu.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            if (rejestrVAT == true)
            {
                _contextMenuKsiegujRejestrVAT = myXtraGridControlDokumentList.EnhanceContextMenu("Wpisz do rejestru VAT", delegate (object sender, EventArgs e)
                {
                    ImportToRejestrVAT();
                });

                barSubItemRejestrVAT.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            else
            {
                barSubItemRejestrVAT.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            if (ConfigurationManager.Instance.KSeFSettings.WlaczObslugeKSeF)
            {
                if (layoutControlItemKSeF.Visible)
                    layoutControlItemKSeF.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Always;

                this.colSrodowiskoKSeF.Visible = true;
                this.colSrodowiskoKSeF.VisibleIndex = 0;
                this.colStatusKSeF.Visible = true;
                this.colStatusKSeF.VisibleIndex = 1;
            }
            else
            {
                layoutControlItemKSeF.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;

                this.colSrodowiskoKSeF.Visible = false;
                this.colStatusKSeF.Visible = false;
            }

            colNumerWewnetrznyNumer.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        }

        private void SetContextMenuItemsVisibility()
        {
            SetContextMenuKSeFVisibility();

            if (this.Item != null)
            {
                SetContextMenuPodgladWydrukuVisibility();

                if (this.Item.TypDokumentuKod == "PRO" || this.Item.TypDokumentuKod == "PROV")
                    _contextMenuWystawFaktureDoProformy.Visible = true;
                else
                    _contextMenuWystawFaktureDoProformy.Visible = false;

                if (this.Item.TypDokumentuKod == "FS" || this.Item.TypDokumentuKod == "FVS" || this.Item.TypDokumentuKod == "PRO" || this.Item.TypDokumentuKod == "PROV")
                    _contextMenuKlonujDokument.Visible = true;
                else
                    _contextMenuKlonujDokument.Visible = false;

                if (this.Item.TypDokumentuKod == "FS" || this.Item.TypDokumentuKod == "FVS" || this.Item.TypDokumentuKod == "FZ" || this.Item.TypDokumentuKod == "FVZ")
                    _contextMenuKorygujDokument.Visible = true;
                else
                    _contextMenuKorygujDokument.Visible = false;

                if (this.Item.TypDokumentuKod == "FS" || this.Item.TypDokumentuKod == "FSK" || this.Item.TypDokumentuKod == "FVS" || this.Item.TypDokumentuKod == "FVSK")
                    _contextMenuWystawDuplikat.Visible = true;
                else
                    _contextMenuWystawDuplikat.Visible = false;

                _contextMenuUtworzNaleznoscZobowiazanie.Visible = true;

                if (this.Item.SkutekMagazynowy != false)
                {
                    _contextMenuWywolajSkutekMagazynowy.Visible = false;
                    _contextMenuWycofajSkutekMagazynowy.Visible = true;
                }
                else
                {
                    _contextMenuWywolajSkutekMagazynowy.Visible = true;
                    _contextMenuWycofajSkutekMagazynowy.Visible = false;
                }

                if (this.Item.Zaplacono != false)
                {
                    _contextMenuOznaczJakoOplacony.Visible = false;
                    _contextMenuGenerujLinkPlatniczy.Visible = false;
                }
                else
                {
                    _contextMenuOznaczJakoOplacony.Visible = true;
                    if (this.Item.KontrahentId.HasValue)
                        _contextMenuGenerujLinkPlatniczy.Visible = true;
                }

                if (_contextMenuKsiegujKPIR != null)
                    _contextMenuKsiegujKPIR.Visible = true;

                if (_contextMenuKsiegujEwPrzychodow != null)
                    _contextMenuKsiegujEwPrzychodow.Visible = true;

                if (_contextMenuKsiegujRejestrVAT != null)
                    _contextMenuKsiegujRejestrVAT.Visible = true;
            }
            else
            {
                _contextMenuPodgladWydruku.Visible = false;
                _contextMenuWystawFaktureDoProformy.Visible = false;
                _contextMenuKorygujDokument.Visible = false;
                _contextMenuWystawDuplikat.Visible = false;
                _contextMenuUtworzNaleznoscZobowiazanie.Visible = false;
                _contextMenuWywolajSkutekMagazynowy.Visible = false;
                _contextMenuWycofajSkutekMagazynowy.Visible = false;
                _contextMenuOznaczJakoOplacony.Visible = false;

                if (_contextMenuKsiegujKPIR != null)
                    _contextMenuKsiegujKPIR.Visible = false;

                if (_contextMenuKsiegujEwPrzychodow != null)
                    _contextMenuKsiegujEwPrzychodow.Visible = false;

                if (_contextMenuKsiegujRejestrVAT != null)
                    _contextMenuKsiegujRejestrVAT.Visible = false;
            }
        }

        private void ContextMenuStrip_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            SetContextMenuItemsVisibility();
        }

        private void SetDefaults()
        {
            DateTime dzisiaj = DateTime.Today;
            DateTime dataOd = new DateTime(dzisiaj.Year, dzisiaj.Month, 1);
            int liczbaDniWMiesiacu = DateTime.DaysInMonth(dzisiaj.Year, dzisiaj.Month);
            DateTime dataDo = new DateTime(dzisiaj.Year, dzisiaj.Month, liczbaDniWMiesiacu);
            this.dateEditFilterDateSince.EditValue = dataOd;
            this.dateEditFilterDateTo.EditValue = dataDo;
        }

        private void XtraUserControlAsortymentChooser1_AsortymentSelected(object sender, EventArgs e)
        {
            this.comboBoxEditPrzedmiotTransakcjiNazwa.Properties.Items.Clear();
            if (this.xtraUserControlAsortymentChooser1.Asortyment != null)
            {
                try
                {
                    Cursor.Current = Cursors.WaitCursor;
                    var nazwy = dorvaRel.ORM.dorvaRelRepository.Instance.Asortyment.GetAsortymentWszystkieNazwy(xtraUserControlAsortymentChooser1.Asortyment.Id);
                    this.comboBoxEditPrzedmiotTransakcjiNazwa.Properties.Items.AddRange(nazwy);
                }
                finally { Cursor.Current = Cursors.Arrow; }
            }
        }


        private void DoSearch()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.ClearHighlightedItems();
                var data = GetDataFromDatabase();
                this.LoadData(data);
            }
            finally { Cursor.Current = Cursors.Arrow; }
        }

        private List<ORM.Models.Dokumenty.DokumentList> GetDataFromDatabase(bool withAtrybutyIPozycje = false)
        {
            var kh = this.xtraUserControlKontrahentChooser1.SelectedItem;
            int[] typDokumentuIds = ((IEnumerable)this.checkedListBoxControlTypDokumentu.CheckedItems).Cast<ORM.Models.Ustawienia.Slownik>().Select(s => s.Id.Value).ToArray();
            int[] typAtrybutuIds = ((IEnumerable)this.checkedListBoxControlAtrybuty.CheckedItems).Cast<ORM.Models.Ustawienia.Slownik>().Select(s => s.Id.Value).ToArray();
            int[] asortymentIds = this.xtraUserControlAsortymentChooser1.Asortyment != null ? new[] { xtraUserControlAsortymentChooser1.Asortyment.Id } : new int[] { };

            return dorvaRel.ORM.dorvaRelRepository.Instance.Dokumenty.GetDokumentListByParams(
                this.checkEditByTypDokumentu.Checked, typDokumentuIds,
                this.checkEditByNumerDokumentu.Checked, textEditNumerDokumentu.Text,
                this.checkEditByWartoscBrutto.Checked, this.spinEditKwotaBruttoOd.Value, this.spinEditKwotaBruttoDo.Value,
                this.checkEditByDataDokumentu.Checked, (DateTime?)this.dateEditFilterDateSince.EditValue, (DateTime?)this.dateEditFilterDateTo.EditValue,
                this.checkEditByKontrahent.Checked, kh?.Id, this.checkEditByKontrahentNazwa.Checked, this.textEditKontrahentNazwa.Text ?? "",
                this.checkEditByRolaKontrahenta.Checked, this.checkEditRolaKontrahentaSprzedawca.Checked, this.checkEditRolaKontrahentaNabywca.Checked,
                this.checkEditByPrzedmiotTransakcji.Checked, asortymentIds, this.checkEditByPrzedmiotTransakcjiNazwa.Checked, this.comboBoxEditPrzedmiotTransakcjiNazwa.Text ?? "",
                this.checkEditByStatusPlatnosci.Checked, comboBoxEditStatusPlatnosci.SelectedIndex == 1 ? false : (comboBoxEditStatusPlatnosci.SelectedIndex == 2 ? (bool?)true : null),
                this.checkEditSearchInIds.Checked, this.ItemsIds,
                this.checkEditByTerminPlatnosciPoTerminie.Checked,
                this.checkEditByAtrybutyDokumentu.Checked, typAtrybutuIds,
                this.checkEditByUwagi.Checked, this.textEditUwagi.Text,
                withAtrybutyIPozycje, withAtrybutyIPozycje);
        }

        public ORM.Models.Dokumenty.DokumentList Item
        {
            get { return this.gridViewDokumentList.GetFocusedRow() as ORM.Models.Dokumenty.DokumentList; }
        }

        public List<ORM.Models.Dokumenty.DokumentList> SelectedItems
        {
            get
            {
                List<ORM.Models.Dokumenty.DokumentList> selectedRows = new List<ORM.Models.Dokumenty.DokumentList>();
                foreach (int rowHandle in gridViewDokumentList.GetSelectedRows())
                    if (gridViewDokumentList.IsDataRow(rowHandle))
                        selectedRows.Add((ORM.Models.Dokumenty.DokumentList)gridViewDokumentList.GetRow(rowHandle));

                return selectedRows;
            }
        }

        public int[] ItemsIds
        {
            get { return _data.Select(s => s.Id).ToArray(); }
        }

        public void SetItemFocus(int id, bool newItem = false)
        {
            var item = this._data.Where(w => w.Id == id).SingleOrDefault();
            if (item != null)
                this.SetItemFocus(item, newItem);
        }

        public void ClearHighlightedItems()
        {
            this._highlightedItems.Clear();
        }

        public void SetItemFocus(ORM.Models.Dokumenty.DokumentList dk,  bool newItem = false)
        {
            if (dk != null)
            {
                var itemHandle = this.gridViewDokumentList.FindRow(dk);
                if (newItem)
                    this._lastAddedItemRowHandle = itemHandle;

                this.gridViewDokumentList.FocusedRowHandle = itemHandle;
                if (newItem == true)
                {
                    _highlightedItems.ForEach(i =>
                    {
                        this.InvalidateAndRefreshRow(itemHandle);
                    });
                }
            }
        }
    }
}
