/*
 * Windows Forms user control that shows ignored-transaction keyword rules in a grid filling the
 * whole control. LoadData binds the given list through a BindingList. The two designer-built
 * columns pick the TransactionType and TransactionDescription properties by DataPropertyName, with
 * Polish headers for transaction type and description keywords.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace INotify.UI {
    public class ucIgnoreTransactionList: UserControl {
        public ucIgnoreTransactionList() {
            InitializeComponent();
        }

        /// <summary>
        /// The BindingList wraps the passed list rather than copying it, so grid edits change the
        /// caller's list. Call this only after construction, because the grid is created in
        /// InitializeComponent.
        /// </summary>
        public void LoadData(List<Classes.IgnoredTransactionKeywords> data) {
            System.ComponentModel.BindingList<Classes.IgnoredTransactionKeywords> bldgv = new System.ComponentModel.BindingList<Classes.IgnoredTransactionKeywords>(data);
            this.dataGridViewIgnorowaneOperacje.DataSource = bldgv;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.dataGridViewIgnorowaneOperacje = new System.Windows.Forms.DataGridView();
            this.ColumnTransactionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnTransactionDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();

            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIgnorowaneOperacje)).BeginInit();
            this.SuspendLayout();

            this.dataGridViewIgnorowaneOperacje.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewIgnorowaneOperacje.Columns.AddRange(
                new System.Windows.Forms.DataGridViewTextBoxColumn[] {
                    this.ColumnTransactionType,
                    this.ColumnTransactionDescription
                }
            );
            this.dataGridViewIgnorowaneOperacje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewIgnorowaneOperacje.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewIgnorowaneOperacje.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewIgnorowaneOperacje.Name = "dataGridViewIgnorowaneOperacje";
            this.dataGridViewIgnorowaneOperacje.Size = new System.Drawing.Size(644, 351);
            this.dataGridViewIgnorowaneOperacje.TabIndex = 1;

            this.ColumnTransactionType.DataPropertyName = "TransactionType";
            this.ColumnTransactionType.HeaderText = "Typ operacji";
            this.ColumnTransactionType.Name = "ColumnTransactionType";
            this.ColumnTransactionType.Width = 200;

            this.ColumnTransactionDescription.DataPropertyName = "TransactionDescription";
            this.ColumnTransactionDescription.HeaderText = "Opis operacji zawiera słowa";
            this.ColumnTransactionDescription.Name = "ColumnTransactionDescription";
            this.ColumnTransactionDescription.Width = 300;

            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridViewIgnorowaneOperacje);
            this.Name = "ucIgnoreTransactionList";
            this.Size = new System.Drawing.Size(644, 351);

            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewIgnorowaneOperacje)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridViewIgnorowaneOperacje;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTransactionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnTransactionDescription;
    }
}
