/*
 * A fixed-size, centered Syncfusion dialog with a blue title bar. While showFormClosing is true it
 * asks through MessageBoxUtil before closing and cancels the close on a No answer. Once shown, it
 * takes focus and raises dialogShown.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Utilities;
using Syncfusion.WinForms.Controls;

namespace InterfaceHelper.Dialogs
{
    public class EmptyDialog : SfForm
    {
        private IContainer components;
        /// <summary>
        /// Set this to false before calling Close to skip the confirmation prompt.
        /// </summary>
        public bool showFormClosing { get; set; } = true;
        public EmptyDialog()
        {
            InitializeComponent();
        }
        public event EventHandler dialogShown;

        private void EmptyDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (showFormClosing)
            {
                DialogResult dr = MessageBoxUtil.GetDialogResult("sys_closewindow", this.Text);
                e.Cancel = dr == DialogResult.No;
            }
        }

        private void EmptyDialog_Shown(object sender, EventArgs e)
        {
            this.Focus();

            if (dialogShown != null)
            {
                // Subscribers receive the form's own Shown sender and arguments, so the sender is
                // this dialog.
                dialogShown(sender, e);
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
            this.CanOverrideStyle = true;
            this.ClientSize = new Size(800, 435);
            this.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Margin = new Padding(2, 3, 2, 3);
            this.MinimizeBox = false;
            this.Name = "EmptyDialog";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Style.MdiChild.IconHorizontalAlignment = HorizontalAlignment.Center;
            this.Style.MdiChild.IconVerticalAlignment = System.Windows.Forms.VisualStyles.VerticalAlignment.Center;
            this.Style.TitleBar.BackColor = Color.DodgerBlue;
            this.Style.TitleBar.BottomBorderColor = SystemColors.Control;
            this.Style.TitleBar.ForeColor = Color.White;
            this.Style.TitleBar.TextHorizontalAlignment = HorizontalAlignment.Center;
            this.Text = "EmptyDialog";
            this.FormClosing += new FormClosingEventHandler(this.EmptyDialog_FormClosing);
            this.Shown += new EventHandler(this.EmptyDialog_Shown);
            this.ResumeLayout(false);
        }
    }
}
