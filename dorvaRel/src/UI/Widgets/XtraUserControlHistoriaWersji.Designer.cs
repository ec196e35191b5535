namespace dorvaRel.UI.Widgets
{
	partial class XtraUserControlHistoriaWersji
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
		private DevExpress.XtraRichEdit.RichEditControl richEditControlHistoriaWersji;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemHistoriaWersji;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupHistoriaWersji;
	}
}
