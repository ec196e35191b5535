/*
 * Keeps a static registry that maps report ids to report types, filled once from a reports
 * assembly beside this one, and creates report instances from it. Creation looks up the type, sets
 * the document name, then loads a saved layout, preferring the per-user folder over the
 * application's Reports folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace IReport {
	public class ReportHelper {

		public const string REPORT_GROUP_MOJA_FIRMA = "Moja firma";
		public const string REPORT_GROUP_OPERACJE_NA_RACHUNKACH = "Operacje na rachunkach";
		static Dictionary<Guid, Type> _registeredReports;
		static ReportHelper() {
			_registeredReports = new Dictionary<Guid, Type>();
			// Runs once before first use; an exception here surfaces as
			// TypeInitializationException on every later access.
			LoadReports();
		}
		private static void LoadReports() {
			try {
				string reportsPath = typeof(ReportHelper).Assembly.Location;
				try {
					reportsPath = Path.Combine(Path.GetDirectoryName(reportsPath), "dorvaRel.Reports.dll");

					// A missing reports assembly is not an error; the registry just stays empty.
					if (File.Exists(reportsPath)) {
						Type[] assemblyTypes = null;
						try {
							assemblyTypes = Assembly.LoadFrom(reportsPath).GetTypes();
						} catch (FileLoadException) {
							// If LoadFrom refuses the file, UnsafeLoadFrom is tried instead.
							assemblyTypes = Assembly.UnsafeLoadFrom(reportsPath).GetTypes();
						}
						foreach (Type type in assemblyTypes) {
							if (type.GetInterface("IReport.IReport") != null) {
								// Each matching type is instantiated only to read its ReportId, so
								// it needs a parameterless constructor; two types sharing an id
								// make Add throw.
								IReport o = (IReport)Activator.CreateInstance(type);
								_registeredReports.Add(o.ReportId, type);
							}
						}
					}
				} catch (Exception ex) {
					// An inner failure is wrapped here with the file path and then wrapped again
					// by the outer handler.
					throw new Exception("Wystąpił problem z załadowaniem assembly raportów:\r\n" + ex.Message + "\r\nPlik: " + reportsPath);
				}
			} catch (Exception ex) {
				throw new Exception("Wystąpił problem z załadowaniem assembly raportów:\r\n" + ex.Message);
			}

		}
		public static List<IReport> GetRegisteredTransactionsReports() {
			List<IReport> reports = new List<IReport>();
			foreach (var type in _registeredReports.Values) {
				IReport report = (IReport)Activator.CreateInstance(type);
				// A fresh instance is built for every registered type, and the list keeps only
				// those in this group, sorted by ReportName.
				if (report.ReportGroupName == REPORT_GROUP_OPERACJE_NA_RACHUNKACH)
					reports.Add(report);
			}
			return reports.OrderBy(o => o.ReportName).ToList();
		}

		public static string GetAppReportsPath() {
			return Path.Combine(Application.StartupPath, "Reports");
		}
		public static string GetUserReportsPath() {
			return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "emSzmal 3"), "Reports");
		}

		public static void RegisterReport(Guid guid, Type type) {
			// A duplicate id is ignored, so the first type registered for an id wins.
			if (!_registeredReports.ContainsKey(guid))
				_registeredReports.Add(guid, type);
		}
		public static IReport CreateFromReportGUID(Guid guid, string documentName = "") {
			// An unknown id throws instead of returning null.
			Type type = null;
			if (_registeredReports.ContainsKey(guid))
				type = _registeredReports[guid];
			else
				throw new Exception(string.Format("Wykryto niezarejestrowany raport: {0}.", guid));


			return CreateFromReportType(type, documentName);
		}
		public static IReport CreateFromReportType(Type reportType, string documentName = "") {
			//tworzenie raportu
			IReport report = (IReport)Activator.CreateInstance(reportType);

			report.DocumentName = documentName;
			//Szukanie prywatnego raportu uzytkownika
			string reportFilePath = Path.Combine(ReportHelper.GetUserReportsPath(), report.ReportLayoutFile);
			//Szukanie raportu w folderze aplikacji
			string appReportFilePath = Path.Combine(ReportHelper.GetAppReportsPath(), report.ReportLayoutFile);

			// The per-user layout overrides the application one; if neither file exists, the
			// report keeps the layout built into its class.
			if (File.Exists(reportFilePath))
				report.Report.XtraReport.LoadLayout(reportFilePath);
			else if (File.Exists(appReportFilePath))
				report.Report.XtraReport.LoadLayout(appReportFilePath);

			return report;
		}
	}
}
