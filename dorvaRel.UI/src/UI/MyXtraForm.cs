using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace dorvaRel.UI
{
    /// <summary>
    /// Base of the program's windows: read-only mode, actions that screens switch on and off, and
    /// the look shared by all windows.
    /// </summary>
    public class MyXtraForm : XtraForm
    {
        #region Properties

        /// <summary>
        /// The look-and-feel component of the main window; skins are changed through it.
        /// </summary>
        public static DefaultLookAndFeel DefaultLookAndFeel { get; set; }

        public bool IsReadOnly { get; private set; }

        #endregion

        #region Public methods

        public virtual void SetReadOnly(bool readOnly)
        {
            IsReadOnly = readOnly;
        }

        /// <summary>
        /// Switches a named action of the window on or off; windows that offer actions override it.
        /// </summary>
        public virtual void DisableEnableActions(string actionName, bool enabled)
        {
        }

        public static void ChangeSkin(string skinName)
        {
            if (string.IsNullOrEmpty(skinName))
                return;
            if (DefaultLookAndFeel != null)
                DefaultLookAndFeel.LookAndFeel.SkinName = skinName;
            else
                UserLookAndFeel.Default.SkinName = skinName;
        }

        /// <summary>
        /// Gives the control a help tooltip with the text.
        /// </summary>
        public static void CreateHelpSuperToolTipFor(BaseControl control, string text)
        {
            SuperToolTip superToolTip = new SuperToolTip();
            superToolTip.Items.Add(new ToolTipItem { Text = text });
            control.SuperTip = superToolTip;
        }

        /// <summary>
        /// Shows a short message over the owner's window.
        /// </summary>
        public static void ShowFlyoutDialog(Control owner, string text, string caption)
        {
            XtraMessageBox.Show(owner, text, string.IsNullOrEmpty(caption) ? dorvaRelUI.MainFormAppName : caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        #endregion
    }
}
