using IAutoOrderBooking.Interface;
using INotify.Events;
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using dorvaRel.Configuration;
using System.IO;
using System.Windows.Forms;
using IAutoOrderBooking;
using ITransaction;

namespace INotify
{
    /// <summary>
    /// Base 4 class introduces API for booking plugins
    /// </summary>
    public class NotifyBase4 : NotifyBase3
    {
        #region API for booking plugins

        // own lists
        private Queue<ManualResetEvent> _ownAwaiters = new Queue<ManualResetEvent>();
        private Queue<ManualResetEvent> _waitForPluginAwaiters = new Queue<ManualResetEvent>();

        public NotifyBase4() : base()
        {
            // Keep empty
        }

        /// <summary>
        /// Wysyła informację do logiki wewnętrznej pluginu, że ma obsłużyć zlecenie
        /// </summary>
        /// <param name="waitForPluginAwaiter"></param>
        /// <returns></returns>
        public virtual ManualResetEvent SendNotify(ManualResetEvent waitForPluginAwaiter)
        {
            var myAwaiter = new ManualResetEvent(false);
            lock (_ownAwaiters)
            {
                _ownAwaiters.Enqueue(myAwaiter);
            }
            if (waitForPluginAwaiter != null)
            {
                lock (_waitForPluginAwaiters)
                {
                    _waitForPluginAwaiters.Enqueue(waitForPluginAwaiter);
                }
            }

            SendNotify();

            return myAwaiter;
        }

        protected bool IsQueueEmpty()
        {
            lock (queue)
            {
                if (queue.Count == 0)
                {
                    return true;
                }
            }
            return false;
        }

        protected bool AreOwnAwaitersReady()
        {
            lock (_ownAwaiters)
            {
                if (_ownAwaiters.Count == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public bool IsWorkDone()
        {
            return IsQueueEmpty() && AreOwnAwaitersReady();
        }

        protected void TraceStarted()
        {
        }

        protected void TraceFinished()
        {
        }

        protected void TraceFinishedWithError()
        {
        }

        protected void WaitABit(int seconds = 1)
        {
            Thread.Sleep(seconds * 1000);
        }

        protected void WaitForPluginAwaiters()
        {
            ManualResetEvent[] awaiters = null;
            lock (_waitForPluginAwaiters)
            {
                if (_waitForPluginAwaiters.Count > 0)
                {
                    awaiters = _waitForPluginAwaiters.ToArray();
                    _waitForPluginAwaiters.Clear();
                }
            }
            if (awaiters != null)
                WaitHandle.WaitAll(awaiters);
        }

        protected void SetOwnAwaitersReady()
        {
            lock (_ownAwaiters)
            {
                while (_ownAwaiters.Count > 0)
                {
                    var awaiter = _ownAwaiters.Dequeue();
                    if (awaiter != null)
                        awaiter.Set();
                }
            }
        }

        #endregion

        #region Logging

        public bool LoggingEnabled { get; set; }

        protected StringBuilder _sbLogMessages = new StringBuilder();
        public string LogMessages
        {
            get
            {
                lock (_sbLogMessages)
                {
                    return _sbLogMessages.ToString();
                }
            }
        }

        protected void ClearLog()
        {
            _sbLogMessages.Clear();
        }

        /// <summary>
        /// Pokazuje okienko ość z przekazanym komunikatem
        /// </summary>
        /// <param name="msg">Komunikat do wyświetlenia</param>
        public void MsgBox(string msg)
        {
            MessageBox.Show(null, msg, GateName, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Dodaje pojedynczy komunikat do raportu.
        /// </summary>
        /// <param name="msg"></param>
        public virtual void LogMsg(string msg, bool forceLogMsg = false)
        {
            if (LoggingEnabled | forceLogMsg)
            {
                lock (_sbLogMessages)
                {
                    _sbLogMessages.AppendLine(msg);
                }
            }
        }

        /// <summary>
        /// Dodaje do raportu oznaczenie czasowe
        /// </summary>
        public virtual void LogTimeMarker()
        {
            LogMsg(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ":");
        }

        /// <summary>
        /// Dodaje wyjątek do raportu
        /// </summary>
        /// <param name="ex">Wyjątek</param>
        public void LogEx(Exception ex)
        {
            LogEx(ex, string.Empty);
        }

        /// <summary>
        /// Dodaje wyjątek do raportu
        /// </summary>
        /// <param name="ex">Wyjątek</param>
        /// <param name="msg">Dodatkowy komunikat</param>
        public void LogEx(Exception ex, string msg)
        {
            if (string.IsNullOrEmpty(msg))
            {
                LogMsg(ex.Message + Environment.NewLine + ex.StackTrace);
            }
            else
            {
                LogMsg(msg + Environment.NewLine + ex.Message + Environment.NewLine + ex.StackTrace);
            }
            OnExceptionOccurred(ex);
        }

        public void LogPresistLog(string msg)
        {
            try
            {
                string appPath = AppConfiguration.Instance.GetUserAppDataPath();
                string pluginPath = Directory.CreateDirectory(Path.Combine(appPath, "Plugins")).FullName;
                string filePath = Path.Combine(pluginPath, PresistGuid.ToString() + ".log");
                bool isNew = !File.Exists(filePath);
                using (StreamWriter sw = File.AppendText(filePath))
                {
                    if (isNew)
                    {
                        sw.WriteLine(string.Format("{0} ({1})", GateName, this.PresistGuid));
                    }
                    sw.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    sw.WriteLine(msg);
                    sw.Flush(); // Note this might be redundant as the dispose should do it
                }
            }
            catch (Exception)
            {
                // Ignore 
            }
        }
        #endregion
    }
}
