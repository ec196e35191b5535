/*
 * Queries GetStats for four date ranges (current year, previous year, current month, previous
 * month) and writes the two decimals it returns into eight labels as "caption: value". ReloadStats
 * runs on Load, each time the control becomes visible, and on the refresh link, but not in design
 * mode. Double-clicking any of these labels copies only the value part of its text.
 */
using System;
using System.Windows.Forms;
using dorvaRel.ORM;

namespace dorvaRel.UI.Widgets
{
    public partial class XtraUserControlKPIRStats : MyXtraUserControl
    {
        public XtraUserControlKPIRStats()
        {
            InitializeComponent();
        }

        private void XtraUserControlKPIRStats_Load(object sender, EventArgs e)
        {
            if (!dorvaRelApp.IsDesignMode)
            {
                ReloadStats();
            }
        }

        private void XtraUserControlKPIRStats_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the control is hidden, so the Visible check limits
            // reloads to the moment it is shown.
            if (!dorvaRelApp.IsDesignMode &&
                this.Visible)
            {
                ReloadStats();
            }
        }

        void ReloadStats()
        {
            // Today is read once, so all four ranges come from the same day even if midnight
            // passes during the queries.
            DateTime t = DateTime.Today;

            // rozchód/przychód roczny
            decimal przychód;
            decimal rozchód;
            DateTime początekOkresu = new DateTime(t.Year, 1, 1);
            DateTime końecOkresu = new DateTime(t.Year, 12, 31);
            dorvaRelRepository.Instance.KsiegaPodatkowa.GetStats(początekOkresu, końecOkresu, out przychód, out rozchód);
            labelControlPrzychodR.Text = string.Format("Przychód roczny: {0}", przychód);
            labelControlRozchodR.Text = string.Format("Rozchód roczny: {0}", rozchód);

            // za poprzedni rok
            DateTime poprzedni = t.AddYears(-1);
            // Only the year of poprzedni is used, so AddYears(-1) clamping 29 February to 28
            // February has no effect here.
            początekOkresu = new DateTime(poprzedni.Year, 1, 1);
            końecOkresu = new DateTime(poprzedni.Year, 12, 31);
            dorvaRelRepository.Instance.KsiegaPodatkowa.GetStats(początekOkresu, końecOkresu, out przychód, out rozchód);
            labelControlPrzychodPoprzedniR.Text = string.Format("Przychód roczny: {0}", przychód);
            labelControlRozchodPoprzedniR.Text = string.Format("Rozchód roczny: {0}", rozchód);

            // miesięczne
            początekOkresu = new DateTime(t.Year, t.Month, 1);
            // DaysInMonth gives the last day of the month, e.g. February 2024 gives 29, so the
            // range ends on 2024-02-29.
            końecOkresu = new DateTime(t.Year, t.Month, DateTime.DaysInMonth(t.Year, t.Month));
            dorvaRelRepository.Instance.KsiegaPodatkowa.GetStats(początekOkresu, końecOkresu, out przychód, out rozchód);
            labelControlPrzychodM.Text = string.Format("Przychód miesięczny: {0}", przychód);
            labelControlRozchodM.Text = string.Format("Rozchód miesięczny: {0}", rozchód);

            // za poprzedni miesiąc
            DateTime poprzedniM = t.AddMonths(-1);
            // AddMonths(-1) crosses the year boundary, e.g. 2024-01-15 becomes 2023-12-15, so
            // January yields December of the previous year.
            początekOkresu = new DateTime(poprzedniM.Year, poprzedniM.Month, 1);
            końecOkresu = new DateTime(poprzedniM.Year, poprzedniM.Month, DateTime.DaysInMonth(poprzedniM.Year, poprzedniM.Month));
            dorvaRelRepository.Instance.KsiegaPodatkowa.GetStats(początekOkresu, końecOkresu, out przychód, out rozchód);
            labelControlPrzychodPoprzedniM.Text = string.Format("Przychód miesięczny: {0}", przychód);
            labelControlRozchodPoprzedniM.Text = string.Format("Rozchód miesięczny: {0}", rozchód);
        }

        private void linkLabelRefresh_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ReloadStats();
        }

        private void labelControlStats_DoubleClick(object sender, EventArgs e)
        {
            string s = (sender as DevExpress.XtraEditors.LabelControl).Text;
            // The text after the last colon is copied, e.g. "Przychód roczny: 1234.50" gives
            // "1234.50"; without a colon LastIndexOf returns -1 and the whole text is copied.
            Clipboard.SetText(s.Substring(s.LastIndexOf(":")+1).Trim());
        }
    }
}
