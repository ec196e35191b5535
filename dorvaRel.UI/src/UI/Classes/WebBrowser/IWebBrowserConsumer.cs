/*
 * Defines what a browser consumer offers callers: cookie tracking with name and URL filters, page
 * DOM reads and edits and script runs that each return a Task of string, and events for cookies,
 * DOM load, resource requests, responses and page messages.
 */
using System.Threading.Tasks;

namespace dorvaRel.UI.Classes.WebBrowser
{
    public interface IWebBrowserConsumer
    {
        bool CookieTracking { get; set; }

        void AddCookieNameFilter(string name);

        void AddCookieURLFilter(string url);

        void ClearCookieFilterList();

        Task<string> GetElementAttributeById(string id, string name);
        Task<string> SetElementAttributeById(string id, string name, string value);
        Task<string> DeleteElementById(string id);
        Task<string> CreateInputHidden(string parentId, string id, string name, string value, string attributes);
        Task<string> GetOuterHTML();
        Task<string> ExecuteScript(string script);

        /// <summary>
        /// The event types are nested in WebBrowserConsumerBase, so implementers reference that
        /// class.
        /// </summary>
        event WebBrowserConsumerBase.SetCookieEH SetCookieEvent;
        event WebBrowserConsumerBase.DOMContentLoadedEH DOMContentLoadedEvent;
        event WebBrowserConsumerBase.WebResourceRequestedEH WebResourceRequestedEvent;
        event WebBrowserConsumerBase.WebResourceResponseReceivedEH WebResourceResponseReceivedEvent;
        event WebBrowserConsumerBase.WebMessageReceivedEH WebMessageReceivedEvent;
    }
}
