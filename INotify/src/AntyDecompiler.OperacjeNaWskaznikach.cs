namespace INotify
{
    public partial class AntyDecompiler
    {
        private void OperacjeNaWskaznikach(ref NieregularnaStruktura struktura)
        {
        }
    }
}
