namespace dorvaRel.UI.Widgets
{
	partial class XtraUserControlIBANChecker
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
        private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
        private DevExpress.XtraEditors.TextEdit textEditIBAN;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemTitle;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCheck;
        private DevExpress.XtraEditors.MemoEdit memoEditBankInfo;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemBankInfo;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupExpand;
    }
}
