/*
 * Reads every settings group from the repository into typed properties on one shared instance,
 * then pushes the values other components depend on into the repository and the KSeF service. Each
 * group is looked up either by name for the repository's current logged security user or by its
 * fixed Guid. A group with no stored row falls back to a freshly constructed default. SaveSettings
 * writes a group through the object serializer and then reapplies the dependent values, so
 * document numbering, the audit flag, the JPK entity and the KSeF client follow the change.
 */
using dorvaRel.Configuration.Settings;
using dorvaRel.ORM;
using dorvaRel.ORM.Models.Aplikacja;
using dorvaRel.ORM.Utils;
using SystemSetting = dorvaRel.ORM.Models.Aplikacja.SystemSetting;
using System;
using System.Threading.Tasks;

namespace dorvaRel.Configuration
{
    public class ConfigurationManager
    {
        /// <summary>
        /// Every settings property stays null until LoadConfiguration runs.
        /// </summary>
        public static ConfigurationManager Instance { get; private set; } = new ConfigurationManager();

        public GlobalSettings GlobalSettings { get; private set; }

        public GeneralSettings GeneralSettings { get; private set; }

        public MonitorSettings MonitorSettings { get; private set; }

        public LicenseSettings LicenseSettings { get; private set; }

        public ProxySettings ProxySettings { get; private set; }

        public SmtpSettings SmtpSettings { get; private set; }

        public LookSettings LookSettings { get; private set; }

        public DefaultFileImportersSettings DefaultFileImportersSettings { get; private set; }

        public DefaultFileExportersSettings DefaultFileExportersSettings { get; private set; }

        public MojaFirmaSettings MojaFirmaSettings { get; private set; }

        public DaneFirmySettings DaneFirmySettings { get; private set; }

        public ProfilFirmySettings ProfilFirmySettings { get; private set; }

        public DokumentyKsiegoweDomyslneSettings DokumentyKsiegoweDomyslneSettings { get; private set; }

        public DokumentyHandloweWydrukiObrazySettings DokumentyHandloweWydrukiObrazySettings { get; private set; }

        public DokumentyHandloweWalidacjaSettings DokumentyHandloweWalidacjaSettings { get; private set; }

        public NumeracjeDokumentowSettings NumeracjeDokumentowSettings { get; private set; }

        public OperacjeFinansoweSettings OperacjeFinansoweSettings { get; private set; }

        public OperacjeKasoweSettings OperacjeKasoweSettings { get; private set; }

        public RozrachunkiSettings RozrachunkiSettings { get; private set; }

        public KsiegowoscSettings KsiegowoscSettings { get; private set; }

        public PSPLinksSettings PSPLinksSettings { get; private set; }

        public KSeFSettings KSeFSettings { get; private set; }

