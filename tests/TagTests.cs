/*
 * Checks InterfaceHelper's tag-driven helpers on hand-built controls. GetCityList turns a city
 * table into combo items, ExtractValueBase gathers tagged controls from nested containers into one
 * dictionary, and ReloadInfo fills them back from a DataRow or a string map. The expected values
 * show the text, number, date and flag forms that each control type reads and writes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using DataShared;
using Syncfusion.Windows.Forms.Tools;
using Xunit;

namespace Tests
{
    public class TagTests
    {
        /// <summary>
        /// State 1 has city keys with two, two and three digits after the dot, plus one key that is
        /// not a number. The last row belongs to state 2.
        /// </summary>
        private static DataTable CityTable()
        {
            DataTable dtCity = new DataTable();
            dtCity.Columns.Add("d_key");
            dtCity.Columns.Add("d_key2");
            dtCity.Columns.Add("city_name");
            dtCity.Rows.Add("1.05", "1", "Ayer Hitam");
            dtCity.Rows.Add("1.12", "1", "Batu Pahat");
            dtCity.Rows.Add("1.123", "1", "Chaah");
            dtCity.Rows.Add("1.x", "1", "Unknown");
            dtCity.Rows.Add("2.01", "2", "Alor Setar");
            return dtCity;
        }

        [Fact]
        public void CityListPadsKeysAndKeepsOneState()
        {
            List<CBData> cities = InterfaceHelper.InterfaceHelper.GetCityList(CityTable(), "1");
            // Digits after the dot are padded on the right to three: 1.05 gives 050, or 50; 1.12
            // gives 120; 1.123 gives 123. 1.x is dropped, state 2's row is left out, and Please
            // Specify with -1 comes first.
            Assert.Equal(new[] { "Please Specify=-1", "Ayer Hitam=50", "Batu Pahat=120", "Chaah=123" }, cities.Select(c => c.Display + "=" + c.Value));
            // A state with no rows still gets the Please Specify entry.
            Assert.Equal(new[] { "-1" }, InterfaceHelper.InterfaceHelper.GetCityList(CityTable(), "3").Select(c => c.Value));
        }

        [Fact]
        public void ExtractReadsEveryTaggedControl()
        {
            Panel panel = new Panel();
            GroupBox group = new GroupBox();
            ComboBox city = new ComboBox { Tag = "city" };
            city.Items.AddRange(InterfaceHelper.InterfaceHelper.GetCityList(CityTable(), "1").ToArray());
            city.SelectedIndex = 2;
            ComboBox payType = new ComboBox { Tag = "pay_type" };
            payType.Items.Add(new CBData("Cash", "cash"));
            payType.SelectedIndex = 0;
            DateTimePicker start = new DateTimePicker { Tag = "start_date", Value = new DateTime(2020, 1, 31) };
            DateTimePicker end = new DateTimePicker { Tag = "end_date", ShowCheckBox = true };
            // At MinDate and unchecked, end_date is expected to come back as null.
            end.Value = end.MinDate;
            end.Checked = false;
            // Untagged controls are expected to be skipped, and the empty combo with no selection
            // gives no entry at all.
            panel.Controls.AddRange(new Control[] { new TextBox { Tag = "name", Text = "  Ali  " }, city, payType, new ComboBox { Tag = "empty" }, start, end, new TextBox { Text = "untagged" } });
            group.Controls.AddRange(new Control[]
            {
                new CheckBox { Tag = "active", Checked = true },
                new RadioButton { Tag = "pay_mode_1" },
                new RadioButton { Tag = "pay_mode_2", Checked = true },
                new Label { Tag = "remark", Text = " note " },
                new RichTextBox { Tag = "detail", Text = " long text " },
                new Label { Text = "untagged" }
            });
            Form form = new Form();
            form.Controls.Add(panel);
            form.Controls.Add(group);
            // A lone radio button whose tag has no number suffix is read as a flag, 0 here.
            form.Controls.Add(new RadioButton { Tag = "urgent" });

            Dictionary<string, object> dicValue = null;
            InterfaceHelper.InterfaceHelper.ExtractValueBase(form, ref dicValue);

            // Text is trimmed, and check boxes give 1 or 0. The city comes back as the number 120,
            // while pay_type stays the string cash. pay_mode_1 and pay_mode_2 fold into pay_mode,
            // holding the checked suffix 2.
            Assert.Equal(new Dictionary<string, object>
            {
                { "name", "Ali" }, { "city", 120 }, { "pay_type", "cash" }, { "start_date", new DateTime(2020, 1, 31) }, { "end_date", null },
                { "active", "1" }, { "pay_mode", "2" }, { "remark", "note" }, { "detail", "long text" }, { "urgent", "0" }
            }, dicValue);
        }

        [Fact]
        public void ReloadFillsTaggedControlsFromRowAndMap()
        {
            TextBox name = new TextBox { Tag = "name" };
            RichTextBox note = new RichTextBox { Tag = "note" };
            CheckBox active = new CheckBox { Tag = "active" };
            RadioButton urgent = new RadioButton { Tag = "urgent" };
            ComboBox city = new ComboBox { Tag = "city" };
            city.Items.AddRange(new object[] { new CBData("Please Specify", "-1"), new CBData("Batu Pahat", "120") });
            // Labels format by Name: lbl_date shows the date as yyyy-MM-dd, and lbl_bool shows Yes
            // or No.
            Label joinedLabel = new Label { Tag = "joined", Name = "lbl_date" };
            Label activeLabel = new Label { Tag = "active", Name = "lbl_bool" };
            DateTimePicker joined = new DateTimePicker { Tag = "joined" };
            DateTimePicker left = new DateTimePicker { Tag = "left" };
            NumericUpDownExt quantity = new NumericUpDownExt { Tag = "quantity" };
            IntegerTextBox count = new IntegerTextBox { Tag = "count" };
            Panel panel = new Panel();
            panel.Controls.AddRange(new Control[] { name, note, active, urgent, city, joinedLabel, activeLabel, joined, left, quantity, count });
            Form form = new Form();
            form.Controls.Add(panel);

            DataTable dt = new DataTable();
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("note", typeof(string));
            dt.Columns.Add("active", typeof(bool));
            dt.Columns.Add("urgent", typeof(bool));
            dt.Columns.Add("city", typeof(int));
            dt.Columns.Add("joined", typeof(DateTime));
            dt.Columns.Add("left", typeof(DateTime));
            dt.Columns.Add("quantity", typeof(int));
            dt.Columns.Add("count", typeof(int));
            // The DBNull in left is expected to reset that picker to MinDate. Quantity becomes the
            // decimal 7 and count becomes the text 42.
            dt.Rows.Add("Ali", "a note", true, true, 120, new DateTime(2020, 1, 31, 8, 30, 0), DBNull.Value, 7, 42);
            InterfaceHelper.InterfaceHelper.ReloadInfo(form, dt.Rows[0]);

            Assert.Equal(new object[] { "Ali", "a note", true, true, 1, "2020-01-31", "Yes", new DateTime(2020, 1, 31, 8, 30, 0), left.MinDate, 7m, "42" },
                new object[] { name.Text, note.Text, active.Checked, urgent.Checked, city.SelectedIndex, joinedLabel.Text, activeLabel.Text, joined.Value, left.Value, quantity.Value, count.Text });

            // An unknown city key keeps the selection at index 1. Active 0 unchecks the box and
            // sets its label to No, and a null map changes nothing.
            InterfaceHelper.InterfaceHelper.ReloadInfo(form, new Dictionary<string, string> { { "city", "999" }, { "active", "0" } });
            InterfaceHelper.InterfaceHelper.ReloadInfo(form, (Dictionary<string, string>)null);
            Assert.Equal(new object[] { 1, false, "No", "Ali" }, new object[] { city.SelectedIndex, active.Checked, activeLabel.Text, name.Text });
        }
    }
}
