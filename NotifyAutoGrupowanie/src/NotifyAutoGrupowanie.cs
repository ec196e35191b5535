/*
 * Applies user-defined rules to each queued transaction, setting its group and/or status from the
 * first rule whose type test and description test both match. SendNotify empties the inherited
 * queue through PerformSendNotify. Configure opens a form that edits the same NotifySettings rule
 * list in place, so rule changes apply on the next run. Events declared on the INotify.INotify
 * interface are forwarded to the base class events.
 */
using INotify;
using ITransaction;
using System;
using System.Linq;

namespace dorvaRel
{
    public class NotifyAutoGrupowanie : NotifyBase3, INotify.INotify3
    {
        public NotifyAutoGrupowanie()
        {
            // Created here so the rule list exists before Configure or SendNotify runs, letting
            // PerformSendNotify loop over the rules without a null check.
            NotifySettings = new NotifySettings();
        }

        // --------------------------------------------------------------
        // Zdefiniowanie właściwości klasy źródłowej
        // --------------------------------------------------------------
        public override string GateName => "Automatyczne grupowanie operacji";

        public override string GateVer => "1.9";

        public override string RequiredLicense => "";

        public NotifySettings NotifySettings { get; set; }

        // --------------------------------------------------------------
        // Zdefiniowanie metod klasy źródłowej
        // --------------------------------------------------------------
        public override void SendNotify()
        {
            PerformSendNotify();
        }

        public override void Configure(object o)
        {
            // The argument is not used. The form binds directly to
            // NotifySettings.PhraseGroupMappings, so edits stay in the list whatever the dialog
            // result.
            using (var sf = new NotifySettingsForm(this))
            {
                sf.ShowDialog();
            }
        }

        // --------------------------------------------------------------
        // Zdefiniowanie metod klasy lokalnych
        // --------------------------------------------------------------
        private void PerformSendNotify()
        {
			// Loops over a snapshot so the queue can be dequeued inside the loop. Each pass
			// removes one transaction, so every item queued at the start is handled once.
			foreach (ITransaction.ITransaction it in queue.ToList())
            {
                ITransaction.ITransaction t = queue.Dequeue();

				string transactionType = (t.TransactionType ?? "").Trim().ToLower();
				string transactionDescription = (t.TransactionDescription ?? "").Trim().ToLower();

                foreach (PhraseGroupMapping mapping in NotifySettings.PhraseGroupMappings)
                {
                    string ruleType = (mapping.TransactionType ?? "").Trim().ToLower();
                    // An empty type or "*" accepts any transaction type. A leading "+" limits the
                    // rule to amounts >= 0, and a leading "-" limits it to amounts < 0. After the
                    // sign is stripped, the rest must occur in the type. Example: rule "-przelew"
                    // with amount -50 and type "Przelew wychodzący" passes the sign checks and
                    // matches "przelew".
                    if (!string.IsNullOrEmpty(ruleType) && ruleType != "*")
                    {
                        if (ruleType.StartsWith("+") && t.TransactionAmount < 0) continue;		// Warunek przeciwny - pomijam - operacja jest z gory zlej strony
                        ruleType = ruleType.TrimStart('+');
                        if (ruleType.StartsWith("-") && t.TransactionAmount >= 0) continue;		// Warunek przeciwny - pomijam - operacja jest z gory zlej strony
                        ruleType = ruleType.TrimStart('-');
                        if (!transactionType.Contains(ruleType)) { continue; }
					}

                    string phrase = (mapping.Phrase ?? "").Trim().ToLower();
                    // Every space-separated word of the phrase must occur in the description, in
                    // any order. An empty phrase gives no words, so All returns true and it
                    // matches like "*".
                    if (phrase.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries).All(keyword => transactionDescription.Contains(keyword))
                        || phrase == "*")
					{
						// An empty Group or Status keeps the transaction's current value, so a
						// rule can set just one of them.
						if (!string.IsNullOrEmpty(mapping.Group))
						{
							t.TransactionGroupName = mapping.Group;
						}
						if (!string.IsNullOrEmpty(mapping.Status))
						{
							t.TransactionStatusName = mapping.Status;
						}

						// Only matched transactions are passed to _a.UpdateTransaction. The break
						// makes the first matching rule win.
						_a.UpdateTransaction(t);
						break;
					}
                }
            }

            // Runs once, after the whole queue has been handled.
            ShowCompletedInfo();
        }

		// --------------------------------------------------------------
		// Metody jawnie implementujące zdarzenia dostępne w interfejsie
		// INotify.INotify
		// --------------------------------------------------------------
		event INotify.Events.ExceptionOccurredEventHandler INotify.INotify.ExceptionOccurred
		{
			// The explicit implementation routes subscriptions made through the INotify.INotify
			// interface to the inherited events.
			add { base.ExceptionOccurred += value; }
			remove { base.ExceptionOccurred -= value; }
		}

		event INotify.Events.PostToastNotificationEventHandler INotify.INotify.PostToastNotification
		{
			add { base.PostToastNotification += value; }
			remove { base.PostToastNotification -= value; }
		}
	}
}
