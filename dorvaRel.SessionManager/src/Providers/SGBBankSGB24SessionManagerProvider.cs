/*
 * Configures the Asseco EBP provider for SGB24 with its own name, institution, UTF-8 responses and
 * base URL, keeping the base transaction parsing.
 */
using System.Text;

using dorvaRel.SessionManager.Interfaces;

using IAccount;
using Newtonsoft.Json.Linq;

namespace dorvaRel.SessionManager.Providers
{
	public class SGBBankSGB24SessionManagerProvider : AssecoEBPSessionManagerProvider, ISessionManager, ISessionManagerAccounts
	{
		public override string ProviderFriendlyName => "SGB Bank (SGB24)";

		public override BankInstitutions BankInstitution => BankInstitutions.biSGBBankSGB24;

		public override Encoding SessionManagerEncodingResponse => Encoding.UTF8;

		protected override string GetBaseURL() => "https://sgb24.pl";

		/// <summary>
		/// Only delegates, so parsing matches the base class.
		/// </summary>
		protected override ITransaction.TransactionBase ParseTransaction(JObject t)
		{
			return base.ParseTransaction(t);
		}
	}
}
