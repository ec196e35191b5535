/*
 * Address parts preset to empty strings, which ToString renders as up to two lines of text.
 */
using System.Text;

namespace dorvaRel.ORM.Models.Ogolne
{
    public class PodmiotAdres
    {

        public string KodKraju { get; set; } = "";
        public string Wojewodztwo { get; set; } = "";
        public string Powiat { get; set; } = "";
        public string Gmina { get; set; } = "";
        public string Ulica { get; set; } = "";
        public string NrDomu { get; set; } = "";
        public string NrLokalu { get; set; } = "";
        public string Miejscowosc { get; set; } = "";
        public string KodPocztowy { get; set; } = "";
        // Poczta
        public string Poczta { get; set; } = "";

        public PodmiotAdres()
        {

        }

        /// <summary>
        /// Trims each part and treats null as empty. Line one is Ulica followed by NrDomu/NrLokalu,
        /// or Miejscowosc in place of Ulica when Ulica is empty. Line two is KodPocztowy followed
        /// by Miejscowosc, or by Poczta when Ulica is empty. Ulica "A", NrDomu "5", NrLokalu "2",
        /// KodPocztowy "11-111" and Miejscowosc "B" give "A 5/2", a line break, then "11-111 B".
        /// </summary>
        public override string ToString()
        {
            var res = new StringBuilder();
            var ul = (Ulica ?? "").Trim();
            var nrd = (NrDomu ?? "").Trim();
            var nrl = (NrLokalu ?? "").Trim();
            var kp = (KodPocztowy ?? "").Trim();
            var ms = (Miejscowosc ?? "").Trim();
            var pta = (Poczta ?? "").Trim();

            if (!string.IsNullOrEmpty(ul))
            {
                res.Append(ul + " ");
                if (!string.IsNullOrEmpty(nrd))
                { res.Append(nrd); }
                if (!string.IsNullOrEmpty(nrl))
                { res.Append("/" + nrl); }
            }
            else
            {
                // Osoba Fizyczna
                res.Append(ms + " ");
                if (!string.IsNullOrEmpty(nrd))
                { res.Append(nrd); }
                if (!string.IsNullOrEmpty(nrl))
                { res.Append("/" + nrl); }
            }

            // Adds the line break only when line one holds more than spaces. When every part is
            // empty, the result is the single space appended in the branch above.
            if (res.ToString().Trim().Length > 0) { res.AppendLine(); }
            if (!string.IsNullOrEmpty(kp)) { res.Append(kp + " "); }
            if (!string.IsNullOrEmpty(ul))
            {
                if (!string.IsNullOrEmpty(ms)) { res.Append(ms); }
            }
            else if (!string.IsNullOrEmpty(pta)) { res.Append(pta); }

            return res.ToString();
        }

    }
}
