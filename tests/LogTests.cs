/*
 * Checks exporting and clearing the error log kept under the application's Log folder, with Modal
 * answering the save dialog and message boxes. Export copies the log over a chosen temp file, and
 * a deleted log gives an empty copy. Cancelling writes nothing, and clearing empties the log and
 * confirms.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using DataShared;
using Utilities.Diagnostic;
using Xunit;

namespace Tests
{
    public class LogTests
    {
        private static readonly string target = Path.Combine(Path.GetTempPath(), "exported.log");

        // Types the path into the save dialog's file-name box, which proposes the log's name, and
        // clicks Save.
        private static void SaveTo(Form dialog)
        {
            Modal.Find<ComboBox>(dialog, c => c.Text == ErrorLogger.OutputFileName).Text = target;
            Modal.Find<Button>(dialog, b => b.Text.Replace("&", "") == "Save").PerformClick();
        }

        [Fact]
        public void ExportCopiesTheLogOverTheChosenFile()
        {
            ErrorLogger.RefreshLog();
            File.WriteAllText(ErrorLogger.FullFilePath, "boom");
            File.WriteAllText(target, "old");
            // Answers follow the order the windows open: the save dialog gets the path, Yes
            // answers the prompt that follows, and OK closes the done message.
            List<string> seen = Modal.Answer(() => InterfaceHelper.InterfaceHelper.ExportLogFile(LanguageEnum.English),
                SaveTo, Modal.Click(DialogResult.Yes), Modal.Click(DialogResult.OK));
            Assert.Equal("boom", File.ReadAllText(target));
            // A file dialog has no msgbox_text field, so its entry ends at the bar.
            Assert.Equal("Export to error log file|", seen[0]);
            Assert.Equal("Export log|The error log was exported.", seen[2]);

            File.Delete(ErrorLogger.FullFilePath);
            // With the log deleted, the export still writes the target, which is now empty.
            Modal.Answer(() => InterfaceHelper.InterfaceHelper.ExportLogFile(LanguageEnum.English), SaveTo, Modal.Click(DialogResult.Yes), Modal.Click(DialogResult.OK));
            Assert.Equal("", File.ReadAllText(target));
        }

        [Fact]
        public void CancelledExportCopiesNothing()
        {
            File.Delete(target);
            List<string> seen = Modal.Answer(() => InterfaceHelper.InterfaceHelper.ExportLogFile(LanguageEnum.Malay), Modal.Click(DialogResult.Cancel));
            // Only the dialog opens, since no message box follows a cancel.
            Assert.Equal(new[] { "Eksport ke fail log ralat|" }, seen);
            Assert.False(File.Exists(target));
        }

        [Fact]
        public void ClearEmptiesTheLogAndConfirms()
        {
            ErrorLogger.RefreshLog();
            File.WriteAllText(ErrorLogger.FullFilePath, "boom");
            List<string> seen = Modal.Answer(InterfaceHelper.InterfaceHelper.ClearLogFile, Modal.Click(DialogResult.OK));
            Assert.Equal(new[] { "Reset log|The error log was reset." }, seen);
            Assert.Equal("", File.ReadAllText(ErrorLogger.FullFilePath));
        }
    }
}
