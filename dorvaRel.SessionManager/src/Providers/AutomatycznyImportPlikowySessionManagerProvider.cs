/*
 * Reads account history from a local file, from the oldest eligible file in a folder, or from an
 * HTTP URL, as chosen in a per-account JSON configuration. PerformGetAccountHistoryImplementation
 * reads that configuration, creates an importer from a type name, settles the text encoding, loads
 * content through LoadFromFileOrFolder or LoadFromHttp, and raises one processed event per
 * transaction the importer yields. Refresh sends no request of its own, and account details are
 * echoed from the account passed in.
 */
using IAccount;
using ITransaction;
using Newtonsoft.Json.Linq;
using dorvaRel.Base.Classes;
using dorvaRel.Base.Helpers;
using dorvaRel.Imports;
using dorvaRel.SessionManager.Actions;
using dorvaRel.SessionManager.Events;
using dorvaRel.SessionManager.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;

namespace dorvaRel.SessionManager.Providers
{
    public class AutomatycznyImportPlikowySessionManagerProvider : AutomatycznyImportPlikowySessionManager, ISessionManagerAccounts
    {
        #region Konstruktor

        public AutomatycznyImportPlikowySessionManagerProvider()
            : base()
        {
            MinAccountHistoryDate = new DateTime(2000, 1, 1);
        }

        #endregion

        #region Metody

        protected override void PerformRefreshImplementation(DelegateParamsBase args)
        {
            string responseString = "";
            string refreshSessionResponseStatus = "";
            // Repeats while IsSessionBrokenAndNeedReEstablish judges the status broken;
            // responseString stays empty because no refresh request is sent, and a failed session
            // open leaves the method without running the delegated action.
            do
            {
                // Nawiąż nowe połączenie, jeżeli jeszcze nie było
                if (!OpenNewSessionIfNeeded())
                {
                    return;
                }
                if (_authorizedHasFailed || _criticalExceptionOccured)
                {
                    // In a do-while, continue jumps to the loop condition with the status of the
                    // previous pass, empty on the first, so the retry decision stays with
                    // IsSessionBrokenAndNeedReEstablish.
                    continue;
                }

                // Wyślij 'Refresh'
                OnConnectionStatusChanged(ConnectionStatusEnum.csInProgress);

                // File import has no refresh call, so the expected OK status is set directly.
                refreshSessionResponseStatus = "OK";
            } while (IsSessionBrokenAndNeedReEstablish(refreshSessionResponseStatus, "OK", responseString));

            PerformDelegatedAction(args, refreshSessionResponseStatus);
        }

        protected override void PerformGetAccountDetailsImplementation(IAccount.IAccount? a, string responseString, bool onlyTags)
        {
            // The account is rebuilt from the passed-in values only; a null account yields an
            // empty number and name with zero balance and funds, and the result is reported once.
            AccountBase accntBase = new AccountBase(
                BankInstitution,
                a?.AccountNumber??"",
                a?.AccountName ?? "",
                a?.AccountBalance ?? 0,
                a?.AccountAvailableFunds ?? 0);
            OnAccountProcessed(new AccountProcessedEA(accntBase));
        }

        /// <summary>
        /// After the base defaults, dateTo is capped at today and the span at 365 days: a 400-day
        /// span becomes exactly 365 days ending at dateTo, while a 364-day span is kept.
        /// </summary>
        protected override void SetAccountHistoryDefaultDates(ref DateTime dateSince, ref DateTime dateTo)
        {
            base.SetAccountHistoryDefaultDates(ref dateSince, ref dateTo);
            if (dateTo > DateTime.Today)
            {
                dateTo = DateTime.Today;
            }
            // At exactly 365 days the assignment gives dateSince the value it already has; from
            // 366 days on, the start moves forward.
            if ((dateTo - dateSince).Days >= 365)
            {
                dateSince = dateTo.AddDays(-365);
            }
        }

