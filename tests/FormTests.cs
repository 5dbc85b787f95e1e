/*
 * Checks the close prompt of FormTemplateBase windows and of EmptyDialog, with Modal answering
 * each message box and recording its caption and text. A user close asks in
 * MessageBoxUtil.LanguageInt's language, and No keeps the window open. CloseForm and a form with
 * _isOri cleared close without asking.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Example;
using InterfaceHelper.Dialogs;
using InterfaceHelper.Forms;
using Utilities;
using Xunit;

namespace Tests
{
    public class FormTests
    {
        private class SilentForm : FormTemplateBase
        {
            public SilentForm()
            {
                // Clearing this base field is what turns the close prompt off for this form.
                _isOri = false;
            }
        }

        [Fact]
        public void WindowAsksBeforeClosingUnlessClosedFromCode()
        {
            MainForm form = new MainForm();
            form.Show();
            List<string> seen = Modal.Answer(form.Close, Modal.Click(DialogResult.No));
            Assert.Equal(new[] { "Close window|Do you want to close InterfaceHelper example?" }, seen);
            Assert.False(form.IsDisposed);

            // LanguageInt is static and shared across tests, so finally puts English back even
            // when the close fails.
            MessageBoxUtil.LanguageInt = 1;
            try
            {
                seen = Modal.Answer(form.Close, Modal.Click(DialogResult.Yes));
            }
            finally
            {
                MessageBoxUtil.LanguageInt = 0;
            }
            Assert.Equal(new[] { "Tutup tetingkap|Adakah anda mahu menutup InterfaceHelper example?" }, seen);
            Assert.True(form.IsDisposed);

            MainForm closedFromCode = new MainForm();
            closedFromCode.Show();
            Assert.Empty(Modal.Answer(closedFromCode.CloseForm));
            SilentForm silent = new SilentForm();
            silent.Show();
            Assert.Empty(Modal.Answer(silent.Close));
            Assert.True(closedFromCode.IsDisposed && silent.IsDisposed);
        }

        [Fact]
        public void DialogRaisesShownOnceAndAsksBeforeClosing()
        {
            using (EmptyDialog dialog = new EmptyDialog())
            {
                int shown = 0;
                bool keptOpen = false;
                dialog.dialogShown += (s, e) =>
                {
                    shown++;
                    // Posted so that both closes run inside ShowDialog's modal loop, after the
                    // handler has returned.
                    dialog.BeginInvoke(new Action(() =>
                    {
                        dialog.Close();
                        // The first Close was answered No, so the dialog must still be visible
                        // here.
                        keptOpen = dialog.Visible;
                        dialog.showFormClosing = false;
                        dialog.Close();
                    }));
                };
                List<string> seen = Modal.Answer(() => dialog.ShowDialog(), Modal.Click(DialogResult.No));
                Assert.Equal(1, shown);
                Assert.True(keptOpen);
                // Only one prompt is recorded, because with showFormClosing cleared the second
                // Close asks nothing.
                Assert.Equal(new[] { "Close window|Do you want to close EmptyDialog?" }, seen);
            }
        }
    }
}
