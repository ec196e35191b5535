using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using dorvaRel.ORM;
using dorvaRel.ORM.Utils;
using Xunit;
using static dorvaRel.Tests.ScreenKit;

namespace dorvaRel.Tests.ProgramJobs
{
    /// <summary>
    /// The plug-ins as the program joins them: "Konfiguracja pluginów" offers every INotify.INotify of
    /// the Notify*.dll beside the program, and an account's plug-in kept as XML under its assembly-qualified name loads back.
    /// </summary>
    public class PluginsThroughProgramTests : IClassFixture<ProgramStarted>
    {
        private readonly ProgramStarted _program;

        public PluginsThroughProgramTests(ProgramStarted program)
        {
            _program = program;
            dorvaRelRepository.Instance = program.Repo;
        }

        private static DevExpress.XtraEditors.ListBoxControl ListBox(XtraFormAccountPlugins form, string name)
        {
            return Field<DevExpress.XtraEditors.ListBoxControl>(form.XtraUserControlAccountPluginManager, name);
        }

        private static List<INotify.INotify> Items(DevExpress.XtraEditors.ListBoxControl list)
        {
            return list.Items.Cast<INotify.INotify>().ToList();
        }

        [Fact]
        public void AccountPlugins_ListsEveryPluginBesideTheProgram()
        {
            using (var form = new XtraFormAccountPlugins())
            {
                form.XtraUserControlAccountPluginManager.Init(_program.NewAccount("Pluginy"));
                form.Show();

                var list = ListBox(form, "listBoxControlAvailableGates");
                var available = Items(list);
                Assert.Equal(available.Select(p => p.GateName), Enumerable.Range(0, list.Items.Count).Select(i => list.GetItemText(i)));
                var besideProgram = Directory.GetFiles(dorvaRelApp.GetAppPath(), "Notify*.dll").Select(Path.GetFileNameWithoutExtension).OrderBy(n => n);
                Assert.Equal(besideProgram, available.Select(p => p.GetType().Assembly.GetName().Name).Distinct().OrderBy(n => n));
                // the 50 plug-in parts in the build (018 Firmao and 065 Baselinker among them), NotifyEmail (014) joined among them
                Assert.Equal(50, available.Count);
                Assert.Contains(available, p => p.GetType().FullName == "dorvaRel.NotifyEmail");
            }
        }

        [Fact]
        public void AccountPlugin_KeptOnTheAccount_LoadsBackBehindTheLicence()
        {
            int accountId = _program.NewAccountRow("Pluginy rachunku");
            // the account's plug-in rows as "Dodaj" writes them past its licence check (an unregistered copy can't pass it)
            var email = new NotifyEmail { PresistGuid = Guid.NewGuid() };
            email.NotifySettings.SendTo = "ksiegowosc@firma.example";
            var export = new NotifyFileExport { PresistGuid = Guid.NewGuid() };
            foreach (INotify.INotify n in new INotify.INotify[] { email, export })
                _program.Repo.AccountRep.AddAccountPlugin(new ORM.Models.MojeRachunki.AccountPlugin { AccountPluginId = n.PresistGuid, AccountId = accountId,
                    SecurityUserId = _program.Repo.CurrentLoggedSecurityUserId, AccountPluginType = n.GetType().AssemblyQualifiedName, AccountPluginData = ObjectSerializer.Instance.GetObjectContent(n) });

            using (var form = new XtraFormAccountPlugins())
            {
                form.XtraUserControlAccountPluginManager.Init(_program.LoadAccount(accountId));
                form.Show();

                // the e-mail plug-in needs no licence and comes back with its settings; the XML export needs PRO: not loaded
                var loaded = Assert.IsType<NotifyEmail>(Assert.Single(Items(ListBox(form, "listBoxControlAppliedGates"))));
                Assert.Equal(email.PresistGuid, loaded.PresistGuid);
                Assert.Equal("ksiegowosc@firma.example", loaded.NotifySettings.SendTo);
            }
        }
    }
}
