using ITransaction;
using System;
using System.Text;

namespace dorvaRel.Imports
{
  /// <summary>
  /// Importálási modul interfészosztály.
  /// 
  /// Az interfészt publikusra állítjuk, hogy külön fordítással tudjuk elkészíteni a modult. 
  /// Egyébként a használat és a felületek (private,public,...) korlátozásainak (nem lehet publikusabb a returntype/paraméter mint maga az interfész) miatt nem fordulna.
  /// </summary>
  public interface IFileImporter
  {
    /// <summary>
    /// A modul egyedi neve.
    /// </summary>
    string ImporterName { get; }
    /// <summary>
    /// A modul kategória neve.
    /// Ezt tudjuk használni a modulok csoportosítására. 
    /// </summary>
    string ImporterCategory { get; set; }
    /// <summary>
    /// Egy rövid magyarázó szöveg az importálandó fájl formátumáról.
    /// </summary>
    string TemplateDescription { get; }
    /// <summary>
    /// Az oszlop elválasztó jele.
    /// </summary>
    string Separator { get; set; }
    /// <summary>
    /// Egy magyarázó szöveg az oszlopelválasztó funkciójához.
    /// </summary>
    string SeparatorDescription { get; }
    /// <summary>
    /// A tizedesvessző karakter.
    /// </summary>
    string DecimalSeparator { get; set; }
    /// <summary>
    /// A tizedesvessző használatának magyarázó szövege. Mikor és hol kell megadni.
    /// </summary>
    string DecimalSeparatorDescription { get; }
    /// <summary>
    /// A fájl kódlapja.
    /// </summary>
    Encoding Encoding { get; set; }
    /// <summary>
    /// Az importálandó fájl kódlapjáról szóló eligazítás a felhasználónak.
    /// </summary>
    string EncodingDescription { get; }
    ///<summary>
    ///A fájlban elfordult dátumok megadott formátuma.
    ///</summary>
    string DateTimeFormat { get; set; }
    /// <summary>
    /// Az importálási modul által elvárt dinamikus paraméterek.
    /// </summary>
    string ImportParams { get; set; }
    /// <summary>
    /// Az az időpont ameddig a tranzakciók importálásra kerülnek. 
    /// </summary>
    DateTime? ImportDate { get; set; }
    /// <summary>
    /// A beimportálásra kerülő adatok sorrendje. Importálja az újabbakat elöl vagy hátul.
    /// </summary>
    bool NewestTransactionsOnTop { get; set; }
    /// <summary>
    /// Kiegészítő információ.
    /// </summary>
    string Info { get; set; }
    /// <summary>
    /// A számlaszám, amelyre a modul vonatkozik.
    /// </summary>
    string AccountNumber { get; set; }
    /// <summary>
    /// A számla pénzneme.
    /// </summary>
    string AccountCurrency { get; set; }
    /// <summary>
    /// A licenc tulajdonosa.
    /// </summary>
    string LicensedTo { get; }

    /// <summary>
    /// Előfeldolgozás a megadott importálandó fájlról.
    /// </summary>
    /// <param name="fileName">Az importálandó fájl a teljes útvonalával.</param>
    void Prepare(string fileName);
    /// <summary>
    /// Előfeldolgozás a megadott szöveges tartalomból.
    /// </summary>
    /// <param name="content">A tartalom szövege.</param>
    /// <param name="contentEncoding">A tartalom kódlapja.</param>
    void Prepare(string content, Encoding contentEncoding);
    /// <summary>
    /// Egy tranzakció generálás az importálandó forrásból.
    /// </summary>
    /// <returns>Eredménye a tranzakció vagy null ha már feldolgozott minden tranzakciót.</returns>
    ITransaction.ITransaction GetNextTransaction();
  }


    /// <summary>
    /// Kept internal, unlike IFileImporter, so license checking stays inside this assembly and is
    /// not part of the public contract that separately compiled import modules must implement.
    /// </summary>
    internal interface IKeyChecker
    {
        /// <summary>
        /// The key that the checker treats as valid. How it is derived is left to the implementing
        /// class.
        /// </summary>
        string CorrectLicenseKey { get; }
        /// <summary>
        /// Returns true only when the given key matches the given license id. Callers should treat
        /// a false result as unlicensed and not fall back to CorrectLicenseKey.
        /// </summary>
        bool CheckLicenseKey(string licenseId, string licenseKey);
    }
}
