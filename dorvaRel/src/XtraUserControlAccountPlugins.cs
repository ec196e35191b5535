/*
 * Lets a user attach notification plugins to one account, change their settings and detach them.
 * On load, the panel scans the application folder for plugin DLLs and puts one template instance
 * of each plugin type in the left list. Init binds the account and shows its AppliedNotifies in
 * the right list. Adding a plugin attaches a new instance to the account and stores it as a
 * serialised row keyed by a fresh Guid. Selecting an applied plugin loads its settings into the
 * edit controls, and each edit writes the whole plugin back through SavePluginState under that
 * Guid.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout.Utils;
using dorvaRel.Classes;
using dorvaRel.Configuration;
using dorvaRel.ORM;
using dorvaRel.ORM.Utils;
using INotify;

namespace dorvaRel
{
    using dorvaRel.ORM.Models.MojeRachunki;
    using Account = dorvaRel.Classes.Account;
	public class XtraUserControlAccountPlugins : XtraUserControl
	{
		/// <summary>
		/// Holds the account whose plugins are shown. It is null until Init, and LoadAppliedGates
		/// and the add, remove and edit handlers all dereference it.
		/// </summary>
		private Account _a = null;
		/// <summary>
		/// Holds one template per discovered plugin type. LoadPluginTypes fills it once and it is
		/// bound to the left list. The add handler copies the type of a template but never attaches
		/// the template itself to an account.
		/// </summary>
		private readonly List<INotify.INotify> _availablePlugins = new List<INotify.INotify>();

		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraLayout.LayoutControl layoutControlMain;
		private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroupMain;
		private DevExpress.XtraEditors.SimpleButton simpleButtonRemove;
		private DevExpress.XtraEditors.SimpleButton simpleButtonAdd;
		private DevExpress.XtraEditors.ListBoxControl listBoxControlAppliedGates;
		private DevExpress.XtraEditors.ListBoxControl listBoxControlAvailableGates;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAvailablePlugins;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAppliedPlugins;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemAdd;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemRemove;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem3;
		private DevExpress.XtraLayout.EmptySpaceItem emptySpaceItem4;
		private DevExpress.XtraEditors.SimpleButton simpleButtonConfigure;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemKonfigurujPlugin;
		private DevExpress.XtraEditors.SimpleButton simpleButtonShowPlugin;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPokazPlugin;
		private DevExpress.XtraEditors.CheckEdit checkEditPluginEnabled;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPluginIsEnabled;
		private DevExpress.XtraEditors.CheckEdit checkEditForManualNotifiesOnly;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemIgnoreSelfManagedImports;
		private DevExpress.XtraEditors.TextEdit textEditCustomName;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemCustomName;
		private DevExpress.XtraEditors.CheckEdit checkEditPublicPlugin;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPluginIsPublic;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditPriority;
		private DevExpress.XtraLayout.LayoutControlItem layoutControlItemPriority;

		public XtraUserControlAccountPlugins()
		{
			InitializeComponent();
		}

		private void XtraUserControlAccountPluginManager_Load(object sender, EventArgs e)
		{
			// The designer skips plugin discovery and all database-backed setup.
			if (!dorvaRelApp.IsDesignMode)
			{
				// The list is filled and sorted before it is bound, so the list box sees the
				// finished order.
				LoadPluginTypes();
				listBoxControlAvailableGates.DataSource = _availablePlugins;
				listBoxControlAvailableGates.DisplayMember = "GateName";

				// Only the display member is set here. The data source of the applied list comes
				// from LoadAppliedGates when Init runs.
				listBoxControlAppliedGates.DisplayMember = "GateName";
				listBoxControlAppliedGates.SelectedIndex = -1;

				if (!dorvaRelApp.SecurityManager.IsAdmin)
				{
					// Only administrators see the shared-plugin option. Everyone else's plugins
					// stay as the repository stores them.
					layoutControlItemPluginIsPublic.Visibility = LayoutVisibility.Never;
				}

				// The designer disables only the three check boxes and two buttons. This call also
				// disables the custom name and priority editors, so every edit control starts
				// disabled.
				DisableEditControls();
			}
		}

		/// <summary>
		/// Resets the panel to its no-selection state. The priority layout item is not hidden here;
		/// the selection handler decides whether it is shown.
		/// </summary>
		private void DisableEditControls()
		{
			// Stays hidden until the selection handler finds an INotify2 plugin.
			layoutControlItemCustomName.Visibility = LayoutVisibility.Never;
			// These disabled flags are what the change handlers test. While a control is disabled,
			// programmatic value changes don't reach the repository.
			checkEditPluginEnabled.Enabled =
			checkEditForManualNotifiesOnly.Enabled =
			checkEditPublicPlugin.Enabled =
			textEditCustomName.Enabled =
			comboBoxEditPriority.Enabled =
			simpleButtonConfigure.Enabled =
			simpleButtonShowPlugin.Enabled = false;
		}

		/// <summary>
		/// Init must be called before any button is used, since every handler reads _a.
		/// </summary>
		public void Init(Account a)
		{
			_a = a;
			LoadAppliedGates();
		}

		private void LoadAppliedGates()
		{
			// The list is rebound to a fresh sorted copy each time, so the list box never holds
			// the account's own collection. Every change to AppliedNotifies needs this call to
			// show up.
			listBoxControlAppliedGates.DataSource = _a.AppliedNotifies.OrderBy(o => o.GateName).ToList();
		}

		private void LoadPluginTypes()
		{
			// Only files directly in the application folder whose names match the pattern are
			// scanned. Each one is loaded with Assembly.LoadFile.
			foreach (string pluginDll in Directory.GetFiles(dorvaRelApp.GetAppPath(), "Notify*.dll"))
			{
				try
				{
					// Any type in a Notify*.dll that implements INotify.INotify gets one instance
					// here, created with its parameterless constructor. A type without one makes
					// Activator throw, and that exception is not caught below.
					foreach (Type t in Assembly.LoadFile(pluginDll).GetTypes())
					{
						// The interface is matched by its full name string, not by a Type
						// reference.
						if (t.GetInterface("INotify.INotify") != null)
						{
							INotify.INotify n = (INotify.INotify)Activator.CreateInstance(t);
							_availablePlugins.Add(n);
						}
					}
				}
				catch (ReflectionTypeLoadException e)
				{
					// A type-load failure is rethrown as one message that lists every loader
					// exception, so a single bad DLL stops the whole panel from loading.
					throw new Exception("Wystąpił błąd podczas wczytywania pluginów:\r\n"
						+ $"{e.Message}.\r\nPlugin:\r\n"
						+ $"{pluginDll.ToString()}\r\n"
						+ "Szczegóły:\r\n"
						+ (e.LoaderExceptions != null ? String.Join("\r\n", e.LoaderExceptions.Select(s => s.Message).ToArray()) : "LoaderExceptions = NULL"));
				}
				catch(Exception)
				{
					// Any other exception, such as one from Activator, propagates unchanged and
					// also stops the scan.
					throw;
				}
			}

			// Sorting is ordinal-by-culture on GateName. A plugin whose GateName is null makes
			// this comparison throw.
			_availablePlugins.Sort((a, b) => a.GateName.CompareTo(b.GateName));
		}

		private void simpleButtonAdd_Click(object sender, EventArgs e)
		{
			// This is the shared template from the left list, used only for its type and licence
			// requirement.
			INotify.INotify n = listBoxControlAvailableGates.SelectedItem as INotify.INotify;
			if (n != null)
			{
				// The checks run in order: first the registered version, then the add-on licence,
				// then the empty-history prompt. Failing either licence check only shows a message
				// and adds nothing.
				if (ConfigurationManager.Instance.LicenseSettings.IsRegisteredVersion)
				{
					// An empty RequiredLicense means no add-on licence is needed. Any other value
					// must be held by the registered licence.
					if (n.RequiredLicense == "" || ConfigurationManager.Instance.LicenseSettings.HasRequiredLicense(n.RequiredLicense))
					{
						bool allowImport = true;
						// An account with no transactions yet needs an explicit Yes before the
						// plugin is attached. The default button is No.
						if (_a.GetTransactionsCount() == 0)
						{
							if (DevExpress.XtraEditors.XtraMessageBox.Show(this, "Historia operacji dla wybranego konta jest pusta." +
									Environment.NewLine +
									"Czy jesteś pewny, że chcesz włączyć to powiadomienie przed pobraniem archiwalnych operacji?" +
									Environment.NewLine +
									"(niezalecane)",
								"emSzmal 3",
								System.Windows.Forms.MessageBoxButtons.YesNo,
								System.Windows.Forms.MessageBoxIcon.Question,
								System.Windows.Forms.MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
							{
								allowImport = false;
							}
						}

						if (allowImport)
						{
							// The selected item in the available list is one shared instance per
							// plugin type. A fresh instance is created so that configuring or
							// attaching it never changes that shared object or any other account's
							// plugin.
							n = (INotify.INotify)Activator.CreateInstance(n.GetType());	//zawsze tworzymy nowa kopie obiektu ktory dodaje, aby uniknac modyfikacji wspolnych obiektow dla wspoldzielonych pluginow!

							// Events are attached to the new instance before it is configured,
							// initialised or added to the account.
							AccountEx.AttachNotifiesEvents(n);
							// The Guid is assigned before Configure and Init. It is the key later
							// used by SavePluginState, MakePluginPrivatePublic,
							// GetAccountPluginById and DeleteAccountPluginById.
							n.PresistGuid = Guid.NewGuid();
							n.Configure(this);
							// Init receives the bound account and an SMTP client taken from the
							// configuration settings.
							n.Init(_a, ConfigurationManager.Instance.SmtpSettings.GetSmtpClientWithFakeDomain());
							_a.AppliedNotifies.Add(n);

							INotify.INotify2 pluginStdSR = n as INotify.INotify2;
							if (pluginStdSR != null)
							{
								// Cast to INotify2 only after the plugin has been added to the
								// account's list and before its state is serialised below, so the
								// stored state includes the Certificate value.
								pluginStdSR.Certificate = CodeProtection.SECRET_KEY + "plugin";
							}
							// The new row is owned by the current user. The selection handler
							// shows a row with an owner id as not shared, so a new plugin starts
							// private unless that id is null.
							dorvaRel.ORM.Models.MojeRachunki.AccountPlugin ap = new AccountPlugin();
							ap.AccountPluginId = n.PresistGuid;
							ap.AccountId = _a.AccountId;
							ap.SecurityUserId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
							// The assembly-qualified name keeps the assembly version, so stored
							// state is tied to the exact plugin build that created it.
							ap.AccountPluginType = n.GetType().AssemblyQualifiedName;       // bezpieczniej jest dodac wersje, dzieki temu nie wczytamy pluginu jezeli przypadkowo bedziemy usuwac dll (starszej wersji) i wrzucac dll nadrzedne
							ap.AccountPluginData = ObjectSerializer.Instance.GetObjectContent(n);
							dorvaRelRepository.Instance.AccountRep.AddAccountPlugin(ap);

							// The list is rebound so the new plugin appears in sorted position.
							// The selection is not moved to it.
							LoadAppliedGates();
						}
					}
					else
					{
						// The RequiredLicense value is shown to the user and nothing is stored.
						ErrorSink.Instance.ShowInformation($"Do użycia pluginu wymagany jest dodatek '{n.RequiredLicense}'.");
					}
				}
				else
				{
					ErrorSink.Instance.ShowInformation("Tylko zarejestrowani użytkownicy mogą korzystać z dostępnych pluginów.");
				}
			}
		}

		private void simpleButtonRemove_Click(object sender, EventArgs e)
		{
			INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
			if (n != null)
			{
				// The plugin is removed from the in-memory list and the list is rebound before the
				// stored row is deleted by its Guid. If the delete throws, the plugin has already
				// disappeared from the list.
				_a.AppliedNotifies.Remove(n);
				LoadAppliedGates();
				// The stored row is found by the same Guid that was assigned when the plugin was
				// added.
				dorvaRelRepository.Instance.AccountRep.DeleteAccountPluginById(n.PresistGuid);
				// Clearing the selection runs the selection handler, which disables the edit
				// controls.
				listBoxControlAppliedGates.SelectedIndex = -1;
			}
		}

		private void checkEditPluginEnabled_CheckedChanged(object sender, EventArgs e)
		{
			// Every edit handler checks its control's Enabled flag. Setting Checked, EditValue or
			// SelectedIndex while loading a selection raises these events, and the controls are
			// only re-enabled after loading, so loading values never writes back to the
			// repository.
			if (checkEditPluginEnabled.Enabled)
			{
				INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
				if (n != null)
				{
					// The plugin object is changed first and then serialised, so the stored data
					// reflects the new flag.
					n.IsEnabled = checkEditPluginEnabled.Checked;
					SavePluginState(n);
				}
			}
		}

		private void checkEditForManualNotifiesOnly_CheckedChanged(object sender, EventArgs e)
		{
			if (checkEditForManualNotifiesOnly.Enabled)
			{
				INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
				if (n != null)
				{
					n.ForManualNotifiesOnly = checkEditForManualNotifiesOnly.Checked;
					SavePluginState(n);
				}
			}
		}

		private void checkEditPublicPlugin_CheckedChanged(object sender, EventArgs e)
		{
			if (checkEditPublicPlugin.Enabled)
			{
				INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
				if (n != null)
				{
					// Null makes the plugin shared across users. Otherwise it becomes private to
					// the current user.
					int? userId = null;
					if (!checkEditPublicPlugin.Checked)
					{
						userId = dorvaRelRepository.Instance.CurrentLoggedSecurityUserId;
					}

					// Only the ownership column changes. The serialised plugin data is not
					// rewritten because no plugin property changed.
					dorvaRelRepository.Instance.AccountRep.MakePluginPrivatePublic(n.PresistGuid, userId);
				}
			}
		}

		private void textEditCustomName_EditValueChanged(object sender, EventArgs e)
		{
			if (textEditCustomName.Enabled)
			{
				INotify.INotify2 n = listBoxControlAppliedGates.SelectedItem as INotify.INotify2;
				if (n != null)
				{
					// Surrounding spaces are dropped: "  Konto  " is stored as "Konto". The text
					// box itself keeps what was typed.
					n.CustomName = textEditCustomName.Text.Trim();
					SavePluginState(n);
				}
			}
		}

		private void comboBoxEditPriority_EditValueChanged(object sender, EventArgs e)
		{
			if (comboBoxEditPriority.Enabled)
			{
				// Plugins that don't implement INotify3 are skipped. For them the priority row is
				// hidden anyway.
				INotify.INotify3 n = listBoxControlAppliedGates.SelectedItem as INotify.INotify3;
				if (n != null)
				{
					// The priority is the combo index, 0 to 9, where 0 is the asynchronous entry.
					// This relies on the list order set in InitializeComponent.
					n.Priority = comboBoxEditPriority.SelectedIndex;
					SavePluginState(n);
				}
			}
		}

		/// <summary>
		/// Serialises the entire plugin object and overwrites the stored data for its Guid. Every
		/// edit therefore rewrites the whole state, not only the changed field.
		/// </summary>
		private void SavePluginState(INotify.INotify notify)
		{
			byte[] o = ObjectSerializer.Instance.GetObjectContent(notify);
			dorvaRelRepository.Instance.AccountRep.SaveAccountPluginStateById(notify.PresistGuid, o);
		}

		private void simpleButtonConfigure_Click(object sender, EventArgs e)
		{
			INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
			if (n != null)
			{
				// Saving right after Configure keeps whatever the configuration step changed on
				// the plugin object.
				n.Configure(this);
				SavePluginState(n);
			}
		}

		private void simpleButtonShowPlugin_Click(object sender, EventArgs e)
		{
			INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
			if (n != null)
			{
				// Showing the plugin window does not save state afterwards.
				n.ShowNotifyWindow(this);
			}
		}

		private void listBoxControlAppliedGates_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Resetting first means that controls for interfaces the new selection lacks stay
			// disabled and hidden. It also means that Checked assignments below run while their
			// handlers still ignore them.
			DisableEditControls();
			if (listBoxControlAppliedGates.SelectedItem != null)
			{
				INotify.INotify n = listBoxControlAppliedGates.SelectedItem as INotify.INotify;
				if (n != null)
				{
					checkEditPluginEnabled.Checked = n.IsEnabled;
					checkEditForManualNotifiesOnly.Checked = n.ForManualNotifiesOnly;
					// The public flag is not part of the plugin object. It comes from the stored
					// row, with one repository lookup per selection.
					AccountPlugin ap = dorvaRelRepository.Instance.AccountRep.GetAccountPluginById(n.PresistGuid);
					if (ap != null)
					{
						// A plugin with no owning user id counts as shared. If no stored row is
						// found, the checkbox keeps whatever value it showed for the previous
						// selection.
						checkEditPublicPlugin.Checked = !ap.SecurityUserId.HasValue;
					}
				}
				// The INotify2 and INotify3 checks are independent, so a plugin may show the
				// custom name, the priority, both or neither.
				INotify.INotify2 nCN = listBoxControlAppliedGates.SelectedItem as INotify.INotify2;
				if (nCN != null)
				{
					textEditCustomName.Enabled = true;
					layoutControlItemCustomName.Visibility = LayoutVisibility.Always;
					textEditCustomName.EditValue = nCN.CustomName;
				}
				else
				{
					layoutControlItemCustomName.Visibility = LayoutVisibility.Never;
				}

				INotify.INotify3 nPR = listBoxControlAppliedGates.SelectedItem as INotify.INotify3;
				if (nPR != null)
				{
					comboBoxEditPriority.Enabled = true;
					layoutControlItemPriority.Visibility = LayoutVisibility.Always;
					// Priority is used directly as the combo index, so it is expected to lie
					// within the ten entries, 0 to 9. For example, Priority 9 selects the last
					// entry.
					comboBoxEditPriority.SelectedIndex = nPR.Priority;
				}
				else
				{
					layoutControlItemPriority.Visibility = LayoutVisibility.Never;
				}

				// These are enabled last, after the Checked values above have been set, so those
				// assignments don't trigger saves. The custom name and priority controls are
				// enabled earlier, before their values are set, so loading them does save the
				// plugin state once.
				checkEditPluginEnabled.Enabled =
				checkEditForManualNotifiesOnly.Enabled =
				checkEditPublicPlugin.Enabled =
				simpleButtonConfigure.Enabled =
				simpleButtonShowPlugin.Enabled = true;
			}
		}

		private void listBoxControlAvailableGates_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (listBoxControlAvailableGates.SelectedItem != null)
			{
				INotify.INotify n = listBoxControlAvailableGates.SelectedItem as INotify.INotify;
				if (n != null)
				{
					// The tooltip belongs to the whole list box, so it shows the most recently
					// selected plugin's name and version.
					listBoxControlAvailableGates.ToolTip = string.Format("{0}, wersja {1}", n.GateName, n.GateVer);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base disposal releases the layout control and the editors it contains, because
			// they are child controls.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout and wires every event handler. The order of the priority combo items
		/// defines the index-to-priority mapping that the priority handlers rely on. The custom
		/// name and priority rows start hidden, and only the selection handler shows them.
		/// </summary>
		private void InitializeComponent()
		{
			this.layoutControlMain = new DevExpress.XtraLayout.LayoutControl();
			this.comboBoxEditPriority = new DevExpress.XtraEditors.ComboBoxEdit();
			this.checkEditPublicPlugin = new DevExpress.XtraEditors.CheckEdit();
			this.textEditCustomName = new DevExpress.XtraEditors.TextEdit();
			this.checkEditForManualNotifiesOnly = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditPluginEnabled = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonShowPlugin = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonConfigure = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
			this.simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
			this.listBoxControlAppliedGates = new DevExpress.XtraEditors.ListBoxControl();
			this.listBoxControlAvailableGates = new DevExpress.XtraEditors.ListBoxControl();
			this.layoutControlGroupMain = new DevExpress.XtraLayout.LayoutControlGroup();
			this.layoutControlItemAvailablePlugins = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemAppliedPlugins = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemAdd = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemRemove = new DevExpress.XtraLayout.LayoutControlItem();
			this.emptySpaceItem3 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.emptySpaceItem4 = new DevExpress.XtraLayout.EmptySpaceItem();
			this.layoutControlItemKonfigurujPlugin = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemPluginIsEnabled = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemIgnoreSelfManagedImports = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemCustomName = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemPokazPlugin = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemPluginIsPublic = new DevExpress.XtraLayout.LayoutControlItem();
			this.layoutControlItemPriority = new DevExpress.XtraLayout.LayoutControlItem();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).BeginInit();
			this.layoutControlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPriority.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPublicPlugin.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCustomName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditForManualNotifiesOnly.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPluginEnabled.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControlAppliedGates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControlAvailableGates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAvailablePlugins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAppliedPlugins)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRemove)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKonfigurujPlugin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPluginIsEnabled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIgnoreSelfManagedImports)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustomName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazPlugin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPluginIsPublic)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPriority)).BeginInit();
			this.SuspendLayout();
			// 
			// layoutControlMain
			// 
			this.layoutControlMain.AllowCustomization = false;
			this.layoutControlMain.Controls.Add(this.comboBoxEditPriority);
			this.layoutControlMain.Controls.Add(this.checkEditPublicPlugin);
			this.layoutControlMain.Controls.Add(this.textEditCustomName);
			this.layoutControlMain.Controls.Add(this.checkEditForManualNotifiesOnly);
			this.layoutControlMain.Controls.Add(this.checkEditPluginEnabled);
			this.layoutControlMain.Controls.Add(this.simpleButtonShowPlugin);
			this.layoutControlMain.Controls.Add(this.simpleButtonConfigure);
			this.layoutControlMain.Controls.Add(this.simpleButtonRemove);
			this.layoutControlMain.Controls.Add(this.simpleButtonAdd);
			this.layoutControlMain.Controls.Add(this.listBoxControlAppliedGates);
			this.layoutControlMain.Controls.Add(this.listBoxControlAvailableGates);
			this.layoutControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.layoutControlMain.Location = new System.Drawing.Point(0, 0);
			this.layoutControlMain.Name = "layoutControlMain";
			this.layoutControlMain.Root = this.layoutControlGroupMain;
			this.layoutControlMain.Size = new System.Drawing.Size(760, 305);
			this.layoutControlMain.TabIndex = 0;
			this.layoutControlMain.Text = "layoutControl1";
			// 
			// comboBoxEditPriority
			// 
			this.comboBoxEditPriority.Location = new System.Drawing.Point(321, 224);
			this.comboBoxEditPriority.Name = "comboBoxEditPriority";
			this.comboBoxEditPriority.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.comboBoxEditPriority.Properties.Items.AddRange(new object[] {
			"0 - asynchroniczny",
			"1 - najniższy",
			"2",
			"3",
			"4",
			"5",
			"6",
			"7",
			"8",
			"9 - najwyższy"});
			this.comboBoxEditPriority.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.comboBoxEditPriority.Size = new System.Drawing.Size(427, 20);
			this.comboBoxEditPriority.StyleController = this.layoutControlMain;
			this.comboBoxEditPriority.TabIndex = 14;
			this.comboBoxEditPriority.EditValueChanged += new System.EventHandler(this.comboBoxEditPriority_EditValueChanged);
			// 
			// checkEditPublicPlugin
			// 
			this.checkEditPublicPlugin.Enabled = false;
			this.checkEditPublicPlugin.Location = new System.Drawing.Point(321, 248);
			this.checkEditPublicPlugin.Name = "checkEditPublicPlugin";
			this.checkEditPublicPlugin.Properties.Caption = "Plugin jest współdzielony (skonfigurowany dla wszystkich użytkowników)";
			this.checkEditPublicPlugin.Size = new System.Drawing.Size(427, 19);
			this.checkEditPublicPlugin.StyleController = this.layoutControlMain;
			this.checkEditPublicPlugin.TabIndex = 13;
			this.checkEditPublicPlugin.CheckedChanged += new System.EventHandler(this.checkEditPublicPlugin_CheckedChanged);
			// 
			// textEditCustomName
			// 
			this.textEditCustomName.Location = new System.Drawing.Point(321, 184);
			this.textEditCustomName.Name = "textEditCustomName";
			this.textEditCustomName.Size = new System.Drawing.Size(427, 20);
			this.textEditCustomName.StyleController = this.layoutControlMain;
			this.textEditCustomName.TabIndex = 12;
			this.textEditCustomName.EditValueChanged += new System.EventHandler(this.textEditCustomName_EditValueChanged);
			// 
			// checkEditForManualNotifiesOnly
			// 
			this.checkEditForManualNotifiesOnly.Enabled = false;
			this.checkEditForManualNotifiesOnly.Location = new System.Drawing.Point(321, 145);
			this.checkEditForManualNotifiesOnly.Name = "checkEditForManualNotifiesOnly";
			this.checkEditForManualNotifiesOnly.Properties.Caption = "Ignoruj operacje importowane automatyczne (importy \"w tle\") dla tego pluginu";
			this.checkEditForManualNotifiesOnly.Size = new System.Drawing.Size(427, 19);
			this.checkEditForManualNotifiesOnly.StyleController = this.layoutControlMain;
			this.checkEditForManualNotifiesOnly.TabIndex = 11;
			this.checkEditForManualNotifiesOnly.CheckedChanged += new System.EventHandler(this.checkEditForManualNotifiesOnly_CheckedChanged);
			// 
			// checkEditPluginEnabled
			// 
			this.checkEditPluginEnabled.Enabled = false;
			this.checkEditPluginEnabled.Location = new System.Drawing.Point(321, 122);
			this.checkEditPluginEnabled.Name = "checkEditPluginEnabled";
			this.checkEditPluginEnabled.Properties.Caption = "Plugin jest włączony (aktywny)";
			this.checkEditPluginEnabled.Size = new System.Drawing.Size(427, 19);
			this.checkEditPluginEnabled.StyleController = this.layoutControlMain;
			this.checkEditPluginEnabled.TabIndex = 10;
			this.checkEditPluginEnabled.CheckedChanged += new System.EventHandler(this.checkEditPluginEnabled_CheckedChanged);
			// 
			// simpleButtonShowPlugin
			// 
			this.simpleButtonShowPlugin.Enabled = false;
			this.simpleButtonShowPlugin.Location = new System.Drawing.Point(536, 271);
			this.simpleButtonShowPlugin.Name = "simpleButtonShowPlugin";
			this.simpleButtonShowPlugin.Size = new System.Drawing.Size(212, 22);
			this.simpleButtonShowPlugin.StyleController = this.layoutControlMain;
			this.simpleButtonShowPlugin.TabIndex = 9;
			this.simpleButtonShowPlugin.Text = "Pokaż okno pluginu";
			this.simpleButtonShowPlugin.Click += new System.EventHandler(this.simpleButtonShowPlugin_Click);
			// 
			// simpleButtonConfigure
			// 
			this.simpleButtonConfigure.Enabled = false;
			this.simpleButtonConfigure.Location = new System.Drawing.Point(321, 271);
			this.simpleButtonConfigure.Name = "simpleButtonConfigure";
			this.simpleButtonConfigure.Size = new System.Drawing.Size(211, 22);
			this.simpleButtonConfigure.StyleController = this.layoutControlMain;
			this.simpleButtonConfigure.TabIndex = 8;
			this.simpleButtonConfigure.Text = "Konfiguruj plugin";
			this.simpleButtonConfigure.Click += new System.EventHandler(this.simpleButtonConfigure_Click);
			// 
			// simpleButtonRemove
			// 
			this.simpleButtonRemove.Location = new System.Drawing.Point(287, 150);
			this.simpleButtonRemove.Name = "simpleButtonRemove";
			this.simpleButtonRemove.Size = new System.Drawing.Size(30, 22);
			this.simpleButtonRemove.StyleController = this.layoutControlMain;
			this.simpleButtonRemove.TabIndex = 7;
			this.simpleButtonRemove.Text = "<<";
			this.simpleButtonRemove.Click += new System.EventHandler(this.simpleButtonRemove_Click);
			// 
			// simpleButtonAdd
			// 
			this.simpleButtonAdd.Location = new System.Drawing.Point(287, 124);
			this.simpleButtonAdd.Name = "simpleButtonAdd";
			this.simpleButtonAdd.Size = new System.Drawing.Size(30, 22);
			this.simpleButtonAdd.StyleController = this.layoutControlMain;
			this.simpleButtonAdd.TabIndex = 6;
			this.simpleButtonAdd.Text = ">>";
			this.simpleButtonAdd.Click += new System.EventHandler(this.simpleButtonAdd_Click);
			// 
			// listBoxControlAppliedGates
			// 
			this.listBoxControlAppliedGates.Cursor = System.Windows.Forms.Cursors.Default;
			this.listBoxControlAppliedGates.Location = new System.Drawing.Point(321, 28);
			this.listBoxControlAppliedGates.Name = "listBoxControlAppliedGates";
			this.listBoxControlAppliedGates.Size = new System.Drawing.Size(427, 90);
			this.listBoxControlAppliedGates.StyleController = this.layoutControlMain;
			this.listBoxControlAppliedGates.TabIndex = 5;
			this.listBoxControlAppliedGates.SelectedIndexChanged += new System.EventHandler(this.listBoxControlAppliedGates_SelectedIndexChanged);
			// 
			// listBoxControlAvailableGates
			// 
			this.listBoxControlAvailableGates.Cursor = System.Windows.Forms.Cursors.Default;
			this.listBoxControlAvailableGates.DisplayMember = "GateName";
			this.listBoxControlAvailableGates.Location = new System.Drawing.Point(12, 28);
			this.listBoxControlAvailableGates.Name = "listBoxControlAvailableGates";
			this.listBoxControlAvailableGates.Size = new System.Drawing.Size(271, 265);
			this.listBoxControlAvailableGates.StyleController = this.layoutControlMain;
			this.listBoxControlAvailableGates.TabIndex = 4;
			this.listBoxControlAvailableGates.ValueMember = "$this";
			this.listBoxControlAvailableGates.SelectedIndexChanged += new System.EventHandler(this.listBoxControlAvailableGates_SelectedIndexChanged);
			// 
			// layoutControlGroupMain
			// 
			this.layoutControlGroupMain.CustomizationFormText = "Root";
			this.layoutControlGroupMain.EnableIndentsWithoutBorders = DevExpress.Utils.DefaultBoolean.True;
			this.layoutControlGroupMain.GroupBordersVisible = false;
			this.layoutControlGroupMain.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
			this.layoutControlItemAvailablePlugins,
			this.layoutControlItemAppliedPlugins,
			this.layoutControlItemAdd,
			this.layoutControlItemRemove,
			this.emptySpaceItem3,
			this.emptySpaceItem4,
			this.layoutControlItemKonfigurujPlugin,
			this.layoutControlItemPluginIsEnabled,
			this.layoutControlItemIgnoreSelfManagedImports,
			this.layoutControlItemCustomName,
			this.layoutControlItemPokazPlugin,
			this.layoutControlItemPluginIsPublic,
			this.layoutControlItemPriority});
			this.layoutControlGroupMain.Name = "layoutControlGroupMain";
			this.layoutControlGroupMain.Size = new System.Drawing.Size(760, 305);
			this.layoutControlGroupMain.TextVisible = false;
			// 
			// layoutControlItemAvailablePlugins
			// 
			this.layoutControlItemAvailablePlugins.Control = this.listBoxControlAvailableGates;
			this.layoutControlItemAvailablePlugins.CustomizationFormText = "layoutControlItem1";
			this.layoutControlItemAvailablePlugins.Location = new System.Drawing.Point(0, 0);
			this.layoutControlItemAvailablePlugins.Name = "layoutControlItemAvailablePlugins";
			this.layoutControlItemAvailablePlugins.Size = new System.Drawing.Size(275, 285);
			this.layoutControlItemAvailablePlugins.Text = "Dostępne pluginy";
			this.layoutControlItemAvailablePlugins.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemAvailablePlugins.TextSize = new System.Drawing.Size(234, 13);
			// 
			// layoutControlItemAppliedPlugins
			// 
			this.layoutControlItemAppliedPlugins.Control = this.listBoxControlAppliedGates;
			this.layoutControlItemAppliedPlugins.CustomizationFormText = "layoutControlItem2";
			this.layoutControlItemAppliedPlugins.Location = new System.Drawing.Point(309, 0);
			this.layoutControlItemAppliedPlugins.Name = "layoutControlItemAppliedPlugins";
			this.layoutControlItemAppliedPlugins.Size = new System.Drawing.Size(431, 110);
			this.layoutControlItemAppliedPlugins.Text = "Pluginy skonfigurowane dla wybranego rachunku";
			this.layoutControlItemAppliedPlugins.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemAppliedPlugins.TextSize = new System.Drawing.Size(234, 13);
			// 
			// layoutControlItemAdd
			// 
			this.layoutControlItemAdd.Control = this.simpleButtonAdd;
			this.layoutControlItemAdd.CustomizationFormText = "layoutControlItem3";
			this.layoutControlItemAdd.Location = new System.Drawing.Point(275, 112);
			this.layoutControlItemAdd.Name = "layoutControlItemAdd";
			this.layoutControlItemAdd.Size = new System.Drawing.Size(34, 26);
			this.layoutControlItemAdd.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemAdd.TextVisible = false;
			// 
			// layoutControlItemRemove
			// 
			this.layoutControlItemRemove.Control = this.simpleButtonRemove;
			this.layoutControlItemRemove.CustomizationFormText = "layoutControlItem4";
			this.layoutControlItemRemove.Location = new System.Drawing.Point(275, 138);
			this.layoutControlItemRemove.Name = "layoutControlItemRemove";
			this.layoutControlItemRemove.Size = new System.Drawing.Size(34, 26);
			this.layoutControlItemRemove.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemRemove.TextVisible = false;
			// 
			// emptySpaceItem3
			// 
			this.emptySpaceItem3.AllowHotTrack = false;
			this.emptySpaceItem3.CustomizationFormText = "emptySpaceItem3";
			this.emptySpaceItem3.Location = new System.Drawing.Point(275, 0);
			this.emptySpaceItem3.Name = "emptySpaceItem3";
			this.emptySpaceItem3.Size = new System.Drawing.Size(34, 112);
			this.emptySpaceItem3.TextSize = new System.Drawing.Size(0, 0);
			// 
			// emptySpaceItem4
			// 
			this.emptySpaceItem4.AllowHotTrack = false;
			this.emptySpaceItem4.CustomizationFormText = "emptySpaceItem4";
			this.emptySpaceItem4.Location = new System.Drawing.Point(275, 164);
			this.emptySpaceItem4.Name = "emptySpaceItem4";
			this.emptySpaceItem4.Size = new System.Drawing.Size(34, 121);
			this.emptySpaceItem4.TextSize = new System.Drawing.Size(0, 0);
			// 
			// layoutControlItemKonfigurujPlugin
			// 
			this.layoutControlItemKonfigurujPlugin.Control = this.simpleButtonConfigure;
			this.layoutControlItemKonfigurujPlugin.CustomizationFormText = "layoutControlItem5";
			this.layoutControlItemKonfigurujPlugin.Location = new System.Drawing.Point(309, 259);
			this.layoutControlItemKonfigurujPlugin.Name = "layoutControlItemKonfigurujPlugin";
			this.layoutControlItemKonfigurujPlugin.Size = new System.Drawing.Size(215, 26);
			this.layoutControlItemKonfigurujPlugin.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemKonfigurujPlugin.TextVisible = false;
			// 
			// layoutControlItemPluginIsEnabled
			// 
			this.layoutControlItemPluginIsEnabled.Control = this.checkEditPluginEnabled;
			this.layoutControlItemPluginIsEnabled.CustomizationFormText = "layoutControlItem7";
			this.layoutControlItemPluginIsEnabled.Location = new System.Drawing.Point(309, 110);
			this.layoutControlItemPluginIsEnabled.Name = "layoutControlItemPluginIsEnabled";
			this.layoutControlItemPluginIsEnabled.Size = new System.Drawing.Size(431, 23);
			this.layoutControlItemPluginIsEnabled.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemPluginIsEnabled.TextVisible = false;
			// 
			// layoutControlItemIgnoreSelfManagedImports
			// 
			this.layoutControlItemIgnoreSelfManagedImports.Control = this.checkEditForManualNotifiesOnly;
			this.layoutControlItemIgnoreSelfManagedImports.CustomizationFormText = "layoutControlItem8";
			this.layoutControlItemIgnoreSelfManagedImports.Location = new System.Drawing.Point(309, 133);
			this.layoutControlItemIgnoreSelfManagedImports.Name = "layoutControlItemIgnoreSelfManagedImports";
			this.layoutControlItemIgnoreSelfManagedImports.Size = new System.Drawing.Size(431, 23);
			this.layoutControlItemIgnoreSelfManagedImports.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemIgnoreSelfManagedImports.TextVisible = false;
			// 
			// layoutControlItemCustomName
			// 
			this.layoutControlItemCustomName.Control = this.textEditCustomName;
			this.layoutControlItemCustomName.Location = new System.Drawing.Point(309, 156);
			this.layoutControlItemCustomName.Name = "layoutControlItemCustomName";
			this.layoutControlItemCustomName.Size = new System.Drawing.Size(431, 40);
			this.layoutControlItemCustomName.Text = "Nazwa własna dla pluginu (opcjonalnie)";
			this.layoutControlItemCustomName.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemCustomName.TextSize = new System.Drawing.Size(234, 13);
			this.layoutControlItemCustomName.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// layoutControlItemPokazPlugin
			// 
			this.layoutControlItemPokazPlugin.Control = this.simpleButtonShowPlugin;
			this.layoutControlItemPokazPlugin.CustomizationFormText = "layoutControlItem6";
			this.layoutControlItemPokazPlugin.Location = new System.Drawing.Point(524, 259);
			this.layoutControlItemPokazPlugin.Name = "layoutControlItemPokazPlugin";
			this.layoutControlItemPokazPlugin.Size = new System.Drawing.Size(216, 26);
			this.layoutControlItemPokazPlugin.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemPokazPlugin.TextVisible = false;
			// 
			// layoutControlItemPluginIsPublic
			// 
			this.layoutControlItemPluginIsPublic.Control = this.checkEditPublicPlugin;
			this.layoutControlItemPluginIsPublic.Location = new System.Drawing.Point(309, 236);
			this.layoutControlItemPluginIsPublic.Name = "layoutControlItemPluginIsPublic";
			this.layoutControlItemPluginIsPublic.Size = new System.Drawing.Size(431, 23);
			this.layoutControlItemPluginIsPublic.TextSize = new System.Drawing.Size(0, 0);
			this.layoutControlItemPluginIsPublic.TextVisible = false;
			// 
			// layoutControlItemPriority
			// 
			this.layoutControlItemPriority.Control = this.comboBoxEditPriority;
			this.layoutControlItemPriority.Location = new System.Drawing.Point(309, 196);
			this.layoutControlItemPriority.Name = "layoutControlItemPriority";
			this.layoutControlItemPriority.Size = new System.Drawing.Size(431, 40);
			this.layoutControlItemPriority.Text = "Priorytet pluginu (dla pluginów synchronicznych)";
			this.layoutControlItemPriority.TextLocation = DevExpress.Utils.Locations.Top;
			this.layoutControlItemPriority.TextSize = new System.Drawing.Size(234, 13);
			this.layoutControlItemPriority.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
			// 
			// XtraUserControlAccountPlugins
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.layoutControlMain);
			this.Name = "XtraUserControlAccountPlugins";
			this.Size = new System.Drawing.Size(760, 305);
			this.Load += new System.EventHandler(this.XtraUserControlAccountPluginManager_Load);
			((System.ComponentModel.ISupportInitialize)(this.layoutControlMain)).EndInit();
			this.layoutControlMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditPriority.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPublicPlugin.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCustomName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditForManualNotifiesOnly.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditPluginEnabled.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControlAppliedGates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.listBoxControlAvailableGates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlGroupMain)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAvailablePlugins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAppliedPlugins)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemAdd)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemRemove)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.emptySpaceItem4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemKonfigurujPlugin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPluginIsEnabled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemIgnoreSelfManagedImports)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemCustomName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPokazPlugin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPluginIsPublic)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.layoutControlItemPriority)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
