/*
 * Lets the user edit a set of short document-numbering codes held in a NumeracjeDokumentowSettings
 * object, then save them. The constructor builds the layout and keeps a reference to that object.
 * The Load handler copies its sixteen string values into matching text editors. ApplySettings,
 * reached through ISettingsApplyer, copies the editor contents back into the same object and hands
 * it to the configuration manager for saving. Both directions turn null into an empty string, so
 * these codes never end up null in the settings. The editors sit in two layout groups that start
 * collapsed, above a read-only help memo.
 */
using dorvaRel.Configuration;
using dorvaRel.Configuration.Settings;
using dorvaRel.UI;
using dorvaRel.UI.Settings;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace dorvaRel.Settings.UI
{
    /// <summary>
    /// Each editor pairs one-to-one with the settings property of the same suffix. Adding a code
    /// means changing the field list, InitializeComponent, the Load handler and ApplySettings
    /// together.
    /// </summary>
    public class XtraUserControlNumeracjeDokumentow : MyXtraUserControl, ISettingsApplyer
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Hosts every editor and the help memo through its root group; user customization of the
        /// layout is turned off.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControl layoutControlMain;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraEditors.TextEdit textEditKW;
        private DevExpress.XtraEditors.TextEdit textEditKP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKW;
        private DevExpress.XtraEditors.TextEdit textEditBW;
        private DevExpress.XtraEditors.TextEdit textEditBP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBP;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBW;
        private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem1;
        /// <summary>
        /// Holds the KP, KW, BP and BW editors; it starts collapsed, with an expand button in its
        /// header.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupOperacjeFinansowe;
        /// <summary>
        /// Read-only help text loaded from the control's resources and shown without a caption.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHelp;
        private DevExpress.XtraEditors.TextEdit textEditFS;
        private DevExpress.XtraEditors.TextEdit textEditFVS;
        private DevExpress.XtraEditors.TextEdit textEditFSK;
        private DevExpress.XtraEditors.TextEdit textEditFVSK;
        private DevExpress.XtraEditors.TextEdit textEditFZ;
        private DevExpress.XtraEditors.TextEdit textEditFVZ;
        private DevExpress.XtraEditors.TextEdit textEditPRO;
        private DevExpress.XtraEditors.TextEdit textEditPROV;
        private DevExpress.XtraEditors.TextEdit textEditNW;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemNW;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPROV;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPRO;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFVZ;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFZ;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFVSK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFSK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFVS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFS;
        /// <summary>
        /// Holds the twelve remaining editors, FS through PROV; it starts collapsed like the other
        /// group.
        /// </summary>
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupDokumenty;
        private DevExpress.XtraEditors.TextEdit textEditPVS;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPVS;
        private DevExpress.XtraEditors.TextEdit textEditFVZK;
        private DevExpress.XtraEditors.TextEdit textEditFZK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFZK;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemFVZK;

        /// <summary>
        /// The editors must exist before the settings reference is stored. They stay empty until
        /// Load runs, so the values appear only once the control is loaded.
        /// </summary>
        public XtraUserControlNumeracjeDokumentow(NumeracjeDokumentowSettings numeracjeDokumentow)
        {
            this.InitializeComponent();

            this.NumeracjeDokumentow = numeracjeDokumentow;
        }

        /// <summary>
        /// The same instance the caller passed in. ApplySettings writes into it in place, so the
        /// caller sees the edits without reloading from configuration.
        /// </summary>
        public NumeracjeDokumentowSettings NumeracjeDokumentow { get; private set; }

        private void XtraUserControlNumeracjeDokumentow_Load(object sender, EventArgs e)
        {
            // When dorvaRelUI.IsDesignMode is true, the settings object is not read and the
            // editors are left blank.
            if (dorvaRelUI.IsDesignMode == false)
            {
                // A null code shows as an empty box rather than a null EditValue.
                this.textEditKP.EditValue = this.NumeracjeDokumentow.KP ?? "";
                this.textEditKW.EditValue = this.NumeracjeDokumentow.KW ?? "";
                this.textEditBP.EditValue = this.NumeracjeDokumentow.BP ?? "";
                this.textEditBW.EditValue = this.NumeracjeDokumentow.BW ?? "";
                this.textEditFS.EditValue = this.NumeracjeDokumentow.FS ?? "";
                this.textEditFSK.EditValue = this.NumeracjeDokumentow.FSK ?? "";
                this.textEditFVS.EditValue = this.NumeracjeDokumentow.FVS ?? "";
                this.textEditFVSK.EditValue = this.NumeracjeDokumentow.FVSK ?? "";
                this.textEditFZ.EditValue = this.NumeracjeDokumentow.FZ ?? "";
                this.textEditFZK.EditValue = this.NumeracjeDokumentow.FZK ?? "";
                this.textEditFVZ.EditValue = this.NumeracjeDokumentow.FVZ ?? "";
                this.textEditFVZK.EditValue = this.NumeracjeDokumentow.FVZK ?? "";
                this.textEditNW.EditValue = this.NumeracjeDokumentow.NW ?? "";
                this.textEditPVS.EditValue = this.NumeracjeDokumentow.PVS ?? "";
                this.textEditPRO.EditValue = this.NumeracjeDokumentow.PRO ?? "";
                this.textEditPROV.EditValue = this.NumeracjeDokumentow.PROV ?? "";
            }
        }

        /// <summary>
        /// Reads whatever the editors currently hold, so it should run after Load has filled them.
        /// Otherwise the stored codes are replaced by the editors' initial contents.
        /// </summary>
        public void ApplySettings()
        {
            // The as-cast yields null for any EditValue that is not a string, and the fallback
            // then stores an empty string. For example, a box whose EditValue is null saves ""
            // rather than null.
            this.NumeracjeDokumentow.KP = this.textEditKP.EditValue as string ?? "";
            this.NumeracjeDokumentow.KW = this.textEditKW.EditValue as string ?? "";
            this.NumeracjeDokumentow.BP = this.textEditBP.EditValue as string ?? "";
            this.NumeracjeDokumentow.BW = this.textEditBW.EditValue as string ?? "";
            this.NumeracjeDokumentow.FS = this.textEditFS.EditValue as string ?? "";
            this.NumeracjeDokumentow.FSK = this.textEditFSK.EditValue as string ?? "";
            this.NumeracjeDokumentow.FVS = this.textEditFVS.EditValue as string ?? "";
            this.NumeracjeDokumentow.FVSK = this.textEditFVSK.EditValue as string ?? "";
            this.NumeracjeDokumentow.FZ = this.textEditFZ.EditValue as string ?? "";
            this.NumeracjeDokumentow.FZK = this.textEditFZK.EditValue as string ?? "";
            this.NumeracjeDokumentow.FVZ = this.textEditFVZ.EditValue as string ?? "";
            this.NumeracjeDokumentow.FVZK = this.textEditFVZK.EditValue as string ?? "";
            this.NumeracjeDokumentow.NW = this.textEditNW.EditValue as string ?? "";
            this.NumeracjeDokumentow.PVS = this.textEditPVS.EditValue as string ?? "";
            this.NumeracjeDokumentow.PRO = this.textEditPRO.EditValue as string ?? "";
            this.NumeracjeDokumentow.PROV = this.textEditPROV.EditValue as string ?? "";

            // Saves under the fixed settings id only after all sixteen properties are assigned, so
            // a partial update never reaches the manager.
            ConfigurationManager.Instance.SaveSettings(NumeracjeDokumentowSettings.SettingsId, this.NumeracjeDokumentow);
        }

        /// <summary>
        /// Releases the designer container on explicit disposal; the base call then disposes the
        /// hosted controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(XtraUserControlNumeracjeDokumentow));
            this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
            this.textEditFVZK = new DevExpress.XtraEditors.TextEdit();
            this.textEditFZK = new DevExpress.XtraEditors.TextEdit();
            this.textEditPVS = new DevExpress.XtraEditors.TextEdit();
            this.textEditFS = new DevExpress.XtraEditors.TextEdit();
            this.textEditFVS = new DevExpress.XtraEditors.TextEdit();
            this.textEditFSK = new DevExpress.XtraEditors.TextEdit();
            this.textEditFVSK = new DevExpress.XtraEditors.TextEdit();
            this.textEditFZ = new DevExpress.XtraEditors.TextEdit();
            this.textEditFVZ = new DevExpress.XtraEditors.TextEdit();
            this.textEditPRO = new DevExpress.XtraEditors.TextEdit();
            this.textEditPROV = new DevExpress.XtraEditors.TextEdit();
            this.textEditNW = new DevExpress.XtraEditors.TextEdit();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.textEditBW = new DevExpress.XtraEditors.TextEdit();
            this.textEditBP = new DevExpress.XtraEditors.TextEdit();
            this.textEditKW = new DevExpress.XtraEditors.TextEdit();
            this.textEditKP = new DevExpress.XtraEditors.TextEdit();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.emptySpaceItem1 = new DevExpress.XtraLayout.EmptySpaceItem();
            this.layoutControlGroupOperacjeFinansowe = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemKP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemKW = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBP = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemBW = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemHelp = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlGroupDokumenty = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemFS = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFVS = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFSK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFVSK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFZ = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFVZ = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPRO = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPROV = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemNW = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemPVS = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFZK = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemFVZK = new DevExpress.XtraLayout.LayoutControlItem();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
            this.layoutControlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVZK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFZK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPVS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVS.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFSK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVSK.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPRO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPROV.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKW.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKP.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOperacjeFinansowe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBP)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDokumenty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFSK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVSK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVZ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPRO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPROV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNW)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPVS)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFZK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVZK)).BeginInit();
            this.SuspendLayout();
            // 
            // layoutControlMain
            // 
            this.layoutControlMain.AllowCustomization = false;
            this.layoutControlMain.Controls.Add(this.textEditFVZK);
            this.layoutControlMain.Controls.Add(this.textEditFZK);
            this.layoutControlMain.Controls.Add(this.textEditPVS);
            this.layoutControlMain.Controls.Add(this.textEditFS);
            this.layoutControlMain.Controls.Add(this.textEditFVS);
            this.layoutControlMain.Controls.Add(this.textEditFSK);
            this.layoutControlMain.Controls.Add(this.textEditFVSK);
            this.layoutControlMain.Controls.Add(this.textEditFZ);
            this.layoutControlMain.Controls.Add(this.textEditFVZ);
            this.layoutControlMain.Controls.Add(this.textEditPRO);
            this.layoutControlMain.Controls.Add(this.textEditPROV);
            this.layoutControlMain.Controls.Add(this.textEditNW);
            this.layoutControlMain.Controls.Add(this.memoEdit1);
            this.layoutControlMain.Controls.Add(this.textEditBW);
            this.layoutControlMain.Controls.Add(this.textEditBP);
            this.layoutControlMain.Controls.Add(this.textEditKW);
            this.layoutControlMain.Controls.Add(this.textEditKP);
            this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
            this.layoutControlMain.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layoutControlMain.Name = "layoutControlMain";
            this.layoutControlMain.Root = this.layoutControlGroup1;
            this.layoutControlMain.Size = new System.Drawing.Size(409, 402);
            this.layoutControlMain.TabIndex = 0;
            this.layoutControlMain.Text = "layoutControl1";
            // 
            // textEditFVZK
            // 
            this.textEditFVZK.Location = new System.Drawing.Point(263, 184);
            this.textEditFVZK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFVZK.Name = "textEditFVZK";
            this.textEditFVZK.Size = new System.Drawing.Size(37, 22);
            this.textEditFVZK.StyleController = this.layoutControlMain;
            this.textEditFVZK.TabIndex = 20;
            // 
            // textEditFZK
            // 
            this.textEditFZK.Location = new System.Drawing.Point(263, 160);
            this.textEditFZK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFZK.Name = "textEditFZK";
            this.textEditFZK.Size = new System.Drawing.Size(37, 22);
            this.textEditFZK.StyleController = this.layoutControlMain;
            this.textEditFZK.TabIndex = 19;
            // 
            // textEditPVS
            // 
            this.textEditPVS.Location = new System.Drawing.Point(263, 208);
            this.textEditPVS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditPVS.Name = "textEditPVS";
            this.textEditPVS.Size = new System.Drawing.Size(37, 22);
            this.textEditPVS.StyleController = this.layoutControlMain;
            this.textEditPVS.TabIndex = 18;
            // 
            // textEditFS
            // 
            this.textEditFS.Location = new System.Drawing.Point(263, 16);
            this.textEditFS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFS.Name = "textEditFS";
            this.textEditFS.Size = new System.Drawing.Size(37, 22);
            this.textEditFS.StyleController = this.layoutControlMain;
            this.textEditFS.TabIndex = 17;
            // 
            // textEditFVS
            // 
            this.textEditFVS.Location = new System.Drawing.Point(263, 40);
            this.textEditFVS.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFVS.Name = "textEditFVS";
            this.textEditFVS.Size = new System.Drawing.Size(37, 22);
            this.textEditFVS.StyleController = this.layoutControlMain;
            this.textEditFVS.TabIndex = 16;
            // 
            // textEditFSK
            // 
            this.textEditFSK.Location = new System.Drawing.Point(263, 64);
            this.textEditFSK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFSK.Name = "textEditFSK";
            this.textEditFSK.Size = new System.Drawing.Size(37, 22);
            this.textEditFSK.StyleController = this.layoutControlMain;
            this.textEditFSK.TabIndex = 15;
            // 
            // textEditFVSK
            // 
            this.textEditFVSK.Location = new System.Drawing.Point(263, 88);
            this.textEditFVSK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFVSK.Name = "textEditFVSK";
            this.textEditFVSK.Size = new System.Drawing.Size(37, 22);
            this.textEditFVSK.StyleController = this.layoutControlMain;
            this.textEditFVSK.TabIndex = 14;
            // 
            // textEditFZ
            // 
            this.textEditFZ.Location = new System.Drawing.Point(263, 112);
            this.textEditFZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFZ.Name = "textEditFZ";
            this.textEditFZ.Size = new System.Drawing.Size(37, 22);
            this.textEditFZ.StyleController = this.layoutControlMain;
            this.textEditFZ.TabIndex = 13;
            // 
            // textEditFVZ
            // 
            this.textEditFVZ.Location = new System.Drawing.Point(263, 136);
            this.textEditFVZ.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditFVZ.Name = "textEditFVZ";
            this.textEditFVZ.Size = new System.Drawing.Size(37, 22);
            this.textEditFVZ.StyleController = this.layoutControlMain;
            this.textEditFVZ.TabIndex = 12;
            // 
            // textEditPRO
            // 
            this.textEditPRO.Location = new System.Drawing.Point(263, 232);
            this.textEditPRO.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditPRO.Name = "textEditPRO";
            this.textEditPRO.Size = new System.Drawing.Size(37, 22);
            this.textEditPRO.StyleController = this.layoutControlMain;
            this.textEditPRO.TabIndex = 11;
            // 
            // textEditPROV
            // 
            this.textEditPROV.Location = new System.Drawing.Point(263, 256);
            this.textEditPROV.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditPROV.Name = "textEditPROV";
            this.textEditPROV.Size = new System.Drawing.Size(37, 22);
            this.textEditPROV.StyleController = this.layoutControlMain;
            this.textEditPROV.TabIndex = 10;
            // 
            // textEditNW
            // 
            this.textEditNW.Location = new System.Drawing.Point(263, 280);
            this.textEditNW.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditNW.Name = "textEditNW";
            this.textEditNW.Size = new System.Drawing.Size(37, 22);
            this.textEditNW.StyleController = this.layoutControlMain;
            this.textEditNW.TabIndex = 9;
            // 
            // memoEdit1
            // 
            this.memoEdit1.EditValue = resources.GetString("memoEdit1.EditValue");
            this.memoEdit1.Location = new System.Drawing.Point(16, 84);
            this.memoEdit1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Properties.ReadOnly = true;
            this.memoEdit1.Size = new System.Drawing.Size(377, 199);
            this.memoEdit1.StyleController = this.layoutControlMain;
            this.memoEdit1.TabIndex = 8;
            // 
            // textEditBW
            // 
            this.textEditBW.Location = new System.Drawing.Point(263, 122);
            this.textEditBW.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditBW.Name = "textEditBW";
            this.textEditBW.Size = new System.Drawing.Size(37, 22);
            this.textEditBW.StyleController = this.layoutControlMain;
            this.textEditBW.TabIndex = 7;
            // 
            // textEditBP
            // 
            this.textEditBP.Location = new System.Drawing.Point(263, 98);
            this.textEditBP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditBP.Name = "textEditBP";
            this.textEditBP.Size = new System.Drawing.Size(37, 22);
            this.textEditBP.StyleController = this.layoutControlMain;
            this.textEditBP.TabIndex = 6;
            // 
            // textEditKW
            // 
            this.textEditKW.Location = new System.Drawing.Point(263, 74);
            this.textEditKW.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKW.Name = "textEditKW";
            this.textEditKW.Size = new System.Drawing.Size(37, 22);
            this.textEditKW.StyleController = this.layoutControlMain;
            this.textEditKW.TabIndex = 5;
            // 
            // textEditKP
            // 
            this.textEditKP.Location = new System.Drawing.Point(263, 50);
            this.textEditKP.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textEditKP.Name = "textEditKP";
            this.textEditKP.Size = new System.Drawing.Size(37, 22);
            this.textEditKP.StyleController = this.layoutControlMain;
            this.textEditKP.TabIndex = 4;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.emptySpaceItem1,
            this.layoutControlGroupOperacjeFinansowe,
            this.layoutControlItemHelp,
            this.layoutControlGroupDokumenty});
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.Size = new System.Drawing.Size(409, 402);
            this.layoutControlGroup1.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            this.emptySpaceItem1.AllowHotTrack = false;
            this.emptySpaceItem1.Location = new System.Drawing.Point(0, 273);
            this.emptySpaceItem1.Name = "emptySpaceItem1";
            this.emptySpaceItem1.Size = new System.Drawing.Size(383, 103);
            this.emptySpaceItem1.TextSize = new System.Drawing.Size(0, 0);
            // 
            // layoutControlGroupOperacjeFinansowe
            // 
            this.layoutControlGroupOperacjeFinansowe.ExpandButtonVisible = true;
            this.layoutControlGroupOperacjeFinansowe.Expanded = false;
            this.layoutControlGroupOperacjeFinansowe.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupOperacjeFinansowe.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemKP,
            this.layoutControlItemKW,
            this.layoutControlItemBP,
            this.layoutControlItemBW});
            this.layoutControlGroupOperacjeFinansowe.Location = new System.Drawing.Point(0, 34);
            this.layoutControlGroupOperacjeFinansowe.Name = "layoutControlGroupOperacjeFinansowe";
            this.layoutControlGroupOperacjeFinansowe.Size = new System.Drawing.Size(383, 34);
            this.layoutControlGroupOperacjeFinansowe.Text = "Operacje finansowe";
            // 
            // layoutControlItemKP
            // 
            this.layoutControlItemKP.Control = this.textEditKP;
            this.layoutControlItemKP.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemKP.Name = "layoutControlItemKP";
            this.layoutControlItemKP.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemKP.Text = "Operacja kasowa - KP";
            this.layoutControlItemKP.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemKW
            // 
            this.layoutControlItemKW.Control = this.textEditKW;
            this.layoutControlItemKW.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemKW.Name = "layoutControlItemKW";
            this.layoutControlItemKW.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemKW.Text = "Operacja kasowa - KW";
            this.layoutControlItemKW.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemBP
            // 
            this.layoutControlItemBP.Control = this.textEditBP;
            this.layoutControlItemBP.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemBP.Name = "layoutControlItemBP";
            this.layoutControlItemBP.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemBP.Text = "Operacja bankowa - BP";
            this.layoutControlItemBP.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemBW
            // 
            this.layoutControlItemBW.Control = this.textEditBW;
            this.layoutControlItemBW.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemBW.Name = "layoutControlItemBW";
            this.layoutControlItemBW.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemBW.Text = "Operacja bankowa - BW";
            this.layoutControlItemBW.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemHelp
            // 
            this.layoutControlItemHelp.Control = this.memoEdit1;
            this.layoutControlItemHelp.Location = new System.Drawing.Point(0, 68);
            this.layoutControlItemHelp.Name = "layoutControlItemHelp";
            this.layoutControlItemHelp.Size = new System.Drawing.Size(383, 205);
            this.layoutControlItemHelp.Text = "Pomoc";
            this.layoutControlItemHelp.TextLocation = DevExpress.Utils.Locations.Right;
            this.layoutControlItemHelp.TextSize = new System.Drawing.Size(0, 0);
            this.layoutControlItemHelp.TextVisible = false;
            // 
            // layoutControlGroupDokumenty
            // 
            this.layoutControlGroupDokumenty.ExpandButtonVisible = true;
            this.layoutControlGroupDokumenty.Expanded = false;
            this.layoutControlGroupDokumenty.HeaderButtonsLocation = DevExpress.Utils.GroupElementLocation.AfterText;
            this.layoutControlGroupDokumenty.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemFS,
            this.layoutControlItemFVS,
            this.layoutControlItemFSK,
            this.layoutControlItemFVSK,
            this.layoutControlItemFZ,
            this.layoutControlItemFVZ,
            this.layoutControlItemPRO,
            this.layoutControlItemPROV,
            this.layoutControlItemNW,
            this.layoutControlItemPVS,
            this.layoutControlItemFZK,
            this.layoutControlItemFVZK});
            this.layoutControlGroupDokumenty.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroupDokumenty.Name = "layoutControlGroupDokumenty";
            this.layoutControlGroupDokumenty.Size = new System.Drawing.Size(383, 34);
            this.layoutControlGroupDokumenty.Text = "Dokumenty handlowe";
            // 
            // layoutControlItemFS
            // 
            this.layoutControlItemFS.Control = this.textEditFS;
            this.layoutControlItemFS.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemFS.Name = "layoutControlItemFS";
            this.layoutControlItemFS.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFS.Text = "Faktura - sprzedaż - FS";
            this.layoutControlItemFS.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFVS
            // 
            this.layoutControlItemFVS.Control = this.textEditFVS;
            this.layoutControlItemFVS.Location = new System.Drawing.Point(0, 24);
            this.layoutControlItemFVS.Name = "layoutControlItemFVS";
            this.layoutControlItemFVS.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFVS.Text = "Faktura VAT - sprzedaż - FVS";
            this.layoutControlItemFVS.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFSK
            // 
            this.layoutControlItemFSK.Control = this.textEditFSK;
            this.layoutControlItemFSK.Location = new System.Drawing.Point(0, 48);
            this.layoutControlItemFSK.Name = "layoutControlItemFSK";
            this.layoutControlItemFSK.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFSK.Text = "Faktura korygująca - sprzedaż - FSK";
            this.layoutControlItemFSK.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFVSK
            // 
            this.layoutControlItemFVSK.Control = this.textEditFVSK;
            this.layoutControlItemFVSK.Location = new System.Drawing.Point(0, 72);
            this.layoutControlItemFVSK.Name = "layoutControlItemFVSK";
            this.layoutControlItemFVSK.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFVSK.Text = "Faktura korygująca VAT - sprzedaż - FVSK";
            this.layoutControlItemFVSK.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFZ
            // 
            this.layoutControlItemFZ.Control = this.textEditFZ;
            this.layoutControlItemFZ.Location = new System.Drawing.Point(0, 96);
            this.layoutControlItemFZ.Name = "layoutControlItemFZ";
            this.layoutControlItemFZ.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFZ.Text = "Faktura - zakup - FZ";
            this.layoutControlItemFZ.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFVZ
            // 
            this.layoutControlItemFVZ.Control = this.textEditFVZ;
            this.layoutControlItemFVZ.Location = new System.Drawing.Point(0, 120);
            this.layoutControlItemFVZ.Name = "layoutControlItemFVZ";
            this.layoutControlItemFVZ.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFVZ.Text = "Faktura VAT - zakup - FVZ";
            this.layoutControlItemFVZ.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemPRO
            // 
            this.layoutControlItemPRO.Control = this.textEditPRO;
            this.layoutControlItemPRO.Location = new System.Drawing.Point(0, 216);
            this.layoutControlItemPRO.Name = "layoutControlItemPRO";
            this.layoutControlItemPRO.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemPRO.Text = "Proforma - PRO";
            this.layoutControlItemPRO.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemPROV
            // 
            this.layoutControlItemPROV.Control = this.textEditPROV;
            this.layoutControlItemPROV.Location = new System.Drawing.Point(0, 240);
            this.layoutControlItemPROV.Name = "layoutControlItemPROV";
            this.layoutControlItemPROV.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemPROV.Text = "Proforma VAT - PROV";
            this.layoutControlItemPROV.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemNW
            // 
            this.layoutControlItemNW.Control = this.textEditNW;
            this.layoutControlItemNW.Location = new System.Drawing.Point(0, 264);
            this.layoutControlItemNW.Name = "layoutControlItemNW";
            this.layoutControlItemNW.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemNW.Text = "Nota wewnętrzna - NW";
            this.layoutControlItemNW.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemPVS
            // 
            this.layoutControlItemPVS.Control = this.textEditPVS;
            this.layoutControlItemPVS.Location = new System.Drawing.Point(0, 192);
            this.layoutControlItemPVS.Name = "layoutControlItemPVS";
            this.layoutControlItemPVS.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemPVS.Text = "Paragon VAT - sprzedaż - PVS";
            this.layoutControlItemPVS.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFZK
            // 
            this.layoutControlItemFZK.Control = this.textEditFZK;
            this.layoutControlItemFZK.Location = new System.Drawing.Point(0, 144);
            this.layoutControlItemFZK.Name = "layoutControlItemFZK";
            this.layoutControlItemFZK.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFZK.Text = "Faktura korygująca - zakup - FZK";
            this.layoutControlItemFZK.TextSize = new System.Drawing.Size(244, 16);
            // 
            // layoutControlItemFVZK
            // 
            this.layoutControlItemFVZK.Control = this.textEditFVZK;
            this.layoutControlItemFVZK.Location = new System.Drawing.Point(0, 168);
            this.layoutControlItemFVZK.Name = "layoutControlItemFVZK";
            this.layoutControlItemFVZK.Size = new System.Drawing.Size(290, 24);
            this.layoutControlItemFVZK.Text = "Faktura korygująca VAT - zakup - FVZK";
            this.layoutControlItemFVZK.TextSize = new System.Drawing.Size(244, 16);
            // 
            // XtraUserControlNumeracjeDokumentow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layoutControlMain);
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "XtraUserControlNumeracjeDokumentow";
            this.Size = new System.Drawing.Size(409, 402);
            this.Load += new EventHandler(XtraUserControlNumeracjeDokumentow_Load);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
            this.layoutControlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVZK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFZK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPVS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVS.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFSK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVSK.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditFVZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPRO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPROV.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditNW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditBP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKW.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditKP.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupOperacjeFinansowe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBP)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemBW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupDokumenty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFSK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVSK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVZ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPRO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPROV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemNW)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPVS)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFZK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemFVZK)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
