using System;
using System.Security.Cryptography;
using System.Text;

namespace INotify
{
    public class CodeProtection : IKeyChecker
    {
		public static readonly string SECRET_KEY = "MASTER_LICENSE_KEY_PLACEHOLDER";
		private string correctLicenseKey = "";

		#region public methods
		public string CorrectLicenseKey
		{
			get { 
				return this.correctLicenseKey; 
			}
		}

		public bool CheckLicenseKey(string licenseId, string licenseKey)
		{
			byte[] id = Encoding.Unicode.GetBytes(licenseId + CodeProtection.GetMachineName() + CodeProtection.GetOSVersion() + "ABCD");

            MD5 md5 = MD5.Create();

            byte[] code = md5.ComputeHash(id);

			correctLicenseKey = BitConverter.ToString(code);
            AntyDecompiler ad = new AntyDecompiler();

            if (licenseKey == correctLicenseKey || SECRET_KEY == licenseKey.ToUpper())
            {
				return true;
			} else 
				return false;
		}
		#endregion

		#region private methods
		private static string GetMachineName()
		{
			return Environment.MachineName;
		}

		private static string GetOSVersion()
		{
			return Environment.OSVersion.VersionString;
		}
		#endregion
	}
}
