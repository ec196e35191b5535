namespace dorvaRel.SessionManager
{
    /// <summary>
    /// Sprawdzanie klucza licencyjnego modułu (ServicePoint).
    /// </summary>
    internal interface IKeyChecker
    {
        string CorrectLicenseKey { get; }
        bool CheckLicenseKey(string licenseId, string licenseKey);
    }
}
