/*
 * Wraps a session manager's payment-order import for one managed account. ExportOrders passes the
 * supplied data, format, encoding and names to ImportPaymentOrdersAsync together with the account
 * given at construction. Callers hook up and remove their own handlers for the import events
 * through AttachISMOrdersImportEvents and DetachISMOrdersImportEvents.
 */
using System.Text;
using dorvaRel.Base;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Models;
using dorvaRel.SessionManager.Interfaces;
using System;
using System.Xml.Serialization;

namespace dorvaRel
{
    public class PaymentOrdersExporter:SessionManagerBaseConsumer
    {
        public delegate void EventISMOrdersImportAttacherDelegate(ISessionManagerImportPaymentOrders sm);
        
        protected ISessionManagerImportPaymentOrders _smOrdersImport;

        public PaymentOrdersExporter(AccountManaged am, ISessionManagerImportPaymentOrders smOrdersImport):base (am,smOrdersImport)
        {
            this._smOrdersImport = smOrdersImport;
        }

        /// <summary>
        /// Session-manager exceptions are shown to the user through ErrorSink.
        /// </summary>
        protected override void SMExceptionHandler(System.Exception ex)
        {
            ErrorSink.Instance.CatchAndDisplayError(ex, "", false);
        }

        /// <summary>
        /// The base events are attached before the caller's delegate runs. Detaching reverses this
        /// order and runs the delegate first, then detaches the base events.
        /// </summary>
        public void AttachISMOrdersImportEvents(EventISMOrdersImportAttacherDelegate eventAttacher)
        {
            this.AttachISMEvents();
            if ((eventAttacher != null))
            {
                eventAttacher(this._smOrdersImport);
            }
        }

        public void DetachISMOrdersImportEvents(EventISMOrdersImportAttacherDelegate eventDettacher)
        {
            if ((eventDettacher != null))
            {
                eventDettacher(this._smOrdersImport);
            }
            this.DetachISMEvents();
        }






        public void ExportOrders(IAccount.IAccount account, string importData, string importFormat, Encoding importDataEncoding, string importFileName, string importName)
        {             
            this._smOrdersImport.ImportPaymentOrdersAsync(this._am, importData, importFormat, importDataEncoding, importFileName, importName);        
        }
    }
    
}
