namespace IAccount
{
    /// <summary>
    /// Rachunek bieżącej operacji (waluta i nazwa) dla modułów, które odczytują go poza obiektem rachunku.
    /// </summary>
    public static class OperationContext
    {
        public static string AccountCurrency { get; set; }
        public static string AccountName { get; set; }
    }
}
