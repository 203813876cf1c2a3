/*
 * Edits the shared NorbeviaSettingOption instance: Load copies its values into the controls, and
 * OK copies them back and persists them. Load also shows the active Rhino document's model unit
 * next to the distance unit read from Norbevia's /DB/UNIT query, and colors the Norbevia label red
 * when the two differ. The language choices come from the *.lang files in the Language folder
 * under the data path. Cancel closes the dialog through DialogResult.Cancel without writing
 * anything.
 */
using static GenWrapper.NorbeviaLink;
using Grasshopper;
using Newtonsoft.Json.Linq;
using Rhino;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GrasshopperNorbeviaLink.Components
{
    public class APISettingForm : Form
    {
        private IContainer components = null;

        public APISettingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The length tolerance changes only when the text parses as a double under the current
        /// culture, so input such as "abc" keeps the previous value without any message.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            var option = OptionBase<NorbeviaSettingOption>.INSTANCE;
            option.APIURL = textBoxURL.Text;
            option.APIKey = textBoxKey.Text;
            if (double.TryParse(textBoxLenTol.Text, out double tol))
            {
                option.LengthTol = tol;
            }

            var ask = false;
            // The language is read only while the group is enabled. With no selection, lang is
            // null and the stored language stays as it was.
            if (groupBoxLang.Enabled)
            {
                var lang = comboBox1.SelectedItem?.ToString();
                if (lang != null && option.Language != lang)
                {
                    ask = true;
                    option.Language = lang;
                }
            }

            var forGen = radioButtonGen.Checked;
            // The stored value is compared before it is overwritten, which is how a switch between
            // Gen NX and Civil NX raises the restart notice.
            if (forGen != option.ForGen)
            {
                ask = true;
                option.ForGen = forGen;
            }

            // At most one notice is shown, even when both the language and the Gen/Civil choice
            // changed.
            if (ask)
            {
                MessageBox.Show("The settings will be applied after restarting the program.");
            }

            option.ForGen = radioButtonGen.Checked;
            // The option is persisted only after every field has been assigned, and before the
            // dialog closes with OK.
            option.Write();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void APISettingForm_Load(object sender, EventArgs e)
        {
            var option = OptionBase<NorbeviaSettingOption>.INSTANCE;
            this.textBoxURL.Text = option.APIURL;
            this.textBoxKey.Text = option.APIKey;
            this.textBoxLenTol.Text = option.LengthTol.ToString();
            // Units not listed below fall back to the enum name, which IsSameUnit cannot map, so
            // the Norbevia label turns red for them.
            var unit = RhinoDoc.ActiveDoc.ModelUnitSystem;
            var unitString = unit.ToString();
            switch (unit)
            {
                case Rhino.UnitSystem.Millimeters:
                    unitString = "mm";
                    break;

                case Rhino.UnitSystem.Centimeters:
                    unitString = "cm";
                    break;

                case Rhino.UnitSystem.Meters:
                    unitString = "m";
                    break;

                case Rhino.UnitSystem.Feet:
                    unitString = "ft";
                    break;

                case Rhino.UnitSystem.Inches:
                    unitString = "in";
                    break;
            }
            labelUnit.Text = unitString;
            // The short form goes to the comparison because IsSameUnit's table uses these same
            // abbreviations.
            UpdateNorbeviaUnitLabel(unitString);
            // Civil NX starts checked, so a false ForGen leaves Civil selected, while true checks
            // Gen and clears Civil.
            this.radioButtonGen.Checked = option.ForGen;

            // An error while reading the data path or listing files shows in a message box. The
            // fields above are already filled by then.
            try
            {
                var directoryInfo = new DirectoryInfo(Path.Combine(AppUtil.GetDataPath(), "Language"));
                if (directoryInfo.Exists)
                {
                    var langs = directoryInfo.GetFiles("*.lang")
                        .Select(x => Path.GetFileNameWithoutExtension(x.Name))
                        .ToList();

                    this.comboBox1.Items.Clear();
                    this.comboBox1.Items.AddRange(langs.ToArray());
                    if (this.comboBox1.Items.Count > 0)
                    {
                        this.groupBoxLang.Enabled = true;
                        // If the stored language is not among the listed files, nothing is
                        // selected, and OK then keeps that stored language.
                        this.comboBox1.SelectedItem = option.Language;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Norbevia 현재 모델 단위(DB/UNIT) 조회 후 라벨 갱신, 좌우 단위 불일치 시 빨간색 표시
        /// </summary>
        private void UpdateNorbeviaUnitLabel(string rhinoUnitStr)
        {
            // Resetting first means any early return or exception leaves "-" in the default color.
            labelNorbeviaUnit.Text = "-";
            labelNorbeviaUnit.ForeColor = SystemColors.ControlText;
            try
            {
                var cmd = new NorbeviaCommand("");
                if (!cmd.Get("/DB/UNIT", out JObject body))
                    return;
                var unitObj = body["UNIT"] as JObject;
                // Takes the first property under UNIT, whatever its key, and reads its DIST. For
                // example {"UNIT":{"1":{"DIST":"M"}}} yields "M", which is shown as "m".
                var firstUnit = unitObj?.Properties().FirstOrDefault()?.Value;
                var norbeviaUnitStr = firstUnit?["DIST"]?.ToString();
                if (string.IsNullOrEmpty(norbeviaUnitStr))
                    return;
                labelNorbeviaUnit.Text = norbeviaUnitStr.ToLowerInvariant();
                // For example, Rhino "mm" against Norbevia "M" maps to "MM", which does not equal
                // "M", so the label turns red.
                if (!IsSameUnit(rhinoUnitStr, norbeviaUnitStr))
                {
                    labelNorbeviaUnit.ForeColor = Color.Red;
                }
            }
            catch
            {
                // 조회 실패 시 Norbevia 단위는 '-' 유지, 비교는 수행하지 않음
            }
        }

        /// <summary>
        /// Rhino/Norbevia 단위가 노트에 명시된 5종(mm, cm, m, ft, in)으로 표현 가능한지 및 동일 단위인지 판별
        /// </summary>
        private static bool IsSameUnit(string rhinoUnitStr, string norbeviaUnitStr)
        {
            // Keys are looked up ignoring case after trimming, so " MM " on the Rhino side still
            // finds "MM".
            var ordinal = StringComparer.OrdinalIgnoreCase;
            var rhinoToNorbevia = new Dictionary<string, string>(ordinal)
            {
                { "mm", "MM" },
                { "cm", "CM" },
                { "m", "M" },
                { "ft", "FT" },
                { "in", "IN" }
            };
            // An empty Rhino unit or one not in the table counts as different, which colors the
            // Norbevia label red.
            if (string.IsNullOrWhiteSpace(rhinoUnitStr) ||
                !rhinoToNorbevia.TryGetValue(rhinoUnitStr.Trim(), out string expectedNorbevia))
                return false;
            // A null Norbevia unit never matches. For example ("cm", "cm ") trims to "cm", which
            // equals "CM" ignoring case, so it returns true.
            return string.Equals(expectedNorbevia, norbeviaUnitStr?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.GroupBox groupBoxAPI;
        private System.Windows.Forms.TextBox textBoxKey;
        private System.Windows.Forms.TextBox textBoxURL;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBoxLang;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private TextBox textBoxLenTol;
        private Label labelUnit;
        private Label label4;
        private Label label5;
        private Label labelNorbeviaUnit;
        private RadioButton radioButtonCivil;
        private RadioButton radioButtonGen;

        /// <summary>
        /// Wires the OK click and the form's Load handler. Because buttonCancel is the
        /// CancelButton, Esc and Cancel both close with DialogResult.Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            buttonOK = new Button();
            buttonCancel = new Button();
            groupBoxAPI = new GroupBox();
            textBoxKey = new TextBox();
            textBoxURL = new TextBox();
            label2 = new Label();
            label1 = new Label();
            groupBoxLang = new GroupBox();
            comboBox1 = new ComboBox();
            label3 = new Label();
            groupBox1 = new GroupBox();
            textBoxLenTol = new TextBox();
            labelUnit = new Label();
            label4 = new Label();
            label5 = new Label();
            labelNorbeviaUnit = new Label();
            radioButtonCivil = new RadioButton();
            radioButtonGen = new RadioButton();
            groupBoxAPI.SuspendLayout();
            groupBoxLang.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // buttonOK
            // 
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonOK.Location = new Point(371, 289);
            buttonOK.Name = "buttonOK";
            buttonOK.Size = new Size(75, 23);
            buttonOK.TabIndex = 4;
            buttonOK.Text = "OK";
            buttonOK.UseVisualStyleBackColor = true;
            buttonOK.Click += buttonOK_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Location = new Point(452, 289);
            buttonCancel.Name = "buttonCancel";
            buttonCancel.Size = new Size(75, 23);
            buttonCancel.TabIndex = 3;
            buttonCancel.Text = "Cancel";
            buttonCancel.UseVisualStyleBackColor = true;
            // 
            // groupBoxAPI
            // 
            groupBoxAPI.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxAPI.Controls.Add(textBoxKey);
            groupBoxAPI.Controls.Add(textBoxURL);
            groupBoxAPI.Controls.Add(label2);
            groupBoxAPI.Controls.Add(label1);
            groupBoxAPI.Location = new Point(9, 12);
            groupBoxAPI.Name = "groupBoxAPI";
            groupBoxAPI.Size = new Size(518, 101);
            groupBoxAPI.TabIndex = 5;
            groupBoxAPI.TabStop = false;
            groupBoxAPI.Text = "Norbevia API Setting";
            // 
            // textBoxKey
            // 
            textBoxKey.Location = new Point(101, 60);
            textBoxKey.Name = "textBoxKey";
            textBoxKey.Size = new Size(400, 21);
            textBoxKey.TabIndex = 3;
            // 
            // textBoxURL
            // 
            textBoxURL.Location = new Point(101, 26);
            textBoxURL.Name = "textBoxURL";
            textBoxURL.Size = new Size(400, 21);
            textBoxURL.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(10, 63);
            label2.Name = "label2";
            label2.Size = new Size(63, 12);
            label2.TabIndex = 1;
            label2.Text = "MAPI-Key";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(10, 29);
            label1.Name = "label1";
            label1.Size = new Size(61, 12);
            label1.TabIndex = 0;
            label1.Text = "Base URL";
            // 
            // groupBoxLang
            // 
            groupBoxLang.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBoxLang.Controls.Add(comboBox1);
            groupBoxLang.Controls.Add(label3);
            groupBoxLang.Location = new Point(9, 119);
            groupBoxLang.Name = "groupBoxLang";
            groupBoxLang.Size = new Size(518, 68);
            groupBoxLang.TabIndex = 6;
            groupBoxLang.TabStop = false;
            groupBoxLang.Text = "Language";
            // 
            // comboBox1
            // 
            comboBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.FormattingEnabled = true;
            comboBox1.Location = new Point(101, 27);
            comboBox1.Name = "comboBox1";
            comboBox1.Size = new Size(400, 20);
            comboBox1.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(10, 30);
            label3.Name = "label3";
            label3.Size = new Size(61, 12);
            label3.TabIndex = 4;
            label3.Text = "Language";
            // 
            // groupBox1
            // 
            groupBox1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            groupBox1.Controls.Add(textBoxLenTol);
            groupBox1.Controls.Add(labelUnit);
            groupBox1.Controls.Add(label4);
            groupBox1.Controls.Add(label5);
            groupBox1.Controls.Add(labelNorbeviaUnit);
            groupBox1.Location = new Point(9, 193);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(518, 90);
            groupBox1.TabIndex = 7;
            groupBox1.TabStop = false;
            groupBox1.Text = "Tolerance";
            // 
            // textBoxLenTol
            // 
            textBoxLenTol.Location = new Point(101, 27);
            textBoxLenTol.Name = "textBoxLenTol";
            textBoxLenTol.Size = new Size(354, 21);
            textBoxLenTol.TabIndex = 4;
            // 
            // labelUnit
            // 
            labelUnit.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            labelUnit.Location = new Point(461, 30);
            labelUnit.Name = "labelUnit";
            labelUnit.Size = new Size(51, 18);
            labelUnit.TabIndex = 6;
            labelUnit.Text = "mm";
            labelUnit.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(10, 30);
            label4.Name = "label4";
            label4.Size = new Size(43, 12);
            label4.TabIndex = 4;
            label4.Text = "Length";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(10, 58);
            label5.Name = "label5";
            label5.Size = new Size(63, 12);
            label5.TabIndex = 8;
            label5.Text = "Norbevia Unit";
            // 
            // labelNorbeviaUnit
            // 
            labelNorbeviaUnit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            labelNorbeviaUnit.AutoSize = true;
            labelNorbeviaUnit.Location = new Point(101, 58);
            labelNorbeviaUnit.Name = "labelNorbeviaUnit";
            labelNorbeviaUnit.Size = new Size(13, 12);
            labelNorbeviaUnit.TabIndex = 9;
            labelNorbeviaUnit.Text = "-";
            // 
            // radioButtonCivil
            // 
            radioButtonCivil.AutoSize = true;
            radioButtonCivil.Checked = true;
            radioButtonCivil.Location = new Point(21, 292);
            radioButtonCivil.Name = "radioButtonCivil";
            radioButtonCivil.Size = new Size(68, 16);
            radioButtonCivil.TabIndex = 8;
            radioButtonCivil.TabStop = true;
            radioButtonCivil.Text = "Civil NX";
            radioButtonCivil.UseVisualStyleBackColor = true;
            // 
            // radioButtonGen
            // 
            radioButtonGen.AutoSize = true;
            radioButtonGen.Location = new Point(120, 292);
            radioButtonGen.Name = "radioButtonGen";
            radioButtonGen.Size = new Size(67, 16);
            radioButtonGen.TabIndex = 9;
            radioButtonGen.TabStop = true;
            radioButtonGen.Text = "Gen NX";
            radioButtonGen.UseVisualStyleBackColor = true;
            // 
            // APISettingForm
            // 
            AutoScaleDimensions = new SizeF(7F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new Size(539, 324);
            Controls.Add(radioButtonGen);
            Controls.Add(radioButtonCivil);
            Controls.Add(groupBox1);
            Controls.Add(groupBoxLang);
            Controls.Add(groupBoxAPI);
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "APISettingForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            Text = "Norbevia Setting";
            Load += APISettingForm_Load;
            groupBoxAPI.ResumeLayout(false);
            groupBoxAPI.PerformLayout();
            groupBoxLang.ResumeLayout(false);
            groupBoxLang.PerformLayout();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
