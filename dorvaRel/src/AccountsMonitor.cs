/*
 * Queues managed accounts for a session-manager refresh and starts them one at a time, either on
 * demand or from a periodic monitor check. CheckAccounts filters the application's accounts
 * through CanCheckAccount, which also pushes decrypted login data into each session manager.
 * CheckChosenAccounts then enqueues them, and PerformQueuedTasks dequeues a single account only
 * while TaskCounter is zero. CheckMonitoredAccounts uses the daytime window, the weekday schedule
 * or the interval, together with _lastChecked, to decide whether a monitored check is due. Counter
 * changes and on/off switches are announced through the MonitorTaskQueueCountersChanged and
 * MonitorOnOff events.
 */
using System;
using System.Collections.Generic;
using dorvaRel.SessionManager.Interfaces;
using dorvaRel.Classes;

namespace dorvaRel
{
    public class AccountsMonitor
    {
        private bool _monitorEnabled = false;
        /// <summary>
        /// Time of the last monitored check. Null means there has been none yet, so neither the
        /// interval wait nor the five-minute guard applies and the next due check runs at once.
        /// </summary>
        private DateTime? _lastChecked;
        public bool MonitorEnabled
        {
            get { return _monitorEnabled; }
            // Turning the monitor off also forgets _lastChecked, so the first check after
            // re-enabling is not held back by the earlier one. MonitorOnOff is raised on every
            // assignment, even when the value does not change.
            set 
            { 
                _monitorEnabled = value;
                if (!_monitorEnabled)
                    this._lastChecked = null;
                OnMonitorOnOff(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Clears the flag without resetting _lastChecked and without raising MonitorOnOff, so
        /// listeners are not told of this change.
        /// </summary>
        public void ForcedTurnOff()
        {
            _monitorEnabled = false;
        }

        /// <summary>
        /// Read by CheckMonitoredAccounts, which compares both hours with DateTime.Hour
        /// inclusively. For example, a start of 8 and a stop of 16 lets checks run from 08:00 until
        /// 16:59.
        /// </summary>
        public bool MonitorDuringDaytimeOnly { get; set; }
        public int MonitorDuringDaytimeOnlyHourStart { get; set; }   
        public int MonitorDuringDaytimeOnlyHourStop { get; set; }

       
        /// <summary>
        /// Copies only the three daytime-window settings. Schedule and interval settings are read
        /// afresh on every CheckMonitoredAccounts call, so this method has to be called again after
        /// the window settings change.
        /// </summary>
        public void ReadSettingsFormConfiguration()
        {
            this.MonitorDuringDaytimeOnly = dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorDuringDaytimeOnly;
            this.MonitorDuringDaytimeOnlyHourStart = dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorDuringDaytimeOnlyHourStart;
            this.MonitorDuringDaytimeOnlyHourStop = dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorDuringDaytimeOnlyHourStop;
            
        }
        /// <summary>
        /// Gates PerformQueuedTasks: a queued account is started only while this is zero. Assigning
        /// it raises MonitorTaskQueueCountersChanged.
        /// </summary>
        private int _taskCounter;
        public int TaskCounter
        {
            get { return this._taskCounter; }
            set
            {
                this._taskCounter = value;
                this.OnMonitorTaskQueueCountersChanged();
            }
        }
        private Queue<dorvaRel.Classes.AccountManaged> _taskQueue = new Queue<dorvaRel.Classes.AccountManaged>();
        public int TaskQueueCounter
        {
            get { return this._taskQueue.Count; }
        }
        /// <summary>
        /// Returns the name of the queue head, or a dash when the queue is empty. Peeking leaves
        /// the queue unchanged.
        /// </summary>
        public string NextTask
        {
            get
            {
                if ((this._taskQueue.Count == 0))
                {
                    return "-";
                }
                else
                {
                    return this._taskQueue.Peek().AccountName;
                }
            }
        }
        
        /// <summary>
        /// Adds the account only when Contains does not find it in the queue, and returns whether
        /// it was added. The change event is raised only on an actual add.
        /// </summary>
        private bool EnqueueTask(dorvaRel.Classes.AccountManaged am)
        {
            bool result = false;
            if (!(this._taskQueue.Contains(am)))
            {
                _taskQueue.Enqueue(am);
                result = true;
                this.OnMonitorTaskQueueCountersChanged();
            }
            return result;
        }

        #region OnMonitorTaskQueueCountersChanged/MonitorTaskQueueCountersChanged
        public event EventHandler MonitorTaskQueueCountersChanged;
        protected void OnMonitorTaskQueueCountersChanged()
        {
            if ((this.MonitorTaskQueueCountersChanged != null))
                this.MonitorTaskQueueCountersChanged(this, EventArgs.Empty);
        }
        #endregion
        #region OnMonitorOnOff/MonitorOnOff
        public event EventHandler MonitorOnOff;
        protected void OnMonitorOnOff(object sender, EventArgs e)
        {
            if ((this.MonitorOnOff != null))
                this.MonitorOnOff(sender, e);
        }
        #endregion

        /// <summary>
        /// Logs out only an AccountManaged whose session manager implements
        /// ISessionManagerAccounts, and only when that session is not already Disconnected. Any
        /// other account is ignored.
        /// </summary>
        public void DisconnectSelected(dorvaRel.Classes.Account a)
        {
            if ((a is dorvaRel.Classes.AccountManaged))
            {
                dorvaRel.Classes.AccountManaged am = ((dorvaRel.Classes.AccountManaged)(a));
                if ((am.SessionManager is ISessionManagerAccounts))
                {
                    ISessionManagerAccounts smAccounts = ((ISessionManagerAccounts)(am.SessionManager));
                    if ((smAccounts.ConnectionStatus != dorvaRel.SessionManager.Events.ConnectionStatusEnum.Disconnected))
                    {
                        smAccounts.Logout();
                    }
                }
            }
        }
        public void DisconnectAll()
        {
            foreach(var a in dorvaRelApp.AccountsManager.Accounts)
            {
                this.DisconnectSelected(a);
            }           
        }
        
        public void PerformQueuedTasks()
        {
            // With a non-zero TaskCounter nothing is dequeued, and the queued accounts wait for a
            // later call. Each call starts at most one account.
            if (this._taskQueue.Count > 0 && this._taskCounter == 0)
            {
                dorvaRel.Classes.AccountManaged am = this._taskQueue.Dequeue();
                // A queued account whose session manager does not implement
                // ISessionManagerAccounts is skipped and the next queued task is tried.
                ISessionManagerAccounts smAccounts = am.SessionManager as ISessionManagerAccounts;
                if (smAccounts != null)
                    smAccounts.GetAccountDetailsAsync(am);
                else
                    this.PerformQueuedTasks();
            }
        }
        /// <summary>
        /// Empties the queue without raising MonitorTaskQueueCountersChanged.
        /// </summary>
        public void ClearAllTasks()
        {
            this._taskQueue.Clear();
        }
        /// <summary>
        /// Returns true for an AccountManaged that is not yet queued and passes the filters.
        /// onlyIfMonitored requires the monitored setting, and onlyIfTurnOnAccount requires the
        /// not-checked setting to be off. alreadyInQueue is set only for a queued AccountManaged;
        /// any other account type yields false with alreadyInQueue false.
        /// </summary>
        public bool CanCheckAccount(dorvaRel.Classes.Account a, bool onlyIfMonitored, bool onlyIfTurnOnAccount, out bool alreadyInQueue)
        {
            alreadyInQueue = false;
			bool result = false;
            if ((a is dorvaRel.Classes.AccountManaged))
            {
                dorvaRel.Classes.AccountManaged am = ((dorvaRel.Classes.AccountManaged)(a));
                if (!(this._taskQueue.Contains(am)))
                {
                    if (((!onlyIfMonitored || am.AccountSettings.AccountSettingsMonitored)
                                && (!onlyIfTurnOnAccount || !am.AccountSettings.AccountSettingsNotChecked)))
                    {
                        // Login data is pushed only when the session manager implements
                        // ISessionManagerAccounts. The account still counts as checkable without
                        // it, and PerformQueuedTasks later skips it.
                        if ((am.SessionManager is ISessionManagerAccounts))
                        {
                            ISessionManagerAccounts smAccounts = ((ISessionManagerAccounts)(am.SessionManager));
                            string login = am.AccountSettings.AccountSettingsLogin;
                            // The stored password and token are decrypted only when present; a
                            // null or empty setting becomes an empty string.
                            string password = "";
                            if ((!string.IsNullOrEmpty(am.AccountSettings.AccountSettingsPassword)))
                                password = dorvaRelApp.Encrypter.Decrypt(am.AccountSettings.AccountSettingsPassword);
                            string token = "";
                            if ((!string.IsNullOrEmpty(am.AccountSettings.AccountSettingsToken)))
                                token = dorvaRelApp.Encrypter.Decrypt(am.AccountSettings.AccountSettingsToken);
                            // A null NoToken setting is treated as false.
                            bool noToken = false;
                            if ((am.AccountSettings.AccountSettingsNoToken.HasValue))
                                noToken = am.AccountSettings.AccountSettingsNoToken.Value;
                            string userContext = am.AccountSettings.AccountSettingsUserContext;
                            dorvaRel.SessionManager.Events.Classes.AuthenticationData authData = new dorvaRel.SessionManager.Events.Classes.AuthenticationData();
                            authData.UserLogin = login;
                            authData.UserPassword = password;
                            authData.Token = token;
                            authData.NoToken = noToken;
                            authData.UserContext = userContext;
                            smAccounts.SetAccountAuthorizationData(am, authData, true);
                        }
                        result = true;
                    }
                }
                else 
                    alreadyInQueue = true;
            }
            return result;
        }

        /// <summary>
        /// Checks every managed account except those marked not-checked, whether they are monitored
        /// or not.
        /// </summary>
        public void CheckAllAccounts()
        {
            this.CheckAccounts(false,true);
        }

        /// <summary>
        /// Runs a monitored-only check if one is due. For example, with a daytime window of 8 to
        /// 16, a call at 17:05 has hour 17, which exceeds the stop hour, so it returns without
        /// checking.
        /// </summary>
        public void CheckMonitoredAccounts()
        {
            DateTime dt = DateTime.Now;
            if (this.MonitorDuringDaytimeOnly)
            {
                if ((dt.Hour > this.MonitorDuringDaytimeOnlyHourStop || dt.Hour < this.MonitorDuringDaytimeOnlyHourStart))
                    return;
            }

            // In schedule mode, the day's schedule text must contain the current time as HH:mm, so
            // a schedule holding 12:30 matches any call during that minute. The five-minute guard
            // stops repeated calls in that minute, or at another listed time less than five
            // minutes later, from checking twice.
            if ((dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorBasedOnSchedule))
            {
                string monitorSchedule = "";
                // Sunday and Saturday have their own schedules and every other day uses the
                // weekday one. A null schedule becomes empty, which matches no time.
                if ((dt.DayOfWeek == DayOfWeek.Sunday))
                    monitorSchedule = dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorScheduleSunday ?? "";
                else
                    if ((dt.DayOfWeek == DayOfWeek.Saturday))
                    monitorSchedule = dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorScheduleSaturday ?? "";
                else
                    monitorSchedule = dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorScheduleWeekdays ?? "";
                       
                if ((monitorSchedule.Contains(dt.ToString("HH:mm"))))
                {
                    if ((this._lastChecked.HasValue))
                    {
                        if ((dt.Subtract(this._lastChecked.Value).TotalMinutes < 5))
                            return;
                    }
                }
                else
                    return;
            }
            else
            {
                // In interval mode, a check is due once MonitorInterval minutes minus 30 seconds
                // have passed. With an interval of 10 that is 570 seconds, so a call arriving
                // slightly early still runs.
                if ((this._lastChecked.HasValue))
                {
                    if ((dt.Subtract(this._lastChecked.Value).TotalSeconds < dorvaRel.Configuration.ConfigurationManager.Instance.MonitorSettings.MonitorInterval * 60 - 30))
                        return;
                }
            }

            
            // _lastChecked is stamped after the accounts are queued, using a fresh time rather
            // than dt.
            this.CheckAccounts(true, false);
            this._lastChecked = DateTime.Now;
        }

        public bool AutoExit
        {
            get;
            set;
        }

        /// <summary>
        /// Collects the accounts that CanCheckAccount accepts and hands them to
        /// CheckChosenAccounts. When none qualify, for whatever reason, only the alert is shown.
        /// </summary>
        private void CheckAccounts(bool onlyIfMonitored,bool onlyIfTurnOnAccount)
        {
            List<dorvaRel.Classes.AccountManaged> accounts = new List<dorvaRel.Classes.AccountManaged>();
            for(int i = 0,i_u =  dorvaRelApp.AccountsManager.Accounts.Count;i<i_u;i++)
            {
                dorvaRel.Classes.Account a = dorvaRelApp.AccountsManager.Accounts[i];
                bool alreadyInQueue = false;
                if ((this.CanCheckAccount(a, onlyIfMonitored, onlyIfTurnOnAccount, out alreadyInQueue) && !(alreadyInQueue)))
                    accounts.Add((dorvaRel.Classes.AccountManaged)a);
            }

            if(accounts.Count >0)
                this.CheckChosenAccounts(accounts);
            else
                ErrorSink.Instance.ShowAlert("Wszystkie konta oczekują już w kolejce.", "Monitor rachunków", false, null, null, false);
        }


        /// <summary>
        /// Enqueues the given accounts, skipping any already queued, then tries to start the queue
        /// head. The confirmation alert appears only if at least one account was newly added.
        /// </summary>
        public void CheckChosenAccounts(List<dorvaRel.Classes.AccountManaged> list)
        {
            bool tasksEnqueue = false;
            for (int i = 0, i_u = list.Count; i < i_u; i++)
            {
                if((this.EnqueueTask(list[i])))
                    tasksEnqueue = true;
            }
 
            this.PerformQueuedTasks();

            if (tasksEnqueue)
                ErrorSink.Instance.ShowAlert("Konta zostały zakolejkowane do sprawdzenia.", "Monitor rachunków", false, null, null, false);       
        }

        /// <summary>
        /// Returns true when every monitored managed account has LastTransactionListCompleted set
        /// in its state info, and also when there are no monitored accounts. The first account
        /// without a completion time ends the scan with false.
        /// </summary>
        public bool AreAllMonitoredAccountsChecked()
        {
            foreach (var a in dorvaRelApp.AccountsManager.Accounts)
            {
                if ((a is AccountManaged))
                {
                    AccountManaged am = a as AccountManaged;
                    if ((am.AccountSettings.AccountSettingsMonitored))
                    {
                        var stateInfo = dorvaRelApp.AccountsManager.GetStateInfoByAccountId(am.AccountId);
                        if (!(stateInfo.LastTransactionListCompleted.HasValue))
                            return false;
                    }
                }
            }
            return true;
        }
    }
}
