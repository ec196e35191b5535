namespace dorvaRel.Settings.UI
{
    partial class XtraUserControlMonitorSettings
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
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
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.checkEditSessionManagerContextSwitchingEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditMonitorBasedOnSchedule = new DevExpress.XtraEditors.CheckEdit();
            this.checkedComboBoxEditScheduleSunday = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.checkedComboBoxEditScheduleSaturday = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.checkedComboBoxEditScheduleWeekdays = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.comboBoxEditGetLatestTransactionsAdditionalDays = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditMonitorHourStart = new DevExpress.XtraEditors.SpinEdit();
            this.spinEditMonitorHourStop = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditMonitorDuringDaytimeOnly = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSessionManagerPoolingEnabled = new DevExpress.XtraEditors.CheckEdit();
            this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemMonitorActiveHours = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMonitorHourStop = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMonitorHourStart = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemGetLatestTransactionsAdditionalDays = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemScheduleWeekdays = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMonitorReuseConnections = new DevExpress.XtraLayout.LayoutControlItem();
            this.emptySpaceItem2 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlItemScheduleSaturday = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemScheduleSunday = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemMonitorBasedOnSchedule = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItem1 = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSessionManagerContextSwitchingEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMonitorBasedOnSchedule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditScheduleSunday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditScheduleSaturday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditScheduleWeekdays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGetLatestTransactionsAdditionalDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonitorHourStart.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonitorHourStop.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMonitorDuringDaytimeOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSessionManagerPoolingEnabled.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorActiveHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorHourStop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorHourStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGetLatestTransactionsAdditionalDays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemScheduleWeekdays)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorReuseConnections)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemScheduleSaturday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemScheduleSunday)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorBasedOnSchedule)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.checkEditSessionManagerContextSwitchingEnabled);
            this.layoutControlMain.Controls.Add(this.checkEditMonitorBasedOnSchedule);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditScheduleSunday);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditScheduleSaturday);
            this.layoutControlMain.Controls.Add(this.checkedComboBoxEditScheduleWeekdays);
            this.layoutControlMain.Controls.Add(this.comboBoxEditGetLatestTransactionsAdditionalDays);
            this.layoutControlMain.Controls.Add(this.spinEditMonitorHourStart);
            this.layoutControlMain.Controls.Add(this.spinEditMonitorHourStop);
            this.layoutControlMain.Controls.Add(this.checkEditMonitorDuringDaytimeOnly);
            this.layoutControlMain.Controls.Add(this.checkEditSessionManagerPoolingEnabled);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroupMain;
            this.layoutControlMain.Size = new System.Drawing.Size(513, 217);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // checkEditSessionManagerContextSwitchingEnabled
            // 
            this.checkEditSessionManagerContextSwitchingEnabled.Location = new System.Drawing.Point(12, 178);
            this.checkEditSessionManagerContextSwitchingEnabled.Name = "checkEditSessionManagerContextSwitchingEnabled";
            this.checkEditSessionManagerContextSwitchingEnabled.Properties.Caption = "Zmieniaj konteksty (profile użytkownika) w ramach tego samego połączenia (wymaga" +
    " restartu aplikacji)";
            this.checkEditSessionManagerContextSwitchingEnabled.Size = new System.Drawing.Size(515, 19);
            this.checkEditSessionManagerContextSwitchingEnabled.StyleController = this.layoutControlMain;
            this.checkEditSessionManagerContextSwitchingEnabled.TabIndex = 18;
            // 
            // checkEditMonitorBasedOnSchedule
            // 
            this.checkEditMonitorBasedOnSchedule.Location = new System.Drawing.Point(12, 36);
            this.checkEditMonitorBasedOnSchedule.Name = "checkEditMonitorBasedOnSchedule";
            this.checkEditMonitorBasedOnSchedule.Properties.Caption = "Monitoruj rachunki w oparciu o harmonogram";
            this.checkEditMonitorBasedOnSchedule.Size = new System.Drawing.Size(515, 19);
            this.checkEditMonitorBasedOnSchedule.StyleController = this.layoutControlMain;
            this.checkEditMonitorBasedOnSchedule.TabIndex = 17;
            // 
            // checkedComboBoxEditScheduleSunday
            // 
            this.checkedComboBoxEditScheduleSunday.Location = new System.Drawing.Point(136, 107);
            this.checkedComboBoxEditScheduleSunday.Name = "checkedComboBoxEditScheduleSunday";
            this.checkedComboBoxEditScheduleSunday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEditScheduleSunday.Size = new System.Drawing.Size(391, 20);
            this.checkedComboBoxEditScheduleSunday.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditScheduleSunday.TabIndex = 16;
            // 
            // checkedComboBoxEditScheduleSaturday
            // 
            this.checkedComboBoxEditScheduleSaturday.Location = new System.Drawing.Point(128, 83);
            this.checkedComboBoxEditScheduleSaturday.Name = "checkedComboBoxEditScheduleSaturday";
            this.checkedComboBoxEditScheduleSaturday.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEditScheduleSaturday.Size = new System.Drawing.Size(399, 20);
            this.checkedComboBoxEditScheduleSaturday.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditScheduleSaturday.TabIndex = 15;
            // 
            // checkedComboBoxEditScheduleWeekdays
            // 
            this.checkedComboBoxEditScheduleWeekdays.Location = new System.Drawing.Point(150, 59);
            this.checkedComboBoxEditScheduleWeekdays.Name = "checkedComboBoxEditScheduleWeekdays";
            this.checkedComboBoxEditScheduleWeekdays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.checkedComboBoxEditScheduleWeekdays.Size = new System.Drawing.Size(377, 20);
            this.checkedComboBoxEditScheduleWeekdays.StyleController = this.layoutControlMain;
            this.checkedComboBoxEditScheduleWeekdays.TabIndex = 14;
            // 
            // comboBoxEditGetLatestTransactionsAdditionalDays
            // 
            this.comboBoxEditGetLatestTransactionsAdditionalDays.Location = new System.Drawing.Point(341, 131);
            this.comboBoxEditGetLatestTransactionsAdditionalDays.Name = "comboBoxEditGetLatestTransactionsAdditionalDays";
            this.comboBoxEditGetLatestTransactionsAdditionalDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditGetLatestTransactionsAdditionalDays.Properties.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7"});
            this.comboBoxEditGetLatestTransactionsAdditionalDays.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditGetLatestTransactionsAdditionalDays.Size = new System.Drawing.Size(171, 20);
            this.comboBoxEditGetLatestTransactionsAdditionalDays.StyleController = this.layoutControlMain;
            this.comboBoxEditGetLatestTransactionsAdditionalDays.TabIndex = 13;
            // 
            // spinEditMonitorHourStart
            // 
            this.spinEditMonitorHourStart.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditMonitorHourStart.Location = new System.Drawing.Point(258, 12);
            this.spinEditMonitorHourStart.Name = "spinEditMonitorHourStart";
            this.spinEditMonitorHourStart.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditMonitorHourStart.Properties.IsFloatValue = false;
            this.spinEditMonitorHourStart.Properties.Mask.EditMask = "N00";
            this.spinEditMonitorHourStart.Size = new System.Drawing.Size(67, 20);
            this.spinEditMonitorHourStart.StyleController = this.layoutControlMain;
            this.spinEditMonitorHourStart.TabIndex = 12;
            // 
            // spinEditMonitorHourStop
            // 
            this.spinEditMonitorHourStop.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.spinEditMonitorHourStop.Location = new System.Drawing.Point(346, 12);
            this.spinEditMonitorHourStop.Name = "spinEditMonitorHourStop";
            this.spinEditMonitorHourStop.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.spinEditMonitorHourStop.Properties.IsFloatValue = false;
            this.spinEditMonitorHourStop.Properties.Mask.EditMask = "N00";
            this.spinEditMonitorHourStop.Size = new System.Drawing.Size(69, 20);
            this.spinEditMonitorHourStop.StyleController = this.layoutControlMain;
            this.spinEditMonitorHourStop.TabIndex = 11;
            // 
            // checkEditMonitorDuringDaytimeOnly
            // 
            this.checkEditMonitorDuringDaytimeOnly.Location = new System.Drawing.Point(12, 12);
            this.checkEditMonitorDuringDaytimeOnly.Name = "checkEditMonitorDuringDaytimeOnly";
            this.checkEditMonitorDuringDaytimeOnly.Properties.Caption = "Monitoruj rachunki tylko w godz. ";
            this.checkEditMonitorDuringDaytimeOnly.Size = new System.Drawing.Size(225, 19);
            this.checkEditMonitorDuringDaytimeOnly.StyleController = this.layoutControlMain;
            this.checkEditMonitorDuringDaytimeOnly.TabIndex = 9;
            // 
            // checkEditSessionManagerPoolingEnabled
            // 
            this.checkEditSessionManagerPoolingEnabled.Location = new System.Drawing.Point(12, 155);
            this.checkEditSessionManagerPoolingEnabled.Name = "checkEditSessionManagerPoolingEnabled";
            this.checkEditSessionManagerPoolingEnabled.Properties.Caption = "Ponownie wykorzystuj otwarte połączenia (wymaga restartu aplikacji) (zalecane)";
            this.checkEditSessionManagerPoolingEnabled.Size = new System.Drawing.Size(515, 19);
            this.checkEditSessionManagerPoolingEnabled.StyleController = this.layoutControlMain;
            this.checkEditSessionManagerPoolingEnabled.TabIndex = 4;
            // 
            // layoutControlGroupMain
            // 
            this.layoutControlGroupMain.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroupMain.GroupBordersVisible = false;
            this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemMonitorActiveHours,
            this.layoutControlItemMonitorHourStop,
            this.layoutControlItemMonitorHourStart,
            this.layoutControlItemGetLatestTransactionsAdditionalDays,
            this.emptySpaceItem1,
            this.emptySpaceItem4,
            this.layoutControlItemScheduleWeekdays,
            this.layoutControlItemMonitorReuseConnections,
            this.emptySpaceItem2,
            this.layoutControlItemScheduleSaturday,
            this.layoutControlItemScheduleSunday,
            this.layoutControlItemMonitorBasedOnSchedule,
            this.layoutControlItem1});
            this.layoutControlGroupMain.Name = "layoutControlGroupMain";
            this.layoutControlGroupMain.Size = new System.Drawing.Size(539, 219);
            this.layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemMonitorActiveHours
            // 
            this.layoutControlItemMonitorActiveHours.Control = this.checkEditMonitorDuringDaytimeOnly;
            this.layoutControlItemMonitorActiveHours.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemMonitorActiveHours.Name = "layoutControlItemMonitorActiveHours";
            this.layoutControlItemMonitorActiveHours.Size = new System.Drawing.Size(229, 24);
            this.layoutControlItemMonitorActiveHours.Text = "Monitoruj w godzinach";
            this.layoutControlItemMonitorActiveHours.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemMonitorActiveHours.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMonitorActiveHours.TextToControlDistance = 0;
            this.layoutControlItemMonitorActiveHours.TextVisible = false;
            // 
            // layoutControlItemMonitorHourStop
            // 
            this.layoutControlItemMonitorHourStop.Control = this.spinEditMonitorHourStop;
            this.layoutControlItemMonitorHourStop.Location = new System.Drawing.Point(317, 0);
            this.layoutControlItemMonitorHourStop.Name = "layoutControlItemMonitorHourStop";
            this.layoutControlItemMonitorHourStop.Size = new System.Drawing.Size(90, 24);
            this.layoutControlItemMonitorHourStop.Text = "do";
            this.layoutControlItemMonitorHourStop.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemMonitorHourStop.TextSize = new System.Drawing.Size(12, 13);
            this.layoutControlItemMonitorHourStop.TextToControlDistance = 5;
            // 
            // layoutControlItemMonitorHourStart
            // 
            this.layoutControlItemMonitorHourStart.Control = this.spinEditMonitorHourStart;
            this.layoutControlItemMonitorHourStart.Location = new System.Drawing.Point(229, 0);
            this.layoutControlItemMonitorHourStart.Name = "layoutControlItemMonitorHourStart";
            this.layoutControlItemMonitorHourStart.Size = new System.Drawing.Size(88, 24);
            this.layoutControlItemMonitorHourStart.Text = "od";
            this.layoutControlItemMonitorHourStart.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemMonitorHourStart.TextSize = new System.Drawing.Size(12, 13);
            this.layoutControlItemMonitorHourStart.TextToControlDistance = 5;
            // 
            // layoutControlItemGetLatestTransactionsAdditionalDays
            // 
            this.layoutControlItemGetLatestTransactionsAdditionalDays.Control = this.comboBoxEditGetLatestTransactionsAdditionalDays;
            this.layoutControlItemGetLatestTransactionsAdditionalDays.Location = new System.Drawing.Point(0, 119);
            this.layoutControlItemGetLatestTransactionsAdditionalDays.Name = "layoutControlItemGetLatestTransactionsAdditionalDays";
            this.layoutControlItemGetLatestTransactionsAdditionalDays.Size = new System.Drawing.Size(504, 24);
            this.layoutControlItemGetLatestTransactionsAdditionalDays.Text = "Rozszerz zakres pobierania najnowszych operacji z rachunku o X dni";
            this.layoutControlItemGetLatestTransactionsAdditionalDays.TextSize = new System.Drawing.Size(326, 13);
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 189);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(519, 10);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // emptySpaceItem4
            // 
            this.emptySpaceItem4.AllowHotTrack = false;
            this.emptySpaceItem4.Location = new System.Drawing.Point(407, 0);
            this.emptySpaceItem4.Name = "emptySpaceItem4";
            this.emptySpaceItem4.Size = new System.Drawing.Size(112, 24);
            this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemScheduleWeekdays
            // 
            this.layoutControlItemScheduleWeekdays.Control = this.checkedComboBoxEditScheduleWeekdays;
            this.layoutControlItemScheduleWeekdays.Location = new System.Drawing.Point(0, 47);
            this.layoutControlItemScheduleWeekdays.Name = "layoutControlItemScheduleWeekdays";
            this.layoutControlItemScheduleWeekdays.Size = new System.Drawing.Size(519, 24);
            this.layoutControlItemScheduleWeekdays.Text = "Harmonogram (dni robocze)";
            this.layoutControlItemScheduleWeekdays.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemScheduleWeekdays.TextSize = new System.Drawing.Size(133, 13);
            this.layoutControlItemScheduleWeekdays.TextToControlDistance = 5;
            // 
            // layoutControlItemMonitorReuseConnections
            // 
            this.layoutControlItemMonitorReuseConnections.Control = this.checkEditSessionManagerPoolingEnabled;
            this.layoutControlItemMonitorReuseConnections.CustomizationFormText = "layoutControlItem1";
            this.layoutControlItemMonitorReuseConnections.Location = new System.Drawing.Point(0, 143);
            this.layoutControlItemMonitorReuseConnections.Name = "layoutControlItemMonitorReuseConnections";
            this.layoutControlItemMonitorReuseConnections.Size = new System.Drawing.Size(519, 23);
            this.layoutControlItemMonitorReuseConnections.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMonitorReuseConnections.TextVisible = false;
            // 
            // emptySpaceItem2
            // 
            this.emptySpaceItem2.AllowHotTrack = false;
            this.emptySpaceItem2.Location = new System.Drawing.Point(504, 119);
            this.emptySpaceItem2.Name = "emptySpaceItem2";
            this.emptySpaceItem2.Size = new System.Drawing.Size(15, 24);
            this.emptySpaceItem2.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlItemScheduleSaturday
            // 
            this.layoutControlItemScheduleSaturday.Control = this.checkedComboBoxEditScheduleSaturday;
            this.layoutControlItemScheduleSaturday.Location = new System.Drawing.Point(0, 71);
            this.layoutControlItemScheduleSaturday.Name = "layoutControlItemScheduleSaturday";
            this.layoutControlItemScheduleSaturday.Size = new System.Drawing.Size(519, 24);
            this.layoutControlItemScheduleSaturday.Text = "Harmonogram (sobota)";
            this.layoutControlItemScheduleSaturday.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemScheduleSaturday.TextSize = new System.Drawing.Size(111, 13);
            this.layoutControlItemScheduleSaturday.TextToControlDistance = 5;
            // 
            // layoutControlItemScheduleSunday
            // 
            this.layoutControlItemScheduleSunday.Control = this.checkedComboBoxEditScheduleSunday;
            this.layoutControlItemScheduleSunday.Location = new System.Drawing.Point(0, 95);
            this.layoutControlItemScheduleSunday.Name = "layoutControlItemScheduleSunday";
            this.layoutControlItemScheduleSunday.Size = new System.Drawing.Size(519, 24);
            this.layoutControlItemScheduleSunday.Text = "Harmonogram (niedziela)";
            this.layoutControlItemScheduleSunday.TextAlignMode = DevExpress.XtraLayout.TextAlignModeItem.CustomSize;
            this.layoutControlItemScheduleSunday.TextSize = new System.Drawing.Size(119, 13);
            this.layoutControlItemScheduleSunday.TextToControlDistance = 5;
            // 
            // layoutControlItemMonitorBasedOnSchedule
            // 
            this.layoutControlItemMonitorBasedOnSchedule.Control = this.checkEditMonitorBasedOnSchedule;
            this.layoutControlItemMonitorBasedOnSchedule.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemMonitorBasedOnSchedule.Name = "layoutControlItemMonitorBasedOnSchedule";
            this.layoutControlItemMonitorBasedOnSchedule.Size = new System.Drawing.Size(519, 23);
            this.layoutControlItemMonitorBasedOnSchedule.Text = "Monitoruj rachunki w oparciu o harmonogram";
            this.layoutControlItemMonitorBasedOnSchedule.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemMonitorBasedOnSchedule.TextVisible = false;
            // 
            // layoutControlItem1
            // 
            this.layoutControlItem1.Control = this.checkEditSessionManagerContextSwitchingEnabled;
            this.layoutControlItem1.Location = new System.Drawing.Point(0, 166);
            this.layoutControlItem1.Name = "layoutControlItem1";
            this.layoutControlItem1.Size = new System.Drawing.Size(519, 23);
            this.layoutControlItem1.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItem1.TextVisible = false;
            // 
            // XtraUserControlMonitorSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Name = "XtraUserControlMonitorSettings";
            this.Size = new System.Drawing.Size(513, 217);
            this.Load += new System.EventHandler(this.XtraUserControlMonitorSettings_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSessionManagerContextSwitchingEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMonitorBasedOnSchedule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditScheduleSunday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditScheduleSaturday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboBoxEditScheduleWeekdays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditGetLatestTransactionsAdditionalDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonitorHourStart.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonitorHourStop.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMonitorDuringDaytimeOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSessionManagerPoolingEnabled.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorActiveHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorHourStop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorHourStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemGetLatestTransactionsAdditionalDays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemScheduleWeekdays)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorReuseConnections)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemScheduleSaturday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemScheduleSunday)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemMonitorBasedOnSchedule)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItem1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.CheckEdit checkEditSessionManagerPoolingEnabled;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMonitorReuseConnections;
        private DevExpress.XtraEditors.CheckEdit checkEditMonitorDuringDaytimeOnly;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMonitorActiveHours;
        private DevExpress.XtraEditors.SpinEdit spinEditMonitorHourStart;
        private DevExpress.XtraEditors.SpinEdit spinEditMonitorHourStop;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMonitorHourStop;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMonitorHourStart;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditGetLatestTransactionsAdditionalDays;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemGetLatestTransactionsAdditionalDays;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditScheduleWeekdays;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemScheduleWeekdays;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem2;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditScheduleSaturday;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemScheduleSaturday;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboBoxEditScheduleSunday;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemScheduleSunday;
        private DevExpress.XtraEditors.CheckEdit checkEditMonitorBasedOnSchedule;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemMonitorBasedOnSchedule;
        private DevExpress.XtraEditors.CheckEdit checkEditSessionManagerContextSwitchingEnabled;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItem1;
    }
}
