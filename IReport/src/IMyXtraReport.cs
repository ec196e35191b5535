/*
 * Contract for a loadable report: its base report instance, layout file path, data loading and an
 * optional settings control.
 */
using System.Windows.Forms;
namespace IReport {
	public interface IMyXtraReport {
		MyXtraReportBase XtraReport { get; }
		string XtraReportLayoutFile { get; set; }
		void LoadData(object o);
		void LoadData(object o, object configuration = null);
		UserControl XtraReportSettings { get; }
	}
}
