using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraLayout;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Security;
using SecurityUser = dorvaRel.ORM.Models.Security.SecurityUser;

namespace dorvaRel
{
    /// <summary>
    /// Nazwa i hasło użytkownika programu; bez LoadData dodaje nowego użytkownika.
    /// </summary>
    public class XtraUserControlSecurityUserDetails : XtraUserControl
    {
        private SecurityUser _securityUser;

        public XtraUserControlSecurityUserDetails()
        {
            InitializeComponent();
        }

        public bool IsEdit
        {
            get { return _securityUser != null; }
        }

        public void LoadData(SecurityUser securityUser)
        {
            _securityUser = securityUser;
            textEditUserName.EditValue = securityUser.SecurityUserName;
            textEditPassword.EditValue = dorvaRelApp.Encrypter.Decrypt(securityUser.SecurityUserPassword);
            textEditPasswordRepeat.EditValue = textEditPassword.EditValue;
        }

        public bool ValidateData()
        {
            bool valid = true;
            if (textEditUserName.Text.Trim().Length == 0)
            {
                dxErrorProvider1.SetError(textEditUserName, "Podaj nazwę użytkownika");
                valid = false;
            }
            else
            {
                dxErrorProvider1.SetError(textEditUserName, string.Empty);
            }

            if (textEditPassword.Text != textEditPasswordRepeat.Text)
            {
                dxErrorProvider1.SetError(textEditPasswordRepeat, "Hasła nie są zgodne");
                valid = false;
            }
            else
            {
                dxErrorProvider1.SetError(textEditPasswordRepeat, string.Empty);
            }
            return valid;
        }

        /// <summary>
        /// Hasło jest zapisywane zaszyfrowane, tak jak porównuje je logowanie.
        /// </summary>
        public void SaveData()
        {
            SecurityUser securityUser = _securityUser ?? new SecurityUser();
            securityUser.SecurityUserName = textEditUserName.Text.Trim();
            securityUser.SecurityUserPassword = dorvaRelApp.Encrypter.Encrypt(textEditPassword.Text);
            if (IsEdit)
            {
                dorvaRelRepository.Instance.SecurityRep.UpdateSecurityUser(securityUser);
            }
            else
            {
                _securityUser = dorvaRelRepository.Instance.SecurityRep.AddSecurityUser(securityUser);
            }
        }

        #region Component Designer generated code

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
            components = new Container();
            layoutControlMain = new LayoutControl();
            textEditUserName = new TextEdit();
            textEditPassword = new TextEdit();
            textEditPasswordRepeat = new TextEdit();
            layoutControlGroupMain = new LayoutControlGroup();
            layoutControlItemUserName = new LayoutControlItem();
            layoutControlItemPassword = new LayoutControlItem();
            layoutControlItemPasswordRepeat = new LayoutControlItem();
            emptySpaceItem1 = new EmptySpaceItem();
            dxErrorProvider1 = new DXErrorProvider(components);
            ((ISupportInitialize)(layoutControlMain)).BeginInit();
            layoutControlMain.SuspendLayout();
            ((ISupportInitialize)(textEditUserName.Properties)).BeginInit();
            ((ISupportInitialize)(textEditPassword.Properties)).BeginInit();
            ((ISupportInitialize)(textEditPasswordRepeat.Properties)).BeginInit();
            ((ISupportInitialize)(layoutControlGroupMain)).BeginInit();
            ((ISupportInitialize)(dxErrorProvider1)).BeginInit();
            SuspendLayout();
            // 
            // layoutControlMain
            // 
            layoutControlMain.AllowCustomization = false;
            layoutControlMain.Controls.Add(textEditUserName);
            layoutControlMain.Controls.Add(textEditPassword);
            layoutControlMain.Controls.Add(textEditPasswordRepeat);
            layoutControlMain.Dock = DockStyle.Fill;
            layoutControlMain.Name = "layoutControlMain";
            layoutControlMain.Root = layoutControlGroupMain;
            // 
            // textEditUserName
            // 
            textEditUserName.Name = "textEditUserName";
            textEditUserName.Properties.MaxLength = 50;
            textEditUserName.StyleController = layoutControlMain;
            textEditUserName.TabIndex = 0;
            // 
            // textEditPassword
            // 
            textEditPassword.Name = "textEditPassword";
            textEditPassword.Properties.PasswordChar = '*';
            textEditPassword.StyleController = layoutControlMain;
            textEditPassword.TabIndex = 1;
            // 
            // textEditPasswordRepeat
            // 
            textEditPasswordRepeat.Name = "textEditPasswordRepeat";
            textEditPasswordRepeat.Properties.PasswordChar = '*';
            textEditPasswordRepeat.StyleController = layoutControlMain;
            textEditPasswordRepeat.TabIndex = 2;
            // 
            // layoutControlGroupMain
            // 
            layoutControlGroupMain.GroupBordersVisible = false;
            layoutControlGroupMain.Items.AddRange(new BaseLayoutItem[] { layoutControlItemUserName, layoutControlItemPassword, layoutControlItemPasswordRepeat, emptySpaceItem1 });
            layoutControlGroupMain.Name = "Root";
            layoutControlGroupMain.TextVisible = false;
            // 
            // layoutControlItemUserName
            // 
            layoutControlItemUserName.Control = textEditUserName;
            layoutControlItemUserName.Name = "layoutControlItemUserName";
            layoutControlItemUserName.Text = "Nazwa użytkownika:";
            // 
            // layoutControlItemPassword
            // 
            layoutControlItemPassword.Control = textEditPassword;
            layoutControlItemPassword.Name = "layoutControlItemPassword";
            layoutControlItemPassword.Text = "Hasło:";
            // 
            // layoutControlItemPasswordRepeat
            // 
            layoutControlItemPasswordRepeat.Control = textEditPasswordRepeat;
            layoutControlItemPasswordRepeat.Name = "layoutControlItemPasswordRepeat";
            layoutControlItemPasswordRepeat.Text = "Powtórz hasło:";
            // 
            // emptySpaceItem1
            // 
            emptySpaceItem1.Name = "emptySpaceItem1";
            // 
            // dxErrorProvider1
            // 
            dxErrorProvider1.ContainerControl = this;
            // 
            // XtraUserControlSecurityUserDetails
            // 
            Controls.Add(layoutControlMain);
            Name = "XtraUserControlSecurityUserDetails";
            Size = new System.Drawing.Size(346, 219);
            ((ISupportInitialize)(layoutControlMain)).EndInit();
            layoutControlMain.ResumeLayout(false);
            ((ISupportInitialize)(textEditUserName.Properties)).EndInit();
            ((ISupportInitialize)(textEditPassword.Properties)).EndInit();
            ((ISupportInitialize)(textEditPasswordRepeat.Properties)).EndInit();
            ((ISupportInitialize)(layoutControlGroupMain)).EndInit();
            ((ISupportInitialize)(dxErrorProvider1)).EndInit();
            ResumeLayout(false);
        }

        private IContainer components = null;
        private LayoutControl layoutControlMain;
        private TextEdit textEditUserName;
        private TextEdit textEditPassword;
        private TextEdit textEditPasswordRepeat;
        private LayoutControlGroup layoutControlGroupMain;
        private LayoutControlItem layoutControlItemUserName;
        private LayoutControlItem layoutControlItemPassword;
        private LayoutControlItem layoutControlItemPasswordRepeat;
        private EmptySpaceItem emptySpaceItem1;
        private DXErrorProvider dxErrorProvider1;

        #endregion
    }
}
