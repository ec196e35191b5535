// Stands in for CefSharp (the Chromium browser engine, not served): a plain stand-in with only the members the program uses.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Threading.Tasks;

namespace CefSharp
{
    /// <summary>Stands in for CefSharp.Cef: the engine's one-time start.</summary>
    public static class Cef
    {
        public static bool IsInitialized { get; private set; }

        public static bool Initialize(CefSharp.WinForms.CefSettings settings)
        {
            IsInitialized = true;
            return true;
        }
    }

    public interface IRequestContext { }

    public class RequestContext : IRequestContext { }

    public interface IBrowser { }

    public interface IFrame
    {
        bool IsMain { get; }
        string Url { get; }
    }

    public interface IWebBrowser
    {
        bool IsBrowserInitialized { get; }
        IRequestHandler RequestHandler { get; set; }
    }

    public interface IRequestHandler { }

    public interface IResourceRequestHandler { }

    public interface IRequestCallback { }

    public enum CefReturnValue { Cancel = 0, Continue = 1, ContinueAsync = 2 }

    public enum UrlRequestStatus { Unknown = 0, Success = 1, IoPending = 2, Canceled = 3, Failed = 4 }

    public enum ResourceType { MainFrame = 0, SubFrame = 1, Stylesheet = 2, Script = 3, Image = 4, Xhr = 11 }

    public enum PostDataElementType { Empty = 0, Bytes = 1, File = 2 }

    public enum FilterStatus { NeedMoreData = 0, Error = 1, Done = 2 }

    public interface IPostDataElement
    {
        PostDataElementType Type { get; }
        byte[] Bytes { get; set; }
    }

    public interface IPostData
    {
        IList<IPostDataElement> Elements { get; }
        void RemoveElements();
        void AddData(byte[] bytes);
    }

    public interface IRequest
    {
        ulong Identifier { get; }
        ResourceType ResourceType { get; }
        string Url { get; set; }
        string Method { get; set; }
        NameValueCollection Headers { get; set; }
        IPostData PostData { get; }
        void SetHeaderByName(string name, string value, bool overwrite);
    }

    public interface IResponse
    {
        NameValueCollection Headers { get; set; }
    }

    public interface IResponseFilter : IDisposable
    {
        bool InitFilter();
        FilterStatus Filter(Stream dataIn, out long dataInRead, Stream dataOut, out long dataOutWritten);
    }

    public class Cookie
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string Domain { get; set; }
        public string Path { get; set; }
    }

    public interface ICookieManager
    {
        bool DeleteCookies(string url = null, string name = null);
        Task<List<Cookie>> VisitUrlCookiesAsync(string url, bool includeHttpOnly);
    }

    /// <summary>Keeps the cookies set on it; the stand-in browser sets none itself.</summary>
    public class CookieManager : ICookieManager
    {
        private readonly List<Cookie> _cookies = new List<Cookie>();

        public bool DeleteCookies(string url = null, string name = null)
        {
            _cookies.RemoveAll(c => name == null || c.Name == name);
            return true;
        }

        public Task<List<Cookie>> VisitUrlCookiesAsync(string url, bool includeHttpOnly)
        {
            return Task.FromResult(new List<Cookie>(_cookies));
        }
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame, int httpStatusCode)
        {
            Browser = browser;
            Frame = frame;
            HttpStatusCode = httpStatusCode;
        }

        public IBrowser Browser { get; private set; }
        public IFrame Frame { get; private set; }
        public string Url { get { return Frame != null ? Frame.Url : null; } }
        public int HttpStatusCode { get; private set; }
    }

    public class JavascriptMessageReceivedEventArgs : EventArgs
    {
        public JavascriptMessageReceivedEventArgs(object message)
        {
            Message = message;
        }

        public object Message { get; private set; }

        /// <summary>Converts the posted object to T by its property names.</summary>
        public T ConvertMessageTo<T>()
        {
            if (Message is T)
                return (T)Message;
            return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(Newtonsoft.Json.JsonConvert.SerializeObject(Message));
        }
    }

    public class JavascriptResponse
    {
        public bool Success { get; set; }
        public string Message { get; set; }
        public object Result { get; set; }
    }
}
