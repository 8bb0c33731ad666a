/*
 * Edits the annotation settings of a DlgBlockAnnotationDataW object through a modal Windows Forms
 * dialog. Write copies the object's values into the controls when the form loads. Read copies them
 * back only when OK is pressed, and an empty annotation is refused before DialogResult is set. The
 * annotation text is built from CRLF-terminated lines that the three article check boxes append or
 * remove, and Load rebuilds it from scratch after Write. The prefix box and strDimPrefixOld work
 * as a pair, so changing the prefix rewrites it in front of the dimension text already in the
 * annotation, while WriteInProgress keeps Read from doing anything during Write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Autodesk.AutoCAD.Geometry;
using Melsatia.SafeCAD6;
using Melsatia.Utilities;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// Modal dialog that edits a DlgBlockAnnotationDataW in place. The caller reads the result from
    /// the same object after DialogResult.OK.
    /// </summary>
    public class FormAnnotation : Form
    {
        /// <summary>
        /// Leaves m_CurrentParams null. CurrentParams must be set before the form is shown, because
        /// Load dereferences it.
        /// </summary>
        public FormAnnotation() : this(null)
        {
        }

        /// <summary>
        /// Lets a form made with the parameterless constructor receive its object. The form edits
        /// that object directly and keeps no copy to fall back on.
        /// </summary>
        public DlgBlockAnnotationDataW CurrentParams
        {
            get
            {
                return m_CurrentParams;
            }
            set
            {
                m_CurrentParams = value;
            }
        }

        /// <summary>
        /// Only fills the list items. No control takes a value from dlgData until Load calls Write,
        /// so dlgData may still be null here.
        /// </summary>
        public FormAnnotation(DlgBlockAnnotationDataW dlgData)
        {
            InitializeComponent();
            m_CurrentParams = dlgData;
            // adding data in dialog controls
            for (int i = 1; i <= 5; i++)
            {
                // Layer names for indexes 1 to 5 fill the list. Write selects the entry equal to
                // AnnotationLayer, or none if there is no match.
                comboBoxAnnotationLayer.Items.Add(DlgBlockAnnotationDataW.GetLayerName(i));
            }
            for (int i = 1; i <= 4; i++)
            {
                // Items are boxed ints, so Read can cast SelectedItem back to int. A NumberOfLines
                // outside 1 to 4 leaves nothing selected.
                comboBoxNumberOfLines.Items.Add(i);
            }
        }

        /// <summary>
        /// Write data in forms.
        /// </summary>
        private void Write()
        {
            // Guards against re-entry and makes Read a no-op while the controls are being filled.
            if (!WriteInProgress)
            {
                // The flag only affects Read. The check box handlers still run as each box below
                // is set, and they append their lines to the annotation.
                WriteInProgress = true;
                comboBoxAnnotationLayer.SelectedItem = m_CurrentParams.AnnotationLayer;
                comboBoxNumberOfLines.SelectedItem = m_CurrentParams.NumberOfLines;
                // Setting Checked raises CheckedChanged only when the value changes, so with the
                // boxes starting unchecked only true values add a line.
                checkBoxArticleNo.Checked = m_CurrentParams.bArticleNo;
                checkBoxArticleDimension.Checked = m_CurrentParams.bArticleLength;
                // Setting the prefix raises TextChanged, which stores it in strDimPrefixOld.
                textBoxDimensionPrefix.Text = m_CurrentParams.DimensionPrefix;
                checkBoxArticleDescription.Checked = m_CurrentParams.bArticleDescription;
                textBoxAnnotation.Text = m_CurrentParams.Annotation;
                // Each button gets a comparison, so at most one is true, and a Plane outside these
                // four leaves all four unchecked.
                radioButtonParallel.Checked = (m_CurrentParams.Plane == DlgBlockAnnotationDataW.AnnotationPlaneW.Parallel);
                radioButtonSegmentsPlane.Checked = (m_CurrentParams.Plane == DlgBlockAnnotationDataW.AnnotationPlaneW.SegmentsPlane);
                radioButtonCurrentUCS.Checked = (m_CurrentParams.Plane == DlgBlockAnnotationDataW.AnnotationPlaneW.CurrentUCS);
                radioButtonNormal.Checked = (m_CurrentParams.Plane == DlgBlockAnnotationDataW.AnnotationPlaneW.Normal);
                WriteInProgress = false;
            }
        }

        /// <summary>
        /// Read data from form.
        /// </summary>
        private bool Read()
        {
            // Starts true, so a Read during Write reports success without touching the object.
            bool bOK = true;
            if (!WriteInProgress)
            {
                // Fields are assigned one by one. When a later line throws, earlier ones such as
                // AnnotationLayer keep their new values while the rest keep the old ones.
                try
                {
                    // With a DropDownList and nothing selected, Text is empty, so AnnotationLayer
                    // becomes an empty string.
                    m_CurrentParams.AnnotationLayer = comboBoxAnnotationLayer.Text;
                    // Throws if no line count is selected. The catch below then reports it and
                    // Read returns false.
                    m_CurrentParams.NumberOfLines = (int)comboBoxNumberOfLines.SelectedItem;
                    m_CurrentParams.bArticleNo = checkBoxArticleNo.Checked;
                    m_CurrentParams.bArticleLength = checkBoxArticleDimension.Checked;
                    // Stored on its own as well; the annotation text already carries the prefix in
                    // front of the dimension.
                    m_CurrentParams.DimensionPrefix = textBoxDimensionPrefix.Text;
                    m_CurrentParams.bArticleDescription = checkBoxArticleDescription.Checked;
                    m_CurrentParams.Annotation = textBoxAnnotation.Text;
                    // If no radio button is checked, Plane keeps its previous value.
                    if (radioButtonParallel.Checked)
                    {
                        m_CurrentParams.Plane = DlgBlockAnnotationDataW.AnnotationPlaneW.Parallel;
                    }
                    else if (radioButtonSegmentsPlane.Checked)
                    {
                        m_CurrentParams.Plane = DlgBlockAnnotationDataW.AnnotationPlaneW.SegmentsPlane;
                    }
                    else if (radioButtonCurrentUCS.Checked)
                    {
                        m_CurrentParams.Plane = DlgBlockAnnotationDataW.AnnotationPlaneW.CurrentUCS;
                    }
                    else if (radioButtonNormal.Checked)
                    {
                        m_CurrentParams.Plane = DlgBlockAnnotationDataW.AnnotationPlaneW.Normal;
                    }
                }
                catch (Exception err)
                {
                    MessageBox.Show(err.Message, "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    bOK = false;
                }
            }
            return bOK;
        }

        /// <summary>
        /// components is never assigned in this class, so the controls are released through
        /// base.Dispose, which disposes the form's child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Besides layout, this wires the three check boxes, the prefix box, the OK button and Load
        /// to their handlers. Cancel has DialogResult.Cancel and closes the form without calling
        /// Read.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBoxAnnotationLayer = new System.Windows.Forms.ComboBox();
            this.comboBoxNumberOfLines = new System.Windows.Forms.ComboBox();
            this.checkBoxArticleNo = new System.Windows.Forms.CheckBox();
            this.checkBoxArticleDimension = new System.Windows.Forms.CheckBox();
            this.checkBoxArticleDescription = new System.Windows.Forms.CheckBox();
            this.textBoxAnnotation = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonNormal = new System.Windows.Forms.RadioButton();
            this.radioButtonCurrentUCS = new System.Windows.Forms.RadioButton();
            this.radioButtonSegmentsPlane = new System.Windows.Forms.RadioButton();
            this.radioButtonParallel = new System.Windows.Forms.RadioButton();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxDimensionPrefix = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxAnnotationLayer
            // 
            this.comboBoxAnnotationLayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAnnotationLayer.Location = new System.Drawing.Point(132, 16);
            this.comboBoxAnnotationLayer.Name = "comboBoxAnnotationLayer";
            this.comboBoxAnnotationLayer.Size = new System.Drawing.Size(240, 21);
            this.comboBoxAnnotationLayer.TabIndex = 0;
            // 
            // comboBoxNumberOfLines
            // 
            this.comboBoxNumberOfLines.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumberOfLines.Location = new System.Drawing.Point(132, 44);
            this.comboBoxNumberOfLines.Name = "comboBoxNumberOfLines";
            this.comboBoxNumberOfLines.Size = new System.Drawing.Size(56, 21);
            this.comboBoxNumberOfLines.TabIndex = 1;
            // 
            // checkBoxArticleNo
            // 
            this.checkBoxArticleNo.Location = new System.Drawing.Point(132, 76);
            this.checkBoxArticleNo.Name = "checkBoxArticleNo";
            this.checkBoxArticleNo.Size = new System.Drawing.Size(136, 16);
            this.checkBoxArticleNo.TabIndex = 2;
            this.checkBoxArticleNo.Text = "Article No";
            this.checkBoxArticleNo.CheckedChanged += new System.EventHandler(this.checkBoxArticleNo_CheckedChanged);
            // 
            // checkBoxArticleDimension
            // 
            this.checkBoxArticleDimension.Location = new System.Drawing.Point(132, 96);
            this.checkBoxArticleDimension.Name = "checkBoxArticleDimension";
            this.checkBoxArticleDimension.Size = new System.Drawing.Size(136, 16);
            this.checkBoxArticleDimension.TabIndex = 3;
            this.checkBoxArticleDimension.Text = "Article Dimension";
            this.checkBoxArticleDimension.CheckedChanged += new System.EventHandler(this.checkBoxArticleDimension_CheckedChanged);
            // 
            // checkBoxArticleDescription
            // 
            this.checkBoxArticleDescription.Location = new System.Drawing.Point(132, 140);
            this.checkBoxArticleDescription.Name = "checkBoxArticleDescription";
            this.checkBoxArticleDescription.Size = new System.Drawing.Size(136, 16);
            this.checkBoxArticleDescription.TabIndex = 5;
            this.checkBoxArticleDescription.Text = "Article Description";
            this.checkBoxArticleDescription.CheckedChanged += new System.EventHandler(this.checkBoxArticleDescription_CheckedChanged);
            // 
            // textBoxAnnotation
            // 
            this.textBoxAnnotation.AcceptsReturn = true;
            this.textBoxAnnotation.Location = new System.Drawing.Point(132, 168);
            this.textBoxAnnotation.Multiline = true;
            this.textBoxAnnotation.Name = "textBoxAnnotation";
            this.textBoxAnnotation.Size = new System.Drawing.Size(240, 60);
            this.textBoxAnnotation.TabIndex = 6;
            this.textBoxAnnotation.Text = "";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
                    this.radioButtonNormal,
                    this.radioButtonCurrentUCS,
                    this.radioButtonSegmentsPlane,
                    this.radioButtonParallel});
            this.groupBox1.Location = new System.Drawing.Point(132, 236);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(240, 100);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            // 
            // radioButtonNormal
            // 
            this.radioButtonNormal.Location = new System.Drawing.Point(8, 76);
            this.radioButtonNormal.Name = "radioButtonNormal";
            this.radioButtonNormal.Size = new System.Drawing.Size(216, 20);
            this.radioButtonNormal.TabIndex = 3;
            this.radioButtonNormal.Text = "plane that is normal to view direction";
            // 
            // radioButtonCurrentUCS
            // 
            this.radioButtonCurrentUCS.Location = new System.Drawing.Point(8, 56);
            this.radioButtonCurrentUCS.Name = "radioButtonCurrentUCS";
            this.radioButtonCurrentUCS.Size = new System.Drawing.Size(216, 16);
            this.radioButtonCurrentUCS.TabIndex = 2;
            this.radioButtonCurrentUCS.Text = "current UCS (Z = 0) plane";
            // 
            // radioButtonSegmentsPlane
            // 
            this.radioButtonSegmentsPlane.Location = new System.Drawing.Point(8, 36);
            this.radioButtonSegmentsPlane.Name = "radioButtonSegmentsPlane";
            this.radioButtonSegmentsPlane.Size = new System.Drawing.Size(216, 16);
            this.radioButtonSegmentsPlane.TabIndex = 1;
            this.radioButtonSegmentsPlane.Text = "segment\'s plane";
            // 
            // radioButtonParallel
            // 
            this.radioButtonParallel.Location = new System.Drawing.Point(8, 16);
            this.radioButtonParallel.Name = "radioButtonParallel";
            this.radioButtonParallel.Size = new System.Drawing.Size(216, 16);
            this.radioButtonParallel.TabIndex = 0;
            this.radioButtonParallel.Text = "plane parallel to the fence\'s plane";
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(296, 348);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 9;
            this.buttonCancel.Text = "&Cancel";
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.buttonOK.Location = new System.Drawing.Point(212, 348);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 8;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(112, 16);
            this.label1.TabIndex = 10;
            this.label1.Text = "Annotation layer:";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(16, 44);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(112, 16);
            this.label2.TabIndex = 11;
            this.label2.Text = "Number of lines:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(16, 168);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(112, 16);
            this.label3.TabIndex = 13;
            this.label3.Text = "Annotation:";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(12, 252);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(112, 16);
            this.label4.TabIndex = 14;
            this.label4.Text = "Put annotation in the:";
            // 
            // textBoxDimensionPrefix
            // 
            this.textBoxDimensionPrefix.Location = new System.Drawing.Point(132, 116);
            this.textBoxDimensionPrefix.Name = "textBoxDimensionPrefix";
            this.textBoxDimensionPrefix.Size = new System.Drawing.Size(240, 20);
            this.textBoxDimensionPrefix.TabIndex = 4;
            this.textBoxDimensionPrefix.Text = "";
            this.textBoxDimensionPrefix.TextChanged += new System.EventHandler(this.textBoxDimensionPrefix_TextChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(16, 120);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(108, 16);
            this.label5.TabIndex = 12;
            this.label5.Text = "Dimension Prefix:";
            // 
            // FormAnnotation
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(386, 384);
            this.ControlBox = false;
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                    this.label5,
                    this.textBoxDimensionPrefix,
                    this.label4,
                    this.label3,
                    this.label2,
                    this.label1,
                    this.buttonCancel,
                    this.buttonOK,
                    this.groupBox1,
                    this.textBoxAnnotation,
                    this.checkBoxArticleDescription,
                    this.checkBoxArticleDimension,
                    this.checkBoxArticleNo,
                    this.comboBoxNumberOfLines,
                    this.comboBoxAnnotationLayer});
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAnnotation";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Block Reference Annotation";
            this.Load += new System.EventHandler(this.FormAnnotation_Load);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void FormAnnotation_Load(object sender, EventArgs e)
        {
            // Write restores the saved annotation. Clearing it afterwards discards that text and
            // anything the change handlers appended, so the lines below rebuild it from the check
            // boxes in a fixed order: number, dimension, description.
            Write();
            textBoxAnnotation.Text = "";
            ArticleNoChanged();
            // With zero length there is no dimension line, even when bArticleLength is set.
            if (m_CurrentParams.IsLenghtZero)
            {
                // A disabled box keeps its Checked state, so Read still stores bArticleLength
                // unchanged.
                checkBoxArticleDimension.Enabled = false;
                textBoxDimensionPrefix.Enabled = false;
            }
            else
            {
                // Also enables the prefix box only if the dimension box is checked.
                ArticleDimensionChanged();
            }
            ArticleDescriptionChanged();

            if (m_CurrentParams.IsFirstTime)
            {
                // The prefix is set even if the dimension box is unchecked. TextChanged then
                // leaves the annotation as it is, and the prefix appears once the box is checked.
                if (!(m_CurrentParams.IsLenghtZero))
                {
                    if (!(m_CurrentParams.IsHeightZero))
                    {
                        // The annotation already holds the bare dimension. Because strDimPrefixOld
                        // is still empty, TextChanged inserts this prefix in front of it, for
                        // example "1200x2000" becomes "LxH=1200x2000".
                        textBoxDimensionPrefix.Text = "LxH=";
                    }
                    else
                    {
                        // With zero height the dimension is the length alone, so "1200" becomes
                        // "L=1200".
                        textBoxDimensionPrefix.Text = "L=";
                    }
                    strDimPrefixOld = textBoxDimensionPrefix.Text;
                }
                // Cleared during Load, so a dialog cancelled on its first showing still has
                // IsFirstTime false, and the default prefix is not set again.
                m_CurrentParams.IsFirstTime = false;
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            bool bOK = Read();

            //checking controls
            if (bOK && m_CurrentParams.Annotation.Trim().Length == 0)
            {
                bOK = false;
                MessageBox.Show("Annotation string can't be empty.", "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }

            if (bOK)
            {
                // The OK button has no DialogResult of its own, so the dialog closes only here.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// These handlers have no WriteInProgress check, so they also run when Write sets the
        /// boxes.
        /// </summary>
        private void checkBoxArticleNo_CheckedChanged(object sender, EventArgs e)
        {
            ArticleNoChanged();
        }

        private void checkBoxArticleDimension_CheckedChanged(object sender, EventArgs e)
        {
            ArticleDimensionChanged();
        }

        private void checkBoxArticleDescription_CheckedChanged(object sender, EventArgs e)
        {
            ArticleDescriptionChanged();
        }

        private void ArticleNoChanged()
        {
            // Lines end in CRLF to match the multiline box. Removal finds the line only if the
            // user left it unchanged, and it removes every copy; an empty value's line is left,
            // since removing its bare CRLF would join all the lines.
            string t = m_CurrentParams.ArticleNo + "\r\n";
            if (checkBoxArticleNo.Checked)
            {
                // New lines go at the end, so unchecking and rechecking the number moves its line
                // below the description.
                textBoxAnnotation.Text = textBoxAnnotation.Text + t;
            }
            else if (m_CurrentParams.ArticleNo.Length > 0)
            {
                // Replace also matches inside other lines: with ArticleNo "A1", a line "Box
                // A1\r\n" becomes "Box ".
                textBoxAnnotation.Text = textBoxAnnotation.Text.Replace(t, "");
            }
        }

        /// <summary>
        /// Rounds to whole units, for example length 1199.6 and height 2000.4 give "1200x2000".
        /// Midpoints round to even, so 1200.5 gives "1200".
        /// </summary>
        public string ArticleDimensionWithoutPrefix
        {
            get
            {
                string s = "";
                if (m_CurrentParams.IsHeightZero)
                {
                    // Rounded values print without a fraction, in the current culture's number
                    // format.
                    s = Math.Round(m_CurrentParams.ArticleLength, 0).ToString();
                }
                else
                {
                    s = Math.Round(m_CurrentParams.ArticleLength, 0).ToString() + "x" + Math.Round(m_CurrentParams.ArticleHeight, 0).ToString();
                }
                return s;
            }
        }

        private void ArticleDimensionChanged()
        {
            // Built with the current prefix, so unchecking removes the line only while it still
            // carries that prefix.
            string s = textBoxDimensionPrefix.Text + ArticleDimensionWithoutPrefix + "\r\n";
            // The prefix can be edited only while the dimension line is shown.
            textBoxDimensionPrefix.Enabled = checkBoxArticleDimension.Checked;
            if (checkBoxArticleDimension.Checked)
            {
                textBoxAnnotation.Text = textBoxAnnotation.Text + s;
            }
            else
            {
                textBoxAnnotation.Text = textBoxAnnotation.Text.Replace(s, "");
            }
        }

        private void ArticleDescriptionChanged()
        {
            // Same rules as ArticleNoChanged: append on check, remove every unchanged copy on
            // uncheck, and leave an empty value's line in place.
            string t = m_CurrentParams.ArticleDescription + "\r\n";
            if (checkBoxArticleDescription.Checked)
            {
                textBoxAnnotation.Text = textBoxAnnotation.Text + t;
            }
            else if (m_CurrentParams.ArticleDescription.Length > 0)
            {
                textBoxAnnotation.Text = textBoxAnnotation.Text.Replace(t, "");
            }
        }

        private void textBoxDimensionPrefix_TextChanged(object sender, EventArgs e)
        {
            // With no previous prefix, the new one goes in front of every occurrence of the bare
            // dimension. Otherwise the old prefix is replaced where it stands in front of the
            // dimension.
            if (strDimPrefixOld.Length == 0)
            {
                if (checkBoxArticleDimension.Checked)
                {
                    // Typing "L=" one key at a time turns "1200" into "L1200" and sets the old
                    // prefix to "L". The next key takes the else branch and turns "L1200" into
                    // "L=1200".
                    textBoxAnnotation.Text = textBoxAnnotation.Text.Replace(ArticleDimensionWithoutPrefix, textBoxDimensionPrefix.Text + ArticleDimensionWithoutPrefix);
                }
            }
            else
            {
                // Runs even when the dimension box is unchecked. A dimension the user retyped
                // without the old prefix is left unchanged.
                textBoxAnnotation.Text = textBoxAnnotation.Text.Replace(strDimPrefixOld + ArticleDimensionWithoutPrefix, textBoxDimensionPrefix.Text + ArticleDimensionWithoutPrefix);
            }
            // Updated on every change, even when the annotation was left alone, so the next change
            // looks for this prefix.
            strDimPrefixOld = textBoxDimensionPrefix.Text;
        }

        #region fields

        private Container components = null;
        private GroupBox groupBox1;
        private Button buttonCancel;
        private Button buttonOK;
        private System.Windows.Forms.Label label1;
        private Label label2;
        private Label label3;
        private Label label4;
        private ComboBox comboBoxAnnotationLayer;
        private ComboBox comboBoxNumberOfLines;
        private CheckBox checkBoxArticleNo;
        private CheckBox checkBoxArticleDimension;
        private CheckBox checkBoxArticleDescription;
        private TextBox textBoxAnnotation;
        private RadioButton radioButtonParallel;
        private RadioButton radioButtonSegmentsPlane;
        private RadioButton radioButtonCurrentUCS;
        private RadioButton radioButtonNormal;
        private Label label5;
        private TextBox textBoxDimensionPrefix;
        /// <summary>
        /// Null until supplied by the constructor argument or CurrentParams. Write, Read and Load
        /// all dereference it.
        /// </summary>
        private DlgBlockAnnotationDataW m_CurrentParams;
        /// <summary>
        /// Set only inside Write.
        /// </summary>
        private bool WriteInProgress;
        /// <summary>
        /// Starts empty, so the first prefix is inserted in front of the bare dimension rather than
        /// replacing text.
        /// </summary>
        private string strDimPrefixOld = "";

        #endregion
    }
}
