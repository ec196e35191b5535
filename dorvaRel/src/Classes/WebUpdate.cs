/*
 * Reads a downloaded page to tell whether the installed version has been revoked or superseded,
 * and shows alerts for either case. CheckActualVersion first looks for a revokedVersion tag naming
 * the running version. It then pulls the published version out of a script variable and compares
 * it with CompareVersions. Which alert it shows depends on the license's remaining free-update
 * days.
 */
using System;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using System.Windows.Forms;
using dorvaRel.UI;

namespace dorvaRel.Classes
{
    public class WebUpdate
    {
        /// <summary>
        /// htmlResponse must not be null, since Contains is called on it directly. The
        /// notifyIfActual flag only adds the up-to-date message.
        /// </summary>
        public static void CheckActualVersion(string htmlResponse, bool notifyIfActual = false)
        {
            // A revoked installed version shows a warning and requests Application.Exit, but the
            // version check below still runs in this call.
            if (htmlResponse.Contains("<revokedVersion>" + dorvaRelApp.APP_VER + "</revokedVersion>"))
            {
                ErrorSink.Instance.ShowWarning("Zainstalowana wersja programu została wycofana.\r\nWymagana jest aktualizacja do nowszej wersji.\r\nAplikacja zostanie teraz zamknięta.");
                Application.Exit();
            }

            // If the page lacks this variable, no alert is shown at all, even when notifyIfActual
            // is set.
            Match m = Regex.Match(htmlResponse, @"var currentAppVersion = '(?<currentAppVersion>[\d\.]+)'");
            if (m.Success)
            {
                // Versions are compared part by part as numbers, e.g. "1.3.0" is newer than
                // "1.2.10"; missing parts count as zero.
                int cmp = CompareVersions(m.Groups["currentAppVersion"].Value, dorvaRelApp.APP_VER);
                // An equal or older published version goes to the else branch, which only speaks
                // when notifyIfActual is true.
                if (cmp > 0)
                {
                    int licenseValidTo = dorvaRel.Configuration.ConfigurationManager.Instance.LicenseSettings.LicenseValidToDaysLeft;
                    // A positive day count means free updates are still covered, and only then is
                    // the download link offered.
                    if(licenseValidTo > 0)
                    {
                        ErrorSink.Instance.ShowAlert(string.Format("Dostępna jest nowa wersja aplikacji.\r\nKliknij, aby ją pobrać.\r\nPozostała liczba dni okresu bezpłatnych aktualizacji: {0}"
                            , licenseValidTo)
                            , "Aktualizacja programu", true, @"http://downloads.example/pobierz.php?f=&t=" + DateTime.Today.ToString("yyyyMMddHHmmss"), ssStartOption: true);
                    }
                    else
                    {
                        // Without days left, the alert carries no download link.
                        ErrorSink.Instance.ShowAlert("Dostępna jest nowa wersja aplikacji.\r\n\r\nUwaga: Nie posiadasz licencji na tę aktualizację!", "Aktualizacja programu", true, ssStartOption:true);                        
                    }
                }
                else { if (notifyIfActual) ErrorSink.Instance.ShowAlert("Posiadasz aktualną wersję aplikacji.", "Aktualizacja programu", ssStartOption: true); }
            }
        }

        private static int CompareVersions(string a, string b)
        {
            string[] pa = a.Split('.');
            string[] pb = b.Split('.');
            for (int i = 0; i < Math.Max(pa.Length, pb.Length); i++)
            {
                // Empty parts, as in "1..2", count as zero. Any part that is not a number makes
                // long.Parse throw FormatException.
                long x = i < pa.Length && pa[i].Length > 0 ? long.Parse(pa[i]) : 0;
                long y = i < pb.Length && pb[i].Length > 0 ? long.Parse(pb[i]) : 0;
                // The first differing part decides the result. For example, "2.0" against "1.9.9"
                // returns 1 at index 0, and "1.2" against "1.2.0" returns 0.
                if (x != y) return x.CompareTo(y);
            }
            return 0;
        }
    }
}
