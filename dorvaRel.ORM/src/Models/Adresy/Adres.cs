using System;
using System.Text;

namespace dorvaRel.ORM.Models.Adresy
{
    /// <summary>
    /// Postal address. With Uproszczony set, the display lines come only from AdresUprLinia1 and
    /// AdresUprLinia2, and the structured fields are ignored.
    /// </summary>
    public class Adres
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        public Adres()
        {
            //dla nowych rekordów ID ustawiany jest na -1
            this.Id = -1;
            // These text fields start empty, not null. PanstwoKod is not set and stays null.
            this.Miejscowosc = string.Empty;
            this.KodPocztowy = string.Empty;
            this.Poczta = string.Empty;
            this.Ulica = string.Empty;
            this.NumerDomu = string.Empty;
            this.NumerLokalu = string.Empty;
        }

        #region Properties

        /// <summary>
        /// Id w tabeli
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Country Id
        /// </summary>
        public int? PanstwoId { get; set; }

        /// <summary>
        /// Country Kod
        /// </summary>
        public string PanstwoKod { get; set; }

        /// <summary>
        /// Miejscowość
        /// </summary>
        public string Miejscowosc { get; set; }

        /// <summary>
        /// Kod Pocztowy
        /// </summary>
        public string KodPocztowy { get; set; }

        /// <summary>
        /// Poczta
        /// </summary>
        public string Poczta { get; set; }

        /// <summary>
        /// Ulica
        /// </summary>
        public string Ulica { get; set; }

        /// <summary>
        /// Numer domu
        /// </summary>
        public string NumerDomu { get; set; }

        /// <summary>
        /// Numer lokalu (opcjonalne)
        /// </summary>
        public string NumerLokalu { get; set; }

        /// <summary>
        /// Woj.
        /// </summary>
        public string Wojewodztwo { get; set; } = "";

        /// <summary>
        /// Powiat
        /// </summary>
        public string Powiat { get; set; } = "";

        /// <summary>
        /// Gmina
        /// </summary>
        public string Gmina { get; set; } = "";

        /// <summary>
        /// Uproszczony format Adresu dla KSeF
        /// </summary>
        public bool Uproszczony { get; set; }

        /// <summary>
        /// Linia 1 dla wystawienia na tekstowym szablonie
        /// </summary>
        public string AdresLinia1
        {
            // Worked out on every read; assignments are ignored.
            get { return ToDisplayLine1(); }
            set { }
        }

        /// <summary>
        /// Linia 2 dla wystawienia na tekstowym szablonie
        /// </summary>
        public string AdresLinia2
        {
            get { return ToDisplayLine2(); }
            set { }
        }

        /// <summary>
        /// Linia 1 adresu w formacie uproszczonym
        /// </summary>
        public string AdresUprLinia1 { get; set; } = "";

        /// <summary>
        /// Linia 2 adresu w formacie uproszczonym
        /// </summary>
        public string AdresUprLinia2 { get; set; } = "";

        #endregion

        #region HELPER PROPERTIES

        /// <summary>
        /// Czy jest nowym adresem (niezapisanym w bazie danych)?
        /// </summary>
        public bool IsNew { get { return this.Id == -1; } }

        /// <summary>
        /// Ustawia jako nowy adres
        /// </summary>
        public void SetNew()
        {
            this.Id = -1;
        }

        #endregion

        #region HELPER METHODS

        /// <summary>
        /// Wiersz 1. Ulica + nr domu + nr lokalu.
        /// Jeżeli ulica pusta to wiersz 1. Miejscowość + nr domu + nr lokalu.
        /// </summary>
        /// <returns></returns>
        public string ToDisplayLine1()
        {
            // Street "A", number "5", flat "2" gives "A 5/2". Without a street the town takes its
            // place, so town "M" with number "7" gives "M 7". A flat with no number gives "A /2".
            if (this.Uproszczony == false)
            {
                StringBuilder sb = new StringBuilder();

                string ul = (this.Ulica ?? "").Trim();
                string nr = (this.NumerDomu ?? "").Trim();
                string lok = (this.NumerLokalu ?? "").Trim();
                string msc = (this.Miejscowosc ?? "").Trim();

                if (!string.IsNullOrEmpty(ul))
                {
                    sb.Append(ul + " ");
                    if (!string.IsNullOrEmpty(nr))
                    {
                        sb.Append(nr);
                    }
                    if (!string.IsNullOrEmpty(lok))
                    {
                        sb.Append("/" + lok);
                    }
                }
                else
                {
                    sb.Append(msc + " ");
                    if (!string.IsNullOrEmpty(nr))
                    {
                        sb.Append(nr);
                    }
                    if (!string.IsNullOrEmpty(lok))
                    {
                        sb.Append("/" + lok);
                    }
                }

                // Trim drops the trailing space left when neither number is present.
                return sb.ToString().Trim();
            }
            else
            {
                return (this.AdresUprLinia1 ?? "").Trim();
            }
        }

