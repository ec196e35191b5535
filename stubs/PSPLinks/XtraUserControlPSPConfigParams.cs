// Stands in for the payment-links library's editor of a provider's configuration parameters: a plain grid of key/value pairs.
using System.Collections.Generic;
using System.Windows.Forms;
using dorvaRel.Base.Classes.Collections;

namespace emSzmalPSPLinks.UI
{
    /// <summary>Edits the values of the given key/value pairs in place.</summary>
    public class XtraUserControlPSPConfigParams : UserControl
    {
        private readonly DataGridView _grid;
        private readonly BindingSource _bindingSource = new BindingSource();

        public XtraUserControlPSPConfigParams()
        {
            _grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = _bindingSource
            };
            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Key", HeaderText = "Parametr", ReadOnly = true });
            _grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Value", HeaderText = "Wartość" });
            Controls.Add(_grid);
        }

        public void LoadData(List<SerializableKeyValuePair> pairs)
        {
            _bindingSource.DataSource = pairs;
        }

        public void ClearData()
        {
            _bindingSource.DataSource = new List<SerializableKeyValuePair>();
        }
    }
}
