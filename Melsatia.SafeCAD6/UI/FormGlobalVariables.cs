/*
 * Load copies the first GlobalVariable settings row and fills the seven boxes from
 * GlobalVariables, and FormClosed puts that copy back unless the dialog ends with OK. OK parses
 * the boxes in order and assigns nothing unless all parse, and only a full success sets
 * DialogResult, so a bad value keeps the dialog open. Restore defaults and OK both change the same
 * row the copy came from.
 */
using System;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// The SafeCAD options: the fence and text sizes GlobalVariables keeps. OK checks that every
    /// value is a number, then saves them to the settings file and hands them to the drawing
    /// engine. Restore defaults fills in the default values, which OK then saves and Cancel takes
    /// back.
    /// </summary>
    public class FormGlobalVariables : Form
    {
        private Label labelInitialHeight;
        private Label labelMinDistanceBetweenVerticals;
        private Label labelInitialVertDistanceForEconomyFence;
        private Label labelAdditionalFenceThickness;
        private Label labelFenceArrowLength;
        private Label labelMaterialDimensionTextHeight;
        private Label labelSegmentNumberTextHeight;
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
        /// <summary>
        /// ItemArray returns a new array, so this copy keeps the opening values while the row
        /// itself changes.
        /// </summary>
        private object[] _settingsOnOpen;

        public FormGlobalVariables()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelInitialHeight = new Label();
            this.textBoxInitialHeight = new TextBox();
            this.labelMinDistanceBetweenVerticals = new Label();
            this.textBoxMinDistanceBetweenVerticals = new TextBox();
            this.labelInitialVertDistanceForEconomyFence = new Label();
            this.textBoxInitialVertDistanceForEconomyFence = new TextBox();
            this.labelAdditionalFenceThickness = new Label();
            this.textBoxAdditionalFenceThickness = new TextBox();
            this.labelFenceArrowLength = new Label();
            this.textBoxFenceArrowLength = new TextBox();
            this.labelMaterialDimensionTextHeight = new Label();
            this.textBoxMaterialDimensionTextHeight = new TextBox();
            this.labelSegmentNumberTextHeight = new Label();
            this.textBoxSegmentNumberTextHeight = new TextBox();
            this.buttonRestoreDefaults = new Button();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();

            this.labelInitialHeight.Location = new System.Drawing.Point(12, 15);
            this.labelInitialHeight.Name = "labelInitialHeight";
            this.labelInitialHeight.Size = new System.Drawing.Size(250, 20);
            this.labelInitialHeight.Text = "Initial fence height:";

            this.textBoxInitialHeight.Location = new System.Drawing.Point(268, 12);
            this.textBoxInitialHeight.Name = "textBoxInitialHeight";
            this.textBoxInitialHeight.Size = new System.Drawing.Size(100, 20);
            this.textBoxInitialHeight.TabIndex = 0;

            this.labelMinDistanceBetweenVerticals.Location = new System.Drawing.Point(12, 41);
            this.labelMinDistanceBetweenVerticals.Name = "labelMinDistanceBetweenVerticals";
            this.labelMinDistanceBetweenVerticals.Size = new System.Drawing.Size(250, 20);
            this.labelMinDistanceBetweenVerticals.Text = "Min. distance between verticals:";

            this.textBoxMinDistanceBetweenVerticals.Location = new System.Drawing.Point(268, 38);
            this.textBoxMinDistanceBetweenVerticals.Name = "textBoxMinDistanceBetweenVerticals";
            this.textBoxMinDistanceBetweenVerticals.Size = new System.Drawing.Size(100, 20);
            this.textBoxMinDistanceBetweenVerticals.TabIndex = 1;

            this.labelInitialVertDistanceForEconomyFence.Location = new System.Drawing.Point(12, 67);
            this.labelInitialVertDistanceForEconomyFence.Name = "labelInitialVertDistanceForEconomyFence";
            this.labelInitialVertDistanceForEconomyFence.Size = new System.Drawing.Size(250, 20);
            this.labelInitialVertDistanceForEconomyFence.Text = "Initial distance between verticals (express):";

            this.textBoxInitialVertDistanceForEconomyFence.Location = new System.Drawing.Point(268, 64);
            this.textBoxInitialVertDistanceForEconomyFence.Name = "textBoxInitialVertDistanceForEconomyFence";
            this.textBoxInitialVertDistanceForEconomyFence.Size = new System.Drawing.Size(100, 20);
            this.textBoxInitialVertDistanceForEconomyFence.TabIndex = 2;

            this.labelAdditionalFenceThickness.Location = new System.Drawing.Point(12, 93);
            this.labelAdditionalFenceThickness.Name = "labelAdditionalFenceThickness";
            this.labelAdditionalFenceThickness.Size = new System.Drawing.Size(250, 20);
            this.labelAdditionalFenceThickness.Text = "Additional fence thickness:";

            this.textBoxAdditionalFenceThickness.Location = new System.Drawing.Point(268, 90);
            this.textBoxAdditionalFenceThickness.Name = "textBoxAdditionalFenceThickness";
            this.textBoxAdditionalFenceThickness.Size = new System.Drawing.Size(100, 20);
            this.textBoxAdditionalFenceThickness.TabIndex = 3;

            this.labelFenceArrowLength.Location = new System.Drawing.Point(12, 119);
            this.labelFenceArrowLength.Name = "labelFenceArrowLength";
            this.labelFenceArrowLength.Size = new System.Drawing.Size(250, 20);
            this.labelFenceArrowLength.Text = "Fence arrow length:";

            this.textBoxFenceArrowLength.Location = new System.Drawing.Point(268, 116);
            this.textBoxFenceArrowLength.Name = "textBoxFenceArrowLength";
            this.textBoxFenceArrowLength.Size = new System.Drawing.Size(100, 20);
            this.textBoxFenceArrowLength.TabIndex = 4;

            this.labelMaterialDimensionTextHeight.Location = new System.Drawing.Point(12, 145);
            this.labelMaterialDimensionTextHeight.Name = "labelMaterialDimensionTextHeight";
            this.labelMaterialDimensionTextHeight.Size = new System.Drawing.Size(250, 20);
            this.labelMaterialDimensionTextHeight.Text = "Material dimension text height:";

            this.textBoxMaterialDimensionTextHeight.Location = new System.Drawing.Point(268, 142);
            this.textBoxMaterialDimensionTextHeight.Name = "textBoxMaterialDimensionTextHeight";
            this.textBoxMaterialDimensionTextHeight.Size = new System.Drawing.Size(100, 20);
            this.textBoxMaterialDimensionTextHeight.TabIndex = 5;

            this.labelSegmentNumberTextHeight.Location = new System.Drawing.Point(12, 171);
            this.labelSegmentNumberTextHeight.Name = "labelSegmentNumberTextHeight";
            this.labelSegmentNumberTextHeight.Size = new System.Drawing.Size(250, 20);
            this.labelSegmentNumberTextHeight.Text = "Segment number text height:";

            this.textBoxSegmentNumberTextHeight.Location = new System.Drawing.Point(268, 168);
            this.textBoxSegmentNumberTextHeight.Name = "textBoxSegmentNumberTextHeight";
            this.textBoxSegmentNumberTextHeight.Size = new System.Drawing.Size(100, 20);
            this.textBoxSegmentNumberTextHeight.TabIndex = 6;

            this.buttonRestoreDefaults.Location = new System.Drawing.Point(12, 200);
            this.buttonRestoreDefaults.Name = "buttonRestoreDefaults";
            this.buttonRestoreDefaults.Size = new System.Drawing.Size(120, 23);
            this.buttonRestoreDefaults.TabIndex = 7;
            this.buttonRestoreDefaults.Text = "&Restore defaults";
            this.buttonRestoreDefaults.Click += new EventHandler(this.buttonRestoreDefaults_Click);

            this.buttonOK.Location = new System.Drawing.Point(212, 200);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);

            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(293, 200);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "&Cancel";

            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(380, 235);
            this.Controls.Add(this.labelInitialHeight);
            this.Controls.Add(this.textBoxInitialHeight);
            this.Controls.Add(this.labelMinDistanceBetweenVerticals);
            this.Controls.Add(this.textBoxMinDistanceBetweenVerticals);
            this.Controls.Add(this.labelInitialVertDistanceForEconomyFence);
            this.Controls.Add(this.textBoxInitialVertDistanceForEconomyFence);
            this.Controls.Add(this.labelAdditionalFenceThickness);
            this.Controls.Add(this.textBoxAdditionalFenceThickness);
            this.Controls.Add(this.labelFenceArrowLength);
            this.Controls.Add(this.textBoxFenceArrowLength);
            this.Controls.Add(this.labelMaterialDimensionTextHeight);
            this.Controls.Add(this.textBoxMaterialDimensionTextHeight);
            this.Controls.Add(this.labelSegmentNumberTextHeight);
            this.Controls.Add(this.textBoxSegmentNumberTextHeight);
            this.Controls.Add(this.buttonRestoreDefaults);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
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
            // ToString here and double.TryParse in Value both follow the current culture, so the
            // text shown is read back by the same rules.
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
            // Copied before Write and any edit, so FormClosed restores exactly the values the
            // dialog opened with.
            _settingsOnOpen = GlobalVariables.DsGlobalVariables.Tables["GlobalVariable"].Rows[0].ItemArray;
            Write();
        }

        /// <summary>
        /// Restore defaults writes into the settings, so closing without OK puts back the values
        /// the dialog opened with.
        /// </summary>
        private void FormGlobalVariables_FormClosed(object sender, FormClosedEventArgs e)
        {
            // DialogResult is OK only after buttonOK_Click got through all checks; Cancel, Esc or
            // the window's close button put the whole row back at once through ItemArray.
            if (this.DialogResult != DialogResult.OK)
                GlobalVariables.DsGlobalVariables.Tables["GlobalVariable"].Rows[0].ItemArray = _settingsOnOpen;
        }

        /// <summary>
        /// The value of a box, or null after telling the user what is wrong with it.
        /// </summary>
        private static double? Value(TextBox textBox, string name)
        {
            double value;
            // For example "1200" gives 1200, while empty text or "12m" shows the message and gives
            // null.
            if (double.TryParse(textBox.Text, out value))
                return value;
            MessageBox.Show(string.Format("'{0}' must be a number!", name), "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            textBox.Focus();
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            double? initialHeight = Value(textBoxInitialHeight, "Initial fence height");
            // Each box is parsed only if every earlier one parsed, so one message at most appears
            // and focus stays on the first bad box; with a height of "abc" the other six are never
            // read.
            double? minDistance = initialHeight == null ? null : Value(textBoxMinDistanceBetweenVerticals, "Min. distance between verticals");
            double? economyDistance = minDistance == null ? null : Value(textBoxInitialVertDistanceForEconomyFence, "Initial distance between verticals (express)");
            double? thickness = economyDistance == null ? null : Value(textBoxAdditionalFenceThickness, "Additional fence thickness");
            double? arrowLength = thickness == null ? null : Value(textBoxFenceArrowLength, "Fence arrow length");
            double? materialTextHeight = arrowLength == null ? null : Value(textBoxMaterialDimensionTextHeight, "Material dimension text height");
            double? segmentTextHeight = materialTextHeight == null ? null : Value(textBoxSegmentNumberTextHeight, "Segment number text height");
            // buttonOK has no DialogResult of its own, so returning here keeps the dialog open for
            // a correction.
            if (segmentTextHeight == null)
                return;

            // Assignments start only once all seven values parsed, so a failed OK leaves
            // GlobalVariables untouched.
            GlobalVariables.InitialHeight = initialHeight.Value;
            GlobalVariables.MinDistanceBetweenVerticals = minDistance.Value;
            GlobalVariables.InitialVertDistanceForEconomyFence = economyDistance.Value;
            GlobalVariables.AdditionalFenceThickness = thickness.Value;
            GlobalVariables.FenceArrowLength = arrowLength.Value;
            GlobalVariables.MaterialDimensionTextHeight = materialTextHeight.Value;
            GlobalVariables.SegmentNumberTextHeight = segmentTextHeight.Value;
            // The settings file is written first, then the drawing engine gets the same values, as
            // Initialize does after reading them.
            GlobalVariables.SaveToXml();
            GlobalVariables.SaveToDbx();
            // Closes the modal dialog, and because the result is OK, FormClosed keeps the new
            // values.
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// RestoreDefaults sets the default values in memory; they are saved only with OK, and
        /// Cancel takes them back.
        /// </summary>
        private void buttonRestoreDefaults_Click(object sender, EventArgs e)
        {
            // Refreshes the boxes so they show the defaults now in the settings row.
            GlobalVariables.RestoreDefaults();
            Write();
        }
    }
}
