using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace dorvaRel.Tests
{
    /// <summary>
    /// What the tests of the program's windows share (<c>using static dorvaRel.Tests.ScreenKit;</c>): a window's private
    /// controls and handlers reached as the user reaches them, its message loop run, its message boxes answered.
    /// </summary>
    public static class ScreenKit
    {
        #region Reflection

        /// <summary>A private field of the object (a window's control).</summary>
        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>The window's control of the given name, however deep it lies.</summary>
        public static T Find<T>(Control form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        /// <summary>A private method of the object, called with the given arguments.</summary>
        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        /// <summary>A private event handler of the object run as its button's click runs it.</summary>
        public static void Click(object o, string handler)
        {
            Call(o, handler, o, EventArgs.Empty);
        }

        #endregion

        #region Message loop

        /// <summary>Runs the window messages for a while, as the program's message loop would.</summary>
        public static void Pump(int ms = 300)
        {
            for (DateTime until = DateTime.Now.AddMilliseconds(ms); DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        /// <summary>Runs the window messages until done, at the most for the given seconds.</summary>
        public static void PumpUntil(Func<bool> done, int seconds = 60)
        {
            for (DateTime until = DateTime.Now.AddSeconds(seconds); !done() && DateTime.Now < until; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
        }

        #endregion

        #region User

        /// <summary>A value typed into an editor and the field left, so its binding takes it.</summary>
        public static void TypeIn(Control owner, string editor, object value)
        {
            var edit = Field<BaseEdit>(owner, editor);
            edit.EditValue = value;
            foreach (Binding b in edit.DataBindings)
                b.WriteValue();
        }

        /// <summary>Answers the program's next message box (or other modal window) as a user would; returns what was shown.</summary>
        public static List<Form> AnswerNextMessageBox(DialogResult answer = DialogResult.OK)
        {
            var shown = new List<Form>();
            var timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal);
                if (box != null)
                {
                    timer.Stop();
                    timer.Dispose();
                    shown.Add(box);
                    box.DialogResult = answer;
                }
            };
            timer.Start();
            return shown;
        }

        /// <summary>The text of a message box: Mono's message box paints it from a field of its own.</summary>
        public static string MessageText(Form box)
        {
            var text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
            return (string)text?.GetValue(box);
        }

        /// <summary>A number not used yet, for the codes and names a test saves.</summary>
        public static string Unique()
        {
            return (DateTime.Now.Ticks % 100000000L).ToString();
        }

        #endregion

        #region Program's config

        /// <summary>
        /// Settings of the program's config (appSettings, as dorvaRel.exe.config gives them), set for this test run. Under Mono
        /// the first use of System.Web (the GUS answer is HTML-decoded) swaps in System.Web's config system, which in a test's
        /// AppDomain reads no appSettings: the swap is made now, the client config system put back, and the settings added to
        /// the configuration it holds (it builds AppSettings from it on each read).
        /// </summary>
        public static void SetAppSettings(IDictionary<string, string> settings)
        {
            Type.GetType("System.Web.HttpUtility, System.Web, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")
                .GetMethod("HtmlDecode", new[] { typeof(string) }).Invoke(null, new object[] { "" });
            var configSystem = typeof(System.Configuration.ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            Type client = typeof(System.Configuration.ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem");
            if (!client.IsInstanceOfType(configSystem.GetValue(null)))
                configSystem.SetValue(null, Activator.CreateInstance(client, true));
            System.Configuration.ConfigurationManager.GetSection("appSettings");
            var config = (System.Configuration.Configuration)client.GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(configSystem.GetValue(null));
            foreach (var setting in settings)
            {
                config.AppSettings.Settings.Remove(setting.Key);
                config.AppSettings.Settings.Add(setting.Key, setting.Value);
            }
        }

        #endregion
    }
}
