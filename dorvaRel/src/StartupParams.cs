namespace dorvaRel
{
    /// <summary>
    /// Parametry okna startowego przekazywane do wątku, który przygotowuje bazę danych.
    /// </summary>
    public class StartupParams
    {
        public bool CreateNewDBIfNotExists { get; set; }
        public bool CreateDBBackup { get; set; }
        public bool RestoreDBBackup { get; set; }
        public string BackupFilePath { get; set; }
        public string BackupDatabaseName { get; set; }
        public string DestinationDatabaseName { get; set; }
        public bool OverrideExisitngDB { get; set; }
        public bool MoveDBFiles { get; set; }
        public string ServiceSQL { get; set; }
    }
}
