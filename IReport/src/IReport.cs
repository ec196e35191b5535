/*
 * Describes a registered report: its identity, group and name, layout file, report object and
 * output document name.
 */
using System;

namespace IReport {
	public interface IReport {
		Guid ReportId { get; }
		string ReportGroupName { get; }
		string ReportName { get; }
		string ReportLayoutFile { get; }
		IMyXtraReport Report { get; }
		string DocumentName { get; set; }
	}
}
