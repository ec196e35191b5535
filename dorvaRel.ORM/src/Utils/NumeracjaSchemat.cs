/*
 * Helpers for document numbering schemas: one splits a schema around its single auto-number token,
 * and the other replaces date placeholders with parts of a document date.
 */
using System;

namespace dorvaRel.ORM.Utils
{
    public class NumeracjaSchemat
    {
        public static void GetPrefixSuffixNumerSchema(string numeracja,out string prefix, out string numer, out string suffix)
        {
            prefix = "";
            numer = "";
            suffix = "";

            string[] arr = numeracja.Split(new string[] { "@AUTO@", "@AUTO_R@", "@AUTO_M@", "@AUTO_D@" }, StringSplitOptions.None);
            if (arr.Length == 2)
            {
                prefix = arr[0];

                if (numeracja.Contains("@AUTO_R@"))
                    numer = "@AUTO_R@";
                else if (numeracja.Contains("@AUTO_M@"))
                    numer = "@AUTO_M@";
                else if (numeracja.Contains("@AUTO_D@"))
                    numer = "@AUTO_D@";
                else if (numeracja.Contains("@AUTO@"))
                    numer = "@AUTO@";
                suffix = arr[1];
            }
        }

        public static string DecodeDateInSchematNumeracji(DateTime dataDokumentu, string schematNumeracji)
        {
            schematNumeracji = schematNumeracji.Replace("@RRRR@", dataDokumentu.ToString("yyyy"));
            schematNumeracji = schematNumeracji.Replace("RRRR", dataDokumentu.ToString("yyyy"));
            schematNumeracji = schematNumeracji.Replace("@RR@", dataDokumentu.ToString("yy"));
            schematNumeracji = schematNumeracji.Replace("@MM@", dataDokumentu.ToString("MM"));
            schematNumeracji = schematNumeracji.Replace("MM", dataDokumentu.ToString("MM"));
            schematNumeracji = schematNumeracji.Replace("@M@", dataDokumentu.ToString("%M"));
            schematNumeracji = schematNumeracji.Replace("@DD@", dataDokumentu.ToString("dd"));
            schematNumeracji = schematNumeracji.Replace("DD", dataDokumentu.ToString("dd"));
            schematNumeracji = schematNumeracji.Replace("@D@", dataDokumentu.ToString("%d"));
            return schematNumeracji;
        }
    }
}
