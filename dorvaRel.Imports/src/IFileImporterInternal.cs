namespace dorvaRel.Imports
{
    /// <summary>
    /// Znacznik modułów importu do użytku wewnętrznego: lista importów w oknie "Importuj z pliku" je pomija.
    /// </summary>
    public interface IFileImporterInternal
    {
    }
}