        /// <summary>
        /// Wiersz 2. Kod pocztowy + Miejscowość
        /// Jeżeli ulica pusta to jeszcze poczta
        /// </summary>
        /// <returns></returns>
        public string ToDisplayLine2()
        {
            if (this.Uproszczony == false)
            {
                StringBuilder sb = new StringBuilder();

                string ul = (this.Ulica ?? "").Trim();
                string msc = (this.Miejscowosc ?? "").Trim();
                string kp = (this.KodPocztowy ?? "").Trim();
                string poczta = (this.Poczta ?? "").Trim();

                // Line 2 avoids repeating the town. With a street, it shows the town here. Without
                // a street, line 1 already holds the town, so the post office name is used here
                // and the town only when that is empty. Code "K" with no street and post office
                // "P" gives "K P".
                if (!string.IsNullOrEmpty(kp))
                {
                    sb.Append(kp + " ");
                }
                if (!string.IsNullOrEmpty(ul))
                {
                    if (!string.IsNullOrEmpty(msc))
                    {
                        sb.Append(msc);
                    }
                }
                else if (!string.IsNullOrEmpty(poczta))
                {
                    sb.Append(poczta);
                }
                else if (!string.IsNullOrEmpty(msc))
                {
                    sb.Append(msc);
                }

                return sb.ToString().Trim();
            }
            else
            {
                return (this.AdresUprLinia2 ?? "").Trim();
            }
        }

        /// <summary>
        /// Ulica Nr Lokalu /n KodPocztowy Miejscowość
        /// </summary>
        /// <returns></returns>
        public string ToDisplayFormattedSingleLine()
        {
            // Relies on AppendLine in ToDisplayFormatted writing Environment.NewLine. Each line
            // break becomes one space.
            return ToDisplayFormatted().Replace(Environment.NewLine, " ").Trim();
        }

        /// <summary>
        /// Ulica Nr Lokalu
        /// KodPocztowy Miejscowość
        /// </summary>
        /// <returns></returns>
        public string ToDisplayFormatted()
        {
            // An empty line is skipped, so no blank line appears. When only line 1 is present, the
            // trailing line break is trimmed off.
            StringBuilder sb = new StringBuilder();

            string line1 = this.ToDisplayLine1();
            string line2 = this.ToDisplayLine2();
            if (!string.IsNullOrEmpty(line1))
            {
                sb.Append(line1);
                sb.AppendLine();
            }
            if (!string.IsNullOrEmpty(line2))
            {
                sb.Append(line2);
            }

            return sb.ToString().Trim();
        }

        /// <summary>
        /// Kopiuje z obiektu Adres
        /// </summary>
        /// <param name="a"></param>
        public void CopyFrom(Adres a)
        {
            // Id is not copied, so the target keeps its own identity and saved state. A null
            // argument throws.
            this.PanstwoId = a.PanstwoId;
            this.PanstwoKod = a.PanstwoKod;
            this.Miejscowosc = a.Miejscowosc;
            this.Poczta = a.Poczta;
            this.KodPocztowy = a.KodPocztowy;
            this.Ulica = a.Ulica;
            this.NumerDomu = a.NumerDomu;
            this.NumerLokalu = a.NumerLokalu;
            this.Wojewodztwo = a.Wojewodztwo;
            this.Powiat = a.Powiat;
            this.Gmina = a.Gmina;
            this.Uproszczony = a.Uproszczony;
            this.AdresUprLinia1 = a.AdresUprLinia1;
            this.AdresUprLinia2 = a.AdresUprLinia2;
        }

        /// <summary>
        /// Tworzy kopię obiektu
        /// </summary>
        public Adres CopyAdres()
        {
            // The copy has Id -1 and counts as new. It is always a plain Adres, so fields of
            // derived types are dropped.
            Adres a = new Adres();

            a.PanstwoId = PanstwoId;
            a.PanstwoKod = PanstwoKod;
            a.Miejscowosc = Miejscowosc;
            a.Poczta = Poczta;
            a.KodPocztowy = KodPocztowy;
            a.Ulica = Ulica;
            a.NumerDomu = NumerDomu;
            a.NumerLokalu = NumerLokalu;
            a.Wojewodztwo = Wojewodztwo;
            a.Powiat = Powiat;
            a.Gmina = Gmina;
            a.Uproszczony = Uproszczony;
            a.AdresUprLinia1 = AdresUprLinia1;
            a.AdresUprLinia2 = AdresUprLinia2;

            return a;
        }

        #endregion
    }
}
