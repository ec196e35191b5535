/*
 * Stock level of one item in one warehouse, with flags for tracking changes.
 */
using System;

namespace dorvaRel.ORM.Models.Magazyn
{
    public class StanMagazynowyList
    {
        public int Id { get; set; }
        public int MagazynId { get; set; }
        public int AsortymentId { get; set; }
        public string Asortyment { get; set; }
        public Decimal Stan { get; set; }
        public bool IsModified { get; set; }

        /// <summary>
        /// No constructor sets Id, so it starts at 0 and IsNew stays false until a caller assigns
        /// -1.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return this.Id == -1;
            }
        }

    }
}
