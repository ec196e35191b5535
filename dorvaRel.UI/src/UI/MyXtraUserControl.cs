/*
 * A base user control that, at runtime, restores stored layouts on load for each LayoutControl and
 * MyXtraGridControl nested under it. SaveLayoutToDB writes those layouts back under keys built
 * from types and control names. Both passes walk the control tree through LoopOverControls and
 * branch in SaveOrRestoreLayout on the mode. The logged user's AllowCustomization permission is
 * read once in the constructor and applied after restoring. Helpers also set layout-item editors
 * read-only and make Enter in an editor click a chosen button.
 */
using dorvaRel.ORM;
using dorvaRel.ORM.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout;
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace dorvaRel.UI
{
    public class MyXtraUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Maps each registered editor to the button it triggers. Registering the same editor twice
        /// makes Dictionary.Add throw ArgumentException.
        /// </summary>
        private Dictionary<BaseControl, SimpleButton> _enterWiredActions = new Dictionary<BaseControl, SimpleButton>();
        /// <summary>
        /// The runtime type of the derived control. Grid layout keys use it so they match the key
        /// MyXtraGridControl.DeleteLayout builds from the same ancestor. It is null in design mode.
        /// </summary>
        private readonly Type _controlType;
        /// <summary>
        /// Read once at construction. A permission change afterwards does not affect an already
        /// created control.
        /// </summary>
        private readonly bool _allowCustomization;

        /// <summary>
        /// Design mode skips the repository calls, leaving both fields at their defaults.
        /// </summary>
        public MyXtraUserControl()
        {
            if (!dorvaRelUI.IsDesignMode)
            {
                _controlType = this.GetType();
                _allowCustomization = dorvaRelRepository.Instance.SecurityRep.CurrentLoggedSecurityUserSecurityAttributes.AllowCustomization;
            }
        }

        public MyXtraForm MyXtraForm
        {
            get
            {
                // Null when the control is not yet on a form or its form is of another type.
                return this.ParentForm as MyXtraForm;
            }
        }

        public MyXtraFormValidable MyXtraFormValidable
        {
            get
            {
                return this.ParentForm as MyXtraFormValidable;
            }
        }

        /// <summary>
        /// base.OnLoad runs first, so Load subscribers run before any layout is restored.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The restore and OnLayoutRestored are both skipped when dorvaRelUI.LookRestoreApplied
            // is set.
            if (!dorvaRelUI.IsDesignMode && !dorvaRelUI.LookRestoreApplied)
            {
                if (Controls != null)
                    LoopOverControls(Controls);
                OnLayoutRestored();
            }
        }

        /// <summary>
        /// Hook for subclasses. It is called only after a restore pass has actually run.
        /// </summary>
        protected virtual void OnLayoutRestored() { }

        public virtual void SetReadOnly(bool readOnly)
        {

        }

        /// <summary>
        /// Only controls deriving from BaseEdit are changed. Other hosted controls and empty items
        /// are left as they are.
        /// </summary>
        public void SetLayoutControlEditorsReadOnly(LayoutControl lc, bool readOnly)
        {
            Action<LayoutControlItem> action = (item) =>
            {
                if (item.Control != null && (item.Control is BaseEdit))
                    (item.Control as BaseEdit).Properties.ReadOnly = readOnly;
            };
            ProcessLayoutControl(lc, action);
        }
        public void ProcessLayoutControl(LayoutControl lc, Action<LayoutControlItem> action)
        {
            ProcessLayoutControlGroup(lc.Root, action);
        }

        /// <summary>
        /// The type checks are independent ifs. Nested groups are recursed to any depth, and only
        /// plain items reach the action.
        /// </summary>
        private void ProcessLayoutControlGroup(LayoutControlGroup group, Action<LayoutControlItem> action)
        {
            foreach (var item in group.Items)
            {

                if (item is LayoutControlGroup)
                {
                    ProcessLayoutControlGroup((LayoutControlGroup)item, action);
                }
                if (item is TabbedControlGroup)
                    ProcessTabbedGroup((TabbedControlGroup)item, action);
                if (item is LayoutControlItem)
                    ProcessLayoutControlItem((LayoutControlItem)item, action);
            }
        }
        /// <summary>
        /// Each tab page is a group walked like any other, whichever tab is selected.
        /// </summary>
        private void ProcessTabbedGroup(TabbedControlGroup group, Action<LayoutControlItem> action)
        {
            foreach (LayoutControlGroup tabpage in group.TabPages)
            {
                ProcessLayoutControlGroup(tabpage, action);
            }
        }
        private void ProcessLayoutControlItem(LayoutControlItem item, Action<LayoutControlItem> action)
        {
            action(item);
        }

        /// <summary>
        /// Zapisuje cały layout użytkownika savetoDB dotyczący elementów w MyXtraUserControl
        /// </summary>
        public void SaveLayoutToDB()
        {
            // Nothing in this class calls it, so layouts are saved only when a caller invokes it.
            // The same global guards as the restore apply.
            if (!dorvaRelUI.IsDesignMode && !dorvaRelUI.LookRestoreApplied)
                if (Controls != null)
                    LoopOverControls(Controls, true);
        }

        /// <summary>
        /// The walk is depth first, so a grid hosted inside a LayoutControl is handled after that
        /// layout control.
        /// </summary>
        private void LoopOverControls(Control.ControlCollection cc, bool isSavingMode = false)
        {
            foreach (Control item in cc)
            {
                SaveOrRestoreLayout(item, isSavingMode);
                if (item.Controls != null)
                    LoopOverControls(item.Controls, isSavingMode);
            }
        }

        private void SaveOrRestoreLayout(Control c, bool isSavingMode = false)
        {
            if (c is LayoutControl)
            {
                var lc = c as LayoutControl;
                if (!isSavingMode) // restore mode
                {
                    // The layout is restored only for layout controls that allow customization.
                    // The permission is applied afterwards, so a user without it still gets the
                    // stored layout but cannot change it.
                    if (lc.AllowCustomization)
                        LoadLayout(lc);
                    if (!_allowCustomization)
                    {
                        lc.AllowCustomization = false;
                    }
                }
                else // save mode
                {
                    // The layout is saved only when the global flag is on, the control is visible
                    // and not disposed, and it allows customization.
                    if (dorvaRelUI.KeepLookChanges && !c.IsDisposed && c.Visible)
                        if (lc.AllowCustomization)
                            SaveLayout(lc);
                }
            }
            else
                if (c is MyXtraGridControl)
            {
                var gridControl = c as MyXtraGridControl;
                var bv = gridControl.DefaultView;
                var gridView = bv as GridView;
                if (bv != null)
                {
                    if (!isSavingMode) // restore mode
                    {
                        // A grid whose KeepLookChanges is false, for example after a reset, keeps
                        // its designer view layout.
                        if (gridControl.KeepLookChanges)
                            LoadLayout(bv);
                        if (!_allowCustomization)
                        {
                            // Goes through the grid's setter, which disables its view menus at
                            // once.
                            gridControl.AllowCustomization = false;
                        }
                    }
                    else // save mode
                    {
                        if (dorvaRelUI.KeepLookChanges && !c.IsDisposed && c.Visible)
                            if (gridControl.KeepLookChanges)
                                SaveLayout(bv);
                    }
                }
            }
        }


        private string GetLCName(Control c)
        {
            // For example, parent type dorvaRel.UI.X and name layoutControl1 give
            // "LC.dorvaRel.UI.X.layoutControl1". Renaming the control or moving it to another
            // parent loses its stored layout.
            return string.Format("LC.{0}.{1}", c.Parent.GetType().FullName, c.Name);
        }

        /// <summary>
        /// When no setting is stored for the logged user and key, the designer layout stays.
        /// </summary>
        private void LoadLayout(LayoutControl lc)
        {
            var key = GetLCName(lc);
            var rep = dorvaRelRepository.Instance.SystemRep;
            var ss = rep.GetSystemSettings(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, key);
            if (ss != null)
            {
                var bytes = (byte[])ObjectSerializer.Instance.GetSettingsObject(ss);
                var ms = new MemoryStream(bytes);
                // Item captions come from the stored layout, while customization-form texts keep
                // their designer values.
                lc.OptionsSerialization.RestoreLayoutItemText = true;
                lc.OptionsSerialization.RestoreLayoutItemCustomizationFormText = false; //nie przywracamy wszystkich opisów elementów layoutu
                lc.RestoreLayoutFromStream(ms);
            }
        }

        private void LoadLayout(DevExpress.XtraGrid.Views.Base.BaseView bv)
        {
            // Keyed by this control's runtime type rather than the grid's direct parent, so grids
            // nested in layout controls still match the key DeleteLayout removes.
            var key = MyXtraGridControl.GetLCName(bv, _controlType);
            var rep = dorvaRelRepository.Instance.SystemRep;
            var ss = rep.GetSystemSettings(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, key);
            if (ss != null)
            {
                var bytes = (byte[])ObjectSerializer.Instance.GetSettingsObject(ss);
                var ms = new MemoryStream(bytes);
                bv.RestoreLayoutFromStream(ms);
            }
        }

        /// <summary>
        /// Serializes the layout to bytes under the same key that LoadLayout reads back.
        /// </summary>
        private void SaveLayout(LayoutControl lc)
        {
            var ms = new MemoryStream();
            lc.SaveLayoutToStream(ms);
            ms.Seek(0, SeekOrigin.Begin);
            var key = GetLCName(lc);
            ObjectSerializer.Instance.SetSettingsObject(key, ms.ToArray());
        }

        /// <summary>
        /// Same as above for a grid view, using the grid key built from _controlType.
        /// </summary>
        private void SaveLayout(DevExpress.XtraGrid.Views.Base.BaseView bv)
        {
            var ms = new MemoryStream();
            bv.SaveLayoutToStream(ms);
            ms.Seek(0, SeekOrigin.Begin);
            var key = MyXtraGridControl.GetLCName(bv, _controlType);
            ObjectSerializer.Instance.SetSettingsObject(key, ms.ToArray());
        }

        /// <summary>
        /// Wires event handler to baseControl.KeyPress event, on each press of Enter the button's OnClick event is called
        /// </summary>
        protected void WireEnterPressToButtonClickAction(BaseControl baseControl, SimpleButton simpleButton)
        {
            this._enterWiredActions.Add(baseControl, simpleButton);
            baseControl.KeyPress += BaseControl_KeyPress;
        }

        /// <summary>
        /// '\r' is the key character for Enter. Setting Handled stops the editor from processing
        /// the key further once the button has been clicked.
        /// </summary>
        private void BaseControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                var baseControl = sender as BaseControl;
                if (baseControl != null)
                {
                    if (this._enterWiredActions.ContainsKey(baseControl))
                    {
                        this._enterWiredActions[baseControl].PerformClick();
                        e.Handled = true;
                    }
                }
            }
        }

    }
}
