namespace dorvaRel.SessionManager
{
    public partial class AntyDecompiler
    {
        private void OperacjeNaWskaznikach(ref NieregularnaStruktura obiektStruktury)
        {
        }
    }
}
