/*
 * Event payload that asks a handler for an extra authentication step on an account, such as an SMS
 * code, captcha text, token or anti-bot check. The read-only account sits beside settable hint,
 * type, URL and answer properties, so a handler can write its answer or Cancel into this same
 * object.
 */
using System;
using IAccount;

namespace dorvaRel.SessionManager.Events
{
    public class AuthenticationCodeRequestedEA : EventArgs
    {
        private readonly IAccount.IAccount _account;
        public enum AuthCodeTypeEnum
        {
            SMS = 0,
            ImageToTextCaptcha = 1,
            Token = 2,
            MobileApp = 3,
            GoogleReCaptchaV2 = 4,
            AntiBotAkamai = 5,
            AntiBotDataDome = 6,
            ManualLogOn = 7
        }
        /// <summary>
        /// The parameterless form passes null, so Account is null when this constructor is used.
        /// </summary>
        public AuthenticationCodeRequestedEA() : this(null)
        {

        }

        public AuthenticationCodeRequestedEA(IAccount.IAccount account)
        {
            _account = account;
            CodeNo = "";
            CodeNoHint = "";
            AuthCode = "";
            AuthCodeType = AuthCodeTypeEnum.SMS;
            // These defaults keep every string property here non-null, start the validator at .*,
            // a pattern that matches any text, and set the type to SMS.
            AuthCodeValidator = ".*";
        }
        public string CodeNo { get; set; }
        public string CodeNoHint { get; set; }
        public string AuthCode { get; set; }
        public string AuthCodeValidator { get; set; }
        public AuthCodeTypeEnum AuthCodeType { get; set; }

        public bool AccountHistoryPSD2 { get; set; }
        public byte[] Captcha{ get; set; }
        public string CaptchaURL { get; set; }
        public string AntiBotURL { get; set; }
        public string AntiBotSuccessValueRegEx { get; set; }
        public string OTPExchangeURL { get; set; }
        public bool Cancel { get; set; }

        public IAccount.IAccount Account => _account;
    }
}
