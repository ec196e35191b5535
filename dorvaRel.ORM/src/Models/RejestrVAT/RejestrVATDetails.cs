/*
 * Holds the editable fields of one VAT register entry and turns two compact flag strings into
 * lists of coded, named checkboxes. Assigning GTUAtrybuty or ProceduraAtrybuty stores the string
 * and then calls the matching private Set method. That method clears the backing list and appends
 * one entry per code in a fixed order, reading the character at the same position. The nested
 * GTUAtrybut and ProceduraAtrybut types carry Kod and Wartosc, and compute Nazwa from Kod through
 * a switch each time it is read. The constructor marks the entry as new with Id -1 and goes
 * through both string setters, so a fresh entry starts with fully populated lists of false values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace dorvaRel.ORM.Models.RejestrVAT
{
    using dorvaRel.ORM.Models.Adresy;
    /// <summary>
    /// Edit model for one VAT register entry; the GTUAtrybuty and ProceduraAtrybuty flag strings
    /// are parsed into ordered lists of coded checkboxes whenever they are assigned.
    /// </summary>
    public class RejestrVATDetails
    {
        /// <summary>
        /// Starts as an empty string so SetGTUAtrybuty can read Length before any value is
        /// assigned; setting the property to null would throw there.
        /// </summary>
        protected string _GTUAtrybuty = "";

        /// <summary>
        /// Rebuilt in place by SetGTUAtrybuty, so a caller holding this list sees it cleared and
        /// refilled on each assignment of GTUAtrybuty.
        /// </summary>
        protected List<GTUAtrybut> _GTUAtrybutyList = new List<GTUAtrybut>();

        /// <summary>
        /// Raw procedure flag string, initialised to empty because SetProceduraAtrybuty reads its
        /// Length and would fail on a missing value.
        /// </summary>
        protected string _ProceduraAtrybuty = "";

        /// <summary>
        /// Backing list for the 14 procedure flags; SetProceduraAtrybuty clears and refills this
        /// same instance rather than creating a new one, so references handed out earlier stay
        /// current.
        /// </summary>
        protected List<ProceduraAtrybut> _ProceduraAtrybutyList = new List<ProceduraAtrybut>();

        /// <summary>
        /// Compared with -1 by IsNew, so any other value, including 0, makes the entry count as
        /// already stored.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Kept as a string here, while the list row type RejestrVATList holds Lp as an int.
        /// </summary>
        public string Lp { get; set; }

        public string NumerDokumentu { get; set; }

        public int? DokumentPowiazanyId { get; set; }

        /// <summary>
        /// The constructor starts this at today, but being nullable it can later be cleared, unlike
        /// DataZapisu.
        /// </summary>
        public DateTime? DataObowiazkuPodatkowego { get; set; }

        public DateTime? DataWystawieniaDokumentu { get; set; }

        public DateTime? DataOtrzymaniaDokumentu { get; set; }

        public DateTime? DataOperacjiGospodarczej { get; set; }
             
        /// <summary>
        /// Not nullable; the constructor fills it from DateTime.Today, so a new entry carries a
        /// date with no time of day.
        /// </summary>
        public DateTime DataZapisu { get; set; }

        public string KontrahentNazwa { get; set; }

        public int? KontrahentId { get; set; }

        public int? KontrahentAdresId { get; set; }

        public string KontrahentNIP { get; set; }

        public string KontrahentNIPEU { get; set; }

        public string TypRejestru { get; set; }

        public string TypDokumentu { get; set; }

        public int? PrzedmiotOpodatkowaniaId { get; set; }

        /// <summary>
        /// The constructor assigns a new Adres, so a freshly created entry never holds null here.
        /// </summary>
        public Adres KontahentAdres { get; set; }

        /// <summary>
        /// These flags are nullable, so a value that was never set stays distinct from an explicit
        /// false.
        /// </summary>
        public bool? MetodaKasowa { get; set; }

        public bool? MPP { get; set; }

        public bool? VATMarzaBrutto { get; set; }

        public bool? ImportPodatekNaliczony { get; set; }

        public bool? KorektaPodstawyOpodt { get; set; }

        /// <summary>
        /// Plain nullable dates; nothing in this class ties them to the KorektaPodstawyOpodt flag.
        /// </summary>
        public DateTime? KorektaPOTerminPlatnosci { get; set; }

        public DateTime? KorektaPODataZaplaty { get; set; }

        /// <summary>
        /// Starts as an empty string from the constructor rather than null.
        /// </summary>
        public string NumerKSeF { get; set; }

        /// <summary>
        /// Each character position is one flag, '1' meaning set; assigning the string immediately
        /// rebuilds GTUAtrybutyList.
        /// </summary>
        public string GTUAtrybuty
        {
            get
            {
                return this._GTUAtrybuty;
            }
            set
            {
                // Stored before the rebuild because SetGTUAtrybuty reads the backing field, not
                // the incoming value.
                this._GTUAtrybuty = value;
                // Runs on every assignment, even when the same string is set again, so the list is
                // always rebuilt from scratch.
                this.SetGTUAtrybuty();
            }
        }

        /// <summary>
        /// Always yields exactly 13 entries, GTU_01 to GTU_13, in that order; position i of the
        /// string maps to GTU_(i+1). A missing position or any character other than '1' gives
        /// false, and characters beyond the 13th are ignored. Example: "0100000000001" sets GTU_02
        /// and GTU_13.
        /// </summary>
        private void SetGTUAtrybuty()
        {
            // Cleared first so repeated assignments do not pile up entries beyond 13.
            this._GTUAtrybutyList.Clear();
            // Each block checks Length before indexing, so a short string such as "01" gives
            // GTU_01 false, GTU_02 true and the remaining eleven codes false instead of throwing
            // an index error.
            if (this._GTUAtrybuty.Length > 0)
            {
                // Only the exact character '1' counts as set; '0', 'T', a space or any other
                // character all give false.
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_01", Wartosc = this._GTUAtrybuty[0] == '1' });
            }
            else
            {
                // Wartosc is a nullable bool, but this method only ever stores true or false,
                // never null.
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_01", Wartosc = false });
            }

            // The blocks are independent: a string of length 5 fills GTU_01 to GTU_05 from its
            // characters and the next eight codes from the else branches.
            if (this._GTUAtrybuty.Length > 1)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_02", Wartosc = this._GTUAtrybuty[1] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_02", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 2)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_03", Wartosc = this._GTUAtrybuty[2] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_03", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 3)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_04", Wartosc = this._GTUAtrybuty[3] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_04", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 4)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_05", Wartosc = this._GTUAtrybuty[4] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_05", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 5)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_06", Wartosc = this._GTUAtrybuty[5] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_06", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 6)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_07", Wartosc = this._GTUAtrybuty[6] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_07", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 7)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_08", Wartosc = this._GTUAtrybuty[7] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_08", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 8)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_09", Wartosc = this._GTUAtrybuty[8] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_09", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 9)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_10", Wartosc = this._GTUAtrybuty[9] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_10", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 10)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_11", Wartosc = this._GTUAtrybuty[10] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_11", Wartosc = false });
            }

            if (this._GTUAtrybuty.Length > 11)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_12", Wartosc = this._GTUAtrybuty[11] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_12", Wartosc = false });
            }

            // Last position read; a 14th or later character has no effect on the list but stays in
            // the stored string, so the getter returns it unchanged.
            if (this._GTUAtrybuty.Length > 12)
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_13", Wartosc = this._GTUAtrybuty[12] == '1' });
            }
            else
            {
                this._GTUAtrybutyList.Add(new GTUAtrybut { Kod = "GTU_13", Wartosc = false });
            }
        }

        /// <summary>
        /// Hidden from designers and property grids; the list is reached through code and is
        /// normally derived from GTUAtrybuty.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<GTUAtrybut> GTUAtrybutyList 
        { 
          get 
          { 
            // Returns the live backing list, so editing an item's Wartosc changes the list but not
            // the GTUAtrybuty string.
            return this._GTUAtrybutyList; 
          } 
          // Replacing the list does not update the GTUAtrybuty string, and a later assignment of
          // GTUAtrybuty clears and refills whatever list is held here.
          set 
          { 
            this._GTUAtrybutyList = value; 
          } 
        }

        /// <summary>
        /// Same positional flag format as GTUAtrybuty, but for 14 procedure codes; assigning it
        /// rebuilds ProceduraAtrybutyList.
        /// </summary>
        public string ProceduraAtrybuty
        {
            get
            {
                return this._ProceduraAtrybuty;
            }
            set
            {
                // Stored before the rebuild because SetProceduraAtrybuty reads the field rather
                // than the value.
                this._ProceduraAtrybuty = value;
                // Rebuilds the list on each assignment, including an identical one.
                this.SetProceduraAtrybuty();
            }
        }

        /// <summary>
        /// Always yields 14 entries in a fixed order: SW, EE, TP, TT_WNT, TT_D, MR_T, MR_UZ, I_42,
        /// I_63, B_SPV, B_SPV_DOSTAWA, B_MPV_PROWIZJA, WSTO_EE, IED. Position i of the string maps
        /// to the i-th code, and only '1' counts as set. Example: "00100000000001" sets TP and IED.
        /// Reordering these blocks would change the meaning of every stored string.
        /// </summary>
        private void SetProceduraAtrybuty()
        {
            // Cleared so the list never grows past 14 entries after repeated assignments; the list
            // object itself is kept, so holders of it see the new contents.
            this._ProceduraAtrybutyList.Clear();
            // Example: a string of length 3 such as "011" gives SW false, EE true and TP true, and
            // the other eleven codes come from the else branches as false.
            if (this._ProceduraAtrybuty.Length > 0)
            {
                // As with the GTU flags, only the character '1' gives true.
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "SW", Wartosc = this._ProceduraAtrybuty[0] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "SW", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 1)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "EE", Wartosc = this._ProceduraAtrybuty[1] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "EE", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 2)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "TP", Wartosc = this._ProceduraAtrybuty[2] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "TP", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 3)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "TT_WNT", Wartosc = this._ProceduraAtrybuty[3] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "TT_WNT", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 4)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "TT_D", Wartosc = this._ProceduraAtrybuty[4] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "TT_D", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 5)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "MR_T", Wartosc = this._ProceduraAtrybuty[5] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "MR_T", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 6)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "MR_UZ", Wartosc = this._ProceduraAtrybuty[6] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "MR_UZ", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 7)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "I_42", Wartosc = this._ProceduraAtrybuty[7] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "I_42", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 8)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "I_63", Wartosc = this._ProceduraAtrybuty[8] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "I_63", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 9)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "B_SPV", Wartosc = this._ProceduraAtrybuty[9] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "B_SPV", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 10)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "B_SPV_DOSTAWA", Wartosc = this._ProceduraAtrybuty[10] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "B_SPV_DOSTAWA", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 11)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "B_MPV_PROWIZJA", Wartosc = this._ProceduraAtrybuty[11] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "B_MPV_PROWIZJA", Wartosc = false });
            }

            if (this._ProceduraAtrybuty.Length > 12)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "WSTO_EE", Wartosc = this._ProceduraAtrybuty[12] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "WSTO_EE", Wartosc = false });
            }

            // Last position read; characters from index 14 on are ignored by the list yet kept in
            // the stored string.
            if (this._ProceduraAtrybuty.Length > 13)
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "IED", Wartosc = this._ProceduraAtrybuty[13] == '1' });
            }
            else
            {
                this._ProceduraAtrybutyList.Add(new ProceduraAtrybut { Kod = "IED", Wartosc = false });
            }
        }

        /// <summary>
        /// Hidden from designers and property grids in the same way as GTUAtrybutyList, so it is
        /// reached only through code.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<ProceduraAtrybut> ProceduraAtrybutyList 
        { 
          get 
          { 
            // Returns the live instance that SetProceduraAtrybuty clears and refills.
            return this._ProceduraAtrybutyList; 
          } 
          // Like GTUAtrybutyList, assigning a list here leaves the ProceduraAtrybuty string
          // unchanged.
          set 
          { 
            this._ProceduraAtrybutyList = value; 
          } 
        }

        /// <summary>
        /// Line items of the entry, hidden from designers; the constructor starts it as an empty
        /// list, not null.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<RejestrVATPozycja> Pozycje { get; set; }

        /// <summary>
        /// An Id of -1 marks a record that has not been stored yet; the constructor sets this
        /// value.
        /// </summary>
        public bool IsNew
        {
          get
          {
            // Only the exact value -1 counts as new, so assigning any other Id, even a negative
            // one, makes the entry count as stored.
            return this.Id == -1;
          }
        }

        /// <summary>
        /// Defaults for a new entry: both the record date and the tax point date are today.
        /// </summary>
        public RejestrVATDetails()
        {
            // Set first so IsNew is true from the moment the object exists.
            this.Id = -1;
            // The assignment inside sets DataZapisu to today, and that same value becomes
            // DataObowiazkuPodatkowego.
            this.DataObowiazkuPodatkowego = new DateTime?(this.DataZapisu = DateTime.Today);
            // Empty strings rather than null, so code that reads a new entry's text fields needs
            // no null check.
            this.NumerDokumentu = "";
            this.NumerKSeF = "";
            // Explicitly no contractor chosen yet.
            this.KontrahentId = new int?();
            this.KontahentAdres = new Adres();
            // These two assignments go through the setters so that both lists are filled with all
            // codes set to false, not left empty.
            this.GTUAtrybuty = "";
            this.ProceduraAtrybuty = "";
            // Starts empty so callers can add items without a null check.
            this.Pozycje = new List<RejestrVATPozycja>();
        }

        /// <summary>
        /// A single coded flag; Nazwa is derived from Kod and is not stored.
        /// </summary>
        public class GTUAtrybut
        {
            /// <summary>
            /// Computed on each read, so changing Kod changes Nazwa at once.
            /// </summary>
            public string Nazwa 
            { 
              get{
                return this.GTUKodToNazwa();
              }
            }

            /// <summary>
            /// Must match one of GTU_01 to GTU_13 exactly, including case, for Nazwa to be
            /// non-empty.
            /// </summary>
            public string Kod { get; set; }

            /// <summary>
            /// Nullable, although SetGTUAtrybuty always assigns true or false.
            /// </summary>
            public bool? Wartosc { get; set; }

            /// <summary>
            /// An unknown code gives an empty name, not an exception.
            /// </summary>
            private string GTUKodToNazwa()
            {
                // A string switch uses exact, case-sensitive matching; a null Kod falls through to
                // the default branch.
                switch (this.Kod)
                {
                    case "GTU_01":
                        // Each returned label starts with the code itself, followed by a Polish
                        // description.
                        return "GTU_01 - dostawa napojów alkoholowych";
                    case "GTU_02":
                        return "GTU_02 - dostawa towarów, o których mowa w art. 103 ust. 5aa ustawy";
                    case "GTU_03":
                        return "GTU_03 - dostawa oleju opałowego";
                    case "GTU_04":
                        return "GTU_04 - dostawa wyrobów tytoniowych";
                    case "GTU_05":
                        return "GTU_05 - dostawa odpadów";
                    case "GTU_06":
                        return "GTU_06 - dostawa urządzeń elektronicznych";
                    case "GTU_07":
                        return "GTU_07 - dostawa pojazdów oraz części samochodowych";
                    case "GTU_08":
                        return "GTU_08 - dostawa metali szlachetnych oraz nieszlachetnych";
                    case "GTU_09":
                        return "GTU_09 - dostawa leków oraz wyrobów medycznych";
                    case "GTU_10":
                        return "GTU_10 - dostawa budynków, budowli i gruntów";
                    case "GTU_11":
                        return "GTU_11 - świadczenie usług w zakresie przenoszenia uprawnień do emisji gazów cieplarnianych";
                    case "GTU_12":
                        return "GTU_12 - świadczenie usług o charakterze niematerialnym";
                    case "GTU_13":
                        return "GTU_13 - świadczenie usług transportowych i gospodarki magazynowej";
                    default:
                        return "";
                }
            }
        }

        /// <summary>
        /// Same shape as GTUAtrybut, used for the 14 procedure codes that SetProceduraAtrybuty
        /// creates.
        /// </summary>
        public class ProceduraAtrybut
        {
            public string Nazwa 
            { 
              get{
                // Recomputed from Kod on every read, so nothing needs updating when Kod changes.
                return this.ProceduraKodToNazwa();
              }
            }

            /// <summary>
            /// Must equal one of the 14 procedure codes exactly for Nazwa to be filled.
            /// </summary>
            public string Kod { get; set; }

            /// <summary>
            /// Nullable, though SetProceduraAtrybuty only writes true or false.
            /// </summary>
            public bool? Wartosc { get; set; }

            /// <summary>
            /// An unknown code gives an empty name.
            /// </summary>
            private string ProceduraKodToNazwa()
            {
                // Same exact, case-sensitive matching as GTUKodToNazwa; a null Kod gives the empty
                // default.
                switch (this.Kod)
                {
                    case "SW":
                        return "SW - dostawa w ramach sprzedaży wysyłkowej (obowiązuje do 2021.06)";
                    case "EE":
                        return "EE - świadczenie usług telekomunikacyjnych, nadawczych i elektronicznych (obowiązuje do 2021.12)";
                    case "TP":
                        return "TP - istniejące powiązania między nabywcą a dokonującym dostawy towarów lub usługodawcą";
                    case "TT_WNT":
                        return "TT_WNT - WNT dokonane przez drugiego w kolejności podatnika VAT w ramach transakcji trójstronnej w procedurze uproszczonej";
                    case "TT_D":
                        return "TT_D - dostawa towarów poza terytorium kraju dokonana przez drugiego w kolejności podatnika VAT w ramach transakcji trójstronnej w procedurze uproszczonej";
                    case "MR_T":
                        return "MR_T - świadczenie usług turystyki opodatkowane na zasadach marży";
                    case "MR_UZ":
                        return "MR_UZ - dostawa towarów używanych, dzieł sztuki, przedmiotów kolekcjonerskich i antyków, opodatkowana na zasadach marży";
                    case "I_42":
                        return "I_42 - WDT następująca po imporcie tych towarów w ramach procedury celnej 42 (import)";
                    case "I_63":
                        return "I_63 - WDT następująca po imporcie tych towarów w ramach procedury celnej 63 (import)";
                    case "B_SPV":
                        return "B_SPV - transfer bonu jednego przeznaczenia dokonany przez podatnika działającego we własnym imieniu";
                    case "B_SPV_DOSTAWA":
                        return "B_SPV_DOSTAWA - dostawa towarów oraz świadczenie usług, których dotyczy bon jednego przeznaczenia na rzecz podatnika, który wyemitował bon";
                    case "B_MPV_PROWIZJA":
                        return "B_MPV_PROWIZJA - świadczenie usług pośrednictwa oraz innych usług dotyczących transferu bonu różnego przeznaczenia";
                    case "WSTO_EE":
                        // The labels for WSTO_EE and IED carry only the code and a parenthesised
                        // note, with no description text.
                        return "WSTO_EE - (obowiązuje od 2022.01)";
                    case "IED":
                        return "IED - (obowiązuje od 2022.01)";
                    default:
                        return "";
                }
            }
        }
    }
}
