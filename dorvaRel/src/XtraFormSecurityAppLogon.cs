using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Security;
using dorvaRel.UI;
using SecurityUser = dorvaRel.ORM.Models.Security.SecurityUser;

namespace dorvaRel
{
    /// <summary>
    /// Logowanie użytkownika programu. Hasło administratora otwiera sesję dowolnego użytkownika w
    /// trybie administratora.
    /// </summary>
    public class XtraFormSecurityAppLogon : MyXtraForm
    {
        private bool _autoStart;

        public XtraFormSecurityAppLogon()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Zalogowany użytkownik; null, dopóki logowanie się nie powiodło.
        /// </summary>
        public SecurityUser SecurityUser { get; private set; }

        public bool IsAdminMode { get; private set; }

        #endregion

        /// <summary>
        /// Podany użytkownik wypełnia pole nazwy; gdy podano też hasło, logowanie rusza samo po
        /// otwarciu okna.
        /// </summary>
        public void SetAutoStartUserAndPassword(string user, string password)
        {
            if (!string.IsNullOrEmpty(user))
            {
                textEditUser.Text = user;
                textEditPassword.Text = password ?? "";
                _autoStart = password != null;
            }
        }

        private void XtraFormSecurityAppLogon_Shown(object sender, EventArgs e)
        {
            if (_autoStart)
            {
                simpleButtonOK_Click(this, EventArgs.Empty);
            }
        }

        private void simpleButtonOK_Click(object sender, EventArgs e)
        {
            string encryptedPassword = dorvaRelApp.Encrypter.Encrypt(textEditPassword.Text);
            bool isAdminPassword = dorvaRelRepository.Instance.SecurityRep.IsAdminPassword(dorvaRelRepository.Instance.DefaultSzefId, encryptedPassword);
            SecurityUser user = dorvaRelRepository.Instance.SecurityRep.GetAuthorisedSecurityUser(textEditUser.Text.Trim(), encryptedPassword, isAdminPassword);
            if (user == null)
            {
                ErrorSink.Instance.ShowWarning("Nieprawidłowa nazwa użytkownika lub hasło.");
                textEditPassword.Text = "";
                return;
            }

            SecurityUser = user;
            IsAdminMode = isAdminPassword;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void simpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            layoutControlMain = new LayoutControl();
            textEditUser = new TextEdit();
            textEditPassword = new TextEdit();
            simpleButtonOK = new SimpleButton();
            simpleButtonCancel = new SimpleButton();
            layoutControlGroup1 = new LayoutControlGroup();
            layoutControlItemUser = new LayoutControlItem();
            layoutControlItemPassword = new LayoutControlItem();
            layoutControlItemOK = new LayoutControlItem();
            layoutControlItemCancel = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(textEditUser.Properties)).BeginInit();
            ((ISupportInitialize)(textEditPassword.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroup1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(textEditUser);
            layoutControlMain.Controls.Add(textEditPassword);
            layoutControlMain.Controls.Add(simpleButtonOK);
            layoutControlMain.Controls.Add(simpleButtonCancel);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroup1;
            layoutControlMain.Size = new System.Drawing.Size(360, 140);
            // 
            // textEditUser
            // 
            textEditUser.Name = "textEditUser";
            textEditUser.StyleController = layoutControlMain;
            textEditUser.TabIndex = 0;
            // 
            // textEditPassword
            // 
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.PasswordChar = '*';
            textEditPassword.StyleController = layoutControlMain;
            textEditPassword.TabIndex = 1;
            // 
            // simpleButtonOK
            // 
            simpleButtonOK.Name = "simpleButtonOK";
            simpleButtonOK.StyleController = layoutControlMain;
            simpleButtonOK.TabIndex = 2;
            simpleButtonOK.Text = "Zaloguj";
            simpleButtonOK.Click += new EventHandler(simpleButtonOK_Click);
            // 
            // simpleButtonCancel
            // 
            simpleButtonCancel.Name = "simpleButtonCancel";
            simpleButtonCancel.StyleController = layoutControlMain;
            simpleButtonCancel.TabIndex = 3;
            simpleButtonCancel.Text = "Anuluj";
            simpleButtonCancel.Click += new EventHandler(simpleButtonCancel_Click);
            // 
            // layoutControlGroup1
            // 
            layoutControlGroup1.GroupBordersVisible = false;
            layoutControlGroup1.Items.AddRange(new BaseLayoutItem[] { layoutControlItemUser, layoutControlItemPassword, emptySpaceItem1, layoutControlItemOK, layoutControlItemCancel });
            layoutControlGroup1.Name = "Root";
            layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemUser
            // 
            layoutControlItemUser.Control = textEditUser;
            layoutControlItemUser.Name = "layoutControlItemUser";
            layoutControlItemUser.Text = "Użytkownik:";
            // 
            // layoutControlItemPassword
            // 
            layoutControlItemPassword.Control = textEditPassword;
            layoutControlItemPassword.Name = "layoutControlItemPassword";
            layoutControlItemPassword.Text = "Hasło:";
            // 
            // layoutControlItemOK
            // 
            layoutControlItemOK.Control = simpleButtonOK;
            layoutControlItemOK.Name = "layoutControlItemOK";
            layoutControlItemOK.TextVisible = false;
            // 
            // layoutControlItemCancel
            // 
            layoutControlItemCancel.Control = simpleButtonCancel;
            layoutControlItemCancel.Name = "layoutControlItemCancel";
            layoutControlItemCancel.TextVisible = false;
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.Name = "emptySpaceItem1";
            // 
            // XtraFormSecurityAppLogon
            // 
            AcceptButton = simpleButtonOK;
            CancelButton = simpleButtonCancel;
            ClientSize = new System.Drawing.Size(360, 140);
            Controls.Add(layoutControlMain);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "XtraFormSecurityAppLogon";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "dorvaRel - logowanie";
            Shown += new EventHandler(XtraFormSecurityAppLogon_Shown);
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(textEditUser.Properties)).EndInit();
            ((ISupportInitialize)(textEditPassword.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroup1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private LayoutControl layoutControlMain;
        private TextEdit textEditUser;
        private TextEdit textEditPassword;
        private SimpleButton simpleButtonOK;
        private SimpleButton simpleButtonCancel;
        private LayoutControlGroup layoutControlGroup1;
        private LayoutControlItem layoutControlItemUser;
        private LayoutControlItem layoutControlItemPassword;
        private LayoutControlItem layoutControlItemOK;
        private LayoutControlItem layoutControlItemCancel;
        private EmptySpaceItem emptySpaceItem1;

        #endregion
    }
}
