/*
 * Exports queued bank transactions as statement lines into a PostgreSQL accounting database, with
 * a settings dialog and a connection test. AddTransaction filters incoming transactions by sign
 * before they reach the base queue. PerformSendNotifyImplementation first resolves the firm id
 * into _firmaId and checks the database version. It then drains the queue, writing each
 * transaction in its own database transaction: it finds or creates the statement header in wycg,
 * identifies the contractor through a chain of lookups in ktrh and kont, and inserts the line into
 * wycp. Every query is scoped by the _sect strings built from _firmaId, so that field must be set
 * before any of them run.
 */
using INotify;
using INotify.Events;
using INotify.StatementExportNotify;
using ITransaction;
using ITransaction.Extensions;
using Npgsql;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;

namespace dorvaRel
{
    public class NotifyValdazaValbeBex : StatementExportNotifyBase, INotify4, INotify3, INotify2, INotify.INotify
    {
        /// <summary>
        /// Gives the gate a default settings object, so filtering and export can read settings
        /// before the dialog has ever been opened.
        /// </summary>
        public NotifyValdazaValbeBex()
        {
            NotifySettings = new NotifySettings();
        }
        /// <summary>
        /// Also used as the caption of message boxes and the title of the closing toast.
        /// </summary>
        public override string GateName
        {
            get
            {
                return "Eksport wyciągów do Valdaza ValbeBex";
            }
        }

        public override string GateVer
        {
            get
            {
                return "2.8";
            }
        }

        public NotifySettings NotifySettings { get; set; }

        /// <summary>
        /// Zero counts as a credit, so a 0.00 amount is dropped only when credit import is off. A
        /// transaction that passes both checks goes to the base class, which is where the export
        /// queue gets filled.
        /// </summary>
        public override void AddTransaction(ITransaction.ITransaction t)
        {
            if (this.NotifySettings.ImportCreditTransactions == false && t.TransactionAmount >= 0.00M)
            {
                return;
            }

            if (this.NotifySettings.ImportDebitTransactions == false && t.TransactionAmount < 0.00M)
            {
                return;
            }

            base.AddTransaction(t);
        }

        /// <summary>
        /// The dialog is modal and receives this gate, so any edits it makes land in this
        /// instance's NotifySettings before Configure returns.
        /// </summary>
        public override void Configure(object o)
        {
            using (FormNotifySettings form = new FormNotifySettings(this))
            {
                form.ShowDialog();
            }
        }
        /// <summary>
        /// Builds the Npgsql connection string from settings on every call, so a change made in the
        /// dialog affects the next connection. Example: Host "db1:5433" splits into host "db1" and
        /// port 5433. With no colon, the builder's default port stays in place. A non-numeric port
        /// makes Int32.Parse throw FormatException.
        /// </summary>
        private string GetConnectionString()
        {
            NpgsqlConnectionStringBuilder sb = new NpgsqlConnectionStringBuilder();

            string[] hostAndPort = this.NotifySettings.DatabaseConnectivity.Host.Split(new string[] { ":" }, StringSplitOptions.None);

            sb.Host = hostAndPort[0];

            if (hostAndPort.Length > 1)
            {
                sb.Port = Int32.Parse(hostAndPort[1]);
            }

            sb.Database = this.NotifySettings.DatabaseConnectivity.Database;
            // An empty login falls back to the postgres user.
            sb.Username = this.NotifySettings.DatabaseConnectivity.UserLogin == "" ? "postgres" : this.NotifySettings.DatabaseConnectivity.UserLogin;
            sb.Password = this.NotifySettings.DatabaseConnectivity.UserPassword == "" ? "" : this.NotifySettings.DatabaseConnectivity.UserPassword;

            return sb.ConnectionString;
        }
      
