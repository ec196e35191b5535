// Stands in for CefSharp's request handler bases (CefSharp.Handler, CefSharp.ResponseFilter): a plain stand-in with only the members the program uses.
using System.IO;

namespace CefSharp.Handler
{
    public class RequestHandler : IRequestHandler
    {
        protected virtual IResourceRequestHandler GetResourceRequestHandler(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, bool isNavigation, bool isDownload, string requestInitiator, ref bool disableDefaultHandling)
        {
            return null;
        }
    }

    public class ResourceRequestHandler : IResourceRequestHandler
    {
        protected virtual IResponseFilter GetResourceResponseFilter(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            return null;
        }

        protected virtual CefReturnValue OnBeforeResourceLoad(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IRequestCallback callback)
        {
            return CefReturnValue.Continue;
        }

        protected virtual void OnResourceRedirect(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, ref string newUrl)
        {
        }

        protected virtual bool OnResourceResponse(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response)
        {
            return false;
        }

        protected virtual void OnResourceLoadComplete(IWebBrowser chromiumWebBrowser, IBrowser browser, IFrame frame, IRequest request, IResponse response, UrlRequestStatus status, long receivedContentLength)
        {
        }
    }
}

namespace CefSharp.ResponseFilter
{
    /// <summary>Copies the response data into the given stream.</summary>
    public class StreamResponseFilter : IResponseFilter
    {
        private Stream _responseStream;

        public StreamResponseFilter(Stream stream)
        {
            _responseStream = stream;
        }

        bool IResponseFilter.InitFilter()
        {
            return true;
        }

        FilterStatus IResponseFilter.Filter(Stream dataIn, out long dataInRead, Stream dataOut, out long dataOutWritten)
        {
            if (dataIn == null)
            {
                dataInRead = 0;
                dataOutWritten = 0;
                return FilterStatus.Done;
            }
            dataInRead = dataIn.Length;
            dataOutWritten = System.Math.Min(dataInRead, dataOut.Length);
            byte[] buffer = new byte[dataOutWritten];
            int read = dataIn.Read(buffer, 0, buffer.Length);
            dataOut.Write(buffer, 0, read);
            _responseStream.Write(buffer, 0, read);
            return dataInRead == dataOutWritten ? FilterStatus.Done : FilterStatus.NeedMoreData;
        }

        void System.IDisposable.Dispose()
        {
            _responseStream = null;
        }
    }
}

namespace CefSharp.Web
{
    /// <summary>An HTML page given as a string, loaded as a data URI.</summary>
    public class HtmlString
    {
        private readonly string _html;
        private readonly bool _base64Encode;

        public HtmlString(string html, bool base64Encode = false, string charset = null)
        {
            _html = html;
            _base64Encode = base64Encode;
        }

        public string Html { get { return _html; } }

        public string ToDataUriString()
        {
            return "data:text/html;base64," + System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(_html ?? ""));
        }
    }
}
