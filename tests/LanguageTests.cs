/*
 * Checks how InterfaceHelper translates a whole form and a file dialog through the translation
 * table. The first test adds nested containers, a tab page, a tool strip and a group view to
 * MainForm so that each kind of text holder is reached. It then switches to Malay and back,
 * checking both what changes and what must stay unchanged. The second test shows a dialog title
 * following a given language or, without one, MessageBoxUtil.LanguageInt.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

using DataShared;
using Example;
using Syncfusion.Windows.Forms.Tools;
using Utilities;
using Xunit;

namespace Tests
{
    public class LanguageTests
    {
        [Fact]
        public void FormSwitchesToMalayAndBack()
        {
            using (MainForm form = new MainForm())
            {
                Panel panel = new Panel();
                panel.Controls.Add(new Button { Text = "Language" });
                TabControlAdv tabs = new TabControlAdv();
                // The padded caption checks that the spaces around a translation are kept: it
                // reads " Nama " in Malay.
                tabs.Controls.Add(new TabPageAdv { Text = " Name " });
                ToolStripEx strip = new ToolStripEx();
                strip.Items.Add(new ToolStripLabel { Text = "City", ToolTipText = "Load" });
                // In the expectations a strip button keeps its Text while its ToolTipText is
                // translated, unlike the label before it.
                strip.Items.Add(new ToolStripButton { Text = "Save", ToolTipText = "Save" });
                GroupView groupView = new GroupView();
                groupView.GroupViewItems.Add(new GroupViewItem { Text = "State" });
                // This label text is expected back unchanged, since the table has no row for it.
                form.Controls.AddRange(new Control[] { panel, tabs, strip, groupView, new Label { Text = "Not in the table" } });
                // toolTip is private, so reflection fetches it in order to read the name box's
                // tooltip.
                ToolTip toolTip = (ToolTip)typeof(MainForm).GetField("toolTip", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
                TextBox name = form.Controls.OfType<TextBox>().Single();
                ComboBox state = form.Controls.OfType<ComboBox>().First();
                // A table word typed by the user must not be translated: it still reads Name in
                // Malay.
                name.Text = "Name";

                InterfaceHelper.InterfaceHelper.ChangeLanguageFormBase(form, LanguageEnum.Malay);
                string[] malay = { form.Text, toolTip.GetToolTip(name), state.Text, panel.Controls[0].Text, tabs.Controls[0].Text,
                    strip.Items[0].Text, strip.Items[0].ToolTipText, strip.Items[1].Text, strip.Items[1].ToolTipText, groupView.GroupViewItems[0].Text,
                    form.Controls.OfType<Label>().Last().Text, form.Controls.OfType<GroupBox>().Single().Controls[1].Text, name.Text };
                Assert.Equal(new[] { "Contoh InterfaceHelper", "Masukkan nama penuh anda", "Sila Nyatakan", "Bahasa", " Nama ",
                    "Bandar", "Muat", "Save", "Simpan", "Negeri", "Not in the table", "Perempuan", "Name" }, malay);

                // A one-language call does not undo Malay, so the title stays Malay. Only naming
                // Malay as the source restores English.
                InterfaceHelper.InterfaceHelper.ChangeLanguageFormBase(form, LanguageEnum.English);
                Assert.Equal("Contoh InterfaceHelper", form.Text);
                InterfaceHelper.InterfaceHelper.ChangeLanguageFormBase(form, LanguageEnum.Malay, LanguageEnum.English);
                Assert.Equal(new[] { "InterfaceHelper example", "Enter your full name", "Please Specify", "Language", " Name ", "Female" },
                    new[] { form.Text, toolTip.GetToolTip(name), state.Text, panel.Controls[0].Text, tabs.Controls[0].Text, form.Controls.OfType<GroupBox>().Single().Controls[1].Text });
            }
        }

        [Fact]
        public void FileDialogTitleFollowsLanguage()
        {
            using (SaveFileDialog given = new SaveFileDialog { Title = "Export to error log file" })
            using (SaveFileDialog stored = new SaveFileDialog { Title = "Export to error log file" })
            {
                InterfaceHelper.InterfaceHelper.ChangeLanguageFileDialog(given, LanguageEnum.Malay);
                // Without a language the title follows MessageBoxUtil.LanguageInt, which is
                // English at this point, so the title stays unchanged.
                InterfaceHelper.InterfaceHelper.ChangeLanguageFileDialog(stored);
                Assert.Equal(new[] { "Eksport ke fail log ralat", "Export to error log file" }, new[] { given.Title, stored.Title });
                MessageBoxUtil.LanguageInt = (int)LanguageEnum.Malay;
                try
                {
                    InterfaceHelper.InterfaceHelper.ChangeLanguageFileDialog(stored);
                }
                finally
                {
                    MessageBoxUtil.LanguageInt = (int)LanguageEnum.English;
                }
                Assert.Equal("Eksport ke fail log ralat", stored.Title);
            }
        }
    }
}