        public void LoadConfiguration()
        {
            object tmpObj = null;

            // License settings are looked up by name first and, only if no row exists under that
            // name, by Guid. A row stored under the name therefore takes precedence.
            tmpObj = CreateInstance(Settings.LicenseSettings.SettingsName);

            if (tmpObj == null)
            {
                tmpObj = CreateInstance(Settings.LicenseSettings.SettingsId);
            }

            if (tmpObj != null)
                this.LicenseSettings = (LicenseSettings)tmpObj;
            else
                this.LicenseSettings = new LicenseSettings();

            tmpObj = CreateInstance(Settings.ProxySettings.SettingsName);
            if (tmpObj != null)
                this.ProxySettings = (ProxySettings)tmpObj;
            else
                this.ProxySettings = new ProxySettings();

            tmpObj = CreateInstance(Settings.LookSettings.SettingsName);
            if (tmpObj != null)
                this.LookSettings = (LookSettings)tmpObj;
            else
                this.LookSettings = new LookSettings();

            // GlobalSettings must be non-null before SetDependentConfigurationSettings reads
            // DisableAuditLogs, which the default fallback guarantees.
            tmpObj = CreateInstance(Settings.GlobalSettings.SettingsId);
            if (tmpObj != null)
                this.GlobalSettings = (GlobalSettings)tmpObj;
            else
                this.GlobalSettings = new GlobalSettings();

            // General settings load before monitor settings because the monitor fallback below
            // copies fields from them.
            tmpObj = CreateInstance(Settings.GeneralSettings.SettingsName);
            if (tmpObj != null)
                this.GeneralSettings = (GeneralSettings)tmpObj;
            else
                this.GeneralSettings = new GeneralSettings();

            // When no monitor group is stored, the new default inherits the interval, daytime-only
            // window, pooling flag and extra days from GeneralSettings, so values already
            // configured there carry over.
            tmpObj = CreateInstance(Settings.MonitorSettings.SettingsName);
            if (tmpObj != null)
                this.MonitorSettings = (MonitorSettings)tmpObj;
            else
            {
                this.MonitorSettings = new MonitorSettings();
                this.MonitorSettings.MonitorInterval = this.GeneralSettings.MonitorInterval;
                this.MonitorSettings.MonitorDuringDaytimeOnly = this.GeneralSettings.MonitorDuringDaytimeOnly;
                this.MonitorSettings.MonitorDuringDaytimeOnlyHourStart = this.GeneralSettings.MonitorDuringDaytimeOnlyHourStart;
                this.MonitorSettings.MonitorDuringDaytimeOnlyHourStop = this.GeneralSettings.MonitorDuringDaytimeOnlyHourStop;
                this.MonitorSettings.SessionManagerPoolingEnabled = this.GeneralSettings.SessionManagerPoolingEnabled;
                this.MonitorSettings.GetLatestTransactionsAdditionalDays = this.GeneralSettings.GetLatestTransactionsAdditionalDays;
            }

            tmpObj = CreateInstance(Settings.SmtpSettings.SettingsName);
            if (tmpObj != null)
                this.SmtpSettings = (SmtpSettings)tmpObj;
            else
                this.SmtpSettings = new SmtpSettings();

            tmpObj = CreateInstance(Settings.DefaultFileImportersSettings.SettingsName);
            if (tmpObj != null)
                this.DefaultFileImportersSettings = (DefaultFileImportersSettings)tmpObj;
            else
                this.DefaultFileImportersSettings = new DefaultFileImportersSettings();

            tmpObj = CreateInstance(Settings.DefaultFileExportersSettings.SettingsName);
            if (tmpObj != null)
                this.DefaultFileExportersSettings = (DefaultFileExportersSettings)tmpObj;
            else
                this.DefaultFileExportersSettings = new DefaultFileExportersSettings();

            // Line breaks in the stored invoice address are normalised from bare "\n" to
            // Environment.NewLine, e.g. "A\nB" becomes "A\r\nB" on Windows. This happens only for
            // a loaded row; the default is left untouched.
            tmpObj = CreateInstance(Settings.MojaFirmaSettings.SettingsId);
            if (tmpObj != null)
            {
                this.MojaFirmaSettings = (MojaFirmaSettings)tmpObj;
                this.MojaFirmaSettings.AdresDoFaktury = this.MojaFirmaSettings.AdresDoFaktury.Replace("\n", Environment.NewLine);
            }
            else
            {
                this.MojaFirmaSettings = new MojaFirmaSettings();
            }

            tmpObj = CreateInstance(Settings.DaneFirmySettings.SettingsId);
            if (tmpObj != null)
                this.DaneFirmySettings = (DaneFirmySettings)tmpObj;
            else
                this.DaneFirmySettings = new DaneFirmySettings();

            tmpObj = CreateInstance(Settings.ProfilFirmySettings.SettingsId);
            if (tmpObj != null)
                this.ProfilFirmySettings = (ProfilFirmySettings)tmpObj;
            else
                this.ProfilFirmySettings = new ProfilFirmySettings();

            tmpObj = CreateInstance(Settings.DokumentyKsiegoweDomyslneSettings.SettingsId);
            if (tmpObj != null)
                this.DokumentyKsiegoweDomyslneSettings = (DokumentyKsiegoweDomyslneSettings)tmpObj;
            else
                this.DokumentyKsiegoweDomyslneSettings = new DokumentyKsiegoweDomyslneSettings();

            tmpObj = CreateInstance(Settings.DokumentyHandloweWalidacjaSettings.SettingsId);
            if (tmpObj != null)
                this.DokumentyHandloweWalidacjaSettings = (DokumentyHandloweWalidacjaSettings)tmpObj;
            else
                this.DokumentyHandloweWalidacjaSettings = new DokumentyHandloweWalidacjaSettings();

            tmpObj = CreateInstance(Settings.NumeracjeDokumentowSettings.SettingsId);
            if (tmpObj != null)
                this.NumeracjeDokumentowSettings = (NumeracjeDokumentowSettings)tmpObj;
            else
                this.NumeracjeDokumentowSettings = new NumeracjeDokumentowSettings();

            tmpObj = CreateInstance(Settings.OperacjeFinansoweSettings.SettingsId);
            if (tmpObj != null)
                this.OperacjeFinansoweSettings = (OperacjeFinansoweSettings)tmpObj;
            else
                this.OperacjeFinansoweSettings = new OperacjeFinansoweSettings();

            tmpObj = CreateInstance(Settings.OperacjeKasoweSettings.SettingsId);
            if (tmpObj != null)
                this.OperacjeKasoweSettings = (OperacjeKasoweSettings)tmpObj;
            else
                this.OperacjeKasoweSettings = new OperacjeKasoweSettings();

            tmpObj = CreateInstance(Settings.RozrachunkiSettings.SettingsId);
            if (tmpObj != null)
                this.RozrachunkiSettings = (RozrachunkiSettings)tmpObj;
            else
                this.RozrachunkiSettings = new RozrachunkiSettings();

            tmpObj = CreateInstance(Settings.KsiegowoscSettings.SettingsId);
            if (tmpObj != null)
                this.KsiegowoscSettings = (KsiegowoscSettings)tmpObj;
            else
                this.KsiegowoscSettings = new KsiegowoscSettings();

            tmpObj = CreateInstance(Settings.DokumentyHandloweWydrukiObrazySettings.SettingsId);
            if (tmpObj != null)
                this.DokumentyHandloweWydrukiObrazySettings = (DokumentyHandloweWydrukiObrazySettings)tmpObj;
            else
                this.DokumentyHandloweWydrukiObrazySettings = new DokumentyHandloweWydrukiObrazySettings();

            tmpObj = CreateInstance(Settings.PSPLinksSettings.SettingsId);
            if (tmpObj != null)
                this.PSPLinksSettings = (PSPLinksSettings)tmpObj;
            else
                this.PSPLinksSettings = new PSPLinksSettings();

            tmpObj = CreateInstance(Settings.KSeFSettings.SettingsName);
            if (tmpObj != null)
                this.KSeFSettings = (KSeFSettings)tmpObj;
            else
                this.KSeFSettings = new KSeFSettings();

            // Runs last, after every group has been assigned a non-null value, because it reads
            // GlobalSettings, NumeracjeDokumentowSettings, KSeFSettings and MojaFirmaSettings.
            SetDependentConfigurationSettings();
        }

