/*
 * Stores and reads per-account settings for file-based transaction import as a flat JSON object.
 * GetConfigFileFullPath maps an account number to its file under the user's roaming
 * application-data folder. CreateConfiguration writes the settings to whatever path the caller
 * passes, while LoadConfiguration reads them back only from the path derived from the account
 * number, so a file written elsewhere is not found.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Text;
using System.IO;

namespace dorvaRel.Base.Classes
{
    public class ImportPlikowyKonfiguracja
    {
        public static string GetConfigFileFullPath(string accountNumber)
        {
            // For account "123" this yields <ApplicationData>\<fixed
            // subfolder>\123.impconfig.json; the subfolder is not created here, so writing there
            // fails if it does not exist.
            return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "emSzmal 3"), accountNumber + ".impconfig.json");
        }

        public static void CreateConfiguration(string configFilePath,
            string transferProtocol = "FILE",
            string transactionsListURI = "",
            string transactionsListImportType = "",
            string importEncoding = "",
            bool importTranactionsInReverseOrder = false,
            string importParams = "",
            bool deleteAfterImport = false,
            bool moveAfterImport = false,
            bool multiFileImport = false)
        {

            // The importEncoding argument is stored under the key "Encoding", while the other keys
            // mirror their parameter names; an existing file at the path is overwritten.
            JObject jsonO = new JObject()
            {
                ["TransferProtocol"] = transferProtocol,
                ["TransactionsListURI"] = transactionsListURI,
                ["TransactionsListImportType"] = transactionsListImportType,
                ["Encoding"] = importEncoding,
                ["ImportTranactionsInReverseOrder"] = importTranactionsInReverseOrder,
                ["ImportParams"] = importParams,
                ["DeleteAfterImport"] = deleteAfterImport,
                ["MoveAfterImport"] = moveAfterImport,
                ["MultiFileImport"] = multiFileImport,
            };

            string fileContent = jsonO.ToString(Formatting.Indented);

            File.WriteAllText(configFilePath, fileContent, Encoding.UTF8);
        }

        public static JObject LoadConfiguration(string accountNumber) {

            string configFilePath = ImportPlikowyKonfiguracja.GetConfigFileFullPath(accountNumber);

            // A missing file is reported as an exception that names both the path and the account,
            // rather than by returning null.
            if (!File.Exists(configFilePath))
            {
                throw new System.Exception("Nie znaleziono pliku konfiguracyjnego automatycznego importu plikowego:\r\n'" + configFilePath + "'\r\ndla rachunku:\r\n'" + accountNumber + "'.");
            }

            return JObject.Parse(File.ReadAllText(configFilePath));
        }
    }
}