        /// <summary>
        /// Returns the text to import and, through importFile, the path it came from; an empty
        /// importFile tells the caller nothing was found.
        /// </summary>
        private string LoadFromFileOrFolder(string importFileOrFolder, out string importFile, Encoding enc)
        {
            importFile = importFileOrFolder;
            if (String.IsNullOrEmpty(importFileOrFolder))
            {
                return "";
            }
            if (File.Exists(importFileOrFolder))
            {
                return File.ReadAllText(importFileOrFolder, enc);
            }
            if (Directory.Exists(importFileOrFolder))
            {
                var diFolderInfo = new DirectoryInfo(importFileOrFolder);
                // Chooses the oldest file by creation time, skipping hidden files and names ending
                // in .err or .imported, so the .imported copies made after a run are never picked
                // up again.
                var fileNameToImport = (from o in diFolderInfo.GetFiles() where !o.Attributes.HasFlag(FileAttributes.Hidden) &&
                                                                                !o.Name.EndsWith(".err") &&
                                                                                !o.Name.EndsWith(".imported") orderby o.CreationTime select o.FullName 
                                      ).FirstOrDefault()??"";
                if (File.Exists(fileNameToImport))
                {
                    importFile = fileNameToImport;
                    return File.ReadAllText(importFile, enc);
                }
            }
            importFileOrFolder = "";
            // Reached when the path is neither a file nor a folder, or the folder has no eligible
            // file; the empty importFile makes the caller skip parsing and ends the folder loop.
            importFile = "";
            return "";
        }

        /// <summary>
        /// Downloads the import text with a GET; on success importFile keeps the URL as configured,
        /// before placeholder replacement, which the caller treats as a found source.
        /// </summary>
        private string LoadFromHttp(string importURL, out string importFile, Encoding enc, DateTime dateSince, DateTime dateTo)
        {
            importFile = importURL;
            if (String.IsNullOrEmpty(importURL))
            {
                return "";
            }
            // %DateSince% and %DateTo% are filled with the range dates formatted by FormatExt with
            // pattern yMd; a URL without them is requested unchanged.
            importURL = importURL.Replace("%DateSince%", FormatExt.DateTimeToString(dateSince, "yMd"));
            importURL = importURL.Replace("%DateTo%", FormatExt.DateTimeToString(dateTo, "yMd"));

            {
                string responseString = "";
                HttpWebRequest request = CreateGET(importURL);
                // A login of "*" sends the request without Basic authorization.
                if (Login != "*")
                {
                    AddBasicAuthorization(request, Login, Password);
                }
                try
                {
                    return DoGET(request, out responseString, enc);
                }
                catch (WebException ex)
                {
                    HttpStatusCode httpStatusCode = HttpStatusCode.OK;
                    HandleWebException(ex, false, out httpStatusCode);
                    // A 404 means nothing to import: empty importFile and content make the caller
                    // skip parsing instead of failing.
                    if (httpStatusCode == HttpStatusCode.NotFound)
                    {
                        importFile = "";
                        return "";
                    }
                    ThrowException(ex.Message);
                }
            }
            importFile = "";
            return "";
        }