        /// <summary>
        /// Opens a connection and runs a count on wycg, so success also proves that the table
        /// exists and can be read. Any exception is reported in a message box and turns into false
        /// rather than propagating.
        /// </summary>
        public bool TestConnectivity()
        {
            try
            {
                using (NpgsqlConnection conn = new NpgsqlConnection(GetConnectionString()))
                {
                    conn.Open();

                    DbCommand cmd = conn.CreateCommand();

                    cmd.CommandText =
@"SELECT Count(*) FROM wycg;";
                    
                    cmd.ExecuteNonQuery();

                    return true;
                }
            }
            catch (Exception ex)
            {
                this.MsgBox(this.GateName + ": Błąd połączenia z bazą danych:\r\n" + ex.Message);
            }

            return false;
        }
        /// <summary>
        /// Passing a null owner shows the box without a parent window.
        /// </summary>
        public void MsgBox(string msg)
        {
              MessageBox.Show(null, msg, this.GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Holds the firm id that PerformSendNotifyImplementation resolves at the start of each
        /// export. GetSect and GetSectk read it through .Value.
        /// </summary>
        private int? _firmaId; // cache

        /// <summary>
        /// Looks the configured firm up by either its short or its full name. If several rows
        /// match, ExecuteScalar takes the first. When the setting is empty no query runs, and the
        /// method throws the same "not found" exception as when no row matches. The result is
        /// therefore never null when the method returns.
        /// </summary>
        private int? GetFirmaId(NpgsqlConnection conn)
        {
            int? firmaId = null;

            string firma = this.NotifySettings.Firma;
            if (!String.IsNullOrEmpty(firma))
            {
                NpgsqlCommand  lcmd = conn.CreateCommand();
                lcmd.CommandType = CommandType.Text;
                lcmd.CommandText =
@"
SELECT
    _id
FROM
    firm
WHERE 
    (snazwa = @firma)
OR
    (spelnanazwa = @firma)
";
                lcmd.Parameters.AddWithValue("@firma", firma);
                firmaId = lcmd.ExecuteScalar() as int?;
            }

            if (firmaId.HasValue == false)
            {
                throw new Exception("Nie znaleziono firmy o nazwie '" + firma + "' w tabeli 'firm'.");
            }

            return firmaId;
        }
        /// <summary>
        /// Section key for statement and account tables. Example: firm id 5 gives "005z", and 1234
        /// gives "1234z", because PadLeft never truncates.
        /// </summary>
        private string GetSect()
        {
            return _firmaId.Value.ToString().PadLeft(3, '0') +"z";
        }

        /// <summary>
        /// Section key used for ktrh contractor rows, padded to four digits without a suffix.
        /// Example: 5 gives "0005".
        /// </summary>
        private string GetSectk()
        {
            return _firmaId.Value.ToString().PadLeft(4, '0');
        }
        /// <summary>
        /// Matches the stored account number after stripping its spaces and dashes and ignoring
        /// case. The input is cut to 40 characters and passed through
        /// NumberRachunkuBezSeparatorowIPL. The leading "%" makes this a suffix match, so a stored
        /// number that ends with the given digits qualifies. The first row read wins, with no
        /// ambiguity check, unlike the other lookups.
        /// </summary>
        private void GetKontrahentIdByAccountNumber(NpgsqlConnection conn, NpgsqlTransaction trans, string numerRachunku, out int? kontrahentId)
        {
            kontrahentId = null;

            if (!String.IsNullOrEmpty(numerRachunku))
            {
                NpgsqlCommand lcmd = conn.CreateCommand();
                lcmd.Transaction = trans;
                lcmd.CommandType = CommandType.Text;
                lcmd.CommandText =
@"
SELECT 
	_id, _guid
FROM 
	ktrh
WHERE
	(UPPER(REPLACE(REPLACE(srachunek,' ',''),'-','')) LIKE UPPER(@NumerBezSeparatorow))
AND
    (_sect = @_sectk)
";
                lcmd.Parameters.AddWithValue("@_sectk", GetSectk());
                numerRachunku = numerRachunku.Length > 40 ? numerRachunku.Substring(0, 40) : numerRachunku;
                lcmd.Parameters.AddWithValue("@NumerBezSeparatorow", "%" + NumberRachunkuBezSeparatorowIPL(numerRachunku));
                using (NpgsqlDataReader reader = lcmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["_id"]);
                    }
                }
            }
        }
        /// <summary>
        /// Runs up to two passes over ktrh using OR-joined LIKE fragments from the base class. The
        /// first pass also requires the postcode in sadres and runs only when a postcode is known.
        /// The second pass uses the name alone and runs only if the first found nothing. In both
        /// passes a row counts only if it passes the fragment check on the column named by
        /// kolumnaNazwa. A second qualifying row makes the result null.
        /// </summary>
        private void GetKontrahentIdByCompanyName(NpgsqlConnection conn, NpgsqlTransaction trans, string partnerName, string kodPocztowy, string kolumnaNazwa, out int? kontrahentId)
        {
            kontrahentId = null;

            List<string> list = StatementExportNotifyBase.GetPossibleLIKEFragmentsForCompanyName(partnerName, kolumnaNazwa, true);
            if (list.Count > 0)
            {
                // The fragments are spliced into the SQL text as they are, so they must already be
                // complete SQL conditions.
                string sqlImieNazwisko = String.Join(" OR ", list);

                string firmyNazwa = "";

                // 1. Szukam firmy u której jest pasujące NAZWA i KOD POCZTOWY
                if ((!kontrahentId.HasValue) && (!String.IsNullOrEmpty(kodPocztowy)))
                {
                    NpgsqlCommand lcmd = conn.CreateCommand();
                    lcmd.Transaction = trans;
                    lcmd.CommandType = CommandType.Text;
                    lcmd.CommandText =
@"
SELECT 
	_id, _guid, simnazw
FROM 
	ktrh
WHERE
    (" + sqlImieNazwisko + @") 
AND 
    (sadres LIKE @kodPocztowy)
AND
    (_sect = @_sectk)
";
                    lcmd.Parameters.AddWithValue("@_sectk", GetSectk());
                    lcmd.Parameters.AddWithValue("@kodPocztowy", "%" + kodPocztowy + "%");
                    using (NpgsqlDataReader reader = lcmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            firmyNazwa = (reader[kolumnaNazwa] as string) ?? "";

                            // dodatkowe "ludzkie" sprawdzenie czy po odfiltrowaniu przez moduł bazodanowy nazwa podmiotu na wyciągu jest na prawdę tożsama z nazwą wpisaną w bazie danych
                            // to potrzebne z powodu niedoskonałości modułu bazodanowego i tego, że fragmenty związane z szczególnymi kodami nie są zawsze dobrze filtrowane po LIKE
                            if (StatementExportNotifyBase.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, firmyNazwa) == false)
                            {
                                continue;
                            }

                            // A second qualifying row means the match is ambiguous. break leaves
                            // the result null, so pass 2 still runs.
                            if (kontrahentId.HasValue)
                            {
                                kontrahentId = null;
                                break;
                            }

                            kontrahentId = Convert.ToInt32(reader["_id"]);
                        }
                    }
                }

