/*
 * Wraps Win32 calls used around an embedded browser. It covers shutdown-block reasons for a
 * window, ending the WinINet session, reading cookies including HttpOnly ones, setting the URLMon
 * user agent, and setting a WinINet option from a 4-byte integer. The WinINet options are set with
 * a null handle, which applies them to the whole process rather than to one connection.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;

namespace dorvaRel.Base.Classes
{
    public class WinAPIHelper
    {
        #region Os

        /// <summary>
        /// Registers the reason text shown while the given window blocks a system shutdown;
        /// ShutdownBlockReasonDestroy removes it for the same handle.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ShutdownBlockReasonCreate(IntPtr hWnd, [MarshalAs(UnmanagedType.LPWStr)] string reason);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool ShutdownBlockReasonDestroy(IntPtr hWnd);

        #endregion Os

        #region  Browser Session

        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int lpdwBufferLength);

        private const int INTERNET_OPTION_END_BROWSER_SESSION = 42;

        public void ClearBrowserSession()
        {
            // The option carries no data, hence the null buffer and zero length.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_END_BROWSER_SESSION, IntPtr.Zero, 0);
        }

        #endregion  Browser Session

        #region Browser Cookies

        private const int INTERNET_COOKIE_HTTPONLY = 0x00002000;
        private const int ERROR_INSUFFICIENT_BUFFER = 122;

        [DllImport("wininet.dll", CharSet = CharSet.Auto, SetLastError = true)]
        [SecurityCritical, SuppressUnmanagedCodeSecurity]
        private static extern bool InternetGetCookieEx(string pchURL, string pchCookieName, StringBuilder pchCookieData,
                                                        ref int pcchCookieData, int dwFlags, IntPtr lpReserved);

        /// <summary>
        /// Returns the cookie string WinINet holds for uri, with HttpOnly cookies included because
        /// of the flag passed. On ERROR_INSUFFICIENT_BUFFER the API has written the needed size
        /// into bufferLength, so one retry is made with a builder of that size. Any other failure,
        /// or a failed retry, throws with the Win32 error code and the uri.
        /// </summary>
        [SecurityCritical]
        public static string GetGlobalCookies(string uri, int bufferLength = 1024)
        {
            StringBuilder cookieData = new StringBuilder(bufferLength);
            if (InternetGetCookieEx(uri, null, cookieData, ref bufferLength, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero))
            {
                return cookieData.ToString();
            }

            int error = Marshal.GetLastWin32Error();
            if (error == ERROR_INSUFFICIENT_BUFFER)
            {
                // Example: with the default 1024, a cookie string needing 3000 characters fails
                // the first call, bufferLength comes back holding the larger size, and this second
                // buffer fits it.
                cookieData = new StringBuilder(bufferLength);
                if (InternetGetCookieEx(uri, null, cookieData, ref bufferLength, INTERNET_COOKIE_HTTPONLY, IntPtr.Zero))
                {
                    return cookieData.ToString();
                }

                error = Marshal.GetLastWin32Error();
            }

            throw new System.Exception($"Błąd wywołania InternetGetCookieEx - kod: {error}\r\n{uri}");
        }

        #endregion Browser Cookies

        #region User Agent

        [DllImport("urlmon.dll", CharSet = CharSet.Ansi)]
        private static extern int UrlMkSetSessionOption(int dwOption, string pBuffer, int dwBufferLength, int dwReserved);

        private const int URLMON_OPTION_USERAGENT = 0x10000001;
        private const int URLMON_OPTION_USERAGENT_REFRESH = 0x10000002;

        public static void SetUserAgentForWebBrowser(string ua)
        {
            // Refreshes the user-agent session option first, then sets it to ua, passing its
            // character count as the length.
            RefreshUserAgentForWebBrowser();
            UrlMkSetSessionOption(URLMON_OPTION_USERAGENT, ua, ua.Length, 0);
        }

        public static void RefreshUserAgentForWebBrowser()
        {
            UrlMkSetSessionOption(URLMON_OPTION_USERAGENT_REFRESH, null, 0, 0);
        }

        #endregion User Agent

        #region Suppress Cookie Persist on domain change

        public static void SuppressCookiePersist()
        {
            int option = 81;
            int suppress = 3; // Option to supress cookie persist always
            // The 4-byte unmanaged buffer holds the integer InternetSetOption reads for this
            // option and is freed once the call returns.
            IntPtr optionPtr = Marshal.AllocHGlobal(4); // Allocats size for INT32 suppress

            Marshal.WriteInt32(optionPtr, suppress); // Writes the allocated INT32 suppress

            InternetSetOption(IntPtr.Zero, option, optionPtr, 4);

            Marshal.FreeHGlobal(optionPtr);
        }

        #endregion Suppress Cookie Persist on domain change
    }
}