        protected override void PerformGetAccountHistoryImplementation(IAccount.IAccount? account, DateTime dateSince,
            DateTime dateTo, ITransaction.ITransaction? latestTransaction)
        {
            JObject jObject = ImportPlikowyKonfiguracja.LoadConfiguration(account.AccountNumber);

            // Odczytaj konfigurację
            string transferProtocol = jObject["TransferProtocol"].Value<string>().ToUpper();
            // TransferProtocol is upper-cased, so any casing of file, folder or http matches.
            // TransactionsListURI, TransactionsListImportType, DeleteAfterImport and
            // MoveAfterImport are read without a null check, unlike Encoding, ImportParams and
            // MultiFileImport.
            string transactionsListURI = jObject["TransactionsListURI"].Value<string>();
            string importType = jObject["TransactionsListImportType"].Value<string>();
            string encoding = "";
            if (jObject["Encoding"] != null)
            {
                encoding = jObject["Encoding"].Value<string>();
            }
            string importParams = "";
            if (jObject["ImportParams"] != null)
            {
                importParams = jObject["ImportParams"].Value<string>();
            }

            bool deleteAfterImport = jObject["DeleteAfterImport"].Value<bool>();
            bool moveAfterImport = jObject["MoveAfterImport"].Value<bool>();
            bool importMultipleFilesFromGivenFolder = false;
            if (jObject["MultiFileImport"] != null)
            {
                importMultipleFilesFromGivenFolder = jObject["MultiFileImport"].Value<bool>();
            }

            // Zainicjalizuj procesor importu
            if (string.IsNullOrEmpty(importType))
            {
                ThrowException($"Nie określono typu importu plikowego.");
            }
            // With false as the second argument Type.GetType returns null instead of throwing for
            // an unknown name, which leads to the error below.
            Type? t = Type.GetType(importType, false);
            if (t == null)
            {
                ThrowException($"Nie odnaleziono podanego typu importu plikowego:\r\n{importType}.");
            }

            IFileImporter importer = ImporterTools.GetFileImporterInstance(t);
            // Per-account newest-on-top setting; when the provider-level
            // ImportTransactionsInReverseOrder is present below, it overrides this one.
            if (jObject["ImportTranactionsInReverseOrder"] != null)
            {
                importer.NewestTransactionsOnTop = jObject["ImportTranactionsInReverseOrder"].Value<bool>();
            }
            importer.AccountNumber = account.AccountNumber;
            importer.AccountCurrency = account.AccountCurrency;
            importer.ImportParams = importParams;

            // Encoding precedence, lowest to highest: the importer's own Encoding, the account's
            // Encoding key, then the provider-level ImportEncoding.
            Encoding? enc = importer.Encoding;
            if (!string.IsNullOrEmpty(encoding))
            {
                enc = Encoding.GetEncoding(encoding);
            }
            // Użyj wartości domyślnych, jeżeli jest, inaczej zostaw wygenerowane wcześniej
            var sessionManagerProviderConfiguration = GetSessionManagerProviderConfiguration();
            if (sessionManagerProviderConfiguration != null)
            {
                if (sessionManagerProviderConfiguration["ImportEncoding"] != null)
                {
                    enc = Encoding.GetEncoding(sessionManagerProviderConfiguration["ImportEncoding"].Value<string>());
                }
                if (sessionManagerProviderConfiguration["ImportTransactionsInReverseOrder"] != null)
                {
                    importer.NewestTransactionsOnTop = sessionManagerProviderConfiguration["ImportTransactionsInReverseOrder"].Value<bool>();
                }
            }

            string importFile = "";
            string importContent = "";
            // One pass per source; further passes happen only for FOLDER with MultiFileImport and
            // DeleteAfterImport both set and a file found, because deleting the imported file lets
            // the next pass pick the next oldest one.
            do
            {
                importFile = "";
                importContent = "";

                if ((transferProtocol == "FILE") || (transferProtocol == "FOLDER"))
                {
                    importContent = LoadFromFileOrFolder(transactionsListURI, out importFile, enc);
                }
                else if (transferProtocol == "HTTP")
                {
                    importContent = LoadFromHttp(transactionsListURI, out importFile, enc, dateSince, dateTo);
                }
                else
                {
                    ThrowException($"Nieobsługiwany protokół importu: '{transferProtocol}'.\r\n" +
                        $"Dozwolone protokoły: 'FILE', 'FOLDER', ''HTTP'.");
                }

                // Parsing runs only when a source was found, so an empty folder or a 404 response
                // raises no transaction events.
                if (!string.IsNullOrEmpty(importFile))
                {
                    try
                    {
                        // The content-based Prepare is tried first; an importer that throws
                        // NotImplementedException for it falls back to the path-based overload,
                        // which for HTTP receives the URL.
                        importer.Prepare(importContent, enc);
                    }
                    catch (NotImplementedException) // Stara wersja metody Prepare
                    {
                        importer.Prepare(importFile);
                    }

                    ITransaction.ITransaction? transaction = null;
                    int iRefNumber = 0;
                    // Drains the importer until GetNextTransaction returns null, copying each
                    // transaction into a TransactionBase and raising one processed event for it.
                    while (true)
                    {
                        iRefNumber++;
                        transaction = importer.GetNextTransaction();
                        if (transaction == null)
                        {
                            break;
                        }

                        TransactionBase transactionBase = new TransactionBase(
                            transaction.TransactionRefNumber,
                            transaction.TransactionOperationDate,
                            transaction.TransactionBookingDate,
                            transaction.TransactionAmount,
                            transaction.TransactionBalance,
                            transaction.TransactionType,
                            transaction.TransactionDescription,
                            transaction.TransactionPartnerName,
                            transaction.TransactionPaymentDetails,
                            transaction.TransactionPartnerAccountNo
                            );
                        OnTransactionProccesed(new TransactionProcessedEA(account, transactionBase));
                    }

                    if ((transferProtocol == "FILE") || (transferProtocol == "FOLDER"))
                    {
                        if (moveAfterImport)
                        {
                            // The file is copied, not moved. Without deleteAfterImport the
                            // original stays, so the multi-file loop below stops after it.
                            File.Copy(importFile, importFile + ".imported", true);
                        }
                        if (deleteAfterImport)
                        {
                            File.Delete(importFile);
                        }
                    }
                }
            } while ((transferProtocol == "FOLDER") && importMultipleFilesFromGivenFolder && deleteAfterImport && !string.IsNullOrEmpty(importFile));

            // Stores the effective newest-on-top setting so AccountHistoryImportedInReverseOrder
            // reports it to the caller.
            ImportTransactionsInReverseOrder = importer.NewestTransactionsOnTop;
        }

        #endregion
    }
}
