/*
 * A base Syncfusion form with the Office2019Colorful theme and a zero-width border that asks for
 * confirmation through MessageBoxUtil before closing and cancels the close on a No answer. The
 * prompt appears only while both _isOri and _showCloseDialog are true. CloseForm clears
 * _showCloseDialog so that code can close the form without asking.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utilities;
using Syncfusion.WinForms.Controls;

namespace InterfaceHelper.Forms
{
    public class FormTemplateBase : SfForm
    {
        private IContainer components;
        protected bool _showCloseDialog = true;
        protected bool _isOri = true;

        public bool FormStatus { get; set; } = true;
        public FormTemplateBase()
        {
            InitializeComponent();
            this.ThemeName = "Office2019Colorful";
            this.Style.Border.Width = 0;
        }

        /// <summary>
        /// The flag stays false afterwards, so if another handler cancels this close, a later close
        /// by the user will not prompt either.
        /// </summary>
        public void CloseForm()
        {
            this._showCloseDialog = false;
            this.Close();
        }

        private void FormTemplateBase_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_isOri && _showCloseDialog)
            {
                DialogResult dr = MessageBoxUtil.GetDialogResult("sys_closewindow", this.Text);
                e.Cancel = dr == DialogResult.No;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(933, 519);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(4, 3, 4, 3);
            this.Name = "FormTemplateBase";
            this.Style.MdiChild.IconHorizontalAlignment = HorizontalAlignment.Center;
            this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.Style.TitleBar.TextHorizontalAlignment = HorizontalAlignment.Center;
            this.Text = "FormTemplate";
            this.ThemeName = "Office2019Colorful";
            this.FormClosing += new FormClosingEventHandler(this.FormTemplateBase_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
