using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;

namespace dorvaRel.Imports
{
    public class ServicePoint : IKeyChecker
    {
        public string CorrectLicenseKey => correctLicenseKey;
        string correctLicenseKey = "";
        private static string GetMachineName() => Environment.MachineName;
        private static string GetOSVersion() => Environment.OSVersion.VersionString; 

        public bool CheckLicenseKey(string licenseId, string licenseKey)
        {
            MD5 md = MD5.Create();
            new AntyDecompiler();
            var hash = md.ComputeHash(Encoding.Unicode.GetBytes(licenseId + GetMachineName() + GetOSVersion() + "ABCD"));
            correctLicenseKey = BitConverter.ToString(hash);
            if (licenseKey == correctLicenseKey || dorvaRel.Base.ServicePoint.ServicePoint.ABCD_1234 == licenseKey.ToUpper())
            {
                return true;
            }
            return false;
        }
    }

    public partial class AntyDecompiler
    {
        public AntyDecompiler()
        {
            NieregularnaStruktura NieregularnaStruktura = default(NieregularnaStruktura);
            string s1 = "1";

            if (s1 == "1")
            {
                OperacjeNaWskaznikach(ref NieregularnaStruktura);
                while (NieregularnaStruktura.poleA == 0)
                {
                    if (NieregularnaStruktura.poleA == 0)
                        NieregularnaStruktura.poleA = 0 == NieregularnaStruktura.poleA ? 11 : 0;
                }
            }
            NieregularnaStruktura.poleB++;
            TryCatch(s1);
        }

        int Addition(int a, int b)
        {
            int result = a + b;
            if ((result * result) + 1 == 0)
            {
                a = a + 2;
                result = a * b;
                result = result + result;
            }
            return result;
        }

        string TryCatch(string s)
        {
            try
            {
                byte x = 0;

                switch (x)
                {
                    case 0: s = "1"; break;
                    case 1: s = "1"; break;
                }

                if (s == "TEST")
                {
                    throw new Exception("Błąd aplikacji.");
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                s = "Błąd!";
            }
            return s;
        }

        [StructLayout(LayoutKind.Explicit, Size = 10)]
        public struct NieregularnaStruktura
        {
            [FieldOffset(0)]
            public int poleA;
            [FieldOffset(5)]
            public int poleB;
        }
    }
}
