using System;
using System.Runtime.InteropServices;

namespace INotify
{
    public partial class AntyDecompiler
    {

        [StructLayout(LayoutKind.Explicit, Size = 10)]
        public struct NieregularnaStruktura
        {
            [FieldOffset(0)]
            public int poleA;

            [FieldOffset(5)]
            public int poleB;
        }
        public AntyDecompiler()
        {
            NieregularnaStruktura struktura = new NieregularnaStruktura();
            string tmp = "1";
            if (tmp == "1")
            {
                OperacjeNaWskaznikach(ref struktura);

                while (struktura.poleA == 0)
                {
                    if (struktura.poleA == 0)
                    {
                        struktura.poleA = struktura.poleA == 0 ? 11 : 0;
                    }
                }
            }

            struktura.poleB++;

            TryCatch(tmp);
        }
        private int Addition(int a, int b)
        {
            var result = a + b;
            if (result * result + 1 == 0)
            {
                a = a + 2;
                result = a * b;
                result = result + result;
            }
            return result;
        }
        private string TryCatch(string s)
        {
            try
            {
                Byte variant0 = 0;
                switch (variant0)
                {
                    case 0: s = "1"; break;
                    case 1: s = "1"; break;
                    default: break;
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
    }
}
