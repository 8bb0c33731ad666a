using System;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// The SafeCAD options: the fence and text sizes GlobalVariables keeps. OK checks that every
    /// value is a number not below zero, then saves them to the settings file and hands them to
    /// the drawing engine. Restore defaults fills in the default values, which OK then saves and
    /// Cancel takes back.
    /// </summary>
    public class FormGlobalVariables : Form
    {
        private TextBox textBoxInitialHeight;
        private TextBox textBoxMinDistanceBetweenVerticals;
        private TextBox textBoxInitialVertDistanceForEconomyFence;
        private TextBox textBoxAdditionalFenceThickness;
        private TextBox textBoxFenceArrowLength;
        private TextBox textBoxMaterialDimensionTextHeight;
        private TextBox textBoxSegmentNumberTextHeight;
        private Button buttonRestoreDefaults;
        private Button buttonOK;
        private Button buttonCancel;
        private object[] _settingsOnOpen;

        public FormGlobalVariables()
        {
            InitializeComponent();
        }

        private TextBox AddValue(string name, string label, int row)
        {
            this.Controls.Add(new Label { Text = label, Location = new System.Drawing.Point(12, 15 + row * 26), Size = new System.Drawing.Size(250, 20) });
            TextBox textBox = new TextBox { Name = name, Location = new System.Drawing.Point(268, 12 + row * 26), Size = new System.Drawing.Size(100, 20), TabIndex = row };
            this.Controls.Add(textBox);
            return textBox;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.textBoxInitialHeight = AddValue("textBoxInitialHeight", "Initial fence height:", 0);
            this.textBoxMinDistanceBetweenVerticals = AddValue("textBoxMinDistanceBetweenVerticals", "Min. distance between verticals:", 1);
            this.textBoxInitialVertDistanceForEconomyFence = AddValue("textBoxInitialVertDistanceForEconomyFence", "Initial distance between verticals (express):", 2);
            this.textBoxAdditionalFenceThickness = AddValue("textBoxAdditionalFenceThickness", "Additional fence thickness:", 3);
            this.textBoxFenceArrowLength = AddValue("textBoxFenceArrowLength", "Fence arrow length:", 4);
            this.textBoxMaterialDimensionTextHeight = AddValue("textBoxMaterialDimensionTextHeight", "Material dimension text height:", 5);
            this.textBoxSegmentNumberTextHeight = AddValue("textBoxSegmentNumberTextHeight", "Segment number text height:", 6);

            this.buttonRestoreDefaults = new Button { Name = "buttonRestoreDefaults", Text = "&Restore defaults", Location = new System.Drawing.Point(12, 200), Size = new System.Drawing.Size(120, 23), TabIndex = 7 };
            this.buttonRestoreDefaults.Click += new EventHandler(this.buttonRestoreDefaults_Click);
            this.buttonOK = new Button { Name = "buttonOK", Text = "&OK", Location = new System.Drawing.Point(212, 200), Size = new System.Drawing.Size(75, 23), TabIndex = 8 };
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            this.buttonCancel = new Button { Name = "buttonCancel", Text = "&Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(293, 200), Size = new System.Drawing.Size(75, 23), TabIndex = 9 };
            this.Controls.Add(this.buttonRestoreDefaults);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(380, 235);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormGlobalVariables";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "SafeCAD Options";
            this.Load += new EventHandler(this.FormGlobalVariables_Load);
            this.FormClosed += new FormClosedEventHandler(this.FormGlobalVariables_FormClosed);
            this.ResumeLayout(false);
        }

        private void Write()
        {
            textBoxInitialHeight.Text = GlobalVariables.InitialHeight.ToString();
            textBoxMinDistanceBetweenVerticals.Text = GlobalVariables.MinDistanceBetweenVerticals.ToString();
            textBoxInitialVertDistanceForEconomyFence.Text = GlobalVariables.InitialVertDistanceForEconomyFence.ToString();
            textBoxAdditionalFenceThickness.Text = GlobalVariables.AdditionalFenceThickness.ToString();
            textBoxFenceArrowLength.Text = GlobalVariables.FenceArrowLength.ToString();
            textBoxMaterialDimensionTextHeight.Text = GlobalVariables.MaterialDimensionTextHeight.ToString();
            textBoxSegmentNumberTextHeight.Text = GlobalVariables.SegmentNumberTextHeight.ToString();
        }

        private void FormGlobalVariables_Load(object sender, EventArgs e)
        {
            _settingsOnOpen = GlobalVariables.DsGlobalVariables.Tables["GlobalVariable"].Rows[0].ItemArray;
            Write();
        }

        /// <summary>
        /// Restore defaults writes into the settings, so closing without OK puts back the values
        /// the dialog opened with.
        /// </summary>
        private void FormGlobalVariables_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.DialogResult != DialogResult.OK)
                GlobalVariables.DsGlobalVariables.Tables["GlobalVariable"].Rows[0].ItemArray = _settingsOnOpen;
        }

        /// <summary>
        /// The value of a box, or null after telling the user what is wrong with it.
        /// </summary>
        private static double? Value(TextBox textBox, string name)
        {
            double value;
            if (double.TryParse(textBox.Text, out value) && value >= 0)
                return value;
            MessageBox.Show(string.Format("'{0}' must be a number, not below zero!", name), "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            textBox.Focus();
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double? initialHeight = Value(textBoxInitialHeight, "Initial fence height");
            double? minDistance = initialHeight == null ? null : Value(textBoxMinDistanceBetweenVerticals, "Min. distance between verticals");
            double? economyDistance = minDistance == null ? null : Value(textBoxInitialVertDistanceForEconomyFence, "Initial distance between verticals (express)");
            double? thickness = economyDistance == null ? null : Value(textBoxAdditionalFenceThickness, "Additional fence thickness");
            double? arrowLength = thickness == null ? null : Value(textBoxFenceArrowLength, "Fence arrow length");
            double? materialTextHeight = arrowLength == null ? null : Value(textBoxMaterialDimensionTextHeight, "Material dimension text height");
            double? segmentTextHeight = materialTextHeight == null ? null : Value(textBoxSegmentNumberTextHeight, "Segment number text height");
            if (segmentTextHeight == null)
                return;

            GlobalVariables.InitialHeight = initialHeight.Value;
            GlobalVariables.MinDistanceBetweenVerticals = minDistance.Value;
            GlobalVariables.InitialVertDistanceForEconomyFence = economyDistance.Value;
            GlobalVariables.AdditionalFenceThickness = thickness.Value;
            GlobalVariables.FenceArrowLength = arrowLength.Value;
            GlobalVariables.MaterialDimensionTextHeight = materialTextHeight.Value;
            GlobalVariables.SegmentNumberTextHeight = segmentTextHeight.Value;
            GlobalVariables.SaveToXml();
            GlobalVariables.SaveToDbx();
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// RestoreDefaults sets the default values in memory; they are saved only with OK, and
        /// Cancel takes them back.
        /// </summary>
        private void buttonRestoreDefaults_Click(object sender, EventArgs e)
        {
            GlobalVariables.RestoreDefaults();
            Write();
        }
    }
}
