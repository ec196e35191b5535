namespace dorvaRel.UI.ERP.OperacjeFinansowe
{
	partial class XtraUserControlRejestrFinansowyDetails
	{
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Wyczyść wszystkie używane zasoby.
		/// </summary>
		/// <param name="disposing">ustawione na <c>true</c>, jeżeli zarządzane zasoby powinny zostać zlikwidowane; w przeciwnym wypadku ustawione na <c>false</c>.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Kod generowany przez Projektanta składników

		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			this.lookUpEditImportAccountId = new DevExpress.XtraEditors.LookUpEdit();
			this.bindingSourceRejestrFinansowyDetails = new System.Windows.Forms.BindingSource(this.components);
			this.spinEditSaldo = new DevExpress.XtraEditors.SpinEdit();
			this.textEditKod = new DevExpress.XtraEditors.TextEdit();
			this.textEditNumer = new DevExpress.XtraEditors.TextEdit();
			this.textEditNazwa = new DevExpress.XtraEditors.TextEdit();
			this.radioGroupTypRejestru = new DevExpress.XtraEditors.RadioGroup();
			this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemTypRejestru = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemNazwa = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemKod = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemSaldo = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemNumer = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemImportAccountId = new DevExpress.XtraLayout.LayoutControlItem();
			this.dxErrorProvider1 = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
			this.checkEditRejestrVAT = new DevExpress.XtraEditors.CheckEdit();
			this.layoutControlItemRejestrVAT = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
			this.layoutControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditImportAccountId.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceRejestrFinansowyDetails)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditSaldo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKod.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumer.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupTypRejestru.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypRejestru)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSaldo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportAccountId)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRejestrVAT.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRejestrVAT)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControlMain
			// 
			this.layoutControlMain.AllowCustomization = false;
			this.layoutControlMain.Controls.Add(this.checkEditRejestrVAT);
			this.layoutControlMain.Controls.Add(this.lookUpEditImportAccountId);
			this.layoutControlMain.Controls.Add(this.spinEditSaldo);
			this.layoutControlMain.Controls.Add(this.textEditKod);
			this.layoutControlMain.Controls.Add(this.textEditNumer);
			this.layoutControlMain.Controls.Add(this.textEditNazwa);
			this.layoutControlMain.Controls.Add(this.radioGroupTypRejestru);
			this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
			this.layoutControlMain.Name = "layoutControlMain";
			this.layoutControlMain.Root = this.layoutControlGroup1;
			this.layoutControlMain.Size = new System.Drawing.Size(401, 363);
			this.layoutControlMain.TabIndex = 0;
			this.layoutControlMain.Text = "layoutControl1";
			// 
			// lookUpEditImportAccountId
			// 
			this.lookUpEditImportAccountId.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "ImportAccountId", true));
			this.lookUpEditImportAccountId.Location = new System.Drawing.Point(116, 176);
			this.lookUpEditImportAccountId.Name = "lookUpEditImportAccountId";
			this.lookUpEditImportAccountId.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.lookUpEditImportAccountId.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Wartosc", 120, "Nazwa rachunku")});
			this.lookUpEditImportAccountId.Properties.NullText = "";
			this.lookUpEditImportAccountId.Size = new System.Drawing.Size(273, 20);
			this.lookUpEditImportAccountId.StyleController = this.layoutControlMain;
			this.lookUpEditImportAccountId.TabIndex = 9;
			// 
			// bindingSourceRejestrFinansowyDetails
			// 
			this.bindingSourceRejestrFinansowyDetails.DataSource = typeof(dorvaRel.ORM.Models.OperacjeFinansowe.RejestrFinansowyDetails);
			// 
			// spinEditSaldo
			// 
			this.spinEditSaldo.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "Saldo", true));
			this.spinEditSaldo.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.spinEditSaldo.Location = new System.Drawing.Point(116, 129);
			this.spinEditSaldo.Name = "spinEditSaldo";
			this.spinEditSaldo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.spinEditSaldo.Properties.DisplayFormat.FormatString = "N2";
			this.spinEditSaldo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditSaldo.Properties.EditFormat.FormatString = "N2";
			this.spinEditSaldo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
			this.spinEditSaldo.Properties.Mask.EditMask = "N2";
			this.spinEditSaldo.Properties.Mask.UseMaskAsDisplayFormat = true;
			this.spinEditSaldo.Size = new System.Drawing.Size(273, 20);
			this.spinEditSaldo.StyleController = this.layoutControlMain;
			this.spinEditSaldo.TabIndex = 8;
			// 
			// textEditKod
			// 
			this.textEditKod.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "Kod", true));
			this.textEditKod.Location = new System.Drawing.Point(116, 81);
			this.textEditKod.Name = "textEditKod";
			this.textEditKod.Size = new System.Drawing.Size(273, 20);
			this.textEditKod.StyleController = this.layoutControlMain;
			this.textEditKod.TabIndex = 7;
			// 
			// textEditNumer
			// 
			this.textEditNumer.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "Numer", true));
			this.textEditNumer.Location = new System.Drawing.Point(116, 105);
			this.textEditNumer.Name = "textEditNumer";
			this.textEditNumer.Size = new System.Drawing.Size(273, 20);
			this.textEditNumer.StyleController = this.layoutControlMain;
			this.textEditNumer.TabIndex = 6;
			// 
			// textEditNazwa
			// 
			this.textEditNazwa.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "Nazwa", true));
			this.textEditNazwa.Location = new System.Drawing.Point(116, 57);
			this.textEditNazwa.Name = "textEditNazwa";
			this.textEditNazwa.Size = new System.Drawing.Size(273, 20);
			this.textEditNazwa.StyleController = this.layoutControlMain;
			this.textEditNazwa.TabIndex = 5;
			// 
			// radioGroupTypRejestru
			// 
			this.radioGroupTypRejestru.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "TypRejestru", true));
			this.radioGroupTypRejestru.Location = new System.Drawing.Point(116, 12);
			this.radioGroupTypRejestru.Name = "radioGroupTypRejestru";
			this.radioGroupTypRejestru.Properties.Columns = 2;
			this.radioGroupTypRejestru.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem("KASA", "Kasa"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem("BANK", "Bank")});
			this.radioGroupTypRejestru.Size = new System.Drawing.Size(273, 41);
			this.radioGroupTypRejestru.StyleController = this.layoutControlMain;
			this.radioGroupTypRejestru.TabIndex = 4;
			this.radioGroupTypRejestru.EditValueChanged += new System.EventHandler(this.radioGroupTypRejestru_EditValueChanged);
			// 
			// layoutControlGroup1
			// 
			this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroup1.GroupBordersVisible = false;
			this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemTypRejestru,
            this.layoutControlItemNazwa,
            this.emptySpaceItem1,
            this.layoutControlItemKod,
            this.layoutControlItemSaldo,
            this.layoutControlItemNumer,
            this.layoutControlItemImportAccountId,
            this.layoutControlItemRejestrVAT});
			this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
			this.layoutControlGroup1.Name = "layoutControlGroup1";
			this.layoutControlGroup1.Size = new System.Drawing.Size(401, 363);
			this.layoutControlGroup1.TextVisible = false;
			// 
			// layoutControlItemTypRejestru
			// 
			this.layoutControlItemTypRejestru.Control = this.radioGroupTypRejestru;
			this.layoutControlItemTypRejestru.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemTypRejestru.Name = "layoutControlItemTypRejestru";
			this.layoutControlItemTypRejestru.Size = new System.Drawing.Size(381, 45);
			this.layoutControlItemTypRejestru.Text = "Typ rejestru";
			this.layoutControlItemTypRejestru.TextSize = new System.Drawing.Size(101, 13);
			// 
			// layoutControlItemNazwa
			// 
			this.layoutControlItemNazwa.Control = this.textEditNazwa;
			this.layoutControlItemNazwa.Location = new System.Drawing.Point(0, 45);
			this.layoutControlItemNazwa.Name = "layoutControlItemNazwa";
			this.layoutControlItemNazwa.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItemNazwa.Text = "Nazwa";
			this.layoutControlItemNazwa.TextSize = new System.Drawing.Size(101, 13);
			// 
			// emptySpaceItem1
			// 
			this.emptySpaceItem1.AllowHotTrack = false;
			this.emptySpaceItem1.Location = new System.Drawing.Point(0, 188);
			this.emptySpaceItem1.Name = "emptySpaceItem1";
			this.emptySpaceItem1.Size = new System.Drawing.Size(381, 155);
			this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemKod
			// 
			this.layoutControlItemKod.Control = this.textEditKod;
			this.layoutControlItemKod.Location = new System.Drawing.Point(0, 69);
			this.layoutControlItemKod.Name = "layoutControlItemKod";
			this.layoutControlItemKod.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItemKod.Text = "Kod";
			this.layoutControlItemKod.TextSize = new System.Drawing.Size(101, 13);
			// 
			// layoutControlItemSaldo
			// 
			this.layoutControlItemSaldo.Control = this.spinEditSaldo;
			this.layoutControlItemSaldo.Location = new System.Drawing.Point(0, 117);
			this.layoutControlItemSaldo.Name = "layoutControlItemSaldo";
			this.layoutControlItemSaldo.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItemSaldo.Text = "Saldo";
			this.layoutControlItemSaldo.TextSize = new System.Drawing.Size(101, 13);
			// 
			// layoutControlItemNumer
			// 
			this.layoutControlItemNumer.Control = this.textEditNumer;
			this.layoutControlItemNumer.Location = new System.Drawing.Point(0, 93);
			this.layoutControlItemNumer.Name = "layoutControlItemNumer";
			this.layoutControlItemNumer.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItemNumer.Text = "Numer rachunku";
			this.layoutControlItemNumer.TextSize = new System.Drawing.Size(101, 13);
			// 
			// layoutControlItemImportAccountId
			// 
			this.layoutControlItemImportAccountId.Control = this.lookUpEditImportAccountId;
			this.layoutControlItemImportAccountId.Location = new System.Drawing.Point(0, 164);
			this.layoutControlItemImportAccountId.Name = "layoutControlItemImportAccountId";
			this.layoutControlItemImportAccountId.Size = new System.Drawing.Size(381, 24);
			this.layoutControlItemImportAccountId.Text = "Rachunek powiązany";
			this.layoutControlItemImportAccountId.TextSize = new System.Drawing.Size(101, 13);
			// 
			// dxErrorProvider1
			// 
			this.dxErrorProvider1.ContainerControl = this;
			// 
			// checkEditRejestrVAT
			// 
			this.checkEditRejestrVAT.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.bindingSourceRejestrFinansowyDetails, "RejestrVAT", true));
			this.checkEditRejestrVAT.Location = new System.Drawing.Point(116, 153);
			this.checkEditRejestrVAT.Name = "checkEditRejestrVAT";
			this.checkEditRejestrVAT.Properties.Caption = "Tak / Nie";
			this.checkEditRejestrVAT.Size = new System.Drawing.Size(273, 19);
			this.checkEditRejestrVAT.StyleController = this.layoutControlMain;
			this.checkEditRejestrVAT.TabIndex = 10;
			// 
			// layoutControlItemRejestrVAT
			// 
			this.layoutControlItemRejestrVAT.Control = this.checkEditRejestrVAT;
			this.layoutControlItemRejestrVAT.Location = new System.Drawing.Point(0, 141);
			this.layoutControlItemRejestrVAT.Name = "layoutControlItemRejestrVAT";
			this.layoutControlItemRejestrVAT.Size = new System.Drawing.Size(381, 23);
			this.layoutControlItemRejestrVAT.Text = "Rejestr VAT";
			this.layoutControlItemRejestrVAT.TextSize = new System.Drawing.Size(101, 13);
			// 
			// XtraUserControlRejestrFinansowyDetails
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControlMain);
			this.Name = "XtraUserControlRejestrFinansowyDetails";
			this.Size = new System.Drawing.Size(401, 363);
			this.Load += new System.EventHandler(this.XtraUserControlRejestrFinansowyDetails_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
			this.layoutControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditImportAccountId.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceRejestrFinansowyDetails)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditSaldo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditKod.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNumer.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditNazwa.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.radioGroupTypRejestru.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemTypRejestru)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNazwa)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemSaldo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNumer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemImportAccountId)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dxErrorProvider1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditRejestrVAT.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRejestrVAT)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
		private DevExpress.XtraEditors.RadioGroup radioGroupTypRejestru;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTypRejestru;
		private DevExpress.XtraEditors.TextEdit textEditKod;
		private DevExpress.XtraEditors.TextEdit textEditNumer;
		private DevExpress.XtraEditors.TextEdit textEditNazwa;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNazwa;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNumer;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKod;
		private DevExpress.XtraEditors.SpinEdit spinEditSaldo;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemSaldo;
		private System.Windows.Forms.BindingSource bindingSourceRejestrFinansowyDetails;
		private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditImportAccountId;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemImportAccountId;
		private DevExpress.XtraEditors.CheckEdit checkEditRejestrVAT;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRejestrVAT;
	}
}
