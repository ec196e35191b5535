using IAutoOrderBooking;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace INotify.UI
{
    /// <summary>
    /// Wspólne okno ustawień wtyczek (księgowanie zamówień/faktur, eksport wyciągów): połączenie, reguły,
    /// mapowanie statusów zamówień i logowanie. Wtyczka dodaje w swoim FormNotifySettings pola, które czyta.
    /// Wartości trafiają do ustawień dopiero po OK lub przed testem połączenia.
    /// </summary>
    public class FormBookingNotifySettings : Form
    {
        private readonly NotifyBase4 _notify;
        private readonly NotifySettingsBase _settings;
        private readonly List<Action> _loaders = new List<Action>();
        private readonly List<Action> _savers = new List<Action>();

        private readonly TabControl tabControlConfig = new TabControl();
        private readonly TabPage tabPageRules = new TabPage("Reguły księgowania") { Name = "tabPageRules" };
        private readonly TabPage tabPageSections = new TabPage("Statusy zamówień") { Name = "tabPageSections" };
        private readonly TableLayoutPanel tableConnection = NewTable();
        private readonly TableLayoutPanel tableRules = NewTable();
        private readonly DataGridView dataGridViewSections = new DataGridView();
        private readonly CheckBox checkBoxLogDebug = new CheckBox();
        private readonly Button buttonConnectionTest = new Button();
        private List<Section> _sections = new List<Section>();

        /// <summary>
        /// Test połączenia z systemem zewnętrznym (przycisk widoczny, gdy ustawiony).
        /// </summary>
        protected Func<bool> TestConnection { get; set; }

        /// <summary>
        /// Pobranie statusów zamówień (zakładka mapowania statusów widoczna, gdy ustawione).
        /// </summary>
        protected Func<List<Section>> GetOrderStates { get; set; }

        public FormBookingNotifySettings()
        {
            InitializeComponent();
        }

        protected FormBookingNotifySettings(NotifyBase4 notify, NotifySettingsBase settings) : this()
        {
            _notify = notify;
            _settings = settings;
            AddCommonRules();
        }

        /// <summary>
        /// Dla wtyczek bez reguł księgowania (np. eksport wyciągów): tylko pola dodane przez wtyczkę.
        /// </summary>
        protected FormBookingNotifySettings(NotifyBase4 notify, string rulesTabText) : this()
        {
            _notify = notify;
            tabPageRules.Text = rulesTabText;
            checkBoxLogDebug.Visible = false;
        }

        /// <summary>
        /// Dodaje zakładkę z kontrolką wtyczki (przed zakładką statusów).
        /// </summary>
        protected void AddTab(string caption, Control control)
        {
            var tabPage = new TabPage(caption);
            control.Dock = DockStyle.Fill;
            tabPage.Controls.Add(control);
            tabControlConfig.TabPages.Insert(tabControlConfig.TabPages.IndexOf(tabPageSections), tabPage);
        }

        #region Pola ustawień

        private static TableLayoutPanel NewTable()
        {
            var t = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, AutoScroll = true, Padding = new Padding(6) };
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 230));
            t.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            return t;
        }

        private static void AddRow(TableLayoutPanel table, string caption, Control control)
        {
            int row = table.RowCount++;
            table.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            if (caption != null)
            {
                table.Controls.Add(new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left, Margin = new Padding(3, 6, 3, 3) }, 0, row);
                table.Controls.Add(control, 1, row);
            }
            else
            {
                table.Controls.Add(control, 0, row);
                table.SetColumnSpan(control, 2);
            }
        }

        protected TextBox AddTextField(string caption, Func<string> get, Action<string> set, bool password = false)
        {
            return AddTextField(tableConnection, caption, get, set, password);
        }

        protected TextBox AddRuleTextField(string caption, Func<string> get, Action<string> set)
        {
            return AddTextField(tableRules, caption, get, set, false);
        }

        private TextBox AddTextField(TableLayoutPanel table, string caption, Func<string> get, Action<string> set, bool password)
        {
            var textBox = new TextBox { Dock = DockStyle.Fill, UseSystemPasswordChar = password };
            AddRow(table, caption, textBox);
            _loaders.Add(() => textBox.Text = get() ?? "");
            _savers.Add(() => set(textBox.Text));
            return textBox;
        }

        protected NumericUpDown AddNumberField(string caption, Func<decimal> get, Action<decimal> set, decimal minimum, decimal maximum, int decimalPlaces = 0)
        {
            return AddNumberField(tableConnection, caption, get, set, minimum, maximum, decimalPlaces);
        }

        protected NumericUpDown AddRuleNumberField(string caption, Func<decimal> get, Action<decimal> set, decimal minimum, decimal maximum, int decimalPlaces = 0)
        {
            return AddNumberField(tableRules, caption, get, set, minimum, maximum, decimalPlaces);
        }

        private NumericUpDown AddNumberField(TableLayoutPanel table, string caption, Func<decimal> get, Action<decimal> set, decimal minimum, decimal maximum, int decimalPlaces)
        {
            var numeric = new NumericUpDown { Minimum = minimum, Maximum = maximum, DecimalPlaces = decimalPlaces, Width = 100 };
            AddRow(table, caption, numeric);
            _loaders.Add(() => numeric.Value = Math.Min(maximum, Math.Max(minimum, get())));
            _savers.Add(() => set(numeric.Value));
            return numeric;
        }

        protected CheckBox AddCheckField(string caption, Func<bool> get, Action<bool> set)
        {
            return AddCheckField(tableConnection, caption, get, set);
        }

        protected CheckBox AddRuleCheckField(string caption, Func<bool> get, Action<bool> set)
        {
            return AddCheckField(tableRules, caption, get, set);
        }

        private CheckBox AddCheckField(TableLayoutPanel table, string caption, Func<bool> get, Action<bool> set)
        {
            var checkBox = new CheckBox { Text = caption, AutoSize = true };
            AddRow(table, null, checkBox);
            _loaders.Add(() => checkBox.Checked = get());
            _savers.Add(() => set(checkBox.Checked));
            return checkBox;
        }

        /// <summary>
        /// Reguły wspólne mechanizmu księgowania (jak w oknach ustawień pozostałych wtyczek).
        /// </summary>
        private void AddCommonRules()
        {
            AddRuleCheckField("Księguj po nazwie/nicku klienta", () => _settings.BookByCustomerNameOrNick, v => _settings.BookByCustomerNameOrNick = v);
            AddRuleCheckField("Księguj po nazwisku klienta", () => _settings.BookByCustomerLastname, v => _settings.BookByCustomerLastname = v);
            AddRuleCheckField("Księguj po numerze zamówienia/faktury", () => _settings.BookByOrderNumber, v => _settings.BookByOrderNumber = v);
            AddRuleCheckField("Księguj tylko, gdy podano numer zamówienia/faktury", () => _settings.BookOnlyIfOrderNumberIsProvided, v => _settings.BookOnlyIfOrderNumberIsProvided = v);
            AddRuleNumberField("Okres księgowania (dni)", () => _settings.BookingPeriodInDays, v => _settings.BookingPeriodInDays = (int)v, 1, 365);
            AddRuleNumberField("Tolerancja kwoty poniżej", () => _settings.ToleranceBelow, v => _settings.ToleranceBelow = v, 0, 100, 2);
            AddRuleNumberField("Tolerancja kwoty powyżej", () => _settings.ToleranceAbove, v => _settings.ToleranceAbove = v, 0, 100, 2);
            AddRuleTextField("Dozwolone prefiksy numerów", () => _settings.AllowedOrderNumberPrefixes, v => _settings.AllowedOrderNumberPrefixes = v);
            AddRuleTextField("Przypisz grupę operacji", () => _settings.AssignTransactionGroupName, v => _settings.AssignTransactionGroupName = v);
            AddRuleTextField("Przypisz status operacji", () => _settings.AssignTransactionStatusName, v => _settings.AssignTransactionStatusName = v);
            AddRuleTextField("Notatka operacji po rozliczeniu", () => _settings.TransactionProcessedComment, v => _settings.TransactionProcessedComment = v);
        }

        #endregion

        #region Statusy zamówień

        private void LoadSections()
        {
            dataGridViewSections.Rows.Clear();
            var statusAfter = (DataGridViewComboBoxColumn)dataGridViewSections.Columns["SectionAfterBooking"];
            statusAfter.Items.Clear();
            statusAfter.Items.Add("");
            // Statusy po zaksięgowaniu: pobrane oraz zapisane w mapowaniach.
            foreach (string id in _sections.Select(s => s.Id).Union(_settings.BookingSectionMappings.Select(s => s.SectionAfterBooking)).Where(id => !string.IsNullOrEmpty(id)).Distinct())
            {
                statusAfter.Items.Add(id);
            }
            foreach (Section s in _sections)
            {
                SectionMapping m = _settings.BookingSectionMappings.FirstOrDefault(w => w.SectionBeforeBooking == s.Id);
                dataGridViewSections.Rows.Add(s.Id, s.Caption, m != null && m.BookTransactionInSection, m != null ? m.SectionAfterBooking ?? "" : "");
            }
        }

        private void SaveSections()
        {
            if (_sections.Count == 0) return;
            var mappings = new List<SectionMapping>();
            foreach (DataGridViewRow row in dataGridViewSections.Rows)
            {
                mappings.Add(new SectionMapping
                {
                    SectionBeforeBooking = (string)row.Cells["SectionBeforeBooking"].Value,
                    BookTransactionInSection = (bool)(row.Cells["BookTransactionInSection"].Value ?? false),
                    SectionAfterBooking = (string)row.Cells["SectionAfterBooking"].Value ?? ""
                });
            }
            SetBookingSectionMappings(mappings);
        }

        /// <summary>
        /// Zapisuje mapowania statusów w ustawieniach wtyczki.
        /// </summary>
        protected virtual void SetBookingSectionMappings(List<SectionMapping> mappings)
        {
            _settings.BookingSectionMappings = mappings;
        }

        private void buttonLoadSections_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                SaveNotifySettings();
                _sections = GetOrderStates() ?? new List<Section>();
                LoadSections();
            }
            catch (Exception ex)
            {
                _notify.MsgBox("Błąd podczas pobierania statusów zamówień:" + Environment.NewLine + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        #endregion

        private void FormBookingNotifySettings_Load(object sender, EventArgs e)
        {
            Icon = Resource.dorvaRel;
            if (_notify == null) return;
            Text = string.Format("{0} - wersja {1}", _notify.GateName, _notify.GateVer);
            buttonConnectionTest.Visible = TestConnection != null;
            if (GetOrderStates == null)
            {
                tabControlConfig.TabPages.RemoveByKey("tabPageSections");
            }
            else
            {
                // Zapisane mapowania są widoczne także bez pobierania statusów z systemu zewnętrznego.
                _sections = _settings.BookingSectionMappings.Select(s => new Section { Id = s.SectionBeforeBooking, Caption = s.SectionBeforeBooking }).ToList();
                LoadSections();
            }
            LoadNotifySettings();
        }

        private void LoadNotifySettings()
        {
            foreach (Action load in _loaders) load();
            if (_settings != null) checkBoxLogDebug.Checked = _settings.LogDebug;
        }

        private void SaveNotifySettings()
        {
            foreach (Action save in _savers) save();
            if (_settings == null) return;
            SaveSections();
            _settings.LogDebug = checkBoxLogDebug.Checked;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            SaveNotifySettings();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonConnectionTest_Click(object sender, EventArgs e)
        {
            // Test korzysta z ustawień, więc bieżące wartości są najpierw zapisywane.
            SaveNotifySettings();
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                if (TestConnection())
                {
                    _notify.MsgBox("Połączenie poprawne.");
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void InitializeComponent()
        {
            var tabPageConnection = new TabPage("Połączenie") { Name = "tabPageConnection" };
            var buttonLoadSections = new Button { Text = "Pobierz statusy", Dock = DockStyle.Top, Height = 28 };
            var panelButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 38, Padding = new Padding(4) };
            var buttonOK = new Button { Text = "OK", Width = 90 };
            var buttonCancel = new Button { Text = "Anuluj", Width = 90, DialogResult = DialogResult.Cancel };

            SuspendLayout();
            tabControlConfig.Dock = DockStyle.Fill;
            tabPageConnection.Controls.Add(tableConnection);
            tabPageRules.Controls.Add(tableRules);

            dataGridViewSections.Dock = DockStyle.Fill;
            dataGridViewSections.AllowUserToAddRows = false;
            dataGridViewSections.AllowUserToDeleteRows = false;
            dataGridViewSections.RowHeadersVisible = false;
            dataGridViewSections.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridViewSections.Columns.Add(new DataGridViewTextBoxColumn { Name = "SectionBeforeBooking", HeaderText = "Id statusu", ReadOnly = true });
            dataGridViewSections.Columns.Add(new DataGridViewTextBoxColumn { Name = "Caption", HeaderText = "Status zamówienia", ReadOnly = true });
            dataGridViewSections.Columns.Add(new DataGridViewCheckBoxColumn { Name = "BookTransactionInSection", HeaderText = "Księguj wpłaty" });
            dataGridViewSections.Columns.Add(new DataGridViewComboBoxColumn { Name = "SectionAfterBooking", HeaderText = "Status po zaksięgowaniu" });
            tabPageSections.Controls.Add(dataGridViewSections);
            tabPageSections.Controls.Add(buttonLoadSections);
            buttonLoadSections.Click += buttonLoadSections_Click;

            tabControlConfig.TabPages.Add(tabPageConnection);
            tabControlConfig.TabPages.Add(tabPageRules);
            tabControlConfig.TabPages.Add(tabPageSections);

            checkBoxLogDebug.Text = "Loguj przebieg księgowania (debug)";
            checkBoxLogDebug.AutoSize = true;
            buttonConnectionTest.Text = "Testuj połączenie";
            buttonConnectionTest.AutoSize = true;
            buttonConnectionTest.Click += buttonConnectionTest_Click;
            buttonOK.Click += buttonOK_Click;
            panelButtons.Controls.Add(buttonCancel);
            panelButtons.Controls.Add(buttonOK);
            panelButtons.Controls.Add(buttonConnectionTest);
            panelButtons.Controls.Add(checkBoxLogDebug);

            Controls.Add(tabControlConfig);
            Controls.Add(panelButtons);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            ClientSize = new Size(640, 480);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Load += FormBookingNotifySettings_Load;
            ResumeLayout(false);
        }
    }
}
