/*
 * Reads and writes the date-ranged DaneFirmy records together with their address, stores per-user
 * or global SystemSetting values, and runs raw SQL administration against the database. The
 * DaneFirmy periods are half-open ranges: SetDaneFirmy closes the open-ended record at the new
 * start date, and GetDaneFirmyByDate picks the one record whose range contains the given moment.
 * For settings, the save methods call EncryptSystemSettingValue just before SaveChanges and the
 * get methods call DecryptSystemSettingValue after the query. Both crypto helpers first call
 * AESSetUp, which fills the shared _IV and _salt fields. The SQL methods split scripts on GO lines
 * and run them in one transaction, apply numbered upgrade files above the stored version, and
 * create logins, databases and backups.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using System.Linq;
using System.IO;
using dorvaRel.ORM.Models.Aplikacja;
using dorvaRel.ORM.Models.Ogolne;
using System.Text.RegularExpressions;
using System.Data.Common;
using dorvaRel.ORM.Models.Adresy;
using System.Security.Cryptography;

namespace dorvaRel.ORM.Repositories
{
    public class SystemRep : BaseRepository
    {
        #region FIRMA
        #region METHODS DaneFirmy

        public List<Models.Ogolne.DaneFirmy> GetDaneFirmyList()
        {   
            using (dorvaRelEntities db = CreateDbContext())
            {
                return db.DaneFirmy.OrderByDescending(df => df.DataOd).Select(df => new Models.Ogolne.DaneFirmy
                {
                    DaneAdresowe = df.DaneAdresowe, DataDo = df.DataDo, DataOd = df.DataOd, Id = df.Id, NazwaFirmy = df.NazwaFirmy, NIP = df.NIP, NIPEU = df.NIPEU, RachunekBankowy = df.RachunekBankowy, REGON = df.REGON, UrzadSkarbowyId = df.UrzadSkarbowyId, Imie = df.Imie, Nazwisko = df.Nazwisko, DataUrodzenia = df.DataUrodzenia, Email = df.Email, Telefon = df.Telefon, NrEORI = df.NrEORI, BankNazwa = df.BankNazwa, BankSWIFT = df.BankSWIFT,
                    FirmaAdresId = df.FirmaAdresId,
                    FirmaAdres =
                        df.FirmaAdres == null ?
                        new Models.Adresy.Adres { Id = -1, KodPocztowy = string.Empty, Miejscowosc = string.Empty, NumerDomu = string.Empty, NumerLokalu = string.Empty, PanstwoId = null, PanstwoKod = null, Poczta = string.Empty, Ulica = string.Empty, Wojewodztwo = string.Empty, Powiat = string.Empty, Gmina = string.Empty, Uproszczony = false, AdresUprLinia1 = null, AdresUprLinia2 = null } :
                        new Models.Adresy.Adres { Id = df.FirmaAdres.Id, KodPocztowy = df.FirmaAdres.KodPocztowy, Miejscowosc = df.FirmaAdres.Miejscowosc, NumerDomu = df.FirmaAdres.NrDomu, NumerLokalu = df.FirmaAdres.NrLokalu, PanstwoId = df.FirmaAdres.PanstwoId, PanstwoKod = df.FirmaAdres.Panstwo == null ? null : df.FirmaAdres.Panstwo.Kod, Poczta = df.FirmaAdres.Poczta, Ulica = df.FirmaAdres.Ulica, Wojewodztwo = df.FirmaAdres.Wojewodztwo, Powiat = df.FirmaAdres.Powiat, Gmina = df.FirmaAdres.Gmina, Uproszczony = df.FirmaAdres.Uproszczony, AdresUprLinia1 = df.FirmaAdres.AdresUprLinia1, AdresUprLinia2 = df.FirmaAdres.AdresUprLinia2 }
                }).ToList();
            }
             
        }

        /// <summary>
        /// Loads one record by key with the same projection and empty-address default as
        /// GetDaneFirmyList. Single throws when no row has this id.
        /// </summary>
        public Models.Ogolne.DaneFirmy GetDaneFirmyById(int id)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                return db.DaneFirmy
                    .Where(w => w.Id == id)
                    .Select(s => new Models.Ogolne.DaneFirmy
                    {
                        Id = s.Id,
                        DataOd = s.DataOd,
                        DataDo = s.DataDo,
                        NazwaFirmy = s.NazwaFirmy,
                        NIPEU = s.NIPEU,
                        NIP = s.NIP,
                        REGON = s.REGON,
                        UrzadSkarbowyId = s.UrzadSkarbowyId,
                        Imie = s.Imie,
                        Nazwisko = s.Nazwisko,
                        DataUrodzenia = s.DataUrodzenia,
                        Email = s.Email,
                        Telefon = s.Telefon,
                        DaneAdresowe = s.DaneAdresowe,
                        RachunekBankowy = s.RachunekBankowy,
                        NrEORI = s.NrEORI,
                        BankNazwa = s.BankNazwa,
                        BankSWIFT = s.BankSWIFT,
                        FirmaAdresId = s.FirmaAdresId,
                        FirmaAdres =
                        s.FirmaAdres == null ?
                        new Models.Adresy.Adres { Id = -1, KodPocztowy = string.Empty, Miejscowosc = string.Empty, NumerDomu = string.Empty, NumerLokalu = string.Empty, PanstwoId = null, PanstwoKod = null, Poczta = string.Empty, Ulica = string.Empty, Wojewodztwo = string.Empty, Powiat = string.Empty, Gmina = string.Empty, Uproszczony = false, AdresUprLinia1 = null, AdresUprLinia2 = null } :
                        new Models.Adresy.Adres { Id = s.FirmaAdres.Id, KodPocztowy = s.FirmaAdres.KodPocztowy, Miejscowosc = s.FirmaAdres.Miejscowosc, NumerDomu = s.FirmaAdres.NrDomu, NumerLokalu = s.FirmaAdres.NrLokalu, PanstwoId = s.FirmaAdres.PanstwoId, PanstwoKod = s.FirmaAdres.Panstwo == null ? null : s.FirmaAdres.Panstwo.Kod, Poczta = s.FirmaAdres.Poczta, Ulica = s.FirmaAdres.Ulica, Wojewodztwo = s.FirmaAdres.Wojewodztwo, Powiat = s.FirmaAdres.Powiat, Gmina = s.FirmaAdres.Gmina, Uproszczony = s.FirmaAdres.Uproszczony, AdresUprLinia1 = s.FirmaAdres.AdresUprLinia1, AdresUprLinia2 = s.FirmaAdres.AdresUprLinia2 }
                    }).Single();
            }
        }

        /// <summary>
        /// Finds the record valid at the given moment: DataOd &lt;= data &lt; DataDo, where a null
        /// DataDo means the period is still open. If one record runs from day A to day B and the
        /// next starts on B, a query for B matches only the second, because DataDo is exclusive.
        /// SingleOrDefault returns null when no period covers the moment and throws when periods
        /// overlap.
        /// </summary>
        public Models.Ogolne.DaneFirmy GetDaneFirmyByDate(DateTime data)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                return db.DaneFirmy
                    .Where(w => w.DataOd <= data && (w.DataDo > data || w.DataDo == null))
                    .Select(s => new Models.Ogolne.DaneFirmy
                    {
                        Id = s.Id,
                        DataOd = s.DataOd,
                        DataDo = s.DataDo,
                        NazwaFirmy = s.NazwaFirmy,
                        NIP = s.NIP,
                        NIPEU = s.NIPEU,
                        REGON = s.REGON,
                        UrzadSkarbowyId = s.UrzadSkarbowyId,
                        DaneAdresowe = s.DaneAdresowe,
                        RachunekBankowy = s.RachunekBankowy,
                        Imie = s.Imie,
                        Nazwisko = s.Nazwisko,
                        DataUrodzenia = s.DataUrodzenia,
                        Email = s.Email,
                        Telefon = s.Telefon,
                        NrEORI = s.NrEORI,
                        BankNazwa = s.BankNazwa,
                        BankSWIFT = s.BankSWIFT,
                        FirmaAdresId = s.FirmaAdresId,
                        FirmaAdres =
                        s.FirmaAdres == null ?
                        new Models.Adresy.Adres { Id = -1, KodPocztowy = string.Empty, Miejscowosc = string.Empty, NumerDomu = string.Empty, NumerLokalu = string.Empty, PanstwoId = null, PanstwoKod = null, Poczta = string.Empty, Ulica = string.Empty, Wojewodztwo = string.Empty, Powiat = string.Empty, Gmina = string.Empty, Uproszczony = false, AdresUprLinia1 = null, AdresUprLinia2 = null } :
                        new Models.Adresy.Adres { Id = s.FirmaAdres.Id, KodPocztowy = s.FirmaAdres.KodPocztowy, Miejscowosc = s.FirmaAdres.Miejscowosc, NumerDomu = s.FirmaAdres.NrDomu, NumerLokalu = s.FirmaAdres.NrLokalu, PanstwoId = s.FirmaAdres.PanstwoId, PanstwoKod = s.FirmaAdres.Panstwo == null ? null : s.FirmaAdres.Panstwo.Kod, Poczta = s.FirmaAdres.Poczta, Ulica = s.FirmaAdres.Ulica, Wojewodztwo = s.FirmaAdres.Wojewodztwo, Powiat = s.FirmaAdres.Powiat, Gmina = s.FirmaAdres.Gmina, Uproszczony = s.FirmaAdres.Uproszczony, AdresUprLinia1 = s.FirmaAdres.AdresUprLinia1, AdresUprLinia2 = s.FirmaAdres.AdresUprLinia2 }

                    }).SingleOrDefault();
            }
        }

        /// <summary>
        /// Inserts a new period. If dataDo is null, the currently open period (DataDo null) is
        /// first closed at dataOd.Date, so that the two ranges meet without a gap under the
        /// exclusive DataDo rule that GetDaneFirmyByDate uses. Both changes are saved by the single
        /// SaveChanges, and the generated Id is written back into the caller's object.
        /// </summary>
        public void SetDaneFirmy(Models.Ogolne.DaneFirmy daneFirmy, DateTime dataOd, DateTime? dataDo)
        {
            using (dorvaRelEntities dc = CreateDbContext())
            {
                //sprawdzic czy nie ma juz wpisu na data od
                var wpis = dc.DaneFirmy.Where(w => w.DataOd == dataOd.Date).Any();
                // Rejects a second period that starts on the same day, compared against the date
                // part of dataOd only.
                if (wpis) throw new Exception("Wpis na podaną datę od już istnieje.");

                if (dataDo != null)
                {
                    wpis = dc.DaneFirmy.Where(w => w.DataOd == dataOd.Date).Any();
                    if (wpis) throw new Exception("Wpis na podaną datę do już istnieje.");
                }

                if (dataDo == null)
                {
                    // SingleOrDefault throws if more than one open period already exists.
                    var df = dc.DaneFirmy.Where(w => w.DataDo == null).SingleOrDefault();
                    if (df != null)
                    {
                        df.DataDo = dataOd.Date;
                    }
                }

                // Null text columns such as NIP and RachunekBankowy become empty strings, while
                // Imie, Nazwisko, Email and the bank fields keep any null.
                var data = new DaneFirmy
                {
                    NazwaFirmy = daneFirmy.NazwaFirmy ?? string.Empty,
                    DataOd = dataOd,
                    DataDo = dataDo,
                    NIP = daneFirmy.NIP ?? string.Empty,
                    NIPEU = daneFirmy.NIPEU ?? string.Empty,
                    REGON = daneFirmy.REGON ?? string.Empty,
                    UrzadSkarbowyId = daneFirmy.UrzadSkarbowyId,
                    DaneAdresowe = daneFirmy.DaneAdresowe ?? string.Empty,
                    RachunekBankowy = daneFirmy.RachunekBankowy ?? string.Empty,
                    Imie = daneFirmy.Imie,
                    Nazwisko = daneFirmy.Nazwisko,
                    DataUrodzenia = daneFirmy.DataUrodzenia,
                    Email = daneFirmy.Email,
                    Telefon = daneFirmy.Telefon,
                    NrEORI = daneFirmy.NrEORI,
                    BankNazwa = daneFirmy.BankNazwa,
                    BankSWIFT = daneFirmy.BankSWIFT,
                };

                // An address row is always created. When the caller gave no FirmaAdres, an empty
                // model is used, so the new record still gets an address with empty strings.
                var adres = new dorvaRel.ORM.Adres();
                var firmaAdres = daneFirmy.FirmaAdres ?? new Models.Adresy.Adres();
                adres.KodPocztowy = firmaAdres.KodPocztowy ?? string.Empty;
                adres.Miejscowosc = firmaAdres.Miejscowosc ?? string.Empty;
                adres.NrDomu = firmaAdres.NumerDomu ?? string.Empty;
                adres.NrLokalu = firmaAdres.NumerLokalu ?? string.Empty;
                adres.PanstwoId = firmaAdres.PanstwoId;
                adres.Poczta = firmaAdres.Poczta ?? string.Empty;
                adres.Ulica = firmaAdres.Ulica ?? string.Empty;
                adres.Wojewodztwo = firmaAdres.Wojewodztwo ?? string.Empty;
                adres.Powiat = firmaAdres.Powiat ?? string.Empty;
                adres.Gmina = firmaAdres.Gmina ?? string.Empty;
                adres.Uproszczony = firmaAdres.Uproszczony;
                adres.AdresUprLinia1 = firmaAdres.AdresUprLinia1 ?? string.Empty;
                adres.AdresUprLinia2 = firmaAdres.AdresUprLinia2 ?? string.Empty;


                // Linking through the navigation property lets the context insert the Adres first
                // and fill FirmaAdresId on save.
                data.FirmaAdres = adres;

                dc.DaneFirmy.Add(data);
                dc.SaveChanges();
                daneFirmy.Id = data.Id;
            }
        }


        /// <summary>
        /// Copies the editable fields from the model onto the stored record. Unlike SetDaneFirmy,
        /// text fields are copied as given, so nulls are kept, and FirmaAdresId is not copied
        /// because the address is reached through the navigation property.
        /// </summary>
        public void UpdateDaneFirmy(Models.Ogolne.DaneFirmy df)
        {
            using (dorvaRelEntities dc = CreateDbContext())
            {
                // Single throws when the id does not exist.
                var d = dc.DaneFirmy.Where(a => a.Id == df.Id).Single();
                if (d != null)
                {
                    d.DaneAdresowe = df.DaneAdresowe;
                    d.DataDo = df.DataDo;
                    d.DataOd = df.DataOd;
                    d.DataUrodzenia = df.DataUrodzenia;
                    d.Email = df.Email;
                    d.Imie = df.Imie;
                    d.NazwaFirmy = df.NazwaFirmy;
                    d.Nazwisko = df.Nazwisko;
                    d.NIP = df.NIP;
                    d.NIPEU = df.NIPEU;
                    d.RachunekBankowy = df.RachunekBankowy;
                    d.REGON = df.REGON;
                    d.Telefon = df.Telefon;
                    d.UrzadSkarbowyId = df.UrzadSkarbowyId;
                    d.NrEORI = df.NrEORI;
                    d.BankNazwa = df.BankNazwa;
                    d.BankSWIFT = df.BankSWIFT;
                    // A record saved without an address gets a new Adres attached here so that the
                    // field copies below have a target.
                    if (d.FirmaAdres == null)
                    {
                        d.FirmaAdres = new dorvaRel.ORM.Adres();
                    }
                    var adres = df.FirmaAdres;
                    // When the model has no address, the stored address is left unchanged.
                    if (adres != null)
                    {
                        d.FirmaAdres.KodPocztowy = adres.KodPocztowy ?? string.Empty;
                        d.FirmaAdres.Miejscowosc = adres.Miejscowosc ?? string.Empty;
                        d.FirmaAdres.NrDomu = adres.NumerDomu ?? string.Empty;
                        d.FirmaAdres.NrLokalu = adres.NumerLokalu ?? string.Empty;
                        d.FirmaAdres.PanstwoId = adres.PanstwoId;
                        d.FirmaAdres.Poczta = adres.Poczta ?? string.Empty;
                        d.FirmaAdres.Ulica = adres.Ulica ?? string.Empty;
                        d.FirmaAdres.Wojewodztwo = adres.Wojewodztwo ?? string.Empty;
                        d.FirmaAdres.Powiat = adres.Powiat ?? string.Empty;
                        d.FirmaAdres.Gmina = adres.Gmina ?? string.Empty;
                        d.FirmaAdres.Uproszczony = adres.Uproszczony;
                        d.FirmaAdres.AdresUprLinia1 = adres.AdresUprLinia1 ?? string.Empty;
                        d.FirmaAdres.AdresUprLinia2 = adres.AdresUprLinia2 ?? string.Empty;
                    }

                    dc.SaveChanges();

                }
            }
        }
        #endregion
        #endregion
        #region METHODS SystemSettings

        /// <summary>
        /// Filled by AESSetUp on every call and read right after by the encrypt and decrypt
        /// helpers, so AESSetUp must run before aes.IV is assigned.
        /// </summary>
        private byte[] _IV = new byte[16];
        private byte[] _salt = new byte[16];

        /// <summary>
        /// Password text passed to the key derivation in AESSetUp.
        /// </summary>
        private static readonly char[] INIT_DATA =
        {
            'K', 'E', 'Y', '_',
            'P', 'L', 'A', 'C', 'E', 'H', 'O', 'L', 'D', 'E', 'R'
        };

        /// <summary>
        /// Derives the AES key with PBKDF2 (Rfc2898DeriveBytes) from INIT_DATA and a fixed salt
        /// over 1000 iterations. Taking 32 bytes selects AES-256. Because the inputs never change,
        /// every call yields the same key and IV, and that is what lets DecryptSystemSettingValue
        /// reverse values written by EncryptSystemSettingValue.
        /// </summary>
        private byte[] AESSetUp()
        {
            // AES works on 16-byte blocks, so the CBC IV has to be 16 bytes long.
            _IV = Encoding.UTF8.GetBytes("IV-PLACEHOLDER-1");
            _salt = Encoding.UTF8.GetBytes("SALT-PLACEHOLDER");

            var key = new Rfc2898DeriveBytes(new string(INIT_DATA),
                _salt, // salt with must be at least eight bytes long
                1000);
            return key.GetBytes(32);
        }

        /// <summary>
        /// Works on the tracked entity before SaveChanges. Only a row whose name is the literal
        /// "KSeFSettings" is renamed to the configured KSeFSettings name and marked encrypted. Any
        /// other name sets encrypted to false and leaves the value as plain bytes.
        /// </summary>
        private void EncryptSystemSettingValue(SystemSetting ss)
        {
            var encrypted = false;
            switch (ss.systemSettingName)
            {
                case "KSeFSettings":
                    {
                        ss.systemSettingName = Configuration.Settings.KSeFSettings.SettingsName;
                        encrypted = true;
                        break;
                    }
                
            }
            ss.encrypted = encrypted;
            // Null or empty values are stored as they are, even when marked encrypted.
            // DecryptSystemSettingValue skips the same cases.
            if (ss.encrypted == true && ss.systemSettingValue != null && ss.systemSettingValue.Length > 0)
            {
                var clearBytes = ss.systemSettingValue;
                byte[] encrypted_ = null;
                byte[] key = AESSetUp();
                using (var aes = System.Security.Cryptography.Aes.Create())
                {
                    aes.Key = key;
                    aes.IV = _IV;
                    aes.Mode = CipherMode.CBC;
                    aes.Padding = PaddingMode.PKCS7;

                    using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    {
                        // With PKCS7 padding the ciphertext is rounded up to the next whole block:
                        // 20 plain bytes become 32, and 16 become 32 because a full padding block
                        // is added.
                        encrypted_ = encryptor.TransformFinalBlock(clearBytes, 0, clearBytes.Length);
                    }
                }
                ss.systemSettingValue = encrypted_;
            }
        }

        /// <summary>
        /// Reverses EncryptSystemSettingValue in place on the returned model, using the same
        /// derived key and IV. It accepts null, so the getters can pass a missing row straight
        /// through.
        /// </summary>
        private void DecryptSystemSettingValue(Models.Aplikacja.SystemSetting ss)
        {
            if (ss != null && ss.Encypted == true && ss.SystemSettingValue != null && ss.SystemSettingValue.Length > 0)
            {
                byte[] encryptedBytes = ss.SystemSettingValue;

                byte[] decrypted = null;

                byte[] key = AESSetUp();
                using (System.Security.Cryptography.Aes aes = System.Security.Cryptography.Aes.Create())
                {
                    aes.Key = key; aes.IV = _IV;
                    aes.Mode = System.Security.Cryptography.CipherMode.CBC;
                    aes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;

                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        // TransformFinalBlock also strips the PKCS7 padding, so the caller gets
                        // the original length back.
                        decrypted = decryptor.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
                    }
                }
                ss.SystemSettingValue = decrypted;
            }
        }

        /// <summary>
        /// Looks a setting up by its Guid and returns it with the value already decrypted, or null
        /// when no row matches.
        /// </summary>
        public Models.Aplikacja.SystemSetting GetSystemSettings(Guid id)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                var ss = db.SystemSetting
                    .Where(w => w.systemSettingId == id)
                    .Select(s => new Models.Aplikacja.SystemSetting
                    {
                        SystemSettingId = s.systemSettingId,
                        SystemSettingName = s.systemSettingName,
                        SystemSettingType = s.systemSettingType,
                        SystemSettingValue = s.systemSettingValue,
                        SecurityUserId = s.securityUserId,
                        Encypted = s.encrypted
                    }).SingleOrDefault();
                DecryptSystemSettingValue(ss);
                return ss;
            }
        }

        /// <summary>
        /// Looks a setting up by user and name. FirstOrDefault tolerates duplicate rows and returns
        /// one of them, because no ordering is applied.
        /// </summary>
        public Models.Aplikacja.SystemSetting GetSystemSettings(int securityUserId, string name)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                var ss = db.SystemSetting
                    .Where(w => w.systemSettingName == name && w.securityUserId == securityUserId)
                    .Select(s => new Models.Aplikacja.SystemSetting
                    {
                        SystemSettingId = s.systemSettingId,
                        SystemSettingName = s.systemSettingName,
                        SystemSettingType = s.systemSettingType,
                        SystemSettingValue = s.systemSettingValue,
                        SecurityUserId = s.securityUserId,
                        Encypted = s.encrypted
                    }).FirstOrDefault();
                DecryptSystemSettingValue(ss);
                return ss;
            }
        }

        /// <summary>
        /// Creates or updates the setting for this user and name. The value is assigned first and
        /// then encrypted on the entity, so what reaches the database is ciphertext whenever the
        /// name qualifies.
        /// </summary>
        public void SaveSystemSettings(int securityUserId, string systemSettingName, string systemSettingType, byte[] systemSettingValue)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                var ss = db.SystemSetting.Where(w => w.securityUserId == securityUserId && w.systemSettingName == systemSettingName).FirstOrDefault();
                if (ss != null)
                {
                    ss.systemSettingType = systemSettingType;
                    ss.systemSettingValue = systemSettingValue;
                }
                else
                {
                    ss = new SystemSetting
                    {
                        systemSettingId = Guid.NewGuid(),
                        securityUserId = securityUserId,
                        systemSettingName = systemSettingName,
                        systemSettingType = systemSettingType,
                        systemSettingValue = systemSettingValue
                    };
                    db.SystemSetting.Add(ss);
                }
                // This can also rename the row, so it must run after the lookup above, which used
                // the name the caller passed.
                EncryptSystemSettingValue(ss);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Creates or updates a setting by id. A new row has no user and an empty name, so
        /// EncryptSystemSettingValue does not encrypt it. An existing row is encrypted or not
        /// according to the name it already has.
        /// </summary>
        public void SaveSystemSettings(Guid systemSettingId, string systemSettingType, byte[] systemSettingValue)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                var ss = db.SystemSetting.Where(w => w.systemSettingId == systemSettingId).SingleOrDefault();
                if (ss != null)
                {
                    ss.systemSettingType = systemSettingType;
                    ss.systemSettingValue = systemSettingValue;
                }
                else
                {
                    ss = new SystemSetting
                    {
                        systemSettingId = systemSettingId,
                        securityUserId = null,
                        systemSettingName = string.Empty,
                        systemSettingType = systemSettingType,
                        systemSettingValue = systemSettingValue
                    };
                    db.SystemSetting.Add(ss);
                }
                EncryptSystemSettingValue(ss);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Deletes the setting for this user and name. SingleOrDefault throws if duplicates exist,
        /// and a missing row is no error.
        /// </summary>
        public void DeleteSystemSettings(int securityUserId, string name)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                var ss = db.SystemSetting
                    .Where(w => w.systemSettingName == name && w.securityUserId == securityUserId)
                    .SingleOrDefault();
                if (ss != null)
                {
                    db.SystemSetting.Remove(ss);
                }
                db.SaveChanges();
            }
        }

        public void DeleteSystemSettings(System.Guid id)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                var ss = db.SystemSetting
                    .Where(w => w.systemSettingId == id)
                    .SingleOrDefault();
                if (ss != null)
                {
                    db.SystemSetting.Remove(ss);
                }
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Unlike DeleteSystemSettings, this removes every row with this user and name, so
        /// duplicates are no problem.
        /// </summary>
        public void RemoveLayoutControlSetting(int securityUserId, string systemSettingName)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                db.SystemSetting.RemoveRange(db.SystemSetting.Where(w => w.systemSettingName == systemSettingName && w.securityUserId == securityUserId));
                

                db.SaveChanges();
            }
        }

        /// <summary>
        /// Removes all of the user's settings whose name begins with "LC.". StartsWith is
        /// translated to a SQL LIKE prefix match.
        /// </summary>
        public void RemoveLayoutControlSettings(int securityUserId)
        {
            using (dorvaRelEntities db = CreateDbContext())
            {
                db.SystemSetting.RemoveRange(db.SystemSetting.Where(w => w.systemSettingName.StartsWith("LC.") && w.securityUserId == securityUserId));


                db.SaveChanges();
            }
        }

        #endregion
        #region METHODS Database 

        /// <summary>
        /// Opening a connection is the whole test: success means no exception, and a failure
        /// surfaces as the SqlException thrown by Open.
        /// </summary>
        public void TestDatabase()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
            }
        }

        #region SQLS


        /// <summary>
        /// Treats the lowest securityUserId as the administrator. On an empty table MIN returns
        /// DBNull, which Convert.ToInt32 cannot convert, so the call then throws.
        /// </summary>
        internal int GetAdminSecurityUserIdPureSQL()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandText = @"SELECT MIN(securityUserId) FROM SecurityUser";
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        /// <summary>
        /// Deletes SystemHistoriaEncji rows older than 24 months counted back from today's
        /// midnight. Rows exactly at the cutoff are kept because the comparison is strict.
        /// </summary>
        public void DeleteAuditLogsPureSQL()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandText = @"
                DELETE FROM 
                    [SystemHistoriaEncji] 
                WHERE 
                    [DataSystemowa] < @DataSystemowa
                ";
                command.Parameters.AddWithValue("DataSystemowa", DateTime.Today.AddMonths(-24));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Returns the highest applied version number. MAX over an empty table yields DBNull,
        /// mapped to 0, so UpgradeDB then applies every package with a positive id.
        /// </summary>
        public long GetLatestSystemVersionNumerPureSQL()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandText = @"SELECT MAX(systemVersionNumer) FROM SystemVersion";
                var maxNumer = command.ExecuteScalar();
                if (maxNumer is null) return 0;
                if (maxNumer == DBNull.Value) return 0;
                return Convert.ToInt64(maxNumer);
            }
        }

        /// <summary>
        /// SCHEMA_NAME() with no argument gives the default schema of the connecting user. The
        /// result is null if the scalar is not a string.
        /// </summary>
        public static string GetDefaultDBSchemaPureSQL()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandText = @"SELECT SCHEMA_NAME()";
                return command.ExecuteScalar() as string;
            }
        }

        /// <summary>
        /// Brackets are doubled for the [identifier] parts and single quotes for the N'' password
        /// literal, because the values are spliced into the text instead of being passed as
        /// parameters. The batch creates the login in master, adds a user for it in master and in
        /// the application database, and grants db_owner there. The statements run as one batch
        /// with no transaction, so a failure partway leaves the earlier steps in place.
        /// </summary>
        public static void CreateSQLLoginPureSQL(string login, string password)
        {
            login = login?.Replace("]", "]]");
            password = password?.Replace("'", "''");
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                // The database name comes from the open connection and is escaped in the same way,
                // because it is also placed inside brackets.
                var database = conn.Database.Replace("]", "]]");
                SqlCommand command = conn.CreateCommand();
                command.CommandText = $@"
USE [master] 
CREATE LOGIN [{login}] WITH PASSWORD=N'{password}'
CREATE USER [{login}] FOR LOGIN [{login}]

USE [{database}]
CREATE USER [{login}] FOR LOGIN [{login}]

USE [{database}]
ALTER ROLE [db_owner] ADD MEMBER [{login}]
";
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Same sequence as CreateSQLLoginPureSQL, but the login is a Windows account, so no
        /// password is set.
        /// </summary>
        public static void CreateWindowsLoginPureSQL(string login)
        {
            login = login?.Replace("]", "]]");
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                var database = conn.Database.Replace("]", "]]");
                SqlCommand command = conn.CreateCommand();
                command.CommandText = $@"
USE [master] 
CREATE LOGIN [{login}] FROM WINDOWS
CREATE USER [{login}] FOR LOGIN [{login}]

USE [{database}]
CREATE USER [{login}] FOR LOGIN [{login}]

USE [{database}]
ALTER ROLE [db_owner] ADD MEMBER [{login}]
";
                command.ExecuteNonQuery();
            }
        }


        /// <summary>
        /// Counts the base tables in the default schema. COUNT(*) comes back as an int, so the as
        /// int? cast keeps it, and null or 0 means empty.
        /// </summary>
        public bool IsDatabaseEmpty()
        {
            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandText = 
                @"SELECT COUNT(*) from information_schema.tables
                WHERE table_type = 'base table'
                AND TABLE_SCHEMA = @schema";
                // Passing the schema as a parameter avoids placing it into the SQL text.
                command.Parameters.AddWithValue("schema", DefaultDBSchema ?? string.Empty);

                var res = command.ExecuteScalar() as int?;
                if (res is null) return true;
                if (res.Value == 0) return true;
                return false;
            }
        }

        public void ExecuteServiceSQL(string sqlText)
        {
            PureSQLExcecuteInTransaction(sqlText);
        }

        /// <summary>
        /// GO is a client-side batch separator that SQL Server does not accept, so the script is
        /// split on lines that begin with GO (any case) and each piece is sent on its own. All
        /// pieces share one transaction that is committed only after the last one. If any piece
        /// throws, the exception leaves the using block and disposing the uncommitted transaction
        /// rolls all of them back.
        /// </summary>
        public void PureSQLExcecuteInTransaction(string sqlText)
        {
            Regex goreg = new Regex("^GO", RegexOptions.IgnoreCase | RegexOptions.Multiline);
            string[] gos = goreg.Split(sqlText);

            using (SqlConnection conn = new SqlConnection(ConnectionString))
            {
                conn.Open();
                using (SqlTransaction trans = conn.BeginTransaction())
                {
                    foreach (string sql in gos)
                    {
                        try
                        {
                            PureSQLExcecuteInTransactionInner(conn, trans, sql);
                        }
                        catch (SqlException)
                        {
                            throw;
                        }
                    }
                    trans.Commit();
                }
            }
        }
        /// <summary>
        /// Runs one batch inside the caller's transaction. A command on a connection with an open
        /// transaction must have that transaction set, or SqlClient refuses to run it.
        /// </summary>
        public void PureSQLExcecuteInTransactionInner(SqlConnection conn, SqlTransaction trans, string sqlText)
        {
            SqlCommand command = conn.CreateCommand();
            command.Connection = conn;
            command.Transaction = trans;
            // Scripts use the <DBO> token for the schema name, and it is replaced with the
            // connecting user's default schema.
            sqlText = sqlText.Replace("<DBO>", DefaultDBSchema);
            command.CommandText = sqlText;
            command.ExecuteNonQuery();

        }



        /// <summary>
        /// Connects to tempdb because the target database, named by Initial Catalog, does not exist
        /// yet. The connection string must contain the Initial Catalog key, or the builder indexer
        /// throws.
        /// </summary>
        public void CreateEmptyDB()
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            var dbName = builder["Initial Catalog"].ToString();
            builder["Initial Catalog"] = "tempdb";

            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                command.CommandText = String.Format("CREATE DATABASE [{0}]", dbName.Replace("]", "]]"));
                command.ExecuteNonQuery();
            }
        }

        public void RunSQLInstallScript()
        {

            string sql = ReadSQLInstallScript();
            PureSQLExcecuteInTransaction(sql);
        }

        /// <summary>
        /// Applies upgrade scripts whose numbers exceed the stored version, in ascending order,
        /// each in its own transaction. With stored version 5 and files 3, 6 and 7, it runs 6 and
        /// then 7. The version is read once, so a failed package stops the loop while earlier
        /// packages stay committed.
        /// </summary>
        public void UpgradeDB()
        {
            var dbVersion = 0l;
            dbVersion = GetLatestSystemVersionNumerPureSQL();
            var i = from w in GetUpgradePackagesIds()
                    where w > dbVersion
                    orderby w ascending
                    select w;

            foreach (var id in i)
            {
                string sql = ReadSQLUpgardePackage(id);
                PureSQLExcecuteInTransaction(sql);
            }
        }

        /// <summary>
        /// Reads install.sql from SQLFolderPath. A missing file throws from File.ReadAllText.
        /// </summary>
        public static string ReadSQLInstallScript()
        {
            var path = Path.Combine(SQLFolderPath, "install.sql");
            return File.ReadAllText(path);
        }

        /// <summary>
        /// The file name must be exactly the package number, as GetUpgradePackagesIds lists it.
        /// </summary>
        public static string ReadSQLUpgardePackage(long id)
        {
            var path = Path.Combine(SQLFolderPath, "upgrades", $"{id}.sql");
            return File.ReadAllText(path);
        }

        /// <summary>
        /// Lists the *.sql files in the upgrades folder as numbers, sorted ascending. A file whose
        /// name is not a plain integer makes long.Parse throw a FormatException, which stops the
        /// whole upgrade.
        /// </summary>
        public static long[] GetUpgradePackagesIds()
        {
            var path = Path.Combine(SQLFolderPath, "upgrades");
            var allfiles = Directory.GetFiles(path, "*.sql");
            var allIds = from w in allfiles
                         let fileName = Path.GetFileNameWithoutExtension(w)
                         let versionInt = long.Parse(fileName)
                         select versionInt;
            return (from w in allIds
                    orderby w ascending
                    select w).ToArray();
        }

        /// <summary>
        /// Backs up the current database to SQL Server's default backup directory, read from the
        /// registry with xp_instance_regread. The file is named after the database plus a local
        /// yyyyMMdd HHmm stamp, and WITH FORMAT overwrites any existing media in that file.
        /// </summary>
        public void CreateDBBackup()
        {
            var cs = ConnectionString;
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = cs;
            var dbName = builder["Initial Catalog"].ToString();
            builder["Initial Catalog"] = "master";

            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                // Argument 0 goes inside brackets, so ] is doubled. Argument 1 goes inside a
                // string literal, so ' is doubled.
                command.CommandText = String.Format(@"
DECLARE @backupPath NVARCHAR(4000) 

EXEC master.dbo.xp_instance_regread 
            N'HKEY_LOCAL_MACHINE', 
            N'Software\Microsoft\MSSQLServer\MSSQLServer',N'BackupDirectory', 
            @backupPath OUTPUT, 'no_output' 

SET @backupPath = @backupPath + '\{1}'

BACKUP DATABASE [{0}] 
TO DISK = @backupPath
WITH FORMAT;

", dbName.Replace("]", "]]"), (dbName + " " + DateTime.Now.ToString("yyyyMMdd HHmm") + ".bak").Replace("'", "''"));
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Restores from a backup file into destinationDatabaseName through master. When the two
        /// names differ, MOVE is forced so the restored files get new names instead of clashing
        /// with the source database's files. MOVE expects the backup's logical files to be named
        /// backupDatabaseName and backupDatabaseName_log, and places them in the server's default
        /// data and log folders.
        /// </summary>
        public void RestoreDBBackup(string backupFilePath, string backupDatabaseName, string destinationDatabaseName, bool withReplace, bool withMove)
        {
            var builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            builder["Initial Catalog"] = "master";

            if (destinationDatabaseName != backupDatabaseName)
            {
                withMove = true;
            }

            // The names end up two string levels deep, once in the outer T-SQL literal assigned to
            // @sql and once in the RESTORE text it holds, so each quote becomes four. For example,
            // O'Brien is written as O''''Brien, appears as O''Brien inside @sql, and runs as
            // O'Brien.
            var destinationIdentifier = (destinationDatabaseName ?? string.Empty).Replace("]", "]]").Replace("'", "''''");
            var destinationName = destinationDatabaseName?.Replace("'", "''''");
            var backupName = backupDatabaseName?.Replace("'", "''''");
            var filePath = backupFilePath?.Replace("'", "''''");

            using (SqlConnection conn = new SqlConnection(builder.ConnectionString))
            {
                conn.Open();
                SqlCommand command = conn.CreateCommand();
                // The RESTORE statement is built inside @sql and run with EXEC because the folder
                // paths are known only at run time. In the MOVE clause, the sequence ''' +
                // @dataFolderPath + ''' closes the outer literal so that the variable's value is
                // spliced in. When the DefaultData or DefaultLog registry value is missing, the
                // backup path with \BACKUP replaced by \DATA is used instead. Format argument 0 is
                // unused, and REPLACE is appended to the MOVE clause or used on its own.
                command.CommandText = String.Format(@"
DECLARE @sql NVARCHAR(4000) 

DECLARE @backupPath NVARCHAR(4000) 
EXEC master.dbo.xp_instance_regread 
            N'HKEY_LOCAL_MACHINE', 
            N'Software\Microsoft\MSSQLServer\MSSQLServer',N'BackupDirectory', 
            @backupPath OUTPUT, 'no_output' 
SELECT @backupPath = ISNULL(@backupPath, '')


DECLARE @dataFolderPath NVARCHAR(4000) 
EXEC master.dbo.xp_instance_regread 
            N'HKEY_LOCAL_MACHINE', 
            N'Software\Microsoft\MSSQLServer\MSSQLServer',N'DefaultData', 
            @dataFolderPath OUTPUT, 'no_output' 
SELECT @dataFolderPath = ISNULL(@dataFolderPath, REPLACE(@backupPath,'\BACKUP','\DATA'))

DECLARE @logFolderPath NVARCHAR(4000)
EXEC master.dbo.xp_instance_regread 
            N'HKEY_LOCAL_MACHINE', 
            N'Software\Microsoft\MSSQLServer\MSSQLServer',N'DefaultLog', 
            @logFolderPath OUTPUT, 'no_output' 
SELECT @logFolderPath = ISNULL(@logFolderPath, REPLACE(@backupPath,'\BACKUP','\DATA'))

SELECT @sql = 
'
RESTORE DATABASE 
    [{1}] 
FROM 
    DISK = N''{2}''
{3}
{4}
'

EXEC (@sql)
",
                "",
                destinationIdentifier,
                filePath,
                withMove ? "WITH MOVE N''" + backupName + "'' TO N''' + @dataFolderPath + '\\" + destinationName + ".mdf'', " +
                    "MOVE N''" + backupName + "_log'' TO N''' + @logFolderPath + '\\" + destinationName + "_log.ldf'' " +
                    (withReplace ? ", REPLACE" : "") : "",
                !withMove && withReplace ? "WITH REPLACE" : "");
                command.ExecuteNonQuery();
            }
        }
        #endregion
        #endregion

    }
}