        /// <summary>
        /// Fetches the row stored under this name for the current logged security user and
        /// deserialises it through ObjectSerializer. Returns null when no row exists. Repository
        /// and deserialisation exceptions propagate to the caller of LoadConfiguration.
        /// </summary>
        private static object CreateInstance(string name)
        {
            object tmpObj = null;

            try
            {
                SystemSetting settings = dorvaRelRepository.Instance.SystemRep.GetSystemSettings(dorvaRelRepository.Instance.CurrentLoggedSecurityUserId, name);

                if (settings != null)
                {
                    tmpObj = ObjectSerializer.Instance.GetSettingsObject(settings);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return tmpObj;
        }

        /// <summary>
        /// Looks up the row by id alone, with no user id. Unlike the name overload it is public, so
        /// a single group can be fetched outside LoadConfiguration.
        /// </summary>
        public static object CreateInstance(Guid settingsId)
        {
            object tmpObj = null;

            try
            {
                SystemSetting settings = dorvaRelRepository.Instance.SystemRep.GetSystemSettings(settingsId);

                if (settings != null)
                {
                    tmpObj = ObjectSerializer.Instance.GetSettingsObject(settings);
                }
            }
            catch (Exception)
            {
                throw;
            }

            return tmpObj;
        }

        /// <summary>
        /// Persists s under its Guid, then recomputes dependent values from this instance's
        /// properties rather than from s. A change reaches the repository and the KSeF service only
        /// if s is the same object already held in the matching property.
        /// </summary>
        public void SaveSettings(Guid id, SettingsBase s)
        {
            ObjectSerializer.Instance.SetSettingsObject(id, s);

            this.OnConfigurationChanged();
        }

        /// <summary>
        /// Name-keyed counterpart with the same recompute behaviour.
        /// </summary>
        public void SaveSettings(string name, SettingsBase s)
        {
            ObjectSerializer.Instance.SetSettingsObject(name, s);

            this.OnConfigurationChanged();
        }

        /// <summary>
        /// Reapplies dependent values without saving anything, e.g. after properties have been
        /// edited in memory.
        /// </summary>
        public void OnConfigurationChanged()
        {
            SetDependentConfigurationSettings();
        }

        /// <summary>
        /// Copies selected settings into shared state elsewhere: the static audit flag on
        /// BaseRepository, the numbering patterns on the repository's financial-operation and
        /// document components, the KSeF service setup, and the JPK entity. Every call overwrites
        /// all of these, so repeating it with unchanged settings changes nothing.
        /// </summary>
        private void SetDependentConfigurationSettings()
        {
            // Audit logs are saved unless the global setting disables them.
            dorvaRel.ORM.Repositories.BaseRepository.SaveAuditLogs = !this.GlobalSettings.DisableAuditLogs;

            // The numbering values are copied as they stand, and the repository components use
            // whatever was assigned last.
            dorvaRelRepository.Instance.OperacjeFinansowe.NumeracjaKP = this.NumeracjeDokumentowSettings.KP;
            dorvaRelRepository.Instance.OperacjeFinansowe.NumeracjaKW = this.NumeracjeDokumentowSettings.KW;
            dorvaRelRepository.Instance.OperacjeFinansowe.NumeracjaBP = this.NumeracjeDokumentowSettings.BP;
            dorvaRelRepository.Instance.OperacjeFinansowe.NumeracjaBW = this.NumeracjeDokumentowSettings.BW;

            dorvaRelRepository.Instance.Dokumenty.NumeracjaFS = this.NumeracjeDokumentowSettings.FS;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFSK = this.NumeracjeDokumentowSettings.FSK;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFVS = this.NumeracjeDokumentowSettings.FVS;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFVSK = this.NumeracjeDokumentowSettings.FVSK;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFZ = this.NumeracjeDokumentowSettings.FZ;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFZK = this.NumeracjeDokumentowSettings.FZK;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFVZ = this.NumeracjeDokumentowSettings.FVZ;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaFVZK = this.NumeracjeDokumentowSettings.FVZK;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaNW = this.NumeracjeDokumentowSettings.NW;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaPRO = this.NumeracjeDokumentowSettings.PRO;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaPROV = this.NumeracjeDokumentowSettings.PROV;
            dorvaRelRepository.Instance.Dokumenty.NumeracjaPVS = this.NumeracjeDokumentowSettings.PVS;

            // Passes the loaded group explicitly because the static method accepts any
            // KSeFSettings instance.
            ConfigurationManager.SetDependentConfigurationSettingsKSeF(this.KSeFSettings);

            // Rebuilt on every call, so AppConfiguration.Instance.PodmiotJPK always reflects the
            // MojaFirmaSettings that were applied last.
            AppConfiguration.Instance.PodmiotJPK = ORM.Models.JPK.Podmiot.ToJPKPodmiot(this.MojaFirmaSettings);
        }

        /// <summary>
        /// Configures the shared KSeF service from the given settings and then blocks until its
        /// environment change completes. GetResult rethrows any exception from that change directly
        /// to the caller.
        /// </summary>
        public static void SetDependentConfigurationSettingsKSeF(KSeFSettings KSeFSettings)
        {
            dorvaRel.Services.KSeF.KSeFService.Instance.ENV = KSeFSettings.AktywneSrodowisko;

            // FASchema holds a schema name and an optional version separated by '|', e.g. "X|1"
            // sets FASchema "X" and FASchemaVersion "1". A value without '|' sets only the schema
            // and leaves the previous version in place.
            string[] FASchemas = KSeFSettings.FASchema.Split('|');

            if (FASchemas.Length > 0)
                dorvaRel.Services.KSeF.KSeFService.Instance.FASchema = FASchemas[0];

            if (FASchemas.Length > 1)
                dorvaRel.Services.KSeF.KSeFService.Instance.FASchemaVersion = FASchemas[1];

            dorvaRel.Services.KSeF.KSeFService.Instance.ContextIdentifierType = KSeFSettings.ContextIdentifierType;
            dorvaRel.Services.KSeF.KSeFService.Instance.ContextIdentifier = KSeFSettings.ContextIdentifier;
            dorvaRel.Services.KSeF.KSeFService.Instance.AuthType = KSeFSettings.AuthType;

            // The token and certificates come from accessor methods on the settings rather than
            // from stored properties directly.
            dorvaRel.Services.KSeF.KSeFService.Instance.Token = KSeFSettings.GetToken();

            dorvaRel.Services.KSeF.KSeFService.Instance.CertType1 = KSeFSettings.GetCertType1();
            dorvaRel.Services.KSeF.KSeFService.Instance.CertType2 = KSeFSettings.GetCertType2();

            // Task.Run starts the async call on a thread-pool thread, so its awaits do not resume
            // on the caller's synchronisation context while the caller blocks waiting for it.
            Task.Run(() => dorvaRel.Services.KSeF.KSeFService.Instance.EnviromentChange()).GetAwaiter().GetResult();
        }
    }
}