                // 2. Szukam firmy u której pasuje NAZWA FIRMY
                if (!kontrahentId.HasValue)
                {
                    NpgsqlCommand lcmd = conn.CreateCommand();
                    lcmd.Transaction = trans;
                    lcmd.CommandType = CommandType.Text;
                    lcmd.CommandText =
@"
SELECT 
	_id, _guid, simnazw
FROM 
	ktrh
WHERE
    (" + sqlImieNazwisko + @") 
AND
    (_sect = @_sectk)
";
                    lcmd.Parameters.AddWithValue("@_sectk", GetSectk());
                    using (NpgsqlDataReader reader = lcmd.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            firmyNazwa = (reader[kolumnaNazwa] as string) ?? "";

                            // dodatkowe "ludzkie" sprawdzenie czy po odfiltrowaniu przez moduł bazodanowy nazwa podmiotu na wyciągu jest na prawdę tożsama z nazwą wpisaną w bazie danych
                            // to potrzebne z powodu niedoskonałości modułu bazodanowego i tego, że fragmenty związane z szczególnymi kodami nie są zawsze dobrze filtrowane po LIKE
                            if (StatementExportNotifyBase.IsPartnerNameContainsAllFragmentsFromCompanyName(partnerName, firmyNazwa) == false)
                            {
                                continue;
                            }

                            // In pass 2 an ambiguous match ends the whole search with null.
                            if (kontrahentId.HasValue)
                            {
                                kontrahentId = null;
                                return;
                            }

                            kontrahentId = Convert.ToInt32(reader["_id"]);

                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tries four name orders as substrings of simnazw, ignoring case. Example: imie "Jan",
        /// nazwiskoPo "Nowak" and nazwiskoPrzed "Kowalska" give "%Jan Nowak%", "%Nowak Jan%", "%Jan
        /// Kowalska%" and "%Kowalska Jan%". Exactly one matching row is required, and a second row
        /// resets the result to null.
        /// </summary>
        private void GetKontrahentIdByPersonalData(NpgsqlConnection conn, NpgsqlTransaction trans, string imie, string nazwiskoPo, string nazwiskoPrzed, string kodPocztowy, out int? kontrahentId)
        {
            kontrahentId = null;

            NpgsqlCommand lcmdImieNazwisko = conn.CreateCommand();
            lcmdImieNazwisko.Transaction = trans;
            lcmdImieNazwisko.CommandType = CommandType.Text;
            lcmdImieNazwisko.CommandText =
@"
SELECT 
	_id, _guid, simnazw
FROM 
	ktrh
WHERE 
    (  (UPPER(simnazw) LIKE UPPER(@ImieNazwisko)) OR (UPPER(simnazw) LIKE UPPER(@NazwiskoImie)) OR (UPPER(simnazw) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(simnazw) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (_sect = @_sectk)
";
            lcmdImieNazwisko.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
            lcmdImieNazwisko.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
            lcmdImieNazwisko.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
            lcmdImieNazwisko.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
            lcmdImieNazwisko.Parameters.AddWithValue("@_sectk", GetSectk());
            using (NpgsqlDataReader reader = lcmdImieNazwisko.ExecuteReader())
            {
                if (reader.Read())
                {
                    kontrahentId = Convert.ToInt32(reader["_id"]);

                    if (reader.Read())
                    {
                        kontrahentId = null;
                    }
                }
            }

            // When the name alone gives no match or too many, the same patterns are narrowed by
            // the postcode found in sadres, again requiring a single row.
            if ((!kontrahentId.HasValue) && (!String.IsNullOrEmpty(kodPocztowy)))
            {
                lcmdImieNazwisko = conn.CreateCommand();
                lcmdImieNazwisko.Transaction = trans;
                lcmdImieNazwisko.CommandType = CommandType.Text;
                lcmdImieNazwisko.CommandText =
@"
SELECT 
	_id, _guid, simnazw
FROM 
	ktrh
WHERE 
    (  (UPPER(simnazw) LIKE UPPER(@ImieNazwisko)) OR (UPPER(simnazw) LIKE UPPER(@NazwiskoImie)) OR (UPPER(simnazw) LIKE UPPER(@ImieNazwisko2)) OR (UPPER(simnazw) LIKE UPPER(@NazwiskoImie2))  ) 
AND
    (sadres LIKE @kodPocztowy)
AND
    (_sect = @_sectk)
";
                lcmdImieNazwisko.Parameters.AddWithValue("@ImieNazwisko", "%" + imie + " " + nazwiskoPo + "%");
                lcmdImieNazwisko.Parameters.AddWithValue("@NazwiskoImie", "%" + nazwiskoPo + " " + imie + "%");
                lcmdImieNazwisko.Parameters.AddWithValue("@ImieNazwisko2", "%" + imie + " " + nazwiskoPrzed + "%");
                lcmdImieNazwisko.Parameters.AddWithValue("@NazwiskoImie2", "%" + nazwiskoPrzed + " " + imie + "%");
                lcmdImieNazwisko.Parameters.AddWithValue("@kodPocztowy", "%" + kodPocztowy + "%");
                lcmdImieNazwisko.Parameters.AddWithValue("@_sectk", GetSectk());
                using (NpgsqlDataReader reader = lcmdImieNazwisko.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["_id"]);

                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Candidate tax numbers come from the payment details. They are compared with sidvat after
        /// dashes and spaces are removed from the stored value. The candidates are spliced into the
        /// IN list as text, so each must already be a valid SQL value. As elsewhere, one row gives
        /// an id and two or more give null.
        /// </summary>
        private void GetKontrahentIdByNIP(NpgsqlConnection conn, NpgsqlTransaction trans, string paymentDetails, out int? kontrahentId)
        {
            kontrahentId = null;

            List<string> nipy = GetPossibleFragmentsForCompanyNIP(paymentDetails, true);
            if (nipy.Count > 0)
            {
                string sqlWhere = String.Join(",", nipy);

                NpgsqlCommand cmd = conn.CreateCommand();
                cmd.Transaction = trans;
                cmd.CommandType = CommandType.Text;
                cmd.CommandText =
string.Format(@"
SELECT 
	_id, _guid, sidvat
FROM 
	ktrh
WHERE 
    (REPLACE(REPLACE(sidvat,'-',''),' ','') IN ({0})) 
AND
    (_sect = @_sectk)
", sqlWhere);
                cmd.Parameters.AddWithValue("@_sectk", GetSectk());
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        kontrahentId = Convert.ToInt32(reader["_id"]);
                        if (reader.Read())
                        {
                            kontrahentId = null;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Finds the current statement (bystatus 0) for this section, day, configured IBAN,
        /// statement number and ledger account, or creates one. The time part of the date is
        /// dropped, so all transactions with the same statement date and number share one header.
        /// </summary>
        private int GetWyciagId(NpgsqlConnection conn, NpgsqlTransaction trans, DateTime dataWyciagu, string numerWyciagu)
        {
            DateTime sdatawyciagu = dataWyciagu.Date;

            /* 
             *   bystatus
             *   
             *       0 - bieżący
             *       1 - archiwalny
             *       
             *lidimportu
             *
             *        0 - normalny
             *        xx - import
            */


            NpgsqlCommand select_cmd = conn.CreateCommand();
            select_cmd.Transaction = trans;
            select_cmd.CommandType = CommandType.Text;
            select_cmd.CommandText =
@"
SELECT 
	_id, _guid
FROM 
	wycg
WHERE
    (_sect = @_sect)
AND
	(bystatus = @bystatus)
AND
	(sdatawyciagu = @sdatawyciagu)
AND	
	(siban  = @siban) 
AND	
	(snumer = @snumer) 
AND
	(skonto = @skonto)
";
            select_cmd.Parameters.AddWithValue("@_sect", GetSect()); 
            select_cmd.Parameters.AddWithValue("@bystatus", 0); 
            select_cmd.Parameters.AddWithValue("@sdatawyciagu", sdatawyciagu);
            select_cmd.Parameters.AddWithValue("@siban", this.NotifySettings.ImportAccountNo);
            select_cmd.Parameters.AddWithValue("@snumer", numerWyciagu);
            select_cmd.Parameters.AddWithValue("@skonto", this.NotifySettings.KontoKsiegowe);

            int? wyciagId = null;
            
            using (NpgsqlDataReader reader = select_cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    wyciagId = Convert.ToInt32(reader["_id"]);
                }
            }

            // A new header starts with zero opening and closing balances and with the placeholder
            // booking date '0001-01-01'. UpdateWyciagSaldoKoncowe recomputes the closing balance
            // after each line is added.
            if (wyciagId.HasValue == false)
            {
                NpgsqlCommand insert_cmd = conn.CreateCommand();
                insert_cmd.Transaction = trans;
                insert_cmd.CommandType = CommandType.Text;
                insert_cmd.CommandText =
@"
INSERT INTO 
	wycg
(
_sect,
siban, 
snumer, 
rsaldopocz, 
rsaldokonc, 
bystatus, 
sdataksieg, 
sdatawyciagu, 
lidimportu,
skonto, 
rsaldokoncimp
)
VALUES 
(
@_sect,
@siban,
@snumer,
0,
0,
0,
'0001-01-01',
@sdatawyciagu,
0,
@skonto,
0
);
";
                insert_cmd.Parameters.AddWithValue("@_sect", GetSect());
                insert_cmd.Parameters.AddWithValue("@siban", this.NotifySettings.ImportAccountNo); 
                insert_cmd.Parameters.AddWithValue("@snumer", numerWyciagu);
                insert_cmd.Parameters.AddWithValue("@sdatawyciagu", sdatawyciagu );
                insert_cmd.Parameters.AddWithValue("@skonto", this.NotifySettings.KontoKsiegowe);

                insert_cmd.ExecuteNonQuery();

                // currval reports the value this session last drew from the sequence. Because it
                // runs on the same connection right after the insert, it returns the new header's
                // id.
                NpgsqlCommand seq_cmd = conn.CreateCommand();
                seq_cmd.Transaction = trans;
                seq_cmd.CommandType = CommandType.Text;
                seq_cmd.CommandText =
@"
select currval(pg_get_serial_sequence('wycg', '_id'));
";
                wyciagId = Convert.ToInt32(seq_cmd.ExecuteScalar());
            }

            return wyciagId.Value;
        }
        /// <summary>
        /// Returns the contractor's account number for this section that matches the configured
        /// mask, in which each X, upper or lower case, becomes a LIKE wildcard. Example: "201-XXX"
        /// becomes "201-%%%". The first row read wins. An empty string is returned when nothing
        /// matches.
        /// </summary>
        private string GetKontrahentKontoByKontrahentId(NpgsqlConnection conn, NpgsqlTransaction trans, int kontrahentId, string kontoAnalityczne)
        {
            string kontoAnalityczneFound = "";
            NpgsqlCommand cmd = conn.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
	snumer, ssyntnumer, snazwa
FROM 
	kont
WHERE
    (_sect = @_sect)
AND
	(lkontrahent = @lkontrahent)
AND
	(snumer LIKE @snumer)
";
            cmd.Parameters.AddWithValue("@_sect", GetSect());
            cmd.Parameters.AddWithValue("@lkontrahent", kontrahentId);
            cmd.Parameters.AddWithValue("@snumer", kontoAnalityczne.ToUpper().Replace("X", "%"));
            using (NpgsqlDataReader reader = cmd.ExecuteReader())
            {
                if (reader.Read())
                {
                    kontoAnalityczneFound = (reader["snumer"] as string) ?? "";
                }
            }
            return kontoAnalityczneFound;
        }
        /// <summary>
        /// Builds one statement line from the transaction and inserts it inside the caller's
        /// database transaction.
        /// </summary>
        private void InsertWyciagPozycjaWyciagu(NpgsqlConnection conn, NpgsqlTransaction trans, int wyciagId, DateTime dtWyciagu, ITransaction.ITransaction transaction)
        {
            string tytulem          = transaction.TransactionPartnerName ?? "";
            string numerRachunku    = transaction.TransactionPartnerAccountNo ?? "";

            // Falls back to the virtual account number when the real partner account is empty.
            if (String.IsNullOrEmpty(numerRachunku))
            {
                numerRachunku = transaction.TransactionPartnerAccountNoVirtual ?? "";
            }

            // With ImportOnlyPaymentDetails set, the payment details are preferred and the
            // single-line description is used only when they are empty. Otherwise the description
            // is always used.
            string szczegoly = "";
            if (this.NotifySettings.ImportOnlyPaymentDetails == true)
            {
                szczegoly = transaction.GetPaymentDetails();
                if (String.IsNullOrEmpty(szczegoly))
                {
                    szczegoly = transaction.GetSingleLineDescription() ?? "";
                }
            }
            else
            {
                szczegoly = transaction.GetSingleLineDescription() ?? "";
            }

            // Identification runs in a fixed order: account mapping, account number, company name,
            // personal data, then tax number. Each step runs only if no earlier step produced an
            // id and its setting is enabled.
            int? kontrahentId = null;
            string kontoAnalityczne = "";
            bool detectedNoKontrahent = false;

            {
                string kontoAnalityczne2 = "";
                string kontrahentNazwa = "";
                if (GetPodmiotByAccountMapping(transaction, this.NotifySettings.ContractorAccountMapping, out kontoAnalityczne2, out kontrahentNazwa))
                {
                    // Direct mapping to a ledger account uses -1 as a marker id. That stops the
                    // later lookups, and detectedNoKontrahent skips the contractor account lookup,
                    // so the mapped account is written as it is.
                    if (this.NotifySettings.MapujBezposrednioNaKontoKsiegowe)
                    {
                        detectedNoKontrahent = true;
                        kontrahentId = -1;
                        kontoAnalityczne = kontoAnalityczne2;
                    }
                    else
                    {
                        // Otherwise the mapping result is treated as an account number and
                        // resolved to a contractor through ktrh.
                        GetKontrahentIdByAccountNumber(conn, trans, kontoAnalityczne2, out kontrahentId);
                    }
                }
            }

            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByAccountNumber))
            {
                GetKontrahentIdByAccountNumber(conn, trans, numerRachunku, out kontrahentId);
            }

            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByCompanyName))
            {
                string kodPocztowy = GetKodPocztowy(transaction.GetSingleLineDescription());
                GetKontrahentIdByCompanyName(conn, trans, transaction.GetPartnerName() ?? "", kodPocztowy, "simnazw", out kontrahentId);
            }

            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByPersonalData))
            {
                string nazwiskoPo = "";
                string nazwiskoPrzed = "";
                string imie = "";
                string kodPocztowy = "";

                if (GetOsobaFizycznaData(transaction.TransactionDescription, out nazwiskoPo, out nazwiskoPrzed, out imie, out kodPocztowy))
                {
                    GetKontrahentIdByPersonalData(conn, trans, imie, nazwiskoPo, nazwiskoPrzed, kodPocztowy, out kontrahentId);
                }
            }

            if ((!kontrahentId.HasValue) && (this.NotifySettings.IdentifyByNIP))
            {
                GetKontrahentIdByNIP(conn, trans, transaction.TransactionPaymentDetails ?? "", out kontrahentId);
            }

            // A non-negative amount takes the receivables mask and a negative one the payables
            // mask. A contractor without a matching account gets an empty account, not the
            // technical one. Only a transaction with no identified contractor falls back to
            // KontoKontrahentowTechniczne.
            if (kontrahentId.HasValue)
            {
                if (detectedNoKontrahent == false)
                {
                    kontoAnalityczne = GetKontrahentKontoByKontrahentId(conn, trans, kontrahentId.Value, 
                        transaction.TransactionAmount >= 0.00M ? this.NotifySettings.KontoKontrahentowOdbiorcy : this.NotifySettings.KontoKontrahentowDostawcow);
                }
            }
            else
            {
                kontoAnalityczne = this.NotifySettings.KontoKontrahentowTechniczne;
            }

            NpgsqlCommand icmd = conn.CreateCommand();
            icmd.CommandType = CommandType.Text;
            icmd.Transaction = trans;
            icmd.CommandText =
@"
INSERT INTO 
	wycp
(
_sect,
lidwyciagu, 
sdata, 
rkwota, 
snazwa, 
sadres, 
sopis, 
siban, 
skonto, 
wstatus, 
snazwaimp, 
ltransakcja, 
snrtrans, 
lwnma
)
VALUES 
(
@_sect,
@lidwyciagu,
@sdata,
@rkwota,
@snazwa,
@sadres,
@sopis,
@siban,
@skonto,
0,
'',
0,
'',
0
);
";
            // The signed amount is stored as it is. The closing balance sums rkwota, so debits
            // lower it.
            decimal kwota = transaction.TransactionAmount;

            icmd.Parameters.AddWithValue("@_sect", GetSect());
            icmd.Parameters.AddWithValue("@lidwyciagu", wyciagId);
            icmd.Parameters.AddWithValue("@sdata", transaction.TransactionBookingDate.Date);
            icmd.Parameters.AddWithValue("@rkwota", kwota);
            // Name and description are cut to their first 200 characters.
            icmd.Parameters.AddWithValue("@snazwa", (tytulem.Length > 200 ? tytulem.Substring(0, 200) : tytulem) );
            icmd.Parameters.AddWithValue("@sadres", ("".Length > 200 ? "".Substring(0, 200) : "") );
            icmd.Parameters.AddWithValue("@sopis", (szczegoly.Length > 200 ? szczegoly.Substring(0, 200) : szczegoly));
            icmd.Parameters.AddWithValue("@siban", numerRachunku);
            icmd.Parameters.AddWithValue("@skonto", kontoAnalityczne);

            icmd.ExecuteNonQuery();

            NpgsqlCommand seq_cmd = conn.CreateCommand();
            seq_cmd.Transaction = trans;
            seq_cmd.CommandType = CommandType.Text;
            seq_cmd.CommandText =
@"
select currval(pg_get_serial_sequence('wycp', '_id'));
";
            int id = Convert.ToInt32(seq_cmd.ExecuteScalar());
        }
        private void UpdateWyciagSaldoKoncowe(NpgsqlConnection conn, int wyciagId)
        {
            NpgsqlCommand lcmd = conn.CreateCommand();
            lcmd.CommandType = CommandType.Text;
            lcmd.CommandText =
@"
UPDATE
	wycg
SET	
    rsaldokonc = COALESCE(rsaldopocz,0) + (SELECT COALESCE(SUM(rkwota),0) FROM wycp WHERE (lidwyciagu = @_id) AND (_sect = @_sect))
WHERE 
    (_id = @_id)
AND
    (_sect = @_sect)
;
";
            lcmd.Parameters.AddWithValue("@_id", wyciagId);
            lcmd.Parameters.AddWithValue("@_sect", GetSect());
            lcmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Reads the newest version string recorded for program 72, or "" if there is none.
        /// </summary>
        private string GetBaseWer(NpgsqlConnection conn)
        {
            DbCommand cmd = conn.CreateCommand();
            cmd.CommandType = CommandType.Text;
            cmd.CommandText =
@"
SELECT 
	swersjabazy
FROM 
	basewers
WHERE
	(cprogram = 72)
ORDER 
	BY _id DESC
FETCH FIRST 1 ROWS ONLY
";
            return (cmd.ExecuteScalar() as string) ?? "";
        }
        /// <summary>
        /// Uses two connections. The first resolves _firmaId and rejects newer database versions
        /// before any data is written. The second processes the queue. Each transaction is peeked
        /// and dequeued only after its commit. A failure rolls back, leaves that transaction at the
        /// head of the queue and rethrows, which stops the export.
        /// </summary>
        protected override void PerformSendNotifyImplementation()
        {
            using (NpgsqlConnection conn = new NpgsqlConnection(GetConnectionString()))
            {
                conn.Open();

                this._firmaId = GetFirmaId(conn);

                string wersjaOT = "2607";
                // Dots are removed and the letters A to D become digits 1 to 4, and the first four
                // characters are then compared with 2607. Example: "26.07" gives 2607, which
                // passes, while "26.08" gives 2608, which is rejected. A result shorter than four
                // characters makes Substring throw.
                string wersjaBazy = GetBaseWer(conn).Replace(".", "").Replace("A", "1").Replace("B", "2").Replace("C", "3").Replace("D", "4");
                int imp_wersjabazy = Int32.Parse(wersjaBazy.Substring(0, 4));

                if (imp_wersjabazy > Int32.Parse(wersjaOT))
                {
                    ThrowUnknownDatabaseVersion(imp_wersjabazy.ToString(), null);
                }

            }

            

            using (NpgsqlConnection conn = new NpgsqlConnection(GetConnectionString()))
            {
                conn.Open();

                NpgsqlTransaction trans = null;

                int count = 0;

                while (this.queue.Count > 0)
                {
                    ITransaction.ITransaction transaction = this.queue.Peek();

                    // The statement date depends on BankStatementType. For Dzienny it is the
                    // booking date only when ImportOnTransactionDate is set, otherwise today. For
                    // Miesieczny it is the last day of the booking month, so a booking on 2
                    // February goes to the statement dated 28 or 29 February. Any other type uses
                    // today.
                    DateTime dtWyciagu = DateTime.Today;

                    if (this.NotifySettings.BankStatementType == (int)BankStatementType.Dzienny)
                    {
                        if (this.NotifySettings.ImportOnTransactionDate)
                        {
                            dtWyciagu = transaction.TransactionBookingDate.Date;
                        }
                    }
                    else if (this.NotifySettings.BankStatementType == (int)BankStatementType.Miesieczny)
                    {
                        int daysInMonth = DateTime.DaysInMonth(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month);
                        dtWyciagu = new DateTime(transaction.TransactionBookingDate.Year, transaction.TransactionBookingDate.Month, daysInMonth);
                    }

                    // The statement number depends on the computed statement date, so transactions
                    // on different dates can land in different headers.
                    string numerWyciagu = FormatujNumerWyciagu(dtWyciagu, this.NotifySettings.BankStatementNumber);

                    int? wyciagId = null;
                    try
                    {
                        // Each queued transaction gets its own database transaction, so the header
                        // insert and the line insert commit or roll back together.
                        trans = conn.BeginTransaction();

                        wyciagId = GetWyciagId(conn, trans, dtWyciagu, numerWyciagu);

                        InsertWyciagPozycjaWyciagu(conn, trans, wyciagId.Value, dtWyciagu, transaction);

                        trans.Commit();
                        this.queue.Dequeue();
                        count++;

                        // Status and group are updated only after the commit and the dequeue, so a
                        // failed insert leaves the transaction's status unchanged.
                        UpdateTransactionGroupAndStatusAndNote(transaction,
                            this.NotifySettings.AssignStatusNameAfterImport,
                            this.NotifySettings.AssignGroupNameAfterImport,
                            null);
                    }
                    catch(System.Exception)
                    {
                        // The check avoids rolling back a transaction that has already committed,
                        // for example when the status update after the commit throws.
                        if ((trans != null && trans.IsCompleted == false))
                        {
                            trans.Rollback();
                        }

                        throw;
                    }

                    // The balance refresh runs after the commit. A failure there goes to
                    // HandleUpdateStatementSummaryException instead of stopping the loop, so the
                    // line stays saved.
                    if (wyciagId.HasValue)
                    {
                        try
                        {
                            UpdateWyciagSaldoKoncowe(conn, wyciagId.Value);
                        }
                        catch (Exception ex)
                        {
                            HandleUpdateStatementSummaryException(ex);
                        }
                    }
                }

                // Reports how many lines were written and how many transactions are still queued.
                OnPostToastNotification(new PostToastNotificationEventArgs("", "", null) { Title = this.GateName, Message = String.Format("Eksport zakończony.\r\nIlość zapisanych operacji: {0}.\r\nW kolejce: {1}.", count, this.queue.Count) });

            }
        }

        /// <summary>
        /// The explicit interface events forward to the base-class events, so subscribers attached
        /// through INotify.INotify receive what the base class raises.
        /// </summary>
        event ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
        {
            add
            {
                base.ExceptionOccurred += value;
            }
            remove
            {
                base.ExceptionOccurred -= value;
            }
        }

        event PostToastNotificationEventHandler INotify.INotify.PostToastNotification
        {
            add
            {
                base.PostToastNotification += value;
            }
            remove
            {
                base.PostToastNotification -= value;
            }
        }

    }
}
