/*
 * Static helpers that walk a WinForms control tree recursively, matching controls by their Tag.
 * ExtractValueBase reads tagged input controls into a tag-to-value dictionary. ReloadInfo writes a
 * tag-to-string dictionary, or a DataRow converted by DataHelper, back into them, so a form
 * round-trips through the same Tag names. The ChangeLanguage methods translate captions, combo
 * entries, tab titles, dialog titles and tooltips between two LanguageEnum values through
 * LanguageTranslationUtil; overloads without a prior language assume English. GetCityList builds
 * combo entries from a city table, and the log methods export or reset the ErrorLogger file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using Syncfusion.Windows.Forms.Tools;

using Utilities.Diagnostic;
using Utilities;
using DataShared;
using Syncfusion.WinForms.Controls;

namespace InterfaceHelper
{
    public class InterfaceHelper
    {
        /// <summary>
        /// Adds one entry per tagged control and recurses into children in Controls order. dicValue
        /// is passed by ref, so a null dictionary is replaced and the caller gets the new one.
        /// Dictionary.Add throws ArgumentException when two controls produce the same key. The
        /// first matching type check wins. Controls of other types or with an empty tag add
        /// nothing, but their children are still visited.
        /// </summary>
        public static void ExtractValueBase(Control ctr, ref Dictionary<string, object> dicValue)
        {
            if (dicValue == null)
            {
                dicValue = new Dictionary<string, object>();
            }
            if (ctr.Tag != null)
            {
                string tag = ctr.Tag.ToString();
                if (tag != "")
                {
                    if (ctr is ComboBox)
                    {
                        CBData cmData = GetSelectedItem(ctr as ComboBox);
                        if (cmData != null)
                        {
                            // A value that parses as an integer is stored as an int and anything
                            // else as its string, so "12" becomes 12 while "A1" stays "A1". A
                            // combo box with no selected CBData adds no key at all.
                            int result = -1;
                            if (int.TryParse(cmData.Value, out result))
                            {
                                dicValue.Add(tag, result);
                            }
                            else
                            {
                                dicValue.Add(tag, cmData.Value);
                            }
                        }
                    }
                    else if (ctr is DateTimePicker)
                    {
                        DateTimePicker dtp = ctr as DateTimePicker;
                        // An unchecked picker still at MinDate counts as no date and stores null.
                        // Any other state stores the picker's DateTime.
                        if (!dtp.Checked && dtp.Value == dtp.MinDate)
                        {
                            dicValue.Add(tag, null);
                        }
                        else
                        {
                            dicValue.Add(tag, dtp.Value);
                        }
                    }
                    else if (ctr is TextBox)
                    {
                        TextBox txb = ctr as TextBox;
                        dicValue.Add(tag, txb.Text.Trim());
                    }
                    else if (ctr is CheckBox)
                    {
                        CheckBox chb = ctr as CheckBox;
                        // Check boxes store the strings "1" and "0", the same values ReloadInfo
                        // compares against.
                        dicValue.Add(tag, chb.Checked ? "1" : "0");
                    }
                    else if (ctr is RadioButton)
                    {
                        RadioButton rdb = ctr as RadioButton;
                        bool flag = false;

                        // A tag ending in "_" plus an integer marks one option of a group. Only
                        // the checked button adds an entry, keyed by the tag without its suffix;
                        // unchecked ones add nothing. Any other tag, such as "opt" or "a_b",
                        // stores "1" or "0" under the tag itself.
                        if (tag.Contains("_"))
                        {
                            string last = tag.Split('_').Last();
                            int index = -1;
                            if (int.TryParse(last, out index))
                            {
                                // For "gender_2": last is "2", start = 8 - 1 - 1 = 6, and
                                // Remove(6, 2) leaves "gender", which receives "2".
                                int start = tag.Length - last.Length - 1;
                                string newTag = tag.Remove(start, last.Length + 1);
                                if (rdb.Checked)
                                {
                                    dicValue.Add(newTag, index.ToString());
                                }
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            dicValue.Add(tag, rdb.Checked ? "1" : "0");
                        }

                    }
                    else if (ctr is RichTextBox)
                    {
                        RichTextBox rtxb = ctr as RichTextBox;
                        dicValue.Add(tag, rtxb.Text.Trim());
                    }
                    else if (ctr is Label)
                    {
                        Label lbl = ctr as Label;
                        dicValue.Add(tag, lbl.Text.Trim());
                    }
                }
            }
            if (ctr.Controls.Count > 0)
            {
                foreach (Control c in ctr.Controls)
                {
                    ExtractValueBase(c, ref dicValue);
                }
            }
        }

        /// <summary>
        /// Returns null when the list is empty, nothing is selected, or the selected item is not a
        /// CBData.
        /// </summary>
        public static CBData GetSelectedItem(ComboBox cb)
        {
            CBData result = null;
            if (cb.Items.Count > 0 && cb.SelectedItem != null)
            {
                result = cb.SelectedItem as CBData;
            }
            return result;
        }

        /// <summary>
        /// Assigns info[Tag] to each control whose tag is a key in info, then recurses into
        /// children. A null or empty dictionary returns at once, which also stops the recursion.
        /// Control types not listed are left unchanged, but their children are still visited.
        /// </summary>
        public static void ReloadInfo(Control ctr, Dictionary<string, string> info)
        {
            if (info == null || info.Keys.Count == 0) return;

            if (ctr.Tag != null && ctr.Tag.ToString() != "" && info.Keys.Contains(ctr.Tag.ToString()))
            {
                if (ctr is TextBox)
                {
                    TextBox txb = ctr as TextBox;
                    txb.Text = info[ctr.Tag.ToString()];
                }
                else if (ctr is Label)
                {
                    Label lbl = ctr as Label;
                    string content = info[ctr.Tag.ToString()];
                    // These cases are chosen by the control's Name, not its Tag. A "_bool" label
                    // shows "Yes" only for "1". A "_date" label whose value contains a space keeps
                    // only the text before the first space, which drops a time part.
                    if (ctr.Name.EndsWith("_bool"))
                    {
                        lbl.Text = content == "1" ? "Yes" : "No";
                    }
                    else if (ctr.Name.EndsWith("_date") && content.Contains(" "))
                    {
                        lbl.Text = info[ctr.Tag.ToString()].Split(' ')[0];
                    }
                    else
                    {
                        lbl.Text = content;
                    }
                }
                else if (ctr is CheckBox)
                {
                    CheckBox chb = ctr as CheckBox;
                    chb.Checked = info[ctr.Tag.ToString()] == "1";
                }
                else if (ctr is RadioButton)
                {
                    RadioButton rdb = ctr as RadioButton;
                    rdb.Checked = info[ctr.Tag.ToString()] == "1";
                }
                else if (ctr is ComboBox)
                {
                    ComboBox cmb = ctr as ComboBox;
                    string tagvalue = info[ctr.Tag.ToString()];
                    // Selects the first item whose CBData.Value equals the stored string. When no
                    // item matches, the current selection is kept.
                    for (int i = 0; i < cmb.Items.Count; i++)
                    {
                        if ((cmb.Items[i] as CBData).Value == tagvalue)
                        {
                            cmb.SelectedIndex = i;
                            break;
                        }
                    }
                }
                else if (ctr is DateTimePicker)
                {
                    DateTimePicker dtp = ctr as DateTimePicker;
                    string tagvalue = info[ctr.Tag.ToString()];
                    // DateTimePicker.Value throws ArgumentOutOfRangeException outside MinDate to
                    // MaxDate, so the converted date must fall in that range.
                    dtp.Value = Helper.DataHelper.GetDateTime(tagvalue);
                }
                else if (ctr is RichTextBox)
                {
                    RichTextBox rtxb = ctr as RichTextBox;
                    string tagvalue = info[ctr.Tag.ToString()];
                    rtxb.Text = tagvalue;
                }
                else if (ctr is NumericUpDownExt)
                {
                    NumericUpDownExt nupdown = ctr as NumericUpDownExt;
                    decimal d;
                    // Text that does not parse as a decimal leaves the current value as it is.
                    if (decimal.TryParse(info[ctr.Tag.ToString()], out d))
                    {
                        nupdown.Value = d;
                    }
                }
                else if (ctr is IntegerTextBox)
                {
                    IntegerTextBox itxb = ctr as IntegerTextBox;
                    itxb.Text = info[ctr.Tag.ToString()];
                }
            }

            if (ctr.Controls.Count > 0)
            {
                foreach (Control c in ctr.Controls)
                {
                    ReloadInfo(c, info);
                }
            }
        }

        /// <summary>
        /// Converts the row with DataHelper.getDicTagDataRowEx, so the same tag-matching rules as
        /// the dictionary overload apply.
        /// </summary>
        public static void ReloadInfo(Control ctr, DataRow dataRow)
        {
            Dictionary<string, string> dicValue = Helper.DataHelper.getDicTagDataRowEx(dataRow);
            ReloadInfo(ctr, dicValue);
        }

        /// <summary>
        /// Builds combo entries for rows whose d_key2 equals stValue, displayed by city_name. The
        /// list always begins with "Please Specify" valued "-1", so no match yields just that
        /// entry. Each d_key keeps only its part after the last dot; a two-character part gets "0"
        /// appended, and the part is kept only if it parses as an integer, without leading zeros.
        /// For example "x.05" becomes "050" and then "50", while "x.123" stays "123".
        /// </summary>
        public static List<CBData> GetCityList(DataTable dtCity, string stValue)
        {
            List<CBData> result = new List<CBData>();
            List<string> lstCityText = new List<string>() { "Please Specify" };
            List<string> lstCityValue = new List<string>() { "-1" };
            var cityRows = (from row in dtCity.AsEnumerable()
                           where row.Field<string>("d_key2") == stValue
                           select row);

            if (cityRows.Any())
            {
                foreach (DataRow dr in cityRows)
                {
                    string key = dr.Field<string>("d_key");
                    key = key.Split('.').Last();
                    if (key.Length == 2)
                    {
                        key = key + "0";
                    }

                    int i;
                    if (int.TryParse(key, out i))
                    {
                        key = i.ToString();
                        string cityval = dr.Field<string>("city_name");
                        lstCityText.Add(cityval);
                        lstCityValue.Add(key);
                    }
                }
            }
            // The two lists are paired by index and always have equal length, because entries are
            // added to both together.
            for (int i = 0; i < lstCityText.Count; i++)
            {
                result.Add(new CBData(lstCityText[i], lstCityValue[i]));
            }
            return result;
        }

        /// <summary>
        /// Translates the form caption, the form's own tooltips, and every child control's text and
        /// tooltips, then repaints. Only direct children are passed here; the control-level methods
        /// recurse below them. A text is written back only when its translation differs.
        /// </summary>
        public static void ChangeLanguageFormBase(Form form, LanguageEnum priorLanguage, LanguageEnum selectedLanguage)
        {
            string fText = form.Text;
            string translatedText = LanguageTranslationUtil.TranslateText(fText, (int)priorLanguage, (int)selectedLanguage);
            if (fText != translatedText) form.Text = translatedText;
            ChangeLanguageToolTip(form, priorLanguage, selectedLanguage);
            foreach (Control ctr in form.Controls)
            {
                ChangeLanguageCtrBase(ctr, priorLanguage, selectedLanguage);
                ChangeLanguageToolTip(ctr, priorLanguage, selectedLanguage);
            }
            form.Invalidate();
            form.Refresh();
            form.Update();
        }

        /// <summary>
        /// Precondition: the form's texts are still in English. Nothing is done when English itself
        /// is selected.
        /// </summary>
        public static void ChangeLanguageFormBase(Form form, LanguageEnum selectedLanguage)
        {
            if (selectedLanguage != LanguageEnum.English)
            {
                ChangeLanguageFormBase(form, LanguageEnum.English, selectedLanguage);
            }
        }

        /// <summary>
        /// For these Syncfusion controls the visible texts live in items rather than in
        /// Control.Text: group view items, tool strip tooltips (plus Text for labels only), and tab
        /// captions. Tab captions are translated trimmed, and the match is replaced inside the
        /// untrimmed text, so surrounding spaces survive. Children are recursed for every control
        /// type.
        /// </summary>
        public static void ChangeLanguageCtrBase(Control ctr, LanguageEnum priorLanguage, LanguageEnum selectedLanguage)
        {
            if (ctr is GroupView)
            {
                foreach (GroupViewItem gItem in (ctr as GroupView).GroupViewItems)
                {
                    string gText = gItem.Text;
                    string translatedText = LanguageTranslationUtil.TranslateText(gText, (int)priorLanguage, (int)selectedLanguage);
                    if (gText != translatedText) gItem.Text = translatedText;
                }
            }
            else if (ctr is ToolStripEx)
            {
                foreach (ToolStripItem toolStripItem in (ctr as ToolStripEx).Items)
                {
                    string toolStripText = toolStripItem.ToolTipText;
                    string translatedText = LanguageTranslationUtil.TranslateText(toolStripText, (int)priorLanguage, (int)selectedLanguage);
                    if (toolStripText != translatedText) toolStripItem.ToolTipText = translatedText;
                    if (toolStripItem is ToolStripLabel)
                    {
                        string text = toolStripItem.Text;
                        string translateText = LanguageTranslationUtil.TranslateText(text, (int)priorLanguage, (int)selectedLanguage);
                        if (text != translateText) toolStripItem.Text = translateText;
                    }
                }
            }
            else if (ctr is TabControlAdv)
            {
                TabControlAdv tabControl = ctr as TabControlAdv;
                string text = tabControl.Text.Trim();
                string translatedText = LanguageTranslationUtil.TranslateText(text, (int)priorLanguage, (int)selectedLanguage);
                if (text != translatedText) tabControl.Text = tabControl.Text.Replace(text, translatedText);
            }
            else if (ctr is TabPageAdv)
            {
                TabPageAdv tabPage = ctr as TabPageAdv;
                string text = tabPage.Text.Trim();
                string translatedText = LanguageTranslationUtil.TranslateText(text, (int)priorLanguage, (int)selectedLanguage);
                if (text != translatedText) tabPage.Text = tabPage.Text.Replace(text, translatedText);
            }
            else if (ctr is ComboBox)
            {
                // Only CBData.Display changes; Value stays, so ExtractValueBase and ReloadInfo see
                // the same values after translation. The Cast call requires every item to be a
                // CBData.
                ComboBox cmb = ctr as ComboBox;
                int selectedIndex = cmb.SelectedIndex;
                List<CBData> cmData = cmb.Items.Cast<CBData>().ToList();
                for (int i = 0; i < cmData.Count; i++)
                {
                    string value = cmData[i].Display.Trim();
                    string translatedText = LanguageTranslationUtil.TranslateText(value, (int)priorLanguage, (int)selectedLanguage);
                    if (value != translatedText) (cmb.Items[i] as CBData).Display = translatedText;
                }
            }
            else
            {
                string text = ctr.Text;
                // A text box holds the user's data, not a caption, so its text is left as it is.
                if (!string.IsNullOrEmpty(text) && !(ctr is TextBoxBase))
                {
                    string translateText = LanguageTranslationUtil.TranslateText(text, (int)priorLanguage, (int)selectedLanguage);
                    if (text != translateText) ctr.Text = translateText;
                }
            }

            if (ctr.Controls.Count > 0)
            {
                foreach (Control c in ctr.Controls)
                {
                    ChangeLanguageCtrBase(c, priorLanguage, selectedLanguage);
                }
            }
        }

        /// <summary>
        /// Tooltips created by the designer sit in a components container field, so they are read
        /// by reflection. GetField searches the runtime type, and a private field declared only in
        /// a base class is not found, so such a form is skipped. Only the form's direct child
        /// controls are checked against each tooltip here.
        /// </summary>
        public static void ChangeLanguageToolTip(Form form, LanguageEnum priorLanguage, LanguageEnum selectedLanguage)
        {
            var field = form.GetType().GetField("components", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
            {
                IContainer container = (IContainer)field.GetValue(form);
                if (container != null)
                {
                    List<ToolTip> toolTips = container.Components.OfType<ToolTip>().ToList();
                    if (toolTips.Count > 0)
                    {
                        foreach (ToolTip toolTip in toolTips)
                        {
                            foreach (Control ctr in form.Controls)
                            {
                                string value = toolTip.GetToolTip(ctr);
                                if (!string.IsNullOrEmpty(value))
                                {
                                    string translatedText = LanguageTranslationUtil.TranslateText(value, (int)priorLanguage, (int)selectedLanguage);
                                    if (value != translatedText) toolTip.SetToolTip(ctr, translatedText);
                                }
                            }
                        }
                    }
                }
            }
        }   

        /// <summary>
        /// Each control with its own components field translates that container's tooltips for
        /// itself and all its descendants. The method then recurses, so nested containers do the
        /// same.
        /// </summary>
        public static void ChangeLanguageToolTip(Control ctr, LanguageEnum priorLanguage, LanguageEnum selectedLanguage)
        {
            var field = ctr.GetType().GetField("components", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (field != null)
            {
                IContainer container = (IContainer)field.GetValue(ctr);
                if (container != null)
                {
                    List<ToolTip> toolTips = container.Components.OfType<ToolTip>().ToList();
                    if (toolTips.Count > 0)
                    {
                        foreach (ToolTip toolTip in toolTips)
                        {
                            ChangeLanguageToolTip(ctr, toolTip, priorLanguage, selectedLanguage);
                        }
                    }
                }
            }

            if (ctr.Controls.Count > 0)
            {
                foreach(Control c in ctr.Controls)
                {
                    ChangeLanguageToolTip(c, priorLanguage, selectedLanguage);
                }
            }
        }

        /// <summary>
        /// Rewrites the tooltip text of ctrTemp and every descendant that has text in this tooltip.
        /// Controls without tooltip text are skipped.
        /// </summary>
        public static void ChangeLanguageToolTip(Control ctrTemp, ToolTip tt, LanguageEnum priorLanguage, LanguageEnum selectedLanguage)
        {
            string value = tt.GetToolTip(ctrTemp);
            if (!string.IsNullOrEmpty(value))
            {
                string translatedText = LanguageTranslationUtil.TranslateText(value, (int)priorLanguage, (int)selectedLanguage);
                if (value != translatedText) tt.SetToolTip(ctrTemp, translatedText);
            }

            if (ctrTemp.Controls.Count > 0)
            {
                foreach (Control c in ctrTemp.Controls)
                {
                    ChangeLanguageToolTip(c, tt, priorLanguage, selectedLanguage);
                }
            }
        }

        /// <summary>
        /// Only the Title is translated; the filter text is left as given.
        /// </summary>
        public static void ChangeLanguageFileDialog(FileDialog fDialog, LanguageEnum priorLanguage, LanguageEnum selectedLanguage)
        {
            string title = fDialog.Title;
            string translatedText = LanguageTranslationUtil.TranslateText(title, (int)priorLanguage, (int)selectedLanguage);
            if (title != translatedText) fDialog.Title = translatedText;
        }

        public static void ChangeLanguageFileDialog(FileDialog fDialog, LanguageEnum selectedLanguage)
        {
            if (selectedLanguage != LanguageEnum.English)
            {
                ChangeLanguageFileDialog(fDialog, LanguageEnum.English, selectedLanguage);
            }
        }

        /// <summary>
        /// Takes the target language from MessageBoxUtil.LanguageInt and assumes the title starts
        /// in English.
        /// </summary>
        public static void ChangeLanguageFileDialog(FileDialog fDialog)
        {
            if(MessageBoxUtil.LanguageInt != (int)LanguageEnum.English)
            {
                ChangeLanguageFileDialog(fDialog, LanguageEnum.English, (LanguageEnum)MessageBoxUtil.LanguageInt);
            }
        }

        /// <summary>
        /// Opens a save dialog that starts on the desktop with ErrorLogger.OutputFileName as the
        /// suggested name. On OK it copies the file at FullFilePath, read before the dialog opened,
        /// to the chosen path and overwrites any existing file. RefreshLog runs first when no log
        /// file exists at that path.
        /// </summary>
        public static void ExportLogFile(LanguageEnum selectedLanguage)
        {
            string lastErrFullPath = ErrorLogger.FullFilePath;
            string logFile = ErrorLogger.OutputFileName;
            using (SaveFileDialog sfd = new SaveFileDialog())
            {
                sfd.ShowHelp = true;
                string initialPath = Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
                sfd.InitialDirectory = initialPath;
                sfd.Title = "Export to error log file";
                sfd.DefaultExt = "log";
                sfd.Filter = "log file (*.log)|*.log";
                sfd.FilterIndex = 0;
                sfd.RestoreDirectory = true;
                sfd.FileName = logFile;
                ChangeLanguageFileDialog(sfd, selectedLanguage);
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    if (!File.Exists(lastErrFullPath)) ErrorLogger.RefreshLog();
                    FileInfo fi = new FileInfo(lastErrFullPath);
                    fi.CopyTo(sfd.FileName, true);
                    MessageBoxUtil.GetDialogResult("success_export_log");
                }
            }
        }

        /// <summary>
        /// Resets the log through ErrorLogger.RefreshLog, then shows the "success_reset_log"
        /// message.
        /// </summary>
        public static void ClearLogFile()
        {
            ErrorLogger.RefreshLog();
            MessageBoxUtil.GetDialogResult("success_reset_log");
        }
    }
}
