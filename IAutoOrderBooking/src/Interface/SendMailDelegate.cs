namespace IAutoOrderBooking.Interface
{
    /// <summary>
    /// Delegata wysyłania wiadomości e-mail (adresat, temat, treść HTML).
    /// </summary>
    public delegate void SendMailDelegate(string mailTo, string mailSubject, string mailBody);
}
