/*
 * Declares static Hashtable fields that every instance of the provider shares, so a write to any
 * of them affects all instances.
 */
using dorvaRel.Base.Convert;
using dorvaRel.Base.Date;
using dorvaRel.Base.ElementAutomationProvider;
using dorvaRel.SessionManager.Cookie;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.SessionManager.ValueObject;
using dorvaRel.SessionManagerWebBrowser.Json;
using dorvaRel.SessionManagerWebBrowser.Tree;
using HtmlAgilityPack;
using IAccount.AccountType;
using ITransaction.ValueObject;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Net.Http;
using TokenElementAutomationProvider = dorvaRel.ElementAutomationProvider.Session.PKO.Biznes.SessionWebAutomation.TokenElementAutomationProvider;

namespace dorvaRel.SessionManager.Providers
{
    public partial class PKOiPKOBiznesSessionManagerProvider: PKOiPKOBiznesSessionManager, ISessionManagerAccounts, ISessionManager
    {
        /// <summary>
        /// Both fields stay null until assigned, so indexing either one before then throws a
        /// NullReferenceException.
        /// </summary>
        private static Hashtable _titlesMap, _automaticTitles;
        /// <summary>
        /// Hashtable is untyped, so keys and values come back as object and need a cast.
        /// </summary>
        private static Hashtable _transactionTypes;
    }
}
