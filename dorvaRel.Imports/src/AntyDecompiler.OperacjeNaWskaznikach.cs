namespace dorvaRel.Imports
{
    public partial class AntyDecompiler
    {
        void OperacjeNaWskaznikach(ref NieregularnaStruktura nieregularnaStruktura)
        {
        }
    }
}
