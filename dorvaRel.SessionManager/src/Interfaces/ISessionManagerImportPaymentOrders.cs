using System.Text;
using dorvaRel.SessionManager.Events;

namespace dorvaRel.SessionManager.Interfaces
{
    /// <summary>
    /// Menedżer sesji przyjmujący import zleceń płatniczych z pliku.
    /// </summary>
    public interface ISessionManagerImportPaymentOrders : ISessionManager
    {
        string[] SupportedImportFormats { get; }
        string[] SupportedImportEncodings { get; }

        event ImportPaymentOrdersCompletedEH ImportPaymentOrdersCompleted;

        void ImportPaymentOrders(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName);
        void ImportPaymentOrdersAsync(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName);
    }
}
