using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DataShared;

namespace Utilities
{
    public static class MessageBoxUtil
    {
        // Columns: key, buttons, icon, then a caption and a message for each LanguageEnum value
        // in its order. A message's {0} takes the text the caller gives.
        private static readonly Dictionary<string, string[]> messages =
            LanguageTranslationUtil.ReadTable("Messages.tsv").ToDictionary(row => row[0]);

        /// <summary>
        /// The LanguageEnum value that messages are shown in.
        /// </summary>
        public static int LanguageInt { get; set; } = (int)LanguageEnum.English;

        public static DialogResult GetDialogResult(string key)
        {
            return GetDialogResult(key, "");
        }

        public static DialogResult GetDialogResult(string key, string text)
        {
            string[] row = messages[key];
            MessageBoxButtons buttons = (MessageBoxButtons)Enum.Parse(typeof(MessageBoxButtons), row[1]);
            MessageBoxIcon icon = (MessageBoxIcon)Enum.Parse(typeof(MessageBoxIcon), row[2]);
            string caption = row[3 + 2 * LanguageInt];
            string message = string.Format(row[4 + 2 * LanguageInt], text);
            return MessageBox.Show(message, caption, buttons, icon);
        }
    }
}
