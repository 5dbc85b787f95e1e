/*
 * Shows a data-entry window whose input controls carry Tag names, through which
 * InterfaceHelper.InterfaceHelper reads, fills and translates them. The constructor builds an
 * in-memory city table and the state list, and choosing a state rebuilds the city list from that
 * table. Save shows the tagged values, Load fills the controls from a one-row table, and Language
 * flips between English and Malay. After each switch the language field and
 * MessageBoxUtil.LanguageInt are updated together.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DataShared;
using InterfaceHelper.Dialogs;
using InterfaceHelper.Forms;
using Utilities;

namespace Example
{
    /// <summary>
    /// The example's window: tagged fields that the library reads, fills and translates.
    /// </summary>
    public class MainForm : FormTemplateBase
    {
        private IContainer components = null;
        /// <summary>
        /// The language the on-screen texts are in now. Each switch translates from it, so it may
        /// change only after the translation call.
        /// </summary>
        private LanguageEnum language = LanguageEnum.English;
        private DataTable dtCity;
        private Label lblName;
        private TextBox txtName;
        private Label lblState;
        private ComboBox cmbState;
        private Label lblCity;
        private ComboBox cmbCity;
        private Label lblBirthDate;
        private DateTimePicker dtpBirthDate;
        private CheckBox chkSubscribe;
        private GroupBox grpGender;
        private RadioButton rdbMale;
        private RadioButton rdbFemale;
        private Button btnSave;
        private Button btnLoad;
        private Button btnLanguage;
        private Button btnExportLog;
        private Button btnClearLog;
        private Button btnDialog;
        private ToolTip toolTip;

        public MainForm()
        {
            InitializeComponent();
            dtCity = new DataTable();
            dtCity.Columns.Add("d_key");
            dtCity.Columns.Add("d_key2");
            dtCity.Columns.Add("city_name");
            dtCity.Rows.Add("1.01", "1", "Johor Bahru");
            dtCity.Rows.Add("1.02", "1", "Batu Pahat");
            dtCity.Rows.Add("10.01", "10", "Shah Alam");
            dtCity.Rows.Add("10.02", "10", "Petaling Jaya");
            dtCity.Rows.Add("10.10", "10", "Klang");
            cmbState.Items.AddRange(new object[] { new CBData("Please Specify", "-1"), new CBData("Johor", "1"), new CBData("Selangor", "10") });
            // Setting the index raises SelectedIndexChanged, which InitializeComponent has already
            // wired, so cmbCity is filled here. dtCity must already exist by then.
            cmbState.SelectedIndex = 0;
        }

        private void cmbState_SelectedIndexChanged(object sender, EventArgs e)
        {
            CBData state = InterfaceHelper.InterfaceHelper.GetSelectedItem(cmbState);
            cmbCity.Items.Clear();
            // Please Specify's value -1 matches no row. TagTests shows that such a state still
            // gets a Please Specify entry, so index 0 below exists.
            cmbCity.Items.AddRange(InterfaceHelper.InterfaceHelper.GetCityList(dtCity, state.Value).ToArray());
            // GetCityList makes English items, so they are translated from English rather than
            // from the form's current language.
            InterfaceHelper.InterfaceHelper.ChangeLanguageCtrBase(cmbCity, LanguageEnum.English, language);
            cmbCity.SelectedIndex = 0;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Dictionary<string, object> dicValue = null;
            // ExtractValueBase hands the dictionary back through ref, keyed by Tag. For gender_1
            // and gender_2 it holds one gender entry set to the checked button's suffix, as
            // TagTests shows for pay_mode.
            InterfaceHelper.InterfaceHelper.ExtractValueBase(this, ref dicValue);
            MessageBox.Show(string.Join(Environment.NewLine, dicValue.Select(kv => kv.Key + " = " + kv.Value)), btnSave.Text);
        }

        private void btnLoad_Click(object sender, EventArgs e)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("name", typeof(string));
            dt.Columns.Add("state", typeof(int));
            dt.Columns.Add("city", typeof(int));
            dt.Columns.Add("subscribe", typeof(bool));
            dt.Columns.Add("gender_2", typeof(bool));
            dt.Columns.Add("birth_date", typeof(DateTime));
            // Columns are matched to Tags by name. State 10 selects Selangor, and gender_2 true
            // checks rdbFemale. City 20 is matched against GetCityList values, where 10.02 becomes
            // 20 by the padding TagTests checks.
            dt.Rows.Add("Aminah binti Ali", 10, 20, true, true, new DateTime(1990, 5, 17));
            InterfaceHelper.InterfaceHelper.ReloadInfo(this, dt.Rows[0]);
        }

        private void btnLanguage_Click(object sender, EventArgs e)
        {
            LanguageEnum selected = language == LanguageEnum.English ? LanguageEnum.Malay : LanguageEnum.English;
            // The current language goes in as the source before the field changes. Swapping the
            // two lines would look the texts up under the wrong language.
            InterfaceHelper.InterfaceHelper.ChangeLanguageFormBase(this, language, selected);
            language = selected;
            MessageBoxUtil.LanguageInt = (int)selected;
        }

        private void btnExportLog_Click(object sender, EventArgs e)
        {
            InterfaceHelper.InterfaceHelper.ExportLogFile(language);
        }

        private void btnClearLog_Click(object sender, EventArgs e)
        {
            InterfaceHelper.InterfaceHelper.ClearLogFile();
        }

        private void btnDialog_Click(object sender, EventArgs e)
        {
            using (EmptyDialog dialog = new EmptyDialog())
            {
                dialog.ShowDialog(this);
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
            this.components = new Container();
            this.lblName = new Label();
            this.txtName = new TextBox();
            this.lblState = new Label();
            this.cmbState = new ComboBox();
            this.lblCity = new Label();
            this.cmbCity = new ComboBox();
            this.lblBirthDate = new Label();
            this.dtpBirthDate = new DateTimePicker();
            this.chkSubscribe = new CheckBox();
            this.grpGender = new GroupBox();
            this.rdbMale = new RadioButton();
            this.rdbFemale = new RadioButton();
            this.btnSave = new Button();
            this.btnLoad = new Button();
            this.btnLanguage = new Button();
            this.btnExportLog = new Button();
            this.btnClearLog = new Button();
            this.btnDialog = new Button();
            this.toolTip = new ToolTip(this.components);
            this.grpGender.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.Location = new Point(24, 24);
            this.lblName.Size = new Size(120, 23);
            this.lblName.Text = "Name";
            // 
            // txtName
            // 
            this.txtName.Location = new Point(150, 24);
            this.txtName.Size = new Size(300, 23);
            this.txtName.Tag = "name";
            this.toolTip.SetToolTip(this.txtName, "Enter your full name");
            // 
            // lblState
            // 
            this.lblState.Location = new Point(24, 64);
            this.lblState.Size = new Size(120, 23);
            this.lblState.Text = "State";
            // 
            // cmbState
            // 
            this.cmbState.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbState.Location = new Point(150, 64);
            this.cmbState.Size = new Size(300, 23);
            this.cmbState.Tag = "state";
            this.cmbState.SelectedIndexChanged += new EventHandler(this.cmbState_SelectedIndexChanged);
            // 
            // lblCity
            // 
            this.lblCity.Location = new Point(24, 104);
            this.lblCity.Size = new Size(120, 23);
            this.lblCity.Text = "City";
            // 
            // cmbCity
            // 
            this.cmbCity.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCity.Location = new Point(150, 104);
            this.cmbCity.Size = new Size(300, 23);
            this.cmbCity.Tag = "city";
            // 
            // lblBirthDate
            // 
            this.lblBirthDate.Location = new Point(24, 144);
            this.lblBirthDate.Size = new Size(120, 23);
            this.lblBirthDate.Text = "Birth date";
            // 
            // dtpBirthDate
            // 
            this.dtpBirthDate.Location = new Point(150, 144);
            this.dtpBirthDate.Size = new Size(300, 23);
            this.dtpBirthDate.ShowCheckBox = true;
            this.dtpBirthDate.Tag = "birth_date";
            // 
            // chkSubscribe
            // 
            this.chkSubscribe.Location = new Point(150, 184);
            this.chkSubscribe.Size = new Size(300, 23);
            this.chkSubscribe.Tag = "subscribe";
            this.chkSubscribe.Text = "Subscribe";
            // 
            // grpGender
            // 
            this.grpGender.Controls.Add(this.rdbMale);
            this.grpGender.Controls.Add(this.rdbFemale);
            this.grpGender.Location = new Point(150, 220);
            this.grpGender.Size = new Size(300, 60);
            this.grpGender.Text = "Gender";
            // 
            // rdbMale
            // 
            this.rdbMale.Location = new Point(16, 24);
            this.rdbMale.Size = new Size(120, 23);
            this.rdbMale.Tag = "gender_1";
            this.rdbMale.Text = "Male";
            // 
            // rdbFemale
            // 
            this.rdbFemale.Location = new Point(150, 24);
            this.rdbFemale.Size = new Size(120, 23);
            this.rdbFemale.Tag = "gender_2";
            this.rdbFemale.Text = "Female";
            // 
            // buttons
            // 
            this.btnSave.Location = new Point(24, 320);
            this.btnSave.Size = new Size(130, 30);
            this.btnSave.Text = "Save";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnLoad.Location = new Point(164, 320);
            this.btnLoad.Size = new Size(130, 30);
            this.btnLoad.Text = "Load";
            this.btnLoad.Click += new EventHandler(this.btnLoad_Click);
            this.btnLanguage.Location = new Point(304, 320);
            this.btnLanguage.Size = new Size(130, 30);
            this.btnLanguage.Text = "Language";
            this.btnLanguage.Click += new EventHandler(this.btnLanguage_Click);
            this.btnExportLog.Location = new Point(444, 320);
            this.btnExportLog.Size = new Size(130, 30);
            this.btnExportLog.Text = "Export log";
            this.btnExportLog.Click += new EventHandler(this.btnExportLog_Click);
            this.btnClearLog.Location = new Point(584, 320);
            this.btnClearLog.Size = new Size(130, 30);
            this.btnClearLog.Text = "Clear log";
            this.btnClearLog.Click += new EventHandler(this.btnClearLog_Click);
            this.btnDialog.Location = new Point(724, 320);
            this.btnDialog.Size = new Size(130, 30);
            this.btnDialog.Text = "Dialog";
            this.btnDialog.Click += new EventHandler(this.btnDialog_Click);
            // 
            // MainForm
            // 
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.txtName);
            this.Controls.Add(this.lblState);
            this.Controls.Add(this.cmbState);
            this.Controls.Add(this.lblCity);
            this.Controls.Add(this.cmbCity);
            this.Controls.Add(this.lblBirthDate);
            this.Controls.Add(this.dtpBirthDate);
            this.Controls.Add(this.chkSubscribe);
            this.Controls.Add(this.grpGender);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnLoad);
            this.Controls.Add(this.btnLanguage);
            this.Controls.Add(this.btnExportLog);
            this.Controls.Add(this.btnClearLog);
            this.Controls.Add(this.btnDialog);
            this.Name = "MainForm";
            this.Text = "InterfaceHelper example";
            this.grpGender.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
