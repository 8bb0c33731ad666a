/*
 * A fence-parameters dialog in Windows Forms edits a clone of the parameters it is given. The
 * clone can be a standard or an express fence. Write copies the working object `_currentParams`
 * into the controls, and Read parses the controls back into it, checks the values and reports
 * problems in message boxes. Most change handlers follow the pattern Read, adjust, Write. Two
 * flags decide what nested events may do: `_writeInProgress` stops re-entry, and
 * `_triggerComboBoxItemChanged` tells a user change apart from a programmatic write. A template
 * list and a non-modal defaults form can replace the working object. The caller reads
 * `CurrentParams` and `KeepDoorsWindows` once OK sets the dialog result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;

using FenceParametersW = Melsatia.Utilities.FenceParametersW;
using Melsatia.Utilities;

namespace Melsatia.SafeCAD6.UI
{
    /// <summary>
    /// Every control handler works on the single shared `_currentParams` object. That object is
    /// replaced as a whole on a user type switch, on a template load and through the
    /// `CurrentParams` setter, so any earlier reference to it can go stale.
    /// </summary>
    public class FormFenceParameters : Form
    {
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.PictureBox pictureBox0Rows;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxGap;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBoxHeight;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.CheckBox checkBoxKeepDoorsWindows;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxNumRows;
        private Melsatia.SafeCAD6.UI.UserControls.UcGridMaterial ucGridMaterial1;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox comboBoxDistance;
        private System.Windows.Forms.ComboBox comboBoxFloorBracketsPosition;
        private System.Windows.Forms.ComboBox comboBoxFloorBrackets;
        private System.Windows.Forms.ComboBox comboBoxFenceType;
        private System.Windows.Forms.PictureBox pictureBox2Rows;
        private System.Windows.Forms.PictureBox pictureBox3Rows;
        private System.Windows.Forms.PictureBox pictureBox4Rows;
        private System.Windows.Forms.PictureBox pictureBox5Rows;
        private System.Windows.Forms.PictureBox pictureBox1Rows;
        private System.Windows.Forms.CheckBox checkBoxLTElements;
        private readonly System.ComponentModel.Container components = null;
        /// <summary>
        /// These are the starting parameters used when the fence type is switched to Standard. They
        /// come from the user defaults, or are a clone of the passed parameters when a standard
        /// fence is being modified.
        /// </summary>
        private readonly FenceParametersW _initParamsForStandard;
        /// <summary>
        /// This is the express counterpart of `_initParamsForStandard`. The fence-type handler
        /// clones it whenever the user switches to Express.
        /// </summary>
        private FenceParametersW m_InitParamsForEconomy;
        private System.Windows.Forms.PictureBox pictureBox1RowsEconomy;
        private System.Windows.Forms.PictureBox pictureBox2RowsEconomy;
        private System.Windows.Forms.ComboBox comboBoxEndCapsPosition;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxEndCaps;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.CheckBox checkBoxReduceProfile;
        private System.Windows.Forms.CheckBox checkBoxVerticalDoubleProfile;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxDoubleProfileRotation;
        private System.Windows.Forms.CheckBox checkBoxFirstVerticalDoubleProfile;
        private System.Windows.Forms.CheckBox checkBoxLastVerticalDoubleProfile;
        /// <summary>
        /// This is the working object that Write shows and Read fills. The getter of
        /// `CurrentParams` hands it out without copying.
        /// </summary>
        private FenceParametersW _currentParams;
        /// <summary>
        /// Create or Modify. It decides which starting parameters are used, whether both end
        /// verticals are assumed to exist, and whether the keep-doors box is shown.
        /// </summary>
        private readonly ManagedDialogN.DialogAction _dialogAction;
        /// <summary>
        /// When false, the first-vertical double-profile box stays disabled and Load clears it.
        /// </summary>
        private readonly bool _firstVerticalExists;
        private Button _buttonDefaults;
        private Label _label11;
        private ComboBox _comboBoxDefaults;
        /// <summary>
        /// When false, the last-vertical double-profile box stays disabled and Load clears it.
        /// </summary>
        private readonly bool _lastVerticalExists;

        #region Private Variables

        /// <summary>
        /// The defaults form is built once together with this form. It is reused on each Edit
        /// click, hidden between uses, and closed in `FormFenceParameters_Closing`.
        /// </summary>
        private readonly FormFenceParametersDefaults _frmDefaults = new FormFenceParametersDefaults();
        /// <summary>
        /// While this is true, Read returns true without touching `_currentParams`, and a nested
        /// Write does nothing.
        /// </summary>
        private bool _writeInProgress;
        /// <summary>
        /// This flag is set only inside `InitComboBoxDefaults`, so the template combo's handler
        /// ignores the selection changes caused by refilling the list.
        /// </summary>
        private bool _initComboBoxDefaultInProgress;
        /// <summary>
        /// True means a selection change counts as a user edit. Handlers may then reset or adjust
        /// `_currentParams`. Only `Write(false)` turns it off, and only for the length of that
        /// call.
        /// </summary>
        private bool _triggerComboBoxItemChanged = true;
        /// <summary>
        /// Holds the object to restore when the defaults form is closed without a selection.
        /// </summary>
        private FenceParametersW _paramsBeforeFormDefaults;

        #endregion Private Variables

        #region Constructor & Destructor

        /// <summary>
        /// Order matters here. The controls must exist before `InitComboBoxDefaults` fills the
        /// template list, and that method reads `_currentParams.IsEconomy`, so the clone has to be
        /// taken first. `initialParameters` is dereferenced, so it cannot be null.
        /// </summary>
        public FormFenceParameters(FenceParametersW initialParameters, ManagedDialogN.DialogAction action, bool segmentOnly, bool firstVerticalExists, bool lastVerticalExists)
        {
            InitializeComponent();
            _dialogAction = action;
            // A new fence always has both end verticals.
            if (_dialogAction == ManagedDialogN.DialogAction.Create)
            {
                _firstVerticalExists = true;
                _lastVerticalExists = true;
            }
            else
            {
                _firstVerticalExists = firstVerticalExists;
                _lastVerticalExists = lastVerticalExists;
            }

            m_InitParamsForEconomy = new FenceParametersW();
            _initParamsForStandard = new FenceParametersW();
            // Edits go to a clone, and the caller's object is not assigned to.
            _currentParams = initialParameters.Clone();

            // Take initial parameters from defaults table
            m_InitParamsForEconomy = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(true);
            // The flag picks the express set when true and the standard set when false.
            _initParamsForStandard = GlobalVariables.TblFenceDefaults.GetUserDefaultParameters(false);

            // Only Modify starts from the passed parameters for their own type. Create starts both
            // types from the user defaults table.
            if (initialParameters.IsEconomy && action == ManagedDialogN.DialogAction.Modify)
            {
                m_InitParamsForEconomy = initialParameters.Clone();
            }

            if (!initialParameters.IsEconomy && action == ManagedDialogN.DialogAction.Modify)
            {
                _initParamsForStandard = initialParameters.Clone();
            }

            // At this point `_currentParams` still has the passed type, so the template list shows
            // only templates of that type.
            InitComboBoxDefaults();

            // No values reach the controls here. The first Write happens in
            // `FormFenceParameters_Load`.
            _writeInProgress = false;
        }
        #endregion Constructor & Destructor

        /// <summary>
        /// The setter writes with the trigger off, so the fence-type handler keeps the assigned
        /// object.
        /// </summary>
        public FenceParametersW CurrentParams
        {
            // After a successful OK this is the object that Read filled from the controls.
            get => _currentParams;

            set
            {
                _currentParams = value;
                // Writing with the trigger off means that a type change caused by the new value
                // keeps this object instead of loading the stored starting parameters.
                Write(false);
            }
        }


        #region Initial operations

        /// <summary>
        /// `ShowFencePicture` runs first, using the row count of the object about to be written.
        /// With the trigger on, the fence-type handler may swap `_currentParams` and then shows the
        /// picture again itself.
        /// </summary>
        internal void Write(bool triggercomboBoxFenceTypeChanged)
        {
            // Writes with the fence-type, height and bracket handlers told to keep _currentParams
            // instead of resetting it. The flag goes back to true afterwards.
            _triggerComboBoxItemChanged = triggercomboBoxFenceTypeChanged;
            ShowFencePicture();
            Write();
            _triggerComboBoxItemChanged = true;
        }

        internal void InitComboBoxDefaults()
        {
            // Lists only templates whose IsExpressFence matches the current fence type. When
            // several matching rows are flagged UserDefault, the last one wins.
            DataRowCollection templateRows = GlobalVariables.DsGlobalVariables.Tables[GlobalVariables.TblFenceDefaults.Name].Rows;
            // This stays empty when no matching row is flagged `UserDefault`.
            var defaultTemplateName = "";

            // Keeps comboBoxDefaults_SelectedIndexChanged from loading a template while the list
            // is cleared and refilled.
            _initComboBoxDefaultInProgress = true;
            _comboBoxDefaults.Items.Clear();
            for (var i = 0; i < templateRows.Count; i++)
            {
                // The row type is read as a bool, and templates are sorted into the list by
                // comparing it with the current fence type.
                var isEconomy = (bool)templateRows[i]["IsExpressFence"];

                if ((_currentParams.IsEconomy == false) && (!isEconomy))
                {
                    _comboBoxDefaults.Items.Add(templateRows[i]["TemplateName"]);
                    defaultTemplateName = (bool)templateRows[i]["UserDefault"] ? (string)templateRows[i]["TemplateName"] : defaultTemplateName;
                }

                if (_currentParams.IsEconomy && isEconomy)
                {
                    _comboBoxDefaults.Items.Add(templateRows[i]["TemplateName"]);
                    defaultTemplateName = (bool)templateRows[i]["UserDefault"] ? (string)templateRows[i]["TemplateName"] : defaultTemplateName;
                }

            }


            // The in-progress flag is still set at this point, so selecting the default template
            // here does not load that template into `_currentParams`.
            _comboBoxDefaults.SelectedItem = defaultTemplateName;
            _initComboBoxDefaultInProgress = false;
        }
        #endregion Initial operations



        #region Write - Read methods

        private void Write()
        {
            // Setting controls here fires their change handlers, which call Read and Write again.
            // The flag makes those nested calls do nothing, so half-written controls are never
            // read back into _currentParams.
            if (!_writeInProgress)
            {
                _writeInProgress = true;

                // Setting the index fires comboBoxFenceType_SelectedIndexChanged, which rebuilds
                // the row-count items. That must happen before the row count is selected further
                // down. If the index actually changes while the trigger flag is on, the handler
                // replaces _currentParams with the stored parameters for that type, and the
                // remaining lines write those.
                comboBoxFenceType.SelectedIndex = _currentParams.IsEconomy ? 1 : 0;
                // Both ToString here and double.Parse in Read use the current culture, so values
                // written here parse back the same way.
                comboBoxHeight.Text = _currentParams.Height.ToString();
                comboBoxDistance.Text = _currentParams.VerticalDistance.ToString();
                textBoxGap.Text = _currentParams.Gap.ToString();

                // Combo indices equal the enum values, so the item order in the designer must
                // follow the enum order.
                comboBoxFloorBrackets.SelectedIndex = (int)_currentParams.FloorBrackets;
                comboBoxFloorBracketsPosition.SelectedIndex = (int)_currentParams.FloorBracketsPosition;

                // The position enum starts one above the combo index: index 0 is value 1 and "Both
                // sides" at index 2 is value 3. A value of 0 gives -1, which clears the selection,
                // and Read maps it back to 0.
                comboBoxEndCapsPosition.SelectedIndex = (int)_currentParams.EndCapPosition - 1;
                checkBoxReduceProfile.Checked = _currentParams.EcReduceProfile;

                checkBoxLTElements.Checked = _currentParams.LT_ElementsOnRightSide;

                // double profile
                switch (_currentParams.VerticalProfileType)
                {
                    case FenceParametersW.VerticalProfileTypeW.NoDoubleProfile:
                        checkBoxVerticalDoubleProfile.Checked = false;
                        comboBoxDoubleProfileRotation.SelectedItem = "Co directional to segment";
                        break;
                    case FenceParametersW.VerticalProfileTypeW.DoubleProfile:
                        checkBoxVerticalDoubleProfile.Checked = true;
                        comboBoxDoubleProfileRotation.SelectedItem = "Co directional to segment";
                        break;
                    case FenceParametersW.VerticalProfileTypeW.LeftDoubleProfile:
                        checkBoxVerticalDoubleProfile.Checked = true;
                        comboBoxDoubleProfileRotation.SelectedItem = "Left side of segment";
                        break;
                    case FenceParametersW.VerticalProfileTypeW.RightDoubleProfile:
                        checkBoxVerticalDoubleProfile.Checked = true;
                        comboBoxDoubleProfileRotation.SelectedItem = "Right side of segment";
                        break;
                }
                checkBoxFirstVerticalDoubleProfile.Checked = _currentParams.IsFirstVerticalDoubleProfile;
                checkBoxLastVerticalDoubleProfile.Checked = _currentParams.IsLastVerticalDoubleProfile;
                // After the double-profile box, whose change handler rebuilds the end cap list.
                comboBoxEndCaps.SelectedItem = GetEndCapDisplayName(_currentParams.EndCapType);

                // Write the fence-rows
                comboBoxNumRows.SelectedItem = _currentParams.FenceRows.Length.ToString(CultureInfo.InvariantCulture);
                ucGridMaterial1.IsEconomy = _currentParams.IsEconomy;
                ucGridMaterial1.Write(_currentParams.FenceRows);

                _writeInProgress = false;
            }
        }

        /// <summary>
        /// Other code in the program calls this. It returns false when any value fails to parse or
        /// check, and by then the message boxes have already been shown.
        /// </summary>
        internal bool ReadFields()
        {
            // Moving focus to OK makes the edited field raise its Leave handler first, so its row
            // re-initialisation happens before the values are read.
            buttonOK.Focus();
            return Read();
        }

        /// <summary>
        /// Fields are assigned one at a time. If a parse fails, for example the gap text "abc",
        /// then height and distance already hold their new values, the gap keeps its old one, and
        /// the result is false.
        /// </summary>
        private bool Read()
        {
            var retValue = true;

            if (!_writeInProgress)
            {
                try
                {
                    // Index 1 is "Express" in the designer's item order.
                    _currentParams.IsEconomy = comboBoxFenceType.SelectedIndex == 1;
                    _currentParams.Height = double.Parse(comboBoxHeight.Text);
                    _currentParams.VerticalDistance = double.Parse(comboBoxDistance.Text);
                    _currentParams.Gap = double.Parse(textBoxGap.Text);

                    _currentParams.FloorBrackets = (FenceParametersW.FloorBracketsW)comboBoxFloorBrackets.SelectedIndex;
                    _currentParams.FloorBracketsPosition = (FenceParametersW.FloorBracketsPositionW)comboBoxFloorBracketsPosition.SelectedIndex;

                    // In a drop-down list `Text` is the selected item's text. A name not
                    // recognised by `GetEndCapValue` reads as no end cap.
                    _currentParams.EndCapType = GetEndCapValue(comboBoxEndCaps.Text);
                    // Inverse of the minus-one offset used in Write.
                    _currentParams.EndCapPosition = (FenceParametersW.EndCapPositionW)comboBoxEndCapsPosition.SelectedIndex + 1;
                    _currentParams.EcReduceProfile = checkBoxReduceProfile.Checked;

                    _currentParams.LT_ElementsOnRightSide = checkBoxLTElements.Checked;

                    if (checkBoxVerticalDoubleProfile.Checked)
                    {
                        // Compares against the literal item text. Anything else, including no
                        // selection, counts as right side.
                        if ((string)comboBoxDoubleProfileRotation.SelectedItem == "Co directional to segment")
                            _currentParams.VerticalProfileType = FenceParametersW.VerticalProfileTypeW.DoubleProfile;
                        else if ((string)comboBoxDoubleProfileRotation.SelectedItem == "Left side of segment")
                            _currentParams.VerticalProfileType = FenceParametersW.VerticalProfileTypeW.LeftDoubleProfile;
                        else  // Right side of segment
                            _currentParams.VerticalProfileType = FenceParametersW.VerticalProfileTypeW.RightDoubleProfile;
                    }
                    else
                    {
                        _currentParams.VerticalProfileType = FenceParametersW.VerticalProfileTypeW.NoDoubleProfile;
                    }
                    _currentParams.IsFirstVerticalDoubleProfile = checkBoxFirstVerticalDoubleProfile.Checked;
                    _currentParams.IsLastVerticalDoubleProfile = checkBoxLastVerticalDoubleProfile.Checked;

                    // The row count comes from the combo before the grid fills the rows.
                    _currentParams.FenceRows.Length = Convert.ToInt32((string)comboBoxNumRows.SelectedItem);
                    // The field is passed by ref, so the grid can fill the rows array in place or
                    // replace it.
                    ucGridMaterial1.Read(ref _currentParams.FenceRows);

                    // Zero passes. All checks run, so several messages can appear in one call and
                    // any one of them makes the result false.
                    if (_currentParams.Height < 0.0)
                    {
                        MessageBox.Show("'Height' value must be positive!", "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retValue = false;
                    }
                    if (_currentParams.VerticalDistance < 0.0)
                    {
                        MessageBox.Show("'Distance between verticals' value must be positive!", "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retValue = false;
                    }
                    if (_currentParams.Gap < 0.0)
                    {
                        MessageBox.Show("'Gap' value must be positive!", "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retValue = false;
                    }


                    // Rejects a gap that leaves less than 44 per row plus 44 more below the
                    // height. For example, height 2000 with 3 rows allows a gap up to 2000 - (44 +
                    // 3*44) = 1824, and with 0 rows up to 1956. Equal to the limit passes.
                    if (_currentParams.Gap > (_currentParams.Height - (44 + (_currentParams.FenceRows.Length * 44))))
                    {
                        MessageBox.Show("'Gap' value is too big!", "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        retValue = false;
                    }

                }
                catch (Exception e)
                {
                    // Parse errors reach the user as the exception's own message under the same
                    // caption as the check messages.
                    MessageBox.Show(e.Message, "SafeCAD Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    retValue = false;
                }
            }
            return retValue;
        }

        #endregion Read - Write methods

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormFenceParameters));
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.pictureBox0Rows = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxGap = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBoxHeight = new System.Windows.Forms.ComboBox();
            this.comboBoxDistance = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxFloorBracketsPosition = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxFloorBrackets = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.checkBoxKeepDoorsWindows = new System.Windows.Forms.CheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxNumRows = new System.Windows.Forms.ComboBox();
            this.ucGridMaterial1 = new Melsatia.SafeCAD6.UI.UserControls.UcGridMaterial();
            this.comboBoxFenceType = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.checkBoxLTElements = new System.Windows.Forms.CheckBox();
            this.pictureBox1Rows = new System.Windows.Forms.PictureBox();
            this.pictureBox2Rows = new System.Windows.Forms.PictureBox();
            this.pictureBox3Rows = new System.Windows.Forms.PictureBox();
            this.pictureBox4Rows = new System.Windows.Forms.PictureBox();
            this.pictureBox5Rows = new System.Windows.Forms.PictureBox();
            this.pictureBox1RowsEconomy = new System.Windows.Forms.PictureBox();
            this.pictureBox2RowsEconomy = new System.Windows.Forms.PictureBox();
            this.comboBoxEndCapsPosition = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxEndCaps = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.checkBoxReduceProfile = new System.Windows.Forms.CheckBox();
            this.checkBoxVerticalDoubleProfile = new System.Windows.Forms.CheckBox();
            this.comboBoxDoubleProfileRotation = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.checkBoxFirstVerticalDoubleProfile = new System.Windows.Forms.CheckBox();
            this.checkBoxLastVerticalDoubleProfile = new System.Windows.Forms.CheckBox();
            this._buttonDefaults = new System.Windows.Forms.Button();
            this._label11 = new System.Windows.Forms.Label();
            this._comboBoxDefaults = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(588, 474);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.TabIndex = 30;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(672, 474);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.TabIndex = 31;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // pictureBox0Rows
            // 
            this.pictureBox0Rows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox0Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox0Rows.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox0Rows.Image")));
            this.pictureBox0Rows.Location = new System.Drawing.Point(270, 12);
            this.pictureBox0Rows.Name = "pictureBox0Rows";
            this.pictureBox0Rows.Size = new System.Drawing.Size(480, 360);
            this.pictureBox0Rows.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox0Rows.TabIndex = 4;
            this.pictureBox0Rows.TabStop = false;
            this.pictureBox0Rows.Visible = false;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Honeydew;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(6, 72);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 21);
            this.label1.TabIndex = 5;
            this.label1.Text = "Height:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxGap
            // 
            this.textBoxGap.Location = new System.Drawing.Point(154, 120);
            this.textBoxGap.Name = "textBoxGap";
            this.textBoxGap.Size = new System.Drawing.Size(102, 20);
            this.textBoxGap.TabIndex = 10;
            this.textBoxGap.Text = "2,000.00";
            this.textBoxGap.TextChanged += new System.EventHandler(this.textBoxGap_TextChanged);
            this.textBoxGap.Leave += new System.EventHandler(this.textBoxGap_Leave);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Honeydew;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Location = new System.Drawing.Point(6, 120);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 21);
            this.label2.TabIndex = 9;
            this.label2.Text = "Gap:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxHeight
            // 
            this.comboBoxHeight.Items.AddRange(new object[] {
            "2,000.00",
            "2,200.00"});
            this.comboBoxHeight.Location = new System.Drawing.Point(154, 72);
            this.comboBoxHeight.Name = "comboBoxHeight";
            this.comboBoxHeight.Size = new System.Drawing.Size(102, 21);
            this.comboBoxHeight.TabIndex = 6;
            this.comboBoxHeight.Text = "2,000.00";
            this.comboBoxHeight.TextChanged += new System.EventHandler(this.comboBoxHeight_TextChanged);
            this.comboBoxHeight.SelectedIndexChanged += new System.EventHandler(this.comboBoxHeight_SelectedIndexChanged);
            this.comboBoxHeight.Leave += new System.EventHandler(this.comboBoxHeight_Leave);
            // 
            // comboBoxDistance
            // 
            this.comboBoxDistance.Items.AddRange(new object[] {
            "2,000.00",
            "2,200.00"});
            this.comboBoxDistance.Location = new System.Drawing.Point(154, 96);
            this.comboBoxDistance.Name = "comboBoxDistance";
            this.comboBoxDistance.Size = new System.Drawing.Size(102, 21);
            this.comboBoxDistance.TabIndex = 8;
            this.comboBoxDistance.Text = "2,000.00";
            this.comboBoxDistance.TextChanged += new System.EventHandler(this.comboBoxDistance_TextChanged);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Honeydew;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label3.Location = new System.Drawing.Point(6, 96);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 21);
            this.label3.TabIndex = 7;
            this.label3.Text = "Distance between verticals:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFloorBracketsPosition
            // 
            this.comboBoxFloorBracketsPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFloorBracketsPosition.Items.AddRange(new object[] {
            "Left side of segment",
            "Right side of segment",
            "Both sides"});
            this.comboBoxFloorBracketsPosition.Location = new System.Drawing.Point(156, 360);
            this.comboBoxFloorBracketsPosition.Name = "comboBoxFloorBracketsPosition";
            this.comboBoxFloorBracketsPosition.Size = new System.Drawing.Size(102, 21);
            this.comboBoxFloorBracketsPosition.TabIndex = 17;
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Honeydew;
            this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label4.Location = new System.Drawing.Point(6, 360);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(144, 21);
            this.label4.TabIndex = 16;
            this.label4.Text = "Floor Brackets Position:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFloorBrackets
            // 
            this.comboBoxFloorBrackets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFloorBrackets.Items.AddRange(new object[] {
            "None",
            "JSM 30B-K",
            "JSM 36-K2",
            "JSM 39-K"});
            this.comboBoxFloorBrackets.Location = new System.Drawing.Point(156, 336);
            this.comboBoxFloorBrackets.Name = "comboBoxFloorBrackets";
            this.comboBoxFloorBrackets.Size = new System.Drawing.Size(102, 21);
            this.comboBoxFloorBrackets.TabIndex = 15;
            this.comboBoxFloorBrackets.SelectedIndexChanged += new System.EventHandler(this.comboBoxFloorBrackets_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Honeydew;
            this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label5.Location = new System.Drawing.Point(6, 336);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(144, 21);
            this.label5.TabIndex = 14;
            this.label5.Text = "Floor Brackets:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxKeepDoorsWindows
            // 
            this.checkBoxKeepDoorsWindows.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxKeepDoorsWindows.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxKeepDoorsWindows.Location = new System.Drawing.Point(6, 480);
            this.checkBoxKeepDoorsWindows.Name = "checkBoxKeepDoorsWindows";
            this.checkBoxKeepDoorsWindows.Size = new System.Drawing.Size(252, 18);
            this.checkBoxKeepDoorsWindows.TabIndex = 24;
            this.checkBoxKeepDoorsWindows.Text = "Keep doors/windows";
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Honeydew;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(6, 156);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(144, 21);
            this.label6.TabIndex = 11;
            this.label6.Text = "Number of rows:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxNumRows
            // 
            this.comboBoxNumRows.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumRows.Items.AddRange(new object[] {
            "0",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboBoxNumRows.Location = new System.Drawing.Point(154, 156);
            this.comboBoxNumRows.Name = "comboBoxNumRows";
            this.comboBoxNumRows.Size = new System.Drawing.Size(102, 21);
            this.comboBoxNumRows.TabIndex = 12;
            this.comboBoxNumRows.SelectedIndexChanged += new System.EventHandler(this.comboBoxNumRows_SelectedIndexChanged);
            // 
            // ucGridMaterial1
            // 
            this.ucGridMaterial1.IsEconomy = false;
            this.ucGridMaterial1.Location = new System.Drawing.Point(5, 180);
            this.ucGridMaterial1.Name = "ucGridMaterial1";
            this.ucGridMaterial1.NumRows = 0;
            this.ucGridMaterial1.Size = new System.Drawing.Size(255, 144);
            this.ucGridMaterial1.TabIndex = 13;
            // 
            // comboBoxFenceType
            // 
            this.comboBoxFenceType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFenceType.Items.AddRange(new object[] {
            "Standard",
            "Express"});
            this.comboBoxFenceType.Location = new System.Drawing.Point(154, 12);
            this.comboBoxFenceType.Name = "comboBoxFenceType";
            this.comboBoxFenceType.Size = new System.Drawing.Size(102, 21);
            this.comboBoxFenceType.TabIndex = 1;
            this.comboBoxFenceType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFenceType_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Honeydew;
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label7.Location = new System.Drawing.Point(6, 12);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(144, 21);
            this.label7.TabIndex = 0;
            this.label7.Text = "Fence Type:";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxLTElements
            // 
            this.checkBoxLTElements.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxLTElements.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxLTElements.Checked = true;
            this.checkBoxLTElements.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLTElements.Location = new System.Drawing.Point(6, 384);
            this.checkBoxLTElements.Name = "checkBoxLTElements";
            this.checkBoxLTElements.Size = new System.Drawing.Size(252, 18);
            this.checkBoxLTElements.TabIndex = 18;
            this.checkBoxLTElements.Text = "JSM 32/33 (L / T) elements on the right side";
            // 
            // pictureBox1Rows
            // 
            this.pictureBox1Rows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1Rows.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1Rows.Image")));
            this.pictureBox1Rows.Location = new System.Drawing.Point(270, 12);
            this.pictureBox1Rows.Name = "pictureBox1Rows";
            this.pictureBox1Rows.Size = new System.Drawing.Size(480, 360);
            this.pictureBox1Rows.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1Rows.TabIndex = 19;
            this.pictureBox1Rows.TabStop = false;
            // 
            // pictureBox2Rows
            // 
            this.pictureBox2Rows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2Rows.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2Rows.Image")));
            this.pictureBox2Rows.Location = new System.Drawing.Point(270, 12);
            this.pictureBox2Rows.Name = "pictureBox2Rows";
            this.pictureBox2Rows.Size = new System.Drawing.Size(480, 360);
            this.pictureBox2Rows.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2Rows.TabIndex = 20;
            this.pictureBox2Rows.TabStop = false;
            this.pictureBox2Rows.Visible = false;
            // 
            // pictureBox3Rows
            // 
            this.pictureBox3Rows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox3Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox3Rows.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3Rows.Image")));
            this.pictureBox3Rows.Location = new System.Drawing.Point(270, 12);
            this.pictureBox3Rows.Name = "pictureBox3Rows";
            this.pictureBox3Rows.Size = new System.Drawing.Size(480, 360);
            this.pictureBox3Rows.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox3Rows.TabIndex = 21;
            this.pictureBox3Rows.TabStop = false;
            this.pictureBox3Rows.Visible = false;
            // 
            // pictureBox4Rows
            // 
            this.pictureBox4Rows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox4Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox4Rows.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4Rows.Image")));
            this.pictureBox4Rows.Location = new System.Drawing.Point(270, 12);
            this.pictureBox4Rows.Name = "pictureBox4Rows";
            this.pictureBox4Rows.Size = new System.Drawing.Size(480, 360);
            this.pictureBox4Rows.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4Rows.TabIndex = 23;
            this.pictureBox4Rows.TabStop = false;
            this.pictureBox4Rows.Visible = false;
            // 
            // pictureBox5Rows
            // 
            this.pictureBox5Rows.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox5Rows.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox5Rows.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox5Rows.Image")));
            this.pictureBox5Rows.Location = new System.Drawing.Point(270, 12);
            this.pictureBox5Rows.Name = "pictureBox5Rows";
            this.pictureBox5Rows.Size = new System.Drawing.Size(480, 360);
            this.pictureBox5Rows.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox5Rows.TabIndex = 24;
            this.pictureBox5Rows.TabStop = false;
            this.pictureBox5Rows.Visible = false;
            // 
            // pictureBox1RowsEconomy
            // 
            this.pictureBox1RowsEconomy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1RowsEconomy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1RowsEconomy.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1RowsEconomy.Image")));
            this.pictureBox1RowsEconomy.Location = new System.Drawing.Point(270, 12);
            this.pictureBox1RowsEconomy.Name = "pictureBox1RowsEconomy";
            this.pictureBox1RowsEconomy.Size = new System.Drawing.Size(480, 360);
            this.pictureBox1RowsEconomy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1RowsEconomy.TabIndex = 25;
            this.pictureBox1RowsEconomy.TabStop = false;
            this.pictureBox1RowsEconomy.Visible = false;
            // 
            // pictureBox2RowsEconomy
            // 
            this.pictureBox2RowsEconomy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox2RowsEconomy.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox2RowsEconomy.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2RowsEconomy.Image")));
            this.pictureBox2RowsEconomy.Location = new System.Drawing.Point(270, 12);
            this.pictureBox2RowsEconomy.Name = "pictureBox2RowsEconomy";
            this.pictureBox2RowsEconomy.Size = new System.Drawing.Size(480, 360);
            this.pictureBox2RowsEconomy.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox2RowsEconomy.TabIndex = 26;
            this.pictureBox2RowsEconomy.TabStop = false;
            this.pictureBox2RowsEconomy.Visible = false;
            // 
            // comboBoxEndCapsPosition
            // 
            this.comboBoxEndCapsPosition.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndCapsPosition.Items.AddRange(new object[] {
            "On Insertion Point",
            "Opposite of Insertion",
            "Both sides"});
            this.comboBoxEndCapsPosition.Location = new System.Drawing.Point(156, 438);
            this.comboBoxEndCapsPosition.Name = "comboBoxEndCapsPosition";
            this.comboBoxEndCapsPosition.Size = new System.Drawing.Size(102, 21);
            this.comboBoxEndCapsPosition.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Honeydew;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label8.Location = new System.Drawing.Point(6, 438);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(144, 21);
            this.label8.TabIndex = 21;
            this.label8.Text = "End Caps Position:";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxEndCaps
            // 
            this.comboBoxEndCaps.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxEndCaps.Items.AddRange(new object[] {
            "None",
            "JSM L1A (Yellow)",
            "JSM L1B (Gray)"});
            this.comboBoxEndCaps.Location = new System.Drawing.Point(156, 414);
            this.comboBoxEndCaps.Name = "comboBoxEndCaps";
            this.comboBoxEndCaps.Size = new System.Drawing.Size(102, 21);
            this.comboBoxEndCaps.TabIndex = 20;
            this.comboBoxEndCaps.SelectedIndexChanged += new System.EventHandler(this.comboBoxEndCaps_SelectedIndexChanged);
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Honeydew;
            this.label9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label9.Location = new System.Drawing.Point(6, 414);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(144, 21);
            this.label9.TabIndex = 19;
            this.label9.Text = "End Caps:";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxReduceProfile
            // 
            this.checkBoxReduceProfile.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxReduceProfile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxReduceProfile.Location = new System.Drawing.Point(6, 462);
            this.checkBoxReduceProfile.Name = "checkBoxReduceProfile";
            this.checkBoxReduceProfile.Size = new System.Drawing.Size(252, 18);
            this.checkBoxReduceProfile.TabIndex = 23;
            this.checkBoxReduceProfile.Text = "Reduce profiles with end caps";
            // 
            // checkBoxVerticalDoubleProfile
            // 
            this.checkBoxVerticalDoubleProfile.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxVerticalDoubleProfile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxVerticalDoubleProfile.Location = new System.Drawing.Point(267, 390);
            this.checkBoxVerticalDoubleProfile.Name = "checkBoxVerticalDoubleProfile";
            this.checkBoxVerticalDoubleProfile.Size = new System.Drawing.Size(273, 18);
            this.checkBoxVerticalDoubleProfile.TabIndex = 25;
            this.checkBoxVerticalDoubleProfile.Text = "Insert double vertical profile (Jsm A4488A)";
            this.checkBoxVerticalDoubleProfile.CheckedChanged += new System.EventHandler(this.checkBoxVerticalDoubleProfile_CheckedChanged);
            // 
            // comboBoxDoubleProfileRotation
            // 
            this.comboBoxDoubleProfileRotation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDoubleProfileRotation.Enabled = false;
            this.comboBoxDoubleProfileRotation.Items.AddRange(new object[] {
            "Co directional to segment",
            "Left side of segment",
            "Right side of segment"});
            this.comboBoxDoubleProfileRotation.Location = new System.Drawing.Point(396, 414);
            this.comboBoxDoubleProfileRotation.Name = "comboBoxDoubleProfileRotation";
            this.comboBoxDoubleProfileRotation.Size = new System.Drawing.Size(144, 21);
            this.comboBoxDoubleProfileRotation.TabIndex = 27;
            this.comboBoxDoubleProfileRotation.SelectedIndexChanged += new System.EventHandler(this.comboBoxDoubleProfileRotation_SelectedIndexChanged);
            // 
            // label10
            // 
            this.label10.BackColor = System.Drawing.Color.Honeydew;
            this.label10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label10.Location = new System.Drawing.Point(267, 414);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(126, 21);
            this.label10.TabIndex = 26;
            this.label10.Text = "Double profile position:";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxFirstVerticalDoubleProfile
            // 
            this.checkBoxFirstVerticalDoubleProfile.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxFirstVerticalDoubleProfile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxFirstVerticalDoubleProfile.Checked = true;
            this.checkBoxFirstVerticalDoubleProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFirstVerticalDoubleProfile.Enabled = false;
            this.checkBoxFirstVerticalDoubleProfile.Location = new System.Drawing.Point(267, 438);
            this.checkBoxFirstVerticalDoubleProfile.Name = "checkBoxFirstVerticalDoubleProfile";
            this.checkBoxFirstVerticalDoubleProfile.Size = new System.Drawing.Size(273, 18);
            this.checkBoxFirstVerticalDoubleProfile.TabIndex = 28;
            this.checkBoxFirstVerticalDoubleProfile.Text = "Insert Jsm A4488A on first vertical in segment";
            // 
            // checkBoxLastVerticalDoubleProfile
            // 
            this.checkBoxLastVerticalDoubleProfile.BackColor = System.Drawing.SystemColors.Control;
            this.checkBoxLastVerticalDoubleProfile.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.checkBoxLastVerticalDoubleProfile.Checked = true;
            this.checkBoxLastVerticalDoubleProfile.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxLastVerticalDoubleProfile.Enabled = false;
            this.checkBoxLastVerticalDoubleProfile.Location = new System.Drawing.Point(267, 456);
            this.checkBoxLastVerticalDoubleProfile.Name = "checkBoxLastVerticalDoubleProfile";
            this.checkBoxLastVerticalDoubleProfile.Size = new System.Drawing.Size(273, 18);
            this.checkBoxLastVerticalDoubleProfile.TabIndex = 29;
            this.checkBoxLastVerticalDoubleProfile.Text = "Insert Jsm A4488A on last vertical in segment";
            // 
            // _buttonDefaults
            // 
            this._buttonDefaults.Location = new System.Drawing.Point(220, 36);
            this._buttonDefaults.Name = "_buttonDefaults";
            this._buttonDefaults.Size = new System.Drawing.Size(34, 21);
            this._buttonDefaults.TabIndex = 4;
            this._buttonDefaults.Text = "&Edit";
            this._buttonDefaults.Click += new System.EventHandler(this.buttonDefaults_Click);
            // 
            // _label11
            // 
            this._label11.BackColor = System.Drawing.Color.Honeydew;
            this._label11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._label11.Location = new System.Drawing.Point(6, 36);
            this._label11.Name = "_label11";
            this._label11.Size = new System.Drawing.Size(51, 21);
            this._label11.TabIndex = 2;
            this._label11.Text = "Defaults:";
            this._label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _comboBoxDefaults
            // 
            this._comboBoxDefaults.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._comboBoxDefaults.Location = new System.Drawing.Point(60, 36);
            this._comboBoxDefaults.Name = "_comboBoxDefaults";
            this._comboBoxDefaults.Size = new System.Drawing.Size(158, 21);
            this._comboBoxDefaults.Sorted = true;
            this._comboBoxDefaults.TabIndex = 3;
            this._comboBoxDefaults.SelectedIndexChanged += new System.EventHandler(this.comboBoxDefaults_SelectedIndexChanged);
            // 
            // FormFenceParameters
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(762, 508);
            this.ControlBox = false;
            this.Controls.Add(this._comboBoxDefaults);
            this.Controls.Add(this._label11);
            this.Controls.Add(this._buttonDefaults);
            this.Controls.Add(this.checkBoxLastVerticalDoubleProfile);
            this.Controls.Add(this.checkBoxFirstVerticalDoubleProfile);
            this.Controls.Add(this.comboBoxDoubleProfileRotation);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.checkBoxVerticalDoubleProfile);
            this.Controls.Add(this.checkBoxReduceProfile);
            this.Controls.Add(this.comboBoxEndCapsPosition);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.comboBoxEndCaps);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.pictureBox2RowsEconomy);
            this.Controls.Add(this.pictureBox1RowsEconomy);
            this.Controls.Add(this.pictureBox5Rows);
            this.Controls.Add(this.pictureBox4Rows);
            this.Controls.Add(this.pictureBox3Rows);
            this.Controls.Add(this.pictureBox2Rows);
            this.Controls.Add(this.pictureBox1Rows);
            this.Controls.Add(this.checkBoxLTElements);
            this.Controls.Add(this.comboBoxFenceType);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.comboBoxNumRows);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.checkBoxKeepDoorsWindows);
            this.Controls.Add(this.comboBoxFloorBracketsPosition);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.comboBoxFloorBrackets);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.comboBoxDistance);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.comboBoxHeight);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxGap);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox0Rows);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.ucGridMaterial1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormFenceParameters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Quick-Guard Fence Parameters";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFenceParameters_Closing);
            this.Load += new System.EventHandler(this.FormFenceParameters_Load);
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        /// <summary>
        /// Write runs with the trigger on. The fence-type index moves from no selection to 0 or 1,
        /// so the handler fills the height and distance lists and replaces `_currentParams` with a
        /// clone of the starting parameters for that type. On Modify these equal the passed values.
        /// On Create they are the user defaults for that type.
        /// </summary>
        private void FormFenceParameters_Load(object sender, System.EventArgs e)
        {
            Write();
            // Keeping doors and windows is offered only when modifying, and it starts checked.
            checkBoxKeepDoorsWindows.Visible = _dialogAction == ManagedDialogN.DialogAction.Modify;
            checkBoxKeepDoorsWindows.Checked = _dialogAction == ManagedDialogN.DialogAction.Modify;
            // Runs after Write so a stored true is cleared when that end vertical does not exist.
            checkBoxFirstVerticalDoubleProfile.Checked = checkBoxFirstVerticalDoubleProfile.Checked && _firstVerticalExists;
            checkBoxLastVerticalDoubleProfile.Checked = checkBoxLastVerticalDoubleProfile.Checked && _lastVerticalExists;
        }

        /// <summary>
        /// When a nested call arrives during Write, the Write at the end of this handler does
        /// nothing.
        /// </summary>
        private void comboBoxNumRows_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // With no selection this converts a null string, which gives 0.
            var currRowsCnt = Convert.ToInt32((string)comboBoxNumRows.SelectedItem);

            // Rows are re-initialised only when the count really changes, because selecting the
            // same count again would otherwise discard the row settings.
            if (_currentParams.FenceRows.Length != currRowsCnt)
            {
                _currentParams.FenceRows.Length = currRowsCnt;
                _currentParams.InitFenceRows();
                // The picture is refreshed after the length change because its control name is
                // built from the new row count.
                ShowFencePicture();
                Write(); // write the ucGridMaterial
            }
        }

        /// <summary>
        /// Parsing uses the current culture with the default number styles, which accept group
        /// separators. Where the comma is the group separator, "2,000.00" parses as 2000 and turns
        /// black.
        /// </summary>
        private void textBoxGap_TextChanged(object sender, System.EventArgs e)
        {
            // Red marks a negative or unparsable number, while zero stays black.
            try
            {
                ((TextBox)sender).ForeColor = double.Parse(((TextBox)sender).Text) < 0.0 ? Color.Red : Color.Black;
            }
            catch
            {
                ((TextBox)sender).ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The colouring rule is the same as for the gap box: a negative or unparsable value is red
        /// and zero is black.
        /// </summary>
        private void comboBoxHeight_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                ((ComboBox)sender).ForeColor = double.Parse(((ComboBox)sender).Text) < 0.0 ? Color.Red : Color.Black;
            }
            catch
            {
                ((ComboBox)sender).ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The colouring rule is the same as for the gap box and applies to the distance between
        /// verticals.
        /// </summary>
        private void comboBoxDistance_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                ((ComboBox)sender).ForeColor = double.Parse(((ComboBox)sender).Text) < 0.0 ? Color.Red : Color.Black;
            }
            catch
            {
                ((ComboBox)sender).ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// Express fences skip the row-spacing check. A standard fence with 0 or 1 rows has no pair
        /// to compare, so it passes the check.
        /// </summary>
        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            // Moves focus off the edited field so its Leave handler runs before Read.
            buttonOK.Focus();
            // When Read fails, its messages have already been shown and the loop below is skipped.
            var isRead = Read();

            if (isRead && !_currentParams.IsEconomy) //for Std Soft Clad
            {
                for (int i = 1; isRead && i < _currentParams.FenceRows.Length; i++)
                {
                    // On standard fences each row must sit more than 44 above the one below it.
                    // For example, rows at 300 and 344 fail and 300 and 345 pass. The loop stops
                    // at the first failing pair, so only one message is shown.
                    if (_currentParams.FenceRows.Item(i - 1).DistanceFromGround + 44 >= _currentParams.FenceRows.Item(i).DistanceFromGround)
                    {
                        isRead = false;
                        MessageBox.Show("Check the the middle line distances from the ground.",
                          "SafeCAD Error!",
                          MessageBoxButtons.OK,
                          MessageBoxIcon.Error);
                    }
                }
            }

            if (isRead)
            {
                // Setting DialogResult closes the modal dialog. On a failed check the form stays
                // open.
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Closing on Cancel comes from the button's `DialogResult` and from the form's
        /// `CancelButton`, both set in `InitializeComponent`, not from code here.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
        }

        private void comboBoxFenceType_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Standard allows 0 to 5 rows and express 1 to 2. Every count offered needs a picture
            // box named as ShowFencePicture builds it.
            if (comboBoxFenceType.Text == "Standard")
            {
                comboBoxNumRows.Items.Clear();
                for (int i = 0; i <= 5; i++)
                    comboBoxNumRows.Items.Add(i.ToString(CultureInfo.InvariantCulture));
                ucGridMaterial1.Enabled = true;
                checkBoxLTElements.Visible = true;
                if (_dialogAction == ManagedDialogN.DialogAction.Modify)
                {
                    checkBoxKeepDoorsWindows.Visible = true;
                }
                // Only a user change resets the parameters to the stored ones for the new type.
                // Programmatic writes pass the trigger off and keep _currentParams.
                if (_triggerComboBoxItemChanged)
                {
                    SetDefaultHeightForStandard();
                    SetDefaultDistanceForStandard();
                    // A clone is taken so that later edits do not change the stored starting set,
                    // which makes each switch back to a type start from the same values.
                    _currentParams = _initParamsForStandard.Clone();
                }
                checkBoxVerticalDoubleProfile.Enabled = true;
                // The template list is rebuilt for the new type from `_currentParams.IsEconomy`.
                // During a `Write(false)` that is still the object being written.
                InitComboBoxDefaults();
            }
            else
            {
                comboBoxNumRows.Items.Clear();
                for (int i = 1; i <= 2; i++)
                    comboBoxNumRows.Items.Add(i.ToString(CultureInfo.InvariantCulture));
                ucGridMaterial1.Enabled = true;
                checkBoxLTElements.Visible = false;
                // Express hides the keep-doors box even when modifying. Switching back to Standard
                // shows it again only on Modify.
                checkBoxKeepDoorsWindows.Visible = false;
                checkBoxVerticalDoubleProfile.Enabled = true;
                if (_triggerComboBoxItemChanged)
                {
                    SetDefaultHeightForEconomy();
                    SetDefaultDistanceForEconomy();
                    _currentParams = m_InitParamsForEconomy.Clone();
                }
                InitComboBoxDefaults();
            }
            ShowFencePicture();
            // Inside Write this call is blocked by _writeInProgress. It only takes effect for a
            // user change.
            if (_triggerComboBoxItemChanged)
                Write();
        }

        /// <summary>
        /// The result of Read is not checked. If the height fails to parse, the message shows, the
        /// stored height is left unchanged and Write puts it back into the box. There is no
        /// unchanged check, so every focus loss re-initialises the rows.
        /// </summary>
        private void comboBoxHeight_Leave(object sender, System.EventArgs e)
        {
            Read();
            _currentParams.InitFenceRows(); // because the minimum distance between rows depends on height
            Write();
        }

        private void comboBoxHeight_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored during a Write with the trigger off.
            if (!_triggerComboBoxItemChanged)
            {
                return;
            }

            // The new text is compared with the stored height before Read overwrites it. For
            // example, a stored 2000 with 2200 picked differs by 200 and the rows are reset, while
            // a stored 2000 with 2000.005 is within the tolerance and the rows are kept.
            var height = double.Parse(comboBoxHeight.Text);
            // The 0.01 tolerance keeps a re-selection of the same height from re-initialising the
            // rows.
            if (Math.Abs(_currentParams.Height - height) > 0.01)
            {
                Read();
                _currentParams.InitFenceRows(); // because the minimum distance between rows depends on height
                Write();
            }
        }

        /// <summary>
        /// This follows the same sequence as `comboBoxHeight_Leave`. It runs on every focus loss,
        /// whether or not the gap changed.
        /// </summary>
        private void textBoxGap_Leave(object sender, System.EventArgs e)
        {
            Read();
            _currentParams.InitFenceRows(); // because the minimum distance between rows depends on height
            Write();
        }

        /// <summary>
        /// All eight picture boxes are hidden, then the one named for the type and row count is
        /// shown. Express has boxes only for 1 and 2 rows, while standard has boxes for 0 to 5.
        /// </summary>
        private void ShowFencePicture()
        {
            pictureBox0Rows.Visible = false;
            pictureBox1Rows.Visible = false;
            pictureBox2Rows.Visible = false;
            pictureBox3Rows.Visible = false;
            pictureBox4Rows.Visible = false;
            pictureBox5Rows.Visible = false;
            pictureBox1RowsEconomy.Visible = false;
            pictureBox2RowsEconomy.Visible = false;

            if (_currentParams.IsEconomy)
            {
                // The name is built from the row count, for example 2 rows on express gives
                // pictureBox2RowsEconomy.
                var pb = Utilities.GetControlByName(this, "pictureBox" + _currentParams.FenceRows.Length + "RowsEconomy");
                pb.Visible = true;
            }
            else
            {
                var pb = Utilities.GetControlByName(this, "pictureBox" + _currentParams.FenceRows.Length + "Rows");
                pb.Visible = true;
            }
        }

        private void SetDefaultHeightForEconomy()
        {
            // Only the drop-down items change here. The text of the box is set by Write
            // afterwards.
            comboBoxHeight.Items.Clear();
            comboBoxHeight.Items.Add("2000");
            comboBoxHeight.Items.Add("2200");
        }

        private void SetDefaultDistanceForEconomy()
        {
            // Only the drop-down items change here. The text of the box is set by Write
            // afterwards.
            comboBoxDistance.Items.Clear();
            comboBoxDistance.Items.Add("1056");
            comboBoxDistance.Items.Add("1456");
        }

        private void SetDefaultHeightForStandard()
        {
            // Standard offers more heights than express. Any other number can still be typed,
            // because the box is editable.
            comboBoxHeight.Items.Clear();
            comboBoxHeight.Items.Add("2000");
            comboBoxHeight.Items.Add("2200");
            comboBoxHeight.Items.Add("2400");
            comboBoxHeight.Items.Add("2500");
        }

        /// <summary>
        /// Standard distance has no preset items and is typed freely.
        /// </summary>
        private void SetDefaultDistanceForStandard()
        {
            comboBoxDistance.Items.Clear();
        }

        private void comboBoxFloorBrackets_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // "None" is index 0. Disabling the position box keeps its selection, and Read still
            // takes the value from it.
            if (comboBoxFloorBrackets.Text == "None")
            {
                comboBoxFloorBracketsPosition.Enabled = false;
            }
            else
            {
                comboBoxFloorBracketsPosition.Enabled = true;

                // Only for express fences, and only when the choice differs from the stored one.
                // Read runs first so other edited fields survive the Write. Below the first or all
                // rows puts the brackets on both sides, and below the last row puts them on the
                // left.
                if (_triggerComboBoxItemChanged && _currentParams.IsEconomy)
                    if (comboBoxFloorBrackets.SelectedIndex != (int)_currentParams.FloorBrackets)
                    {
                        // Read copies the new bracket choice from the combo into `_currentParams`.
                        // The switch then overrides only the position.
                        Read();

                        // A bracket value not named in the switch keeps the position that Read
                        // took from its combo.
                        switch (_currentParams.FloorBrackets)
                        {
                            case FenceParametersW.FloorBracketsW.BelowFirstRow:
                            case FenceParametersW.FloorBracketsW.BelowAllRows:
                                _currentParams.FloorBracketsPosition = FenceParametersW.FloorBracketsPositionW.BothSides;
                                break;

                            case FenceParametersW.FloorBracketsW.BelowLastRow:
                                _currentParams.FloorBracketsPosition = FenceParametersW.FloorBracketsPositionW.Left;
                                break;
                        }
                        // Write shows the adjusted position. Its own change to the bracket index
                        // does nothing, because the index now matches the stored value.
                        Write();
                    }
            }
        }

        private void comboBoxEndCaps_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Disabled controls keep their values. Read still copies the position and the
            // reduce-profile flag even when no end cap is chosen.
            if (comboBoxEndCaps.Text == "None")
            {
                comboBoxEndCapsPosition.Enabled = false;
                checkBoxReduceProfile.Enabled = false;
            }
            else
            {
                comboBoxEndCapsPosition.Enabled = true;
                checkBoxReduceProfile.Enabled = true;
            }
        }

        /// <summary>
        /// Read by the caller. The box is only shown when modifying.
        /// </summary>
        public bool KeepDoorsWindows => checkBoxKeepDoorsWindows.Checked;


        /// <summary>
        /// Any value not in the switch returns empty text, which matches no item in the end cap
        /// list.
        /// </summary>
        internal static string GetEndCapDisplayName(FenceParametersW.EndCapTypeW endCapValue)
        {
            string retvalue = "";

            switch (endCapValue)
            {
                case FenceParametersW.EndCapTypeW.NoEndCap:
                    retvalue = "None";
                    break;

                case FenceParametersW.EndCapTypeW.JsmL1A:
                    retvalue = "JSM L1A (Yellow)";
                    break;

                case FenceParametersW.EndCapTypeW.JsmL1B:
                    retvalue = "JSM L1B (Gray)";
                    break;

                case FenceParametersW.EndCapTypeW.JsmL4A:
                    retvalue = "JSM L4A (Yellow)";
                    break;

                case FenceParametersW.EndCapTypeW.JsmL4B:
                    retvalue = "JSM L4B (Gray)";
                    break;
            }
            return retvalue;
        }

        /// <summary>
        /// Any text not listed, including "None", maps to NoEndCap.
        /// </summary>
        internal static FenceParametersW.EndCapTypeW GetEndCapValue(string displayName)
        {
            // This is the inverse of `GetEndCapDisplayName` for all five names, so a value written
            // by Write reads back unchanged as long as its name is in the current list.
            FenceParametersW.EndCapTypeW retvalue = FenceParametersW.EndCapTypeW.NoEndCap;

            switch (displayName)
            {
                case "JSM L1A (Yellow)":
                    retvalue = FenceParametersW.EndCapTypeW.JsmL1A;
                    break;

                case "JSM L1B (Gray)":
                    retvalue = FenceParametersW.EndCapTypeW.JsmL1B;
                    break;

                case "JSM L4A (Yellow)":
                    retvalue = FenceParametersW.EndCapTypeW.JsmL4A;
                    break;

                case "JSM L4B (Gray)":
                    retvalue = FenceParametersW.EndCapTypeW.JsmL4B;
                    break;
            }
            return retvalue;
        }

        private void checkBoxVerticalDoubleProfile_CheckedChanged(object sender, System.EventArgs e)
        {
            // This only enables or disables the controls. The first and last boxes keep their
            // checked state when disabled, and Read still copies it.
            comboBoxDoubleProfileRotation.Enabled = checkBoxVerticalDoubleProfile.Checked;
            // The first and last checkboxes stay disabled when that end vertical does not exist,
            // even with a double profile.
            checkBoxFirstVerticalDoubleProfile.Enabled = _firstVerticalExists && checkBoxVerticalDoubleProfile.Checked;
            checkBoxLastVerticalDoubleProfile.Enabled = _lastVerticalExists && checkBoxVerticalDoubleProfile.Checked;

            // A double vertical profile offers only L4 end caps, otherwise only L1.
            // GetEndCapDisplayName and GetEndCapValue must keep matching these strings exactly.
            comboBoxEndCaps.Items.Clear();
            comboBoxEndCaps.Items.Add(GetEndCapDisplayName(FenceParametersW.EndCapTypeW.NoEndCap));
            if (checkBoxVerticalDoubleProfile.Checked)
            {
                comboBoxEndCaps.Items.Add(GetEndCapDisplayName(FenceParametersW.EndCapTypeW.JsmL4A));
                comboBoxEndCaps.Items.Add(GetEndCapDisplayName(FenceParametersW.EndCapTypeW.JsmL4B));
            }
            else
            {
                comboBoxEndCaps.Items.Add(GetEndCapDisplayName(FenceParametersW.EndCapTypeW.JsmL1A));
                comboBoxEndCaps.Items.Add(GetEndCapDisplayName(FenceParametersW.EndCapTypeW.JsmL1B));
            }

            // Rebuilding the list always resets the end cap to None, so an end cap chosen before
            // the double-profile box changes is dropped.
            comboBoxEndCaps.SelectedItem = GetEndCapDisplayName(FenceParametersW.EndCapTypeW.NoEndCap);
        }

        private void comboBoxDoubleProfileRotation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
        }

        private void buttonDefaults_Click(object sender, EventArgs e)
        {
            // `Location` and `Size` are screen coordinates of this form, so the defaults form
            // opens near its right edge.
            var loc = Location;
            // Places the defaults form 20 px inside the right edge and 20 px down. For example,
            // this form at (100, 50) with width 768 gives (848, 70).
            loc.X = loc.X + (Size.Width - 20);
            loc.Y = loc.Y + 20;
            _frmDefaults.Location = loc;
            // Setting `Owner` keeps the defaults form above this dialog and lets it reach this
            // form's internal methods.
            _frmDefaults.Owner = this;
            _buttonDefaults.Enabled = false;
            // Exactly one filter box is checked, the one matching the current fence type.
            _frmDefaults.checkBoxShowExpress.Checked = _currentParams.IsEconomy;
            _frmDefaults.checkBoxShowStandard.Checked = !_currentParams.IsEconomy;

            // Stores the reference, not a clone, so any in-place change to this object, such as by
            // Read, is also in what FormDefaultsClose restores.
            _paramsBeforeFormDefaults = _currentParams;
            _frmDefaults.FillListView(true);
            // The button stays disabled until FormDefaultsSelectAndClose or FormDefaultsClose
            // enables it again.
            _frmDefaults.Show(); // non - model form - the mouse cursor remains the arrow over the dwg area
        }

        /// <summary>
        /// The values now in the controls are kept by reading them into `_currentParams`.
        /// `FormDefaultsClose`, by contrast, puts back the object saved when the defaults form
        /// opened.
        /// </summary>
        internal void FormDefaultsSelectAndClose()
        {
            _frmDefaults.Hide();
            _buttonDefaults.Enabled = true;
            Read();
        }

        internal void FormDefaultsClose()
        {
            // The setter writes with the trigger off, so the restored object is shown as it is and
            // not replaced by the starting parameters for its type.
            CurrentParams = _paramsBeforeFormDefaults; // restore to previous fence parameters
            _frmDefaults.Hide();
            _buttonDefaults.Enabled = true;
        }

        private void FormFenceParameters_Closing(object sender, CancelEventArgs e)
        {
            // The defaults form is created once and only hidden between uses, so it is closed
            // together with this form.
            _frmDefaults.Close();
        }

        private void comboBoxDefaults_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_initComboBoxDefaultInProgress)
                return;

            // The combo is sorted, so its indexes do not follow the table's row order, and the
            // template is found by name. A null selection becomes an empty name.
            var templateName = (string)_comboBoxDefaults.SelectedItem;
            var escapedTemplateName = (templateName ?? "").Replace("'", "''");

            // Single quotes are doubled for DataTable expression syntax, so a name like Bay's
            // becomes 'Bay''s'. The bool formats as True or False, which the expression accepts.
            // Indexing [0] throws when no row matches both name and type.
            var drNew = GlobalVariables.DsGlobalVariables.Tables[GlobalVariables.TblFenceDefaults.Name].Select(string.Format("(TemplateName = '{0}') and (IsExpressFence = {1})", escapedTemplateName, _currentParams.IsEconomy))[0];

            // Goes through the setter, so the loaded template is written with the trigger off and
            // is not replaced by the per-type starting parameters.
            CurrentParams = GlobalVariables.TblFenceDefaults.GetFenceParameters(drNew);
        }
    }
}
