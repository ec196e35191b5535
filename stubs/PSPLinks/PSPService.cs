// Stands in for the payment-links library (payment links of internet payment providers): the providers' services can't be
// reached here and no provider is rebuilt, so creating a payment gives the document a payment id and a link on this machine
// (the PSPLinksUrl setting of the program's config, the payment page of stubs/WebServices), where every payment stays unpaid;
// only the members the program uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using dorvaRel.Base.Classes.Collections;
using emSzmalPSPLinks.Common.Exceptions;
using emSzmalPSPLinks.Models;

namespace emSzmalPSPLinks
{
    /// <summary>A provider of payment links.</summary>
    public interface IPSPService
    {
        /// <summary>Creates the payment of the document and sets its PaymentId, PaymentLink and PaymentLinkSet.</summary>
        Task CreatePayment(DocumentEntity document, List<Tuple<string, string>> configParams, bool sandbox);
    }

    public static class PSPService
    {
        private class LocalPSPService : IPSPService
        {
            private readonly int _pspId;

            public LocalPSPService(int pspId)
            {
                _pspId = pspId;
            }

            public Task CreatePayment(DocumentEntity document, List<Tuple<string, string>> configParams, bool sandbox)
            {
                return Task.Run(() =>
                {
                    string linkBase = System.Configuration.ConfigurationManager.AppSettings["PSPLinksUrl"] ?? "";
                    document.PaymentId = string.Format("PSP{0}-{1}-{2}", _pspId, document.DocumentId, Guid.NewGuid().ToString("N").Substring(0, 12));
                    document.PaymentLink = linkBase + Uri.EscapeDataString(document.PaymentId) + "?kwota=" + document.DocumentValue.ToString("0.00", CultureInfo.InvariantCulture)
                        + "&waluta=" + Uri.EscapeDataString(document.DocumentCurrency ?? "PLN");
                    document.PaymentLinkSet = true;
                });
            }
        }

        /// <summary>The configuration parameters a provider needs; the stand-in knows none.</summary>
        public static List<SerializableKeyValuePair> GetConfigParams(int pspId)
        {
            return new List<SerializableKeyValuePair>();
        }

        public static IPSPService GetPSPService(int pspId)
        {
            return new LocalPSPService(pspId);
        }

        /// <summary>The masking service can't be reached: the link is returned as it is.</summary>
        public static string MaskURL(string url, DateTime? validTo, bool shortUrl = false)
        {
            return url;
        }
    }
}

namespace emSzmalPSPLinks.Models
{
    /// <summary>The document a payment link is created for.</summary>
    public class DocumentEntity
    {
        public int? DocumentId { get; set; }
        public string DocumentNumber { get; set; }
        public DateTime? DocumentDate { get; set; }
        public string DocumentNote { get; set; }
        public string DocumentCurrency { get; set; }
        public decimal DocumentValue { get; set; }
        public decimal DocumentValuePLN { get; set; }
        public string CustomerEmail { get; set; }
        public string CustomerFullName { get; set; }
        public string PaymentId { get; set; }
        public string PaymentLink { get; set; }
        public bool PaymentLinkSet { get; set; }
    }
}

namespace emSzmalPSPLinks.Common.Exceptions
{
    /// <summary>A provider refused or could not create a payment.</summary>
    public class PSPException : Exception
    {
        public PSPException(string message) : base(message)
        {
        }
    }
}
