/*
 * Serializable holder of the shop API address, key, employee id and login/password that
 * NotifyIAIShop.SetConnecivity hands to the booking engine.
 */
using System;

namespace dorvaRel
{
    [Serializable()]
    public class ApiSettings
    {
        public string APIUrl { get; set; }
        public string APIKey { get; set; }
        public string APIEmployeeID { get; set; }
        public string Login { get; set; }
        public string Password { get; set; }
    }
}
