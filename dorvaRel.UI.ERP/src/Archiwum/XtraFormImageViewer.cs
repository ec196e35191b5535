using System;
using System.IO;
using System.Windows.Forms;

namespace dorvaRel.UI.ERP.Archiwum
{
    /// <summary>
    /// Shows an archived image file.
    /// </summary>
    public class XtraFormImageViewer : MyXtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.PictureEdit pictureEditImage;

        #region Constructor(s) & Dispose
        public XtraFormImageViewer()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Public methods
        public void LoadFromBytes(byte[] bytes)
        {
            // The image is copied out of the stream, so the stream can be released at once.
            using (MemoryStream stream = new MemoryStream(bytes))
            using (System.Drawing.Image image = System.Drawing.Image.FromStream(stream))
            {
                pictureEditImage.Image = new System.Drawing.Bitmap(image);
            }
        }
        #endregion

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            pictureEditImage = new DevExpress.XtraEditors.PictureEdit();
            SuspendLayout();
            // 
            // pictureEditImage
            // 
            pictureEditImage.Dock = DockStyle.Fill;
            pictureEditImage.Location = new System.Drawing.Point(0, 0);
            pictureEditImage.Name = "pictureEditImage";
            pictureEditImage.Size = new System.Drawing.Size(784, 561);
            pictureEditImage.TabIndex = 0;
            pictureEditImage.Properties.ReadOnly = true;
            pictureEditImage.Properties.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Zoom;
            // 
            // XtraFormImageViewer
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(784, 561);
            Controls.Add(pictureEditImage);
            Name = "XtraFormImageViewer";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Podgląd obrazu";
            // Esc closes the viewer, as it does the program's other windows.
            KeyPreview = true;
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Escape) Close(); };
            ResumeLayout(false);
        }
        #endregion
    }
}
