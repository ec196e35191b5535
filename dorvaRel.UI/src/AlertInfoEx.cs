using DevExpress.XtraBars.Alerter;

namespace dorvaRel
{
    /// <summary>
    /// An alert that carries what a click on it does: open a link or run a named action
    /// ("ShowErrors"), and whether it stays pinned.
    /// </summary>
    public class AlertInfoEx : AlertInfo
    {
        public AlertInfoEx(string caption, string text) : base(caption, text)
        {
        }

        public bool Pinned { get; set; }

        public string Hyperlink { get; set; }

        public string Action { get; set; }
    }
}
