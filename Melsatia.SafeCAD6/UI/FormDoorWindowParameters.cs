/*
 * Edits the settings of one door or hatch placed on a segment: rotations or translations, profile
 * extensions, hinges, height, the rows drawn across the opening, and many optional equipment
 * codes. The constructor only stores the parameter object, height, frame-only flag and action.
 * Load calls Write to push those values into the controls, then enables, relabels and prunes
 * controls by door type. Change handlers and the OK button call Read to pull the controls back
 * into the same parameter object, and several handlers call Write afterwards to show derived
 * values. The nested AdditionalEquipment class turns the equipment controls into comma-separated
 * code strings and back, and keeps named sets in a shared table shown in a panel that replaces the
 * options panel. Flags such as m_WriteInProgress, m_LoadInProgress and the checkbox group guards
 * keep handlers from reacting to changes the code makes itself.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

using Melsatia.Utilities;
using DialogAction = Melsatia.Utilities.ManagedDialogN.DialogAction;
using Melsatia.SafeCAD6.UI.UserControls;


namespace Melsatia.SafeCAD6.UI
{
	/// <summary>
	/// Callers build the form with the parameters, a height, a frame-only flag and an action, then
	/// show it as a dialog. On OK they take the edited values from CurrentParams. The dialog result
	/// becomes OK only inside buttonOK_Click, after Read has succeeded and the row distances have
	/// passed their check.
	/// </summary>
	public class FormDoorWindowParameters : System.Windows.Forms.Form
	{
		/// <summary>
		/// Tested only in Load. For DialogAction.Add, the user's default equipment set overrides
		/// the equipment that Write displayed. Any other action keeps the stored equipment as
		/// shown.
		/// </summary>
		private DialogAction m_Action;

		/// <summary>
		/// One preview picture for each door type. All of them share the same location and the
		/// designer hides them. Load shows the one that matches DwType, and a type without a
		/// picture of its own shows none.
		/// </summary>
		private PictureBox pictureBoxDoor;
		private PictureBox pictureBoxDoubleDoor;
		private PictureBox pictureBoxFoldingDoor;
		private PictureBox pictureBoxSlidingDoor;
		private PictureBox pictureBoxHatch;
		private PictureBox pictureBoxDoubleHatch;
		private PictureBox pictureBoxFoldingHatch;
		private PictureBox pictureBoxSlidingHatch;

		/// <summary>
		/// Offers row counts from 1 to 5. A change here resizes FenceRows and rebuilds every row
		/// from the height, so this combo acts as a command as well as an input. The grid below it
		/// shows the rows it produces.
		/// </summary>
		private ComboBox comboBoxNumRows;
		private Label label6;				// Num. rows
		private UcGridMaterial ucGridMaterial1;		// m_CurrentParams.FenceRows

		private Label labelHeight;			// m_dwHeight
		/// <summary>
		/// The parameter object the whole form works on. Write copies its fields into the controls
		/// and Read copies the controls back. The row-count, horizontal-profile and lock handlers
		/// also change it directly before they call Write or FillComboBoxFittings.
		/// </summary>
		private DoorWindowParametersW m_CurrentParams;
		/// <summary>
		/// The dialog height. It feeds textBoxHeight, the row rebuild in
		/// comboBoxNumRows_SelectedIndexChanged and the lock distance limits.
		/// checkBoxHorizontalProfileAbove_CheckedChanged shifts it, and Read parses textBoxHeight
		/// back into it.
		/// </summary>
		private double m_DwHeight;
		

		/// <summary>
		/// Each equipment box maps to a code of DW_AdditionalEquipmentW.AdditionalEquipment. A new
		/// box has to be handled in Write, Read, Load's enabling, GetCurrentItems and SetItems. If
		/// any one is missed, the box is shown but not stored, or it is stored but never restored
		/// from a set.
		/// </summary>
		private CheckBox checkBoxJsmd12;
		/// <summary>
		/// Holds every equipment box and sits outside both panels. It stays visible while the sets
		/// panel replaces the options panel, so the user sees each selected set take effect on the
		/// boxes.
		/// </summary>
		private GroupBox groupBox1;
		/// <summary>
		/// Registered as the form's CancelButton with DialogResult Cancel. Escape or a click closes
		/// the dialog without running Read or the row-distance check.
		/// </summary>
		private Button buttonCancel;
		/// <summary>
		/// Registered as the AcceptButton, so pressing Enter runs buttonOK_Click with the same Read
		/// and row-distance checks as a click.
		/// </summary>
		private Button buttonOK;
		/// <summary>
		/// When true, Load's first branch disables the geometry, hinge and most equipment inputs.
		/// It skips the type description, the applicability-based enabling, the sets list and the
		/// default set. The row count, the grid, the profile, cap and gas spring inputs keep the
		/// state the designer and Write gave them, and the type checks after that branch still run.
		/// </summary>
		private bool m_FrameOnly;

		private CheckBox checkBoxJsmd12a;
		private CheckBox checkBoxJsmd12b;
		private CheckBox checkBoxJsmd13;
		private CheckBox checkBoxJsmd13b;
		private CheckBox checkBoxJsmd14;
		private CheckBox checkBoxJsmd13a;
		/// <summary>
		/// Forced off and disabled for the three double types, and disabled when the hinges are
		/// horizontal. Read stores its Checked value whether or not the box is enabled.
		/// </summary>
		private CheckBox checkBoxOpenningDirection;
		/// <summary>
		/// Load changes this caption for horizontal items. Read stores the same RightSideOfSegment
		/// flag under either caption.
		/// </summary>
		private CheckBox checkBoxRightSideOfSegment;
		/// <summary>
		/// Holds either the left rotation or, for types with translation, a percentage. Read parses
		/// this one text into both LeftFrameRot and Translation1. Its Validating handler limits it
		/// to 110 while a gas spring type other than None is chosen.
		/// </summary>
		private TextBox textBoxLeftFrameRotation;
		/// <summary>
		/// Read parses it into RightFrameRot. Load enables it from the type's right-rotation flag
		/// or when the type has two translations.
		/// </summary>
		private TextBox textBoxRightFrameRotation;
		/// <summary>
		/// Disabled in the designer and never enabled in this form, so the user cannot type a
		/// height. The value changes only through the horizontal profile handler, and every Read
		/// parses it back into m_DwHeight.
		/// </summary>
		private TextBox textBoxHeight;
		/// <summary>
		/// Enabled only for the JSMA56 sliding door and the double sliding door. Its TextChanged
		/// handler runs on every edit, including Write's, and on the JSMA56 sliding door it ties
		/// the D12A box to a non-zero value.
		/// </summary>
		private TextBox textBoxLowestProfileExtension;
		private Label labelLowestProfileExtension;
		/// <summary>
		/// Read uses int.Parse here. An empty box or a decimal such as 2.5 makes Read fail, even
		/// while the box is disabled.
		/// </summary>
		private TextBox textBoxNumOfHinges;
		private Label labelNumOfHinges;
		/// <summary>
		/// Enabled only for Door and DoubleDoor. Toggling it shifts the height and the top fence
		/// row by the same amount, and toggling it back restores both.
		/// </summary>
		private CheckBox checkBoxHorizontalProfileAbove;
		private PictureBox pictureBoxDoubleSlidingDoor;
		/// <summary>
		/// The second extension label and box are enabled only for the double sliding door, where
		/// the first pair is relabelled as the left part.
		/// </summary>
		private Label labelLowestProfileExtension2;
		private TextBox textBoxLowestProfileExtension2;
		/// <summary>
		/// Set only while Write fills the controls.
		/// </summary>
		private bool m_WriteInProgress;
		/// <summary>
		/// Load replaces this caption with a translation caption for types that translate. The box
		/// beside it keeps its name and still feeds LeftFrameRot.
		/// </summary>
		private Label labelLeftPartRotation;
		private Label labelRightPartRotation;

		private CheckBox checkBoxJsny5b1;

		private CheckBox checkBoxJsny5b2;

		private CheckBox checkBoxAdamM12_Eva_Jsmd4h;

		private CheckBox checkBoxJsml1AYellow;
		private CheckBox checkBoxJsml1BGray;

		/// <summary>
		/// The four D4D sensor boxes form one exclusive group through their CheckedChanged
		/// handlers, and the four D4C boxes below form a second group. chkBoxJsnyChangeInProgress
		/// guards both groups.
		/// </summary>
		private CheckBox checkBoxJsny8s_230AC_JsmD4D;
		private CheckBox checkBoxJsny8m_230AC_JsmD4D;
		private CheckBox checkBoxJsny8s_24DC_JsmD4D;
		private CheckBox checkBoxJsny8m_24DC_JsmD4D;

		private CheckBox checkBoxJsny8s_230AC_JsmD4C;
		private CheckBox checkBoxJsny8m_230AC_JsmD4C;
		private CheckBox checkBoxJsny8s_24DC_JsmD4C;
		private CheckBox checkBoxJsny8m_24DC_JsmD4C;
		private CheckBox checkBoxJsmD11b;
		private CheckBox checkBoxJsmD11c;
		/// <summary>
		/// The ADAM boxes have no change handlers, so any combination of them can be checked and
		/// stored.
		/// </summary>
		private CheckBox checkBoxAdam3mCable_Eva;
		private CheckBox checkBoxAdam10mCable_Eva;
		private CheckBox checkBoxAdamE10mCable_EvaE;
		private CheckBox checkBoxAdamE05mCableM12_EvaE;
		private CheckBox checkBoxAdamE20mCable_EvaE;

		/// <summary>
		/// The equipment codes as they were when the sets panel opened. Close restores them.
		/// </summary>
		private string m_OldSelectedItems = "";

		private ContextMenu contextMenuASE;
		/// <summary>
		/// Opens the sets panel. Load disables it when no equipment applies to the type. It is also
		/// disabled while the panel is open, and the panel's Close and Select buttons enable it
		/// again.
		/// </summary>
		private Button buttonAES;
		
		/// <summary>
		/// panelOptions and panelAESets occupy the same area. buttonAES_Click and the two panel
		/// buttons swap their visibility, so only one panel is shown at a time.
		/// </summary>
		private Panel panelOptions;
		private Panel panelAESets;
		private Label label1;
		private Label label2;
		/// <summary>
		/// Each item's Tag is a DataRow of the sets table. The checkbox marks the user default,
		/// LabelEdit lets a set be renamed in place, and selecting a row applies its set. The
		/// single item the designer adds has no Tag, and the first fill clears it.
		/// </summary>
		private ListView listViewAES;
		private ColumnHeader columnHeaderName;
		/// <summary>
		/// Update and Delete are disabled whenever an application-default row is selected, so those
		/// rows cannot be changed from this panel.
		/// </summary>
		private Button buttonDeleteSet;
		private Button buttonCreateNew;
		private Button buttonSelectSet;
		private Button buttonAESClose;

		/// <summary>
		/// Owns the tooltip and the error provider. Dispose releases them together with the
		/// container.
		/// </summary>
		private IContainer components;

		private Button buttonUpdateSet;
        private Label labelHingesType;
        /// <summary>
        /// Holds hinge names that Write and Read match as exact strings, so renaming an entry means
        /// changing both places. Load removes the entries a door type cannot use, after Write has
        /// already selected one.
        /// </summary>
        private ComboBox comboBoxHingesType;
        /// <summary>
        /// Decides which end-cap pair can be used: checked enables the L4 pair, unchecked the L1
        /// pair. Through its handler, every change clears all four cap boxes.
        /// </summary>
        private CheckBox checkBoxUseDoubleProfile;
        private CheckBox checkBoxJsml4BGray;
        private CheckBox checkBoxJsml4AYellow;
        /// <summary>
        /// The two spring position boxes. Outside frame-only mode, Load enables them only when the
        /// type combo is enabled and not on None. The type handler checks both boxes whenever a
        /// type is picked.
        /// </summary>
        private CheckBox checkBoxGasSpring1;
        private ToolTip toolTip1;
        private CheckBox checkBoxGasSpring2;
        /// <summary>
        /// Enabled when GasSpringD22 applies to the type. While anything other than None is
        /// selected, the left rotation box is validated against 110.
        /// </summary>
        private ComboBox comboBoxGasSpringType;
        private Label labelGasSpringType;
        /// <summary>
        /// Shows the error icons for the left rotation and height distance checks. Each Validated
        /// handler clears its own error once the value passes.
        /// </summary>
        private ErrorProvider errorProvider1;
        /// <summary>
        /// Enabled only for Door, Hatch and the JSMA56 sliding door. A user change derives the lock
        /// family from the name's prefix and rebuilds comboBoxFittings for that family.
        /// </summary>
        private ComboBox comboBoxDoorLock;
        private Label labelDoorLock;
        /// <summary>
        /// The designer's full list of fittings is used only by Write during Load.
        /// FillComboBoxFittings then replaces it with the entries allowed for the lock family and
        /// door type.
        /// </summary>
        private ComboBox comboBoxFittings;
        private Label labelFittings;
        private Label labelPlacementInHeight;
        private Label labelPlacementInHeight2;
        /// <summary>
        /// Editable combo for the lock's height placement. Its only item is the suggested middle
        /// distance, but any number within range may be typed. Read stores empty text as -1.
        /// </summary>
        private ComboBox comboBoxMagneDistance;
        /// <summary>
        /// The lock family only, as derived from the combo text.
        /// </summary>
        private DW_AdditionalEquipmentW.AdditionalEquipment _currentDoorLockType;

		/// <summary>
		/// The controls are not filled here. The Load event writes them and enables each one by
		/// type. FrameOnly locks most inputs, and an Add action applies the user's default
		/// equipment set.
		/// </summary>
		public FormDoorWindowParameters( DoorWindowParametersW InitialParameters, DialogAction Action, double DwHeight, bool FrameOnly )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// The helper keeps this form so that it can reach its private controls.
			m_AdditionalEquipment = new AdditionalEquipment(this);

			m_CurrentParams = InitialParameters;
			m_DwHeight = DwHeight;
			m_FrameOnly = FrameOnly;
			m_Action = Action;
			// Starts false so that the first Write, called from Load, is not skipped.
			m_WriteInProgress = false;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's component container is disposed here. base.Dispose takes care of
			// the controls the form contains.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDoorWindowParameters));
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new string[] {
            "SafeCAD Default"}, -1, System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0))));
            this.pictureBoxDoor = new System.Windows.Forms.PictureBox();
            this.pictureBoxDoubleDoor = new System.Windows.Forms.PictureBox();
            this.pictureBoxFoldingDoor = new System.Windows.Forms.PictureBox();
            this.pictureBoxSlidingDoor = new System.Windows.Forms.PictureBox();
            this.pictureBoxHatch = new System.Windows.Forms.PictureBox();
            this.pictureBoxDoubleHatch = new System.Windows.Forms.PictureBox();
            this.pictureBoxFoldingHatch = new System.Windows.Forms.PictureBox();
            this.pictureBoxSlidingHatch = new System.Windows.Forms.PictureBox();
            this.comboBoxNumRows = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ucGridMaterial1 = new Melsatia.SafeCAD6.UI.UserControls.UcGridMaterial();
            this.labelLeftPartRotation = new System.Windows.Forms.Label();
            this.textBoxLeftFrameRotation = new System.Windows.Forms.TextBox();
            this.labelRightPartRotation = new System.Windows.Forms.Label();
            this.textBoxRightFrameRotation = new System.Windows.Forms.TextBox();
            this.labelHeight = new System.Windows.Forms.Label();
            this.textBoxHeight = new System.Windows.Forms.TextBox();
            this.labelLowestProfileExtension = new System.Windows.Forms.Label();
            this.textBoxLowestProfileExtension = new System.Windows.Forms.TextBox();
            this.checkBoxJsmd12 = new System.Windows.Forms.CheckBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxJsml4BGray = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmD11b = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmD11c = new System.Windows.Forms.CheckBox();
            this.checkBoxJsml4AYellow = new System.Windows.Forms.CheckBox();
            this.checkBoxAdamE20mCable_EvaE = new System.Windows.Forms.CheckBox();
            this.checkBoxAdamE10mCable_EvaE = new System.Windows.Forms.CheckBox();
            this.checkBoxAdamE05mCableM12_EvaE = new System.Windows.Forms.CheckBox();
            this.checkBoxAdam10mCable_Eva = new System.Windows.Forms.CheckBox();
            this.checkBoxAdam3mCable_Eva = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8s_230AC_JsmD4C = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8m_230AC_JsmD4C = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8s_24DC_JsmD4C = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8m_24DC_JsmD4C = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8s_230AC_JsmD4D = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8m_230AC_JsmD4D = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8s_24DC_JsmD4D = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny8m_24DC_JsmD4D = new System.Windows.Forms.CheckBox();
            this.checkBoxJsml1BGray = new System.Windows.Forms.CheckBox();
            this.checkBoxAdamM12_Eva_Jsmd4h = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny5b2 = new System.Windows.Forms.CheckBox();
            this.checkBoxJsny5b1 = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmd13b = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmd14 = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmd13a = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmd13 = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmd12a = new System.Windows.Forms.CheckBox();
            this.checkBoxJsmd12b = new System.Windows.Forms.CheckBox();
            this.checkBoxJsml1AYellow = new System.Windows.Forms.CheckBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonOK = new System.Windows.Forms.Button();
            this.checkBoxOpenningDirection = new System.Windows.Forms.CheckBox();
            this.checkBoxRightSideOfSegment = new System.Windows.Forms.CheckBox();
            this.textBoxNumOfHinges = new System.Windows.Forms.TextBox();
            this.labelNumOfHinges = new System.Windows.Forms.Label();
            this.checkBoxHorizontalProfileAbove = new System.Windows.Forms.CheckBox();
            this.pictureBoxDoubleSlidingDoor = new System.Windows.Forms.PictureBox();
            this.labelLowestProfileExtension2 = new System.Windows.Forms.Label();
            this.textBoxLowestProfileExtension2 = new System.Windows.Forms.TextBox();
            this.contextMenuASE = new System.Windows.Forms.ContextMenu();
            this.buttonAES = new System.Windows.Forms.Button();
            this.panelOptions = new System.Windows.Forms.Panel();
            this.comboBoxMagneDistance = new System.Windows.Forms.ComboBox();
            this.labelPlacementInHeight2 = new System.Windows.Forms.Label();
            this.labelPlacementInHeight = new System.Windows.Forms.Label();
            this.comboBoxFittings = new System.Windows.Forms.ComboBox();
            this.labelFittings = new System.Windows.Forms.Label();
            this.comboBoxDoorLock = new System.Windows.Forms.ComboBox();
            this.labelDoorLock = new System.Windows.Forms.Label();
            this.checkBoxGasSpring2 = new System.Windows.Forms.CheckBox();
            this.comboBoxHingesType = new System.Windows.Forms.ComboBox();
            this.checkBoxGasSpring1 = new System.Windows.Forms.CheckBox();
            this.comboBoxGasSpringType = new System.Windows.Forms.ComboBox();
            this.labelHingesType = new System.Windows.Forms.Label();
            this.labelGasSpringType = new System.Windows.Forms.Label();
            this.checkBoxUseDoubleProfile = new System.Windows.Forms.CheckBox();
            this.panelAESets = new System.Windows.Forms.Panel();
            this.buttonSelectSet = new System.Windows.Forms.Button();
            this.buttonAESClose = new System.Windows.Forms.Button();
            this.buttonDeleteSet = new System.Windows.Forms.Button();
            this.buttonUpdateSet = new System.Windows.Forms.Button();
            this.buttonCreateNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listViewAES = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoubleDoor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFoldingDoor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSlidingDoor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoubleHatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFoldingHatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSlidingHatch)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoubleSlidingDoor)).BeginInit();
            this.panelOptions.SuspendLayout();
            this.panelAESets.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxDoor
            // 
            this.pictureBoxDoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoor.Image")));
            this.pictureBoxDoor.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxDoor.Name = "pictureBoxDoor";
            this.pictureBoxDoor.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDoor.TabIndex = 27;
            this.pictureBoxDoor.TabStop = false;
            this.pictureBoxDoor.Visible = false;
            // 
            // pictureBoxDoubleDoor
            // 
            this.pictureBoxDoubleDoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDoubleDoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDoubleDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoubleDoor.Image")));
            this.pictureBoxDoubleDoor.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxDoubleDoor.Name = "pictureBoxDoubleDoor";
            this.pictureBoxDoubleDoor.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxDoubleDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDoubleDoor.TabIndex = 28;
            this.pictureBoxDoubleDoor.TabStop = false;
            this.pictureBoxDoubleDoor.Visible = false;
            // 
            // pictureBoxFoldingDoor
            // 
            this.pictureBoxFoldingDoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxFoldingDoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxFoldingDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFoldingDoor.Image")));
            this.pictureBoxFoldingDoor.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxFoldingDoor.Name = "pictureBoxFoldingDoor";
            this.pictureBoxFoldingDoor.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxFoldingDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFoldingDoor.TabIndex = 29;
            this.pictureBoxFoldingDoor.TabStop = false;
            this.pictureBoxFoldingDoor.Visible = false;
            // 
            // pictureBoxSlidingDoor
            // 
            this.pictureBoxSlidingDoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxSlidingDoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxSlidingDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSlidingDoor.Image")));
            this.pictureBoxSlidingDoor.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxSlidingDoor.Name = "pictureBoxSlidingDoor";
            this.pictureBoxSlidingDoor.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxSlidingDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSlidingDoor.TabIndex = 30;
            this.pictureBoxSlidingDoor.TabStop = false;
            this.pictureBoxSlidingDoor.Visible = false;
            // 
            // pictureBoxHatch
            // 
            this.pictureBoxHatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxHatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHatch.Image")));
            this.pictureBoxHatch.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxHatch.Name = "pictureBoxHatch";
            this.pictureBoxHatch.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxHatch.TabIndex = 31;
            this.pictureBoxHatch.TabStop = false;
            this.pictureBoxHatch.Visible = false;
            // 
            // pictureBoxDoubleHatch
            // 
            this.pictureBoxDoubleHatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDoubleHatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDoubleHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoubleHatch.Image")));
            this.pictureBoxDoubleHatch.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxDoubleHatch.Name = "pictureBoxDoubleHatch";
            this.pictureBoxDoubleHatch.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxDoubleHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDoubleHatch.TabIndex = 32;
            this.pictureBoxDoubleHatch.TabStop = false;
            this.pictureBoxDoubleHatch.Visible = false;
            // 
            // pictureBoxFoldingHatch
            // 
            this.pictureBoxFoldingHatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxFoldingHatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxFoldingHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFoldingHatch.Image")));
            this.pictureBoxFoldingHatch.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxFoldingHatch.Name = "pictureBoxFoldingHatch";
            this.pictureBoxFoldingHatch.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxFoldingHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxFoldingHatch.TabIndex = 33;
            this.pictureBoxFoldingHatch.TabStop = false;
            this.pictureBoxFoldingHatch.Visible = false;
            // 
            // pictureBoxSlidingHatch
            // 
            this.pictureBoxSlidingHatch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxSlidingHatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxSlidingHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSlidingHatch.Image")));
            this.pictureBoxSlidingHatch.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxSlidingHatch.Name = "pictureBoxSlidingHatch";
            this.pictureBoxSlidingHatch.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxSlidingHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxSlidingHatch.TabIndex = 34;
            this.pictureBoxSlidingHatch.TabStop = false;
            this.pictureBoxSlidingHatch.Visible = false;
            // 
            // comboBoxNumRows
            // 
            this.comboBoxNumRows.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxNumRows.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.comboBoxNumRows.Location = new System.Drawing.Point(156, 192);
            this.comboBoxNumRows.Name = "comboBoxNumRows";
            this.comboBoxNumRows.Size = new System.Drawing.Size(96, 21);
            this.comboBoxNumRows.TabIndex = 7;
            this.comboBoxNumRows.SelectedIndexChanged += new System.EventHandler(this.comboBoxNumRows_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Honeydew;
            this.label6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label6.Location = new System.Drawing.Point(0, 192);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(150, 21);
            this.label6.TabIndex = 35;
            this.label6.Text = "Number of rows:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ucGridMaterial1
            // 
            this.ucGridMaterial1.IsEconomy = false;
            this.ucGridMaterial1.Location = new System.Drawing.Point(0, 216);
            this.ucGridMaterial1.Name = "ucGridMaterial1";
            this.ucGridMaterial1.NumRows = 0;
            this.ucGridMaterial1.Size = new System.Drawing.Size(255, 144);
            this.ucGridMaterial1.TabIndex = 8;
            // 
            // labelLeftPartRotation
            // 
            this.labelLeftPartRotation.BackColor = System.Drawing.Color.Honeydew;
            this.labelLeftPartRotation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLeftPartRotation.Location = new System.Drawing.Point(0, 0);
            this.labelLeftPartRotation.Name = "labelLeftPartRotation";
            this.labelLeftPartRotation.Size = new System.Drawing.Size(150, 21);
            this.labelLeftPartRotation.TabIndex = 0;
            this.labelLeftPartRotation.Text = "Left part rotation [deg]:";
            this.labelLeftPartRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLeftFrameRotation
            // 
            this.textBoxLeftFrameRotation.Enabled = false;
            this.textBoxLeftFrameRotation.Location = new System.Drawing.Point(156, 0);
            this.textBoxLeftFrameRotation.Name = "textBoxLeftFrameRotation";
            this.textBoxLeftFrameRotation.Size = new System.Drawing.Size(96, 20);
            this.textBoxLeftFrameRotation.TabIndex = 0;
            this.textBoxLeftFrameRotation.Validating += new System.ComponentModel.CancelEventHandler(this.textBoxLeftFrameRotation_Validating);
            this.textBoxLeftFrameRotation.Validated += new System.EventHandler(this.textBoxLeftFrameRotation_Validated);
            // 
            // labelRightPartRotation
            // 
            this.labelRightPartRotation.BackColor = System.Drawing.Color.Honeydew;
            this.labelRightPartRotation.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelRightPartRotation.Location = new System.Drawing.Point(0, 24);
            this.labelRightPartRotation.Name = "labelRightPartRotation";
            this.labelRightPartRotation.Size = new System.Drawing.Size(150, 21);
            this.labelRightPartRotation.TabIndex = 40;
            this.labelRightPartRotation.Text = "Right part rotation [deg]:";
            this.labelRightPartRotation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxRightFrameRotation
            // 
            this.textBoxRightFrameRotation.Enabled = false;
            this.textBoxRightFrameRotation.Location = new System.Drawing.Point(156, 24);
            this.textBoxRightFrameRotation.Name = "textBoxRightFrameRotation";
            this.textBoxRightFrameRotation.Size = new System.Drawing.Size(96, 20);
            this.textBoxRightFrameRotation.TabIndex = 1;
            // 
            // labelHeight
            // 
            this.labelHeight.BackColor = System.Drawing.Color.Honeydew;
            this.labelHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelHeight.Location = new System.Drawing.Point(0, 48);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.Size = new System.Drawing.Size(150, 21);
            this.labelHeight.TabIndex = 44;
            this.labelHeight.Text = "Height:";
            this.labelHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxHeight
            // 
            this.textBoxHeight.Enabled = false;
            this.textBoxHeight.Location = new System.Drawing.Point(156, 48);
            this.textBoxHeight.Name = "textBoxHeight";
            this.textBoxHeight.Size = new System.Drawing.Size(96, 20);
            this.textBoxHeight.TabIndex = 2;
            // 
            // labelLowestProfileExtension
            // 
            this.labelLowestProfileExtension.BackColor = System.Drawing.Color.Honeydew;
            this.labelLowestProfileExtension.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLowestProfileExtension.Enabled = false;
            this.labelLowestProfileExtension.Location = new System.Drawing.Point(0, 141);
            this.labelLowestProfileExtension.Name = "labelLowestProfileExtension";
            this.labelLowestProfileExtension.Size = new System.Drawing.Size(150, 21);
            this.labelLowestProfileExtension.TabIndex = 46;
            this.labelLowestProfileExtension.Text = "Lowest profile extension:";
            this.labelLowestProfileExtension.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLowestProfileExtension
            // 
            this.textBoxLowestProfileExtension.Enabled = false;
            this.textBoxLowestProfileExtension.Location = new System.Drawing.Point(156, 141);
            this.textBoxLowestProfileExtension.Name = "textBoxLowestProfileExtension";
            this.textBoxLowestProfileExtension.Size = new System.Drawing.Size(96, 20);
            this.textBoxLowestProfileExtension.TabIndex = 5;
            this.textBoxLowestProfileExtension.TextChanged += new System.EventHandler(this.textBoxLowestProfileExtension_TextChanged);
            // 
            // checkBoxJsmd12
            // 
            this.checkBoxJsmd12.Location = new System.Drawing.Point(12, 36);
            this.checkBoxJsmd12.Name = "checkBoxJsmd12";
            this.checkBoxJsmd12.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd12.TabIndex = 2;
            this.checkBoxJsmd12.Text = "JSM D12";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxJsml4BGray);
            this.groupBox1.Controls.Add(this.checkBoxJsmD11b);
            this.groupBox1.Controls.Add(this.checkBoxJsmD11c);
            this.groupBox1.Controls.Add(this.checkBoxJsml4AYellow);
            this.groupBox1.Controls.Add(this.checkBoxAdamE20mCable_EvaE);
            this.groupBox1.Controls.Add(this.checkBoxAdamE10mCable_EvaE);
            this.groupBox1.Controls.Add(this.checkBoxAdamE05mCableM12_EvaE);
            this.groupBox1.Controls.Add(this.checkBoxAdam10mCable_Eva);
            this.groupBox1.Controls.Add(this.checkBoxAdam3mCable_Eva);
            this.groupBox1.Controls.Add(this.checkBoxJsny8s_230AC_JsmD4C);
            this.groupBox1.Controls.Add(this.checkBoxJsny8m_230AC_JsmD4C);
            this.groupBox1.Controls.Add(this.checkBoxJsny8s_24DC_JsmD4C);
            this.groupBox1.Controls.Add(this.checkBoxJsny8m_24DC_JsmD4C);
            this.groupBox1.Controls.Add(this.checkBoxJsny8s_230AC_JsmD4D);
            this.groupBox1.Controls.Add(this.checkBoxJsny8m_230AC_JsmD4D);
            this.groupBox1.Controls.Add(this.checkBoxJsny8s_24DC_JsmD4D);
            this.groupBox1.Controls.Add(this.checkBoxJsny8m_24DC_JsmD4D);
            this.groupBox1.Controls.Add(this.checkBoxJsml1BGray);
            this.groupBox1.Controls.Add(this.checkBoxAdamM12_Eva_Jsmd4h);
            this.groupBox1.Controls.Add(this.checkBoxJsny5b2);
            this.groupBox1.Controls.Add(this.checkBoxJsny5b1);
            this.groupBox1.Controls.Add(this.checkBoxJsmd13b);
            this.groupBox1.Controls.Add(this.checkBoxJsmd14);
            this.groupBox1.Controls.Add(this.checkBoxJsmd13a);
            this.groupBox1.Controls.Add(this.checkBoxJsmd13);
            this.groupBox1.Controls.Add(this.checkBoxJsmd12a);
            this.groupBox1.Controls.Add(this.checkBoxJsmd12b);
            this.groupBox1.Controls.Add(this.checkBoxJsmd12);
            this.groupBox1.Controls.Add(this.checkBoxJsml1AYellow);
            this.groupBox1.Location = new System.Drawing.Point(6, 6);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(198, 530);
            this.groupBox1.TabIndex = 12;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Additional Equipment";
            // 
            // checkBoxJsml4BGray
            // 
            this.checkBoxJsml4BGray.Location = new System.Drawing.Point(12, 192);
            this.checkBoxJsml4BGray.Name = "checkBoxJsml4BGray";
            this.checkBoxJsml4BGray.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsml4BGray.TabIndex = 28;
            this.checkBoxJsml4BGray.Text = "JSM L4B end caps (Gray)";
            this.checkBoxJsml4BGray.CheckedChanged += new System.EventHandler(this.checkBoxJsml4BGray_CheckedChanged);
            // 
            // checkBoxJsmD11b
            // 
            this.checkBoxJsmD11b.Location = new System.Drawing.Point(12, 18);
            this.checkBoxJsmD11b.Name = "checkBoxJsmD11b";
            this.checkBoxJsmD11b.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmD11b.TabIndex = 0;
            this.checkBoxJsmD11b.Text = "JSM D11B";
            // 
            // checkBoxJsmD11c
            // 
            this.checkBoxJsmD11c.Location = new System.Drawing.Point(108, 18);
            this.checkBoxJsmD11c.Name = "checkBoxJsmD11c";
            this.checkBoxJsmD11c.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmD11c.TabIndex = 1;
            this.checkBoxJsmD11c.Text = "JSM D11C";
            // 
            // checkBoxJsml4AYellow
            // 
            this.checkBoxJsml4AYellow.Location = new System.Drawing.Point(12, 174);
            this.checkBoxJsml4AYellow.Name = "checkBoxJsml4AYellow";
            this.checkBoxJsml4AYellow.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsml4AYellow.TabIndex = 27;
            this.checkBoxJsml4AYellow.Text = "JSM L4A end caps (Yellow)";
            this.checkBoxJsml4AYellow.CheckedChanged += new System.EventHandler(this.checkBoxJsml4AYellow_CheckedChanged);
            // 
            // checkBoxAdamE20mCable_EvaE
            // 
            this.checkBoxAdamE20mCable_EvaE.Location = new System.Drawing.Point(12, 504);
            this.checkBoxAdamE20mCable_EvaE.Name = "checkBoxAdamE20mCable_EvaE";
            this.checkBoxAdamE20mCable_EvaE.Size = new System.Drawing.Size(180, 18);
            this.checkBoxAdamE20mCable_EvaE.TabIndex = 26;
            this.checkBoxAdamE20mCable_EvaE.Text = "ADAM E 20m cable && EVA E";
            // 
            // checkBoxAdamE10mCable_EvaE
            // 
            this.checkBoxAdamE10mCable_EvaE.Location = new System.Drawing.Point(12, 486);
            this.checkBoxAdamE10mCable_EvaE.Name = "checkBoxAdamE10mCable_EvaE";
            this.checkBoxAdamE10mCable_EvaE.Size = new System.Drawing.Size(180, 18);
            this.checkBoxAdamE10mCable_EvaE.TabIndex = 25;
            this.checkBoxAdamE10mCable_EvaE.Text = "ADAM E 10m cable && EVA E";
            // 
            // checkBoxAdamE05mCableM12_EvaE
            // 
            this.checkBoxAdamE05mCableM12_EvaE.Location = new System.Drawing.Point(12, 468);
            this.checkBoxAdamE05mCableM12_EvaE.Name = "checkBoxAdamE05mCableM12_EvaE";
            this.checkBoxAdamE05mCableM12_EvaE.Size = new System.Drawing.Size(180, 18);
            this.checkBoxAdamE05mCableM12_EvaE.TabIndex = 24;
            this.checkBoxAdamE05mCableM12_EvaE.Text = "ADAM E 0.5m M12. && EVA E";
            // 
            // checkBoxAdam10mCable_Eva
            // 
            this.checkBoxAdam10mCable_Eva.Location = new System.Drawing.Point(12, 450);
            this.checkBoxAdam10mCable_Eva.Name = "checkBoxAdam10mCable_Eva";
            this.checkBoxAdam10mCable_Eva.Size = new System.Drawing.Size(180, 18);
            this.checkBoxAdam10mCable_Eva.TabIndex = 23;
            this.checkBoxAdam10mCable_Eva.Text = "ADAM 10m cable && EVA";
            // 
            // checkBoxAdam3mCable_Eva
            // 
            this.checkBoxAdam3mCable_Eva.Location = new System.Drawing.Point(12, 432);
            this.checkBoxAdam3mCable_Eva.Name = "checkBoxAdam3mCable_Eva";
            this.checkBoxAdam3mCable_Eva.Size = new System.Drawing.Size(180, 18);
            this.checkBoxAdam3mCable_Eva.TabIndex = 22;
            this.checkBoxAdam3mCable_Eva.Text = "ADAM 3m cable && EVA";
            // 
            // checkBoxJsny8s_230AC_JsmD4C
            // 
            this.checkBoxJsny8s_230AC_JsmD4C.Location = new System.Drawing.Point(12, 390);
            this.checkBoxJsny8s_230AC_JsmD4C.Name = "checkBoxJsny8s_230AC_JsmD4C";
            this.checkBoxJsny8s_230AC_JsmD4C.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8s_230AC_JsmD4C.TabIndex = 20;
            this.checkBoxJsny8s_230AC_JsmD4C.Text = "JSNY8S 230AC && JSM D4C";
            this.checkBoxJsny8s_230AC_JsmD4C.CheckedChanged += new System.EventHandler(this.checkBoxJsny8s_230AC_JsmD4C_CheckedChanged);
            // 
            // checkBoxJsny8m_230AC_JsmD4C
            // 
            this.checkBoxJsny8m_230AC_JsmD4C.Location = new System.Drawing.Point(12, 372);
            this.checkBoxJsny8m_230AC_JsmD4C.Name = "checkBoxJsny8m_230AC_JsmD4C";
            this.checkBoxJsny8m_230AC_JsmD4C.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8m_230AC_JsmD4C.TabIndex = 19;
            this.checkBoxJsny8m_230AC_JsmD4C.Text = "JSNY8M 230AC && JSM D4C";
            this.checkBoxJsny8m_230AC_JsmD4C.CheckedChanged += new System.EventHandler(this.checkBoxJsny8m_230AC_JsmD4C_CheckedChanged);
            // 
            // checkBoxJsny8s_24DC_JsmD4C
            // 
            this.checkBoxJsny8s_24DC_JsmD4C.Location = new System.Drawing.Point(12, 354);
            this.checkBoxJsny8s_24DC_JsmD4C.Name = "checkBoxJsny8s_24DC_JsmD4C";
            this.checkBoxJsny8s_24DC_JsmD4C.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8s_24DC_JsmD4C.TabIndex = 18;
            this.checkBoxJsny8s_24DC_JsmD4C.Text = "JSNY8S 24DC && JSM D4C";
            this.checkBoxJsny8s_24DC_JsmD4C.CheckedChanged += new System.EventHandler(this.checkBoxJsny8s_24DC_JsmD4C_CheckedChanged);
            // 
            // checkBoxJsny8m_24DC_JsmD4C
            // 
            this.checkBoxJsny8m_24DC_JsmD4C.Location = new System.Drawing.Point(12, 336);
            this.checkBoxJsny8m_24DC_JsmD4C.Name = "checkBoxJsny8m_24DC_JsmD4C";
            this.checkBoxJsny8m_24DC_JsmD4C.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8m_24DC_JsmD4C.TabIndex = 17;
            this.checkBoxJsny8m_24DC_JsmD4C.Text = "JSNY8M 24DC && JSM D4C";
            this.checkBoxJsny8m_24DC_JsmD4C.CheckedChanged += new System.EventHandler(this.checkBoxJsny8m_24DC_JsmD4C_CheckedChanged);
            // 
            // checkBoxJsny8s_230AC_JsmD4D
            // 
            this.checkBoxJsny8s_230AC_JsmD4D.Location = new System.Drawing.Point(12, 312);
            this.checkBoxJsny8s_230AC_JsmD4D.Name = "checkBoxJsny8s_230AC_JsmD4D";
            this.checkBoxJsny8s_230AC_JsmD4D.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8s_230AC_JsmD4D.TabIndex = 16;
            this.checkBoxJsny8s_230AC_JsmD4D.Text = "JSNY8S 230AC && JSM D4D";
            this.checkBoxJsny8s_230AC_JsmD4D.CheckedChanged += new System.EventHandler(this.checkBoxJsny8s_230AC_JsmD4D_CheckedChanged);
            // 
            // checkBoxJsny8m_230AC_JsmD4D
            // 
            this.checkBoxJsny8m_230AC_JsmD4D.Location = new System.Drawing.Point(12, 294);
            this.checkBoxJsny8m_230AC_JsmD4D.Name = "checkBoxJsny8m_230AC_JsmD4D";
            this.checkBoxJsny8m_230AC_JsmD4D.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8m_230AC_JsmD4D.TabIndex = 15;
            this.checkBoxJsny8m_230AC_JsmD4D.Text = "JSNY8M 230AC && JSM D4D";
            this.checkBoxJsny8m_230AC_JsmD4D.CheckedChanged += new System.EventHandler(this.checkBoxJsny8m_230AC_JsmD4D_CheckedChanged);
            // 
            // checkBoxJsny8s_24DC_JsmD4D
            // 
            this.checkBoxJsny8s_24DC_JsmD4D.Location = new System.Drawing.Point(12, 276);
            this.checkBoxJsny8s_24DC_JsmD4D.Name = "checkBoxJsny8s_24DC_JsmD4D";
            this.checkBoxJsny8s_24DC_JsmD4D.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8s_24DC_JsmD4D.TabIndex = 14;
            this.checkBoxJsny8s_24DC_JsmD4D.Text = "JSNY8S 24DC && JSM D4D";
            this.checkBoxJsny8s_24DC_JsmD4D.CheckedChanged += new System.EventHandler(this.checkBoxJsny8s_24DC_JsmD4D_CheckedChanged);
            // 
            // checkBoxJsny8m_24DC_JsmD4D
            // 
            this.checkBoxJsny8m_24DC_JsmD4D.Location = new System.Drawing.Point(12, 258);
            this.checkBoxJsny8m_24DC_JsmD4D.Name = "checkBoxJsny8m_24DC_JsmD4D";
            this.checkBoxJsny8m_24DC_JsmD4D.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny8m_24DC_JsmD4D.TabIndex = 13;
            this.checkBoxJsny8m_24DC_JsmD4D.Text = "JSNY8M 24DC && JSM D4D";
            this.checkBoxJsny8m_24DC_JsmD4D.CheckedChanged += new System.EventHandler(this.checkBoxJsny8m_24DC_JsmD4D_CheckedChanged);
            // 
            // checkBoxJsml1BGray
            // 
            this.checkBoxJsml1BGray.Location = new System.Drawing.Point(12, 150);
            this.checkBoxJsml1BGray.Name = "checkBoxJsml1BGray";
            this.checkBoxJsml1BGray.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsml1BGray.TabIndex = 10;
            this.checkBoxJsml1BGray.Text = "JSM L1B end caps (Gray)";
            this.checkBoxJsml1BGray.CheckedChanged += new System.EventHandler(this.checkBoxJsml1BGray_CheckedChanged);
            // 
            // checkBoxAdamM12_Eva_Jsmd4h
            // 
            this.checkBoxAdamM12_Eva_Jsmd4h.Location = new System.Drawing.Point(12, 414);
            this.checkBoxAdamM12_Eva_Jsmd4h.Name = "checkBoxAdamM12_Eva_Jsmd4h";
            this.checkBoxAdamM12_Eva_Jsmd4h.Size = new System.Drawing.Size(180, 18);
            this.checkBoxAdamM12_Eva_Jsmd4h.TabIndex = 21;
            this.checkBoxAdamM12_Eva_Jsmd4h.Text = "ADAM with M12 && EVA";
            // 
            // checkBoxJsny5b2
            // 
            this.checkBoxJsny5b2.Location = new System.Drawing.Point(12, 234);
            this.checkBoxJsny5b2.Name = "checkBoxJsny5b2";
            this.checkBoxJsny5b2.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny5b2.TabIndex = 12;
            this.checkBoxJsny5b2.Text = "JSNY5B && JSM D4B";
            // 
            // checkBoxJsny5b1
            // 
            this.checkBoxJsny5b1.Location = new System.Drawing.Point(12, 216);
            this.checkBoxJsny5b1.Name = "checkBoxJsny5b1";
            this.checkBoxJsny5b1.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsny5b1.TabIndex = 11;
            this.checkBoxJsny5b1.Text = "JSNY5B && JSM D4AA";
            // 
            // checkBoxJsmd13b
            // 
            this.checkBoxJsmd13b.Location = new System.Drawing.Point(108, 90);
            this.checkBoxJsmd13b.Name = "checkBoxJsmd13b";
            this.checkBoxJsmd13b.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd13b.TabIndex = 7;
            this.checkBoxJsmd13b.Text = "JSM D13B";
            // 
            // checkBoxJsmd14
            // 
            this.checkBoxJsmd14.Location = new System.Drawing.Point(12, 108);
            this.checkBoxJsmd14.Name = "checkBoxJsmd14";
            this.checkBoxJsmd14.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd14.TabIndex = 8;
            this.checkBoxJsmd14.Text = "JSM D14";
            // 
            // checkBoxJsmd13a
            // 
            this.checkBoxJsmd13a.Location = new System.Drawing.Point(12, 90);
            this.checkBoxJsmd13a.Name = "checkBoxJsmd13a";
            this.checkBoxJsmd13a.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd13a.TabIndex = 6;
            this.checkBoxJsmd13a.Text = "JSM D13A";
            // 
            // checkBoxJsmd13
            // 
            this.checkBoxJsmd13.Location = new System.Drawing.Point(12, 72);
            this.checkBoxJsmd13.Name = "checkBoxJsmd13";
            this.checkBoxJsmd13.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd13.TabIndex = 5;
            this.checkBoxJsmd13.Text = "JSM D13";
            // 
            // checkBoxJsmd12a
            // 
            this.checkBoxJsmd12a.Location = new System.Drawing.Point(12, 54);
            this.checkBoxJsmd12a.Name = "checkBoxJsmd12a";
            this.checkBoxJsmd12a.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd12a.TabIndex = 3;
            this.checkBoxJsmd12a.Text = "JSM D12A";
            // 
            // checkBoxJsmd12b
            // 
            this.checkBoxJsmd12b.Location = new System.Drawing.Point(108, 54);
            this.checkBoxJsmd12b.Name = "checkBoxJsmd12b";
            this.checkBoxJsmd12b.Size = new System.Drawing.Size(78, 18);
            this.checkBoxJsmd12b.TabIndex = 4;
            this.checkBoxJsmd12b.Text = "JSM D12B";
            // 
            // checkBoxJsml1AYellow
            // 
            this.checkBoxJsml1AYellow.Location = new System.Drawing.Point(12, 132);
            this.checkBoxJsml1AYellow.Name = "checkBoxJsml1AYellow";
            this.checkBoxJsml1AYellow.Size = new System.Drawing.Size(180, 18);
            this.checkBoxJsml1AYellow.TabIndex = 9;
            this.checkBoxJsml1AYellow.Text = "JSM L1A end caps (Yellow)";
            this.checkBoxJsml1AYellow.CheckedChanged += new System.EventHandler(this.checkBoxJsml1AYellow_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(885, 513);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 14;
            this.buttonCancel.Text = "&Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonOK.Location = new System.Drawing.Point(804, 513);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 13;
            this.buttonOK.Text = "&OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // checkBoxOpenningDirection
            // 
            this.checkBoxOpenningDirection.Location = new System.Drawing.Point(0, 435);
            this.checkBoxOpenningDirection.Name = "checkBoxOpenningDirection";
            this.checkBoxOpenningDirection.Size = new System.Drawing.Size(300, 18);
            this.checkBoxOpenningDirection.TabIndex = 10;
            this.checkBoxOpenningDirection.Text = "Opening door direction is as segment\'s direction";
            // 
            // checkBoxRightSideOfSegment
            // 
            this.checkBoxRightSideOfSegment.Location = new System.Drawing.Point(0, 455);
            this.checkBoxRightSideOfSegment.Name = "checkBoxRightSideOfSegment";
            this.checkBoxRightSideOfSegment.Size = new System.Drawing.Size(300, 18);
            this.checkBoxRightSideOfSegment.TabIndex = 11;
            this.checkBoxRightSideOfSegment.Text = "Right side of segment";
            // 
            // textBoxNumOfHinges
            // 
            this.textBoxNumOfHinges.Location = new System.Drawing.Point(156, 72);
            this.textBoxNumOfHinges.Name = "textBoxNumOfHinges";
            this.textBoxNumOfHinges.Size = new System.Drawing.Size(96, 20);
            this.textBoxNumOfHinges.TabIndex = 3;
            // 
            // labelNumOfHinges
            // 
            this.labelNumOfHinges.BackColor = System.Drawing.Color.Honeydew;
            this.labelNumOfHinges.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelNumOfHinges.Location = new System.Drawing.Point(0, 72);
            this.labelNumOfHinges.Name = "labelNumOfHinges";
            this.labelNumOfHinges.Size = new System.Drawing.Size(150, 21);
            this.labelNumOfHinges.TabIndex = 47;
            this.labelNumOfHinges.Text = "Num of hinges:";
            this.labelNumOfHinges.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxHorizontalProfileAbove
            // 
            this.checkBoxHorizontalProfileAbove.Enabled = false;
            this.checkBoxHorizontalProfileAbove.Location = new System.Drawing.Point(0, 415);
            this.checkBoxHorizontalProfileAbove.Name = "checkBoxHorizontalProfileAbove";
            this.checkBoxHorizontalProfileAbove.Size = new System.Drawing.Size(300, 18);
            this.checkBoxHorizontalProfileAbove.TabIndex = 9;
            this.checkBoxHorizontalProfileAbove.Text = "Horizontal profile above exists";
            this.checkBoxHorizontalProfileAbove.CheckedChanged += new System.EventHandler(this.checkBoxHorizontalProfileAbove_CheckedChanged);
            // 
            // pictureBoxDoubleSlidingDoor
            // 
            this.pictureBoxDoubleSlidingDoor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBoxDoubleSlidingDoor.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxDoubleSlidingDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoubleSlidingDoor.Image")));
            this.pictureBoxDoubleSlidingDoor.Location = new System.Drawing.Point(480, 12);
            this.pictureBoxDoubleSlidingDoor.Name = "pictureBoxDoubleSlidingDoor";
            this.pictureBoxDoubleSlidingDoor.Size = new System.Drawing.Size(480, 360);
            this.pictureBoxDoubleSlidingDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBoxDoubleSlidingDoor.TabIndex = 48;
            this.pictureBoxDoubleSlidingDoor.TabStop = false;
            this.pictureBoxDoubleSlidingDoor.Visible = false;
            // 
            // labelLowestProfileExtension2
            // 
            this.labelLowestProfileExtension2.BackColor = System.Drawing.Color.Honeydew;
            this.labelLowestProfileExtension2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLowestProfileExtension2.Enabled = false;
            this.labelLowestProfileExtension2.Location = new System.Drawing.Point(0, 165);
            this.labelLowestProfileExtension2.Name = "labelLowestProfileExtension2";
            this.labelLowestProfileExtension2.Size = new System.Drawing.Size(150, 21);
            this.labelLowestProfileExtension2.TabIndex = 49;
            this.labelLowestProfileExtension2.Text = "Lowest prof. extension right:";
            this.labelLowestProfileExtension2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxLowestProfileExtension2
            // 
            this.textBoxLowestProfileExtension2.Enabled = false;
            this.textBoxLowestProfileExtension2.Location = new System.Drawing.Point(156, 165);
            this.textBoxLowestProfileExtension2.Name = "textBoxLowestProfileExtension2";
            this.textBoxLowestProfileExtension2.Size = new System.Drawing.Size(96, 20);
            this.textBoxLowestProfileExtension2.TabIndex = 6;
            // 
            // buttonAES
            // 
            this.buttonAES.Location = new System.Drawing.Point(210, 513);
            this.buttonAES.Name = "buttonAES";
            this.buttonAES.Size = new System.Drawing.Size(252, 23);
            this.buttonAES.TabIndex = 50;
            this.buttonAES.Text = "Additional Equipment Sets";
            this.buttonAES.Click += new System.EventHandler(this.buttonAES_Click);
            // 
            // panelOptions
            // 
            this.panelOptions.Controls.Add(this.checkBoxGasSpring2);
            this.panelOptions.Controls.Add(this.comboBoxHingesType);
            this.panelOptions.Controls.Add(this.checkBoxGasSpring1);
            this.panelOptions.Controls.Add(this.comboBoxGasSpringType);
            this.panelOptions.Controls.Add(this.labelHingesType);
            this.panelOptions.Controls.Add(this.labelLowestProfileExtension);
            this.panelOptions.Controls.Add(this.labelGasSpringType);
            this.panelOptions.Controls.Add(this.labelLowestProfileExtension2);
            this.panelOptions.Controls.Add(this.textBoxLowestProfileExtension);
            this.panelOptions.Controls.Add(this.textBoxLowestProfileExtension2);
            this.panelOptions.Controls.Add(this.label6);
            this.panelOptions.Controls.Add(this.checkBoxOpenningDirection);
            this.panelOptions.Controls.Add(this.ucGridMaterial1);
            this.panelOptions.Controls.Add(this.textBoxLeftFrameRotation);
            this.panelOptions.Controls.Add(this.checkBoxRightSideOfSegment);
            this.panelOptions.Controls.Add(this.labelRightPartRotation);
            this.panelOptions.Controls.Add(this.textBoxRightFrameRotation);
            this.panelOptions.Controls.Add(this.labelLeftPartRotation);
            this.panelOptions.Controls.Add(this.labelHeight);
            this.panelOptions.Controls.Add(this.textBoxNumOfHinges);
            this.panelOptions.Controls.Add(this.comboBoxNumRows);
            this.panelOptions.Controls.Add(this.textBoxHeight);
            this.panelOptions.Controls.Add(this.labelNumOfHinges);
            this.panelOptions.Controls.Add(this.checkBoxHorizontalProfileAbove);
            this.panelOptions.Controls.Add(this.checkBoxUseDoubleProfile);
            this.panelOptions.Location = new System.Drawing.Point(210, 12);
            this.panelOptions.Name = "panelOptions";
            this.panelOptions.Size = new System.Drawing.Size(264, 498);
            this.panelOptions.TabIndex = 51;
            // 
            // comboBoxMagneDistance
            // 
            this.comboBoxMagneDistance.FormattingEnabled = true;
            this.comboBoxMagneDistance.Location = new System.Drawing.Point(605, 427);
            this.comboBoxMagneDistance.Name = "comboBoxMagneDistance";
            this.comboBoxMagneDistance.Size = new System.Drawing.Size(96, 21);
            this.comboBoxMagneDistance.TabIndex = 63;
            this.comboBoxMagneDistance.Validating += new System.ComponentModel.CancelEventHandler(this.comboBoxMagneDistance_Validating);
            this.comboBoxMagneDistance.Validated += new System.EventHandler(this.comboBoxMagneDistance_Validated);
            // 
            // labelPlacementInHeight2
            // 
            this.labelPlacementInHeight2.AutoSize = true;
            this.labelPlacementInHeight2.Location = new System.Drawing.Point(716, 432);
            this.labelPlacementInHeight2.Name = "labelPlacementInHeight2";
            this.labelPlacementInHeight2.Size = new System.Drawing.Size(77, 13);
            this.labelPlacementInHeight2.TabIndex = 62;
            this.labelPlacementInHeight2.Text = "[0-1200.00mm]";
            // 
            // labelPlacementInHeight
            // 
            this.labelPlacementInHeight.BackColor = System.Drawing.Color.Honeydew;
            this.labelPlacementInHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelPlacementInHeight.Location = new System.Drawing.Point(480, 427);
            this.labelPlacementInHeight.Name = "labelPlacementInHeight";
            this.labelPlacementInHeight.Size = new System.Drawing.Size(119, 21);
            this.labelPlacementInHeight.TabIndex = 60;
            this.labelPlacementInHeight.Text = "Placement in Height:";
            this.labelPlacementInHeight.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxFittings
            // 
            this.comboBoxFittings.AutoCompleteCustomSource.AddRange(new string[] {
            "JSM D1C",
            "JSM D1A"});
            this.comboBoxFittings.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFittings.Items.AddRange(new object[] {
            "None",
            "JSM D21B",
            "JSM D21B + Handle",
            "JSM D28 Handle profile for Magne",
            "JSM D21B + JSM D24",
            "JSM D21B + JSM D24 + Handle",
            "JSM D23"});
            this.comboBoxFittings.Location = new System.Drawing.Point(605, 403);
            this.comboBoxFittings.Name = "comboBoxFittings";
            this.comboBoxFittings.Size = new System.Drawing.Size(185, 21);
            this.comboBoxFittings.TabIndex = 59;
            this.comboBoxFittings.SelectedIndexChanged += new System.EventHandler(this.comboBoxFittings_SelectedIndexChanged);
            // 
            // labelFittings
            // 
            this.labelFittings.BackColor = System.Drawing.Color.Honeydew;
            this.labelFittings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelFittings.Location = new System.Drawing.Point(480, 403);
            this.labelFittings.Name = "labelFittings";
            this.labelFittings.Size = new System.Drawing.Size(119, 21);
            this.labelFittings.TabIndex = 58;
            this.labelFittings.Text = "Fittings:";
            this.labelFittings.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBoxDoorLock
            // 
            this.comboBoxDoorLock.AutoCompleteCustomSource.AddRange(new string[] {
            "JSM D1C",
            "JSM D1A"});
            this.comboBoxDoorLock.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDoorLock.Items.AddRange(new object[] {
            "None",
            "Knox 1A-B",
            "Knox 1F",
            "Magne 1A",
            "Magne 1B",
            "Magne 2A",
            "Magne 2AX",
            "Magne 2B",
            "Magne 2BX"});
            this.comboBoxDoorLock.Location = new System.Drawing.Point(605, 378);
            this.comboBoxDoorLock.Name = "comboBoxDoorLock";
            this.comboBoxDoorLock.Size = new System.Drawing.Size(185, 21);
            this.comboBoxDoorLock.TabIndex = 57;
            this.comboBoxDoorLock.SelectedIndexChanged += new System.EventHandler(this.comboBoxDoorLock_SelectedIndexChanged);
            // 
            // labelDoorLock
            // 
            this.labelDoorLock.BackColor = System.Drawing.Color.Honeydew;
            this.labelDoorLock.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDoorLock.Location = new System.Drawing.Point(480, 378);
            this.labelDoorLock.Name = "labelDoorLock";
            this.labelDoorLock.Size = new System.Drawing.Size(119, 21);
            this.labelDoorLock.TabIndex = 56;
            this.labelDoorLock.Text = "Door lock:";
            this.labelDoorLock.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxGasSpring2
            // 
            this.checkBoxGasSpring2.Location = new System.Drawing.Point(156, 389);
            this.checkBoxGasSpring2.Name = "checkBoxGasSpring2";
            this.checkBoxGasSpring2.Size = new System.Drawing.Size(96, 18);
            this.checkBoxGasSpring2.TabIndex = 55;
            this.checkBoxGasSpring2.Text = "Gas spring 2";
            // 
            // comboBoxHingesType
            // 
            this.comboBoxHingesType.AutoCompleteCustomSource.AddRange(new string[] {
            "JSM D1C",
            "JSM D1A"});
            this.comboBoxHingesType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxHingesType.Items.AddRange(new object[] {
            "JSM D1C",
            "JSM D1C-outside",
            "JSM D1A",
            "JSM 35-K"});
            this.comboBoxHingesType.Location = new System.Drawing.Point(156, 96);
            this.comboBoxHingesType.Name = "comboBoxHingesType";
            this.comboBoxHingesType.Size = new System.Drawing.Size(96, 21);
            this.comboBoxHingesType.TabIndex = 52;
            // 
            // checkBoxGasSpring1
            // 
            this.checkBoxGasSpring1.Location = new System.Drawing.Point(0, 390);
            this.checkBoxGasSpring1.Name = "checkBoxGasSpring1";
            this.checkBoxGasSpring1.Size = new System.Drawing.Size(150, 18);
            this.checkBoxGasSpring1.TabIndex = 54;
            this.checkBoxGasSpring1.Text = "Gas spring 1";
            // 
            // comboBoxGasSpringType
            // 
            this.comboBoxGasSpringType.AutoCompleteCustomSource.AddRange(new string[] {
            "JSM D1C",
            "JSM D1A"});
            this.comboBoxGasSpringType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGasSpringType.Items.AddRange(new object[] {
            "None",
            "JSM D22",
            "JSM D22A"});
            this.comboBoxGasSpringType.Location = new System.Drawing.Point(153, 366);
            this.comboBoxGasSpringType.Name = "comboBoxGasSpringType";
            this.comboBoxGasSpringType.Size = new System.Drawing.Size(99, 21);
            this.comboBoxGasSpringType.TabIndex = 54;
            this.comboBoxGasSpringType.SelectedIndexChanged += new System.EventHandler(this.comboBoxGasSpringType_SelectedIndexChanged);
            // 
            // labelHingesType
            // 
            this.labelHingesType.BackColor = System.Drawing.Color.Honeydew;
            this.labelHingesType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelHingesType.Location = new System.Drawing.Point(0, 96);
            this.labelHingesType.Name = "labelHingesType";
            this.labelHingesType.Size = new System.Drawing.Size(150, 21);
            this.labelHingesType.TabIndex = 51;
            this.labelHingesType.Text = "Hinges Type:";
            this.labelHingesType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelGasSpringType
            // 
            this.labelGasSpringType.BackColor = System.Drawing.Color.Honeydew;
            this.labelGasSpringType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelGasSpringType.Location = new System.Drawing.Point(0, 366);
            this.labelGasSpringType.Name = "labelGasSpringType";
            this.labelGasSpringType.Size = new System.Drawing.Size(150, 21);
            this.labelGasSpringType.TabIndex = 53;
            this.labelGasSpringType.Text = "Gas Spring Type:";
            this.labelGasSpringType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxUseDoubleProfile
            // 
            this.checkBoxUseDoubleProfile.Location = new System.Drawing.Point(0, 474);
            this.checkBoxUseDoubleProfile.Name = "checkBoxUseDoubleProfile";
            this.checkBoxUseDoubleProfile.Size = new System.Drawing.Size(300, 18);
            this.checkBoxUseDoubleProfile.TabIndex = 53;
            this.checkBoxUseDoubleProfile.Text = "Use double profile (44x88) instead of single (44x44)";
            this.checkBoxUseDoubleProfile.CheckedChanged += new System.EventHandler(this.checkBoxUseDoubleProfile_CheckedChanged);
            // 
            // panelAESets
            // 
            this.panelAESets.Controls.Add(this.buttonSelectSet);
            this.panelAESets.Controls.Add(this.buttonAESClose);
            this.panelAESets.Controls.Add(this.buttonDeleteSet);
            this.panelAESets.Controls.Add(this.buttonUpdateSet);
            this.panelAESets.Controls.Add(this.buttonCreateNew);
            this.panelAESets.Controls.Add(this.label1);
            this.panelAESets.Controls.Add(this.label2);
            this.panelAESets.Controls.Add(this.listViewAES);
            this.panelAESets.Location = new System.Drawing.Point(210, 12);
            this.panelAESets.Name = "panelAESets";
            this.panelAESets.Size = new System.Drawing.Size(252, 494);
            this.panelAESets.TabIndex = 52;
            this.panelAESets.Visible = false;
            // 
            // buttonSelectSet
            // 
            this.buttonSelectSet.Location = new System.Drawing.Point(0, 434);
            this.buttonSelectSet.Name = "buttonSelectSet";
            this.buttonSelectSet.Size = new System.Drawing.Size(252, 23);
            this.buttonSelectSet.TabIndex = 14;
            this.buttonSelectSet.Text = "&Select set and close";
            this.buttonSelectSet.Click += new System.EventHandler(this.buttonSelectSet_Click);
            // 
            // buttonAESClose
            // 
            this.buttonAESClose.Location = new System.Drawing.Point(0, 464);
            this.buttonAESClose.Name = "buttonAESClose";
            this.buttonAESClose.Size = new System.Drawing.Size(252, 23);
            this.buttonAESClose.TabIndex = 15;
            this.buttonAESClose.Text = "C&lose";
            this.buttonAESClose.Click += new System.EventHandler(this.buttonAESClose_Click);
            // 
            // buttonDeleteSet
            // 
            this.buttonDeleteSet.Location = new System.Drawing.Point(0, 386);
            this.buttonDeleteSet.Name = "buttonDeleteSet";
            this.buttonDeleteSet.Size = new System.Drawing.Size(252, 23);
            this.buttonDeleteSet.TabIndex = 3;
            this.buttonDeleteSet.Text = "&Delete set";
            this.buttonDeleteSet.Click += new System.EventHandler(this.buttonDeleteSet_Click);
            // 
            // buttonUpdateSet
            // 
            this.buttonUpdateSet.Location = new System.Drawing.Point(0, 356);
            this.buttonUpdateSet.Name = "buttonUpdateSet";
            this.buttonUpdateSet.Size = new System.Drawing.Size(252, 23);
            this.buttonUpdateSet.TabIndex = 2;
            this.buttonUpdateSet.Text = "&Update set";
            this.buttonUpdateSet.Click += new System.EventHandler(this.buttonUpdateSet_Click);
            // 
            // buttonCreateNew
            // 
            this.buttonCreateNew.Location = new System.Drawing.Point(0, 326);
            this.buttonCreateNew.Name = "buttonCreateNew";
            this.buttonCreateNew.Size = new System.Drawing.Size(252, 23);
            this.buttonCreateNew.TabIndex = 1;
            this.buttonCreateNew.Text = "Create &new set";
            this.buttonCreateNew.Click += new System.EventHandler(this.buttonCreateNew_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 290);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(222, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "Note: Checked item will be used as default!";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Honeydew;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(252, 20);
            this.label2.TabIndex = 8;
            this.label2.Text = "Additional Equipment Sets";
            // 
            // listViewAES
            // 
            this.listViewAES.CheckBoxes = true;
            this.listViewAES.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName});
            this.listViewAES.FullRowSelect = true;
            this.listViewAES.GridLines = true;
            this.listViewAES.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listViewAES.HideSelection = false;
            listViewItem1.Checked = true;
            listViewItem1.StateImageIndex = 1;
            this.listViewAES.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1});
            this.listViewAES.LabelEdit = true;
            this.listViewAES.LabelWrap = false;
            this.listViewAES.Location = new System.Drawing.Point(0, 24);
            this.listViewAES.MultiSelect = false;
            this.listViewAES.Name = "listViewAES";
            this.listViewAES.Size = new System.Drawing.Size(252, 263);
            this.listViewAES.TabIndex = 9;
            this.listViewAES.UseCompatibleStateImageBehavior = false;
            this.listViewAES.View = System.Windows.Forms.View.Details;
            this.listViewAES.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewAES_AfterLabelEdit);
            this.listViewAES.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewAES_ItemCheck);
            this.listViewAES.SelectedIndexChanged += new System.EventHandler(this.listViewAES_SelectedIndexChanged);
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Equipment Set Name";
            this.columnHeaderName.Width = 220;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // FormDoorWindowParameters
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(972, 547);
            this.ControlBox = false;
            this.Controls.Add(this.comboBoxMagneDistance);
            this.Controls.Add(this.panelOptions);
            this.Controls.Add(this.labelPlacementInHeight2);
            this.Controls.Add(this.pictureBoxDoubleSlidingDoor);
            this.Controls.Add(this.labelPlacementInHeight);
            this.Controls.Add(this.pictureBoxSlidingHatch);
            this.Controls.Add(this.comboBoxFittings);
            this.Controls.Add(this.pictureBoxFoldingHatch);
            this.Controls.Add(this.labelFittings);
            this.Controls.Add(this.pictureBoxDoubleHatch);
            this.Controls.Add(this.comboBoxDoorLock);
            this.Controls.Add(this.pictureBoxHatch);
            this.Controls.Add(this.labelDoorLock);
            this.Controls.Add(this.pictureBoxSlidingDoor);
            this.Controls.Add(this.pictureBoxFoldingDoor);
            this.Controls.Add(this.pictureBoxDoubleDoor);
            this.Controls.Add(this.pictureBoxDoor);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonAES);
            this.Controls.Add(this.panelAESets);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDoorWindowParameters";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Door / Hatch Parameters";
            this.Load += new System.EventHandler(this.FormDoorWindowParameters_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoubleDoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFoldingDoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSlidingDoor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxHatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoubleHatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxFoldingHatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxSlidingHatch)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxDoubleSlidingDoor)).EndInit();
            this.panelOptions.ResumeLayout(false);
            this.panelOptions.PerformLayout();
            this.panelAESets.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

		#endregion

		/// <summary>
		/// m_CurrentParams is also written by change handlers that call Read and by the row-count
		/// and profile handlers. It can therefore differ from the initial values even when the
		/// dialog is cancelled.
		/// </summary>
		public DoorWindowParametersW CurrentParams
		{
			get
			{
				return m_CurrentParams;
			}
		}
		
		/// <summary>
		/// Pushes m_DwHeight and m_CurrentParams into the controls. m_WriteInProgress blocks
		/// re-entry, and it makes change handlers that would call Read or Write skip their work
		/// while the controls are half filled.
		/// </summary>
		private void Write()
		{
			if( m_WriteInProgress == false )
			{
				// Set before the first control is touched. Nearly every assignment below raises a
				// change handler, and those handlers check this flag so that they neither read
				// half-filled controls nor call Write again.
				m_WriteInProgress = true;

				// The height comes from m_DwHeight, not from the parameters. Read writes it back
				// to the same field.
				this.textBoxHeight.Text = m_DwHeight.ToString();
				// Numbers are written with the culture-dependent ToString, which matches the
				// double.Parse calls in Read. A value such as 12.5 shows the current decimal
				// separator and parses back to the same number.
				this.textBoxLeftFrameRotation.Text = m_CurrentParams.LeftFrameRot.ToString();
				this.textBoxRightFrameRotation.Text = m_CurrentParams.RightFrameRot.ToString();
				this.textBoxLowestProfileExtension.Text = m_CurrentParams.LowestProfileExtension.ToString();
				this.textBoxLowestProfileExtension2.Text = m_CurrentParams.LowestProfileExtension2.ToString();
                // A DistanceInHeight of -1 means "unset". It shows as "-1" until
                // FillComboBoxFittings blanks it.
                this.comboBoxMagneDistance.Text = m_CurrentParams.DistanceInHeight.ToString();
				// Written for every type, including types without hinges. Load disables the hinge
				// inputs when the count is 0.
				this.textBoxNumOfHinges.Text = m_CurrentParams.NumOfHinges.ToString();
				this.checkBoxOpenningDirection.Checked = m_CurrentParams.OpeningDoorDirectionIsCodirectionaToSegment;
				this.checkBoxRightSideOfSegment.Checked = m_CurrentParams.RightSideOfSegment;
				// Setting this box raises checkBoxHorizontalProfileAbove_CheckedChanged. That
				// handler returns at once during Write, so loading a stored profile does not shift
				// the height a second time.
				this.checkBoxHorizontalProfileAbove.Checked = m_CurrentParams.HorizontalProfileExists;


				// The grid is always shown in non-economy mode before the rows are written.
				this.ucGridMaterial1.IsEconomy = false;
				// Setting SelectedItem raises comboBoxNumRows_SelectedIndexChanged, which does not
				// check m_WriteInProgress. It does nothing here only because the selected count
				// equals FenceRows.Length. A length outside 1 to 5 is not in the list, so the
				// previous selection stays.
				this.comboBoxNumRows.SelectedItem = m_CurrentParams.FenceRows.Length.ToString();
				// The grid is filled after IsEconomy and the row count are set, so it receives the
				// full FenceRows array in the mode shown.
				this.ucGridMaterial1.Write( m_CurrentParams.FenceRows );

				// Each equipment box mirrors one stored code. Setting Checked raises the end-cap
				// and sensor handlers. Those handlers check their own flags rather than
				// m_WriteInProgress, so they still adjust partner boxes while Write runs.
				this.checkBoxJsmD11b.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11B);
				this.checkBoxJsmD11c.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11C);
				this.checkBoxJsmd12.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12);
				this.checkBoxJsmd12a.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12A);
				this.checkBoxJsmd12b.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12B);
				this.checkBoxJsmd13.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13);
				this.checkBoxJsmd13a.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13A);
				this.checkBoxJsmd13b.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13B);
				this.checkBoxJsmd14.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D14);
				this.checkBoxJsny5b1.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4AA);
				this.checkBoxJsny5b2.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4B);
				this.checkBoxAdamM12_Eva_Jsmd4h.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_M12_and_EVA);
				this.checkBoxAdam3mCable_Eva.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_3m_cable_and_EVA);
				this.checkBoxAdam10mCable_Eva.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_10m_cable_and_EVA);
				this.checkBoxAdamE10mCable_EvaE.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_10m);
				this.checkBoxAdamE05mCableM12_EvaE.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_05m);
				this.checkBoxAdamE20mCable_EvaE.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_20m);
				// One checkbox stands for two codes, the coloured variant and the plain one. It is
				// checked if either is stored.
				this.checkBoxJsml1AYellow.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow) || m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A);
				// If both L1 colours are stored, checking gray here unchecks yellow through the
				// end-cap handler, so the box written later wins. The sensor groups below follow
				// the same rule in the order they are written.
				this.checkBoxJsml1BGray.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray) || m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B);
				this.checkBoxJsny8m_24DC_JsmD4D.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4D);
				this.checkBoxJsny8s_24DC_JsmD4D.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4D);
				this.checkBoxJsny8m_230AC_JsmD4D.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4D);
				this.checkBoxJsny8s_230AC_JsmD4D.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4D);
				this.checkBoxJsny8m_24DC_JsmD4C.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4C);
				this.checkBoxJsny8s_24DC_JsmD4C.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4C);
				this.checkBoxJsny8m_230AC_JsmD4C.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4C);
				this.checkBoxJsny8s_230AC_JsmD4C.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4C);
				// If this changes the box, its handler runs, clears all four cap boxes and enables
				// the pair for the new profile. The L4 caps are assigned after it, so they keep
				// their stored state.
				this.checkBoxUseDoubleProfile.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.UseDoubleProfile);
				this.checkBoxJsml4AYellow.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML4A_yellow);
				this.checkBoxJsml4BGray.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML4B_gray);
				this.checkBoxGasSpring1.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring1);
				this.checkBoxGasSpring2.Checked = m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring2);

                // The same last-match rule applies: D22A wins over D22 if both are stored.
                this.comboBoxGasSpringType.SelectedItem = "None";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22))
                    comboBoxGasSpringType.SelectedItem = "JSM D22";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22A))
                    comboBoxGasSpringType.SelectedItem = "JSM D22A";

                // The last matching check wins. Codes are tested in the order D1A, D1F, Magne 1A,
                // 1B, 2A, 2B, 2AX, 2BX, which is not the order of the list items.
                this.comboBoxDoorLock.SelectedItem = "None";
                // Each of these assignments raises comboBoxDoorLock_SelectedIndexChanged, which
                // returns at once during Write. The lock family and the fittings list are
                // therefore derived later in Load, not here.
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A))
                    comboBoxDoorLock.SelectedItem = "Knox 1A-B";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F))
                    comboBoxDoorLock.SelectedItem = "Knox 1F";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A))
                    comboBoxDoorLock.SelectedItem = "Magne 1A";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B))
                    comboBoxDoorLock.SelectedItem = "Magne 1B";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A))
                    comboBoxDoorLock.SelectedItem = "Magne 2A";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B))
                    comboBoxDoorLock.SelectedItem = "Magne 2B";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX))
                    comboBoxDoorLock.SelectedItem = "Magne 2AX";
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX))
                    comboBoxDoorLock.SelectedItem = "Magne 2BX";

                // When Write runs from Load, the designer list is still loaded. Load then replaces
                // it through FillComboBoxFittings and passes this selection's name back.
                this.comboBoxFittings.SelectedIndex = 0;
                // The most specific combination is tested first. Otherwise a set containing D21B
                // with D24 and the handle would match the plain D21B branch.
                if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B) &&
                    m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24) &&
                    m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B))
                    comboBoxFittings.SelectedItem = "JSM D21B + JSM D24 + Handle";
                else if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B) &&
                         m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B))
                    comboBoxFittings.SelectedItem = "JSM D21B + Handle";
                else if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B) &&
                         m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24))
                    comboBoxFittings.SelectedItem = "JSM D21B + JSM D24";
                else if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B))
                    comboBoxFittings.SelectedItem = "JSM D21B";
                else if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D28))
                    comboBoxFittings.SelectedItem = "JSM D28 Handle profile for Magne";
                else if (m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D23))
                    comboBoxFittings.SelectedItem = "JSM D23";

                // Any stored value other than the four hinge codes falls back by type: D1A for
                // hinged doors and hatches, 35-K for sliding, rolling and folding types. For other
                // types the selection is left unchanged. Load later removes the entries a type
                // cannot use.
                switch (m_CurrentParams.AdditionalEquipment.Hinges)
                {
                    // The four known hinge codes select their entry by name. When Write runs again
                    // after Load has pruned the list, a stored name that was removed is not found,
                    // and the selection stays as it was.
                    case DW_AdditionalEquipmentW.AdditionalEquipment.JSM35K:
                        this.comboBoxHingesType.SelectedItem = "JSM 35-K";
                        break;
                    case DW_AdditionalEquipmentW.AdditionalEquipment.JSMD1C:
                        this.comboBoxHingesType.SelectedItem = "JSM D1C";
                        break;
                    case DW_AdditionalEquipmentW.AdditionalEquipment.JSMD1COutside:
                        this.comboBoxHingesType.SelectedItem = "JSM D1C-outside";
                        break;
                    case DW_AdditionalEquipmentW.AdditionalEquipment.JSMD1A:
                        this.comboBoxHingesType.SelectedItem = "JSM D1A";
                        break;
                    default:
                        if (m_CurrentParams.DwType == DoorWindowCollectionW.Door ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.Hatch ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.DoubleHatch)
                            this.comboBoxHingesType.SelectedItem = "JSM D1A";
                        // The two type lists have no member in common, so at most one of the two
                        // fallback assignments runs for a given type.
                        if (m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.SlidingHatch ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.RollingDoorRD300 ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.FoldingDoor ||
                            m_CurrentParams.DwType == DoorWindowCollectionW.FoldingHatch)
                            this.comboBoxHingesType.SelectedItem = "JSM 35-K";
                        break;
                }

				// Cleared only after every control is filled, so the handlers raised by the user's
				// next edit act again.
				m_WriteInProgress = false;
			} // [end] if( m_WriteInProgress == false )
		}

		/// <summary>
		/// Parses the controls into m_DwHeight and m_CurrentParams. It returns true without reading
		/// while Write is running. On the first parse failure it shows the message and returns
		/// false, and fields assigned before the failure keep their new values. Disabled text boxes
		/// are parsed too, so they must still hold numbers, which Write puts there.
		/// </summary>
		private bool Read()
		{
			// Starts true, and only the catch block sets it to false. A read skipped during Write
			// therefore also reports success.
			bool bReturn=true;
			
			if( m_WriteInProgress == false )
			{
				// One try block covers every step. All numbers are parsed before any equipment
				// flag is written, so a bad number leaves every equipment code, lock, fittings
				// entry and hinge type as it was.
				try
				{
					// Height
					m_DwHeight = double.Parse( this.textBoxHeight.Text );
					m_CurrentParams.LeftFrameRot = double.Parse(this.textBoxLeftFrameRotation.Text);
					m_CurrentParams.RightFrameRot = double.Parse(this.textBoxRightFrameRotation.Text);
					// The left text box also holds the translation percentage when the type has a
					// translation (Load relabels it), so the same text feeds both LeftFrameRot and
					// Translation1.
					m_CurrentParams.Translation1 = double.Parse(this.textBoxLeftFrameRotation.Text);

					// Lowest Profile Extension
					m_CurrentParams.LowestProfileExtension = double.Parse( this.textBoxLowestProfileExtension.Text );
					// The right extension is parsed even when its box is disabled. The distance
					// parsed below stores empty text as -1, the "unset" marker.
					m_CurrentParams.LowestProfileExtension2 = double.Parse( this.textBoxLowestProfileExtension2.Text );

                    // Magne height
                    m_CurrentParams.DistanceInHeight = string.IsNullOrEmpty(this.comboBoxMagneDistance.Text) ? -1 : double.Parse(this.comboBoxMagneDistance.Text);

					// Num Of Hinges
					m_CurrentParams.NumOfHinges = int.Parse( this.textBoxNumOfHinges.Text );
					
					// Openning Direction
					m_CurrentParams.OpeningDoorDirectionIsCodirectionaToSegment = this.checkBoxOpenningDirection.Checked;
					
					// Right Side of Segment
					m_CurrentParams.RightSideOfSegment = this.checkBoxRightSideOfSegment.Checked;

					// Horizontal Profile Exists (above fixed part)
					m_CurrentParams.HorizontalProfileExists = this.checkBoxHorizontalProfileAbove.Checked;


					// A missing selection gives a null string, which Convert.ToInt32 turns into 0.
					// The row count is resized before the grid reads into the rows.
					m_CurrentParams.FenceRows.Length = Convert.ToInt32( (string)comboBoxNumRows.SelectedItem );
					// The rows are passed by ref, so the grid can replace the FenceRows value
					// itself and not only the rows inside it.
					this.ucGridMaterial1.Read( ref m_CurrentParams.FenceRows );

					
					// Additional Equipment
			
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11B, this.checkBoxJsmD11b.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11C, this.checkBoxJsmD11c.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12 , this.checkBoxJsmd12.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12A, this.checkBoxJsmd12a.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12B, this.checkBoxJsmd12b.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13, this.checkBoxJsmd13.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13A, this.checkBoxJsmd13a.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13B, this.checkBoxJsmd13b.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D14 , this.checkBoxJsmd14.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4AA, this.checkBoxJsny5b1.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4B, this.checkBoxJsny5b2.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_M12_and_EVA, this.checkBoxAdamM12_Eva_Jsmd4h.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_3m_cable_and_EVA, this.checkBoxAdam3mCable_Eva.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_10m_cable_and_EVA, this.checkBoxAdam10mCable_Eva.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_10m, this.checkBoxAdamE10mCable_EvaE.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_05m, this.checkBoxAdamE05mCableM12_EvaE.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_20m, this.checkBoxAdamE20mCable_EvaE.Checked );
					// Both end-cap variants receive the checkbox state, each gated by
					// isApplicable, so only the variant that applies to this type is stored.
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow, this.checkBoxJsml1AYellow.Checked && m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow) );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A, this.checkBoxJsml1AYellow.Checked && m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A) );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray, this.checkBoxJsml1BGray.Checked && m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray)  );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B, this.checkBoxJsml1BGray.Checked && m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B ) );
					// Read does not enforce the one-per-group rule of the sensor boxes. Their
					// CheckedChanged handlers already keep at most one box checked in each group.
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4D, this.checkBoxJsny8m_24DC_JsmD4D.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4D, this.checkBoxJsny8s_24DC_JsmD4D.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4D, this.checkBoxJsny8m_230AC_JsmD4D.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4D, this.checkBoxJsny8s_230AC_JsmD4D.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4C, this.checkBoxJsny8m_24DC_JsmD4C.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4C, this.checkBoxJsny8s_24DC_JsmD4C.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4C, this.checkBoxJsny8m_230AC_JsmD4C.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4C, this.checkBoxJsny8s_230AC_JsmD4C.Checked );
					// The profile flag and the L4 caps are stored without an isApplicable test,
					// unlike the L1 caps above. A disabled box that is unchecked stores false.
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.UseDoubleProfile, this.checkBoxUseDoubleProfile.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSML4A_yellow, this.checkBoxJsml4AYellow.Checked );
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSML4B_gray, this.checkBoxJsml4BGray.Checked );
					// Spring positions are stored as shown. Choosing None in the type combo has
					// already cleared and disabled them.
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring1, this.checkBoxGasSpring1.Checked);
					m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring2, this.checkBoxGasSpring2.Checked);

                    // Each case writes both flags, so at most one gas spring type is stored. A
                    // null selection matches no case and leaves the flags unchanged.
                    switch ((string)comboBoxGasSpringType.SelectedItem)
                    {
                        case "None":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22A, false);
                            break;
                        case "JSM D22":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22A, false);
                            break;
                        case "JSM D22A":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22A, true);
                            break;
                    }

                    // Each case clears every other lock code, so at most one lock is stored. A
                    // selection that matches no case leaves them unchanged.
                    switch ((string)comboBoxDoorLock.SelectedItem)
                    {
                        case "None":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Knox 1A-B":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Knox 1F":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Magne 1A":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Magne 1B":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Magne 2A":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Magne 2B":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Magne 2AX":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, false);
                            break;
                        case "Magne 2BX":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX, false);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX, true);
                            break;
                    }

                    // Fittings are cleared before the switch, so the empty entry, "None" or a null
                    // selection stores no fittings. This differs from the lock switch, which
                    // leaves flags untouched on no match.
                    m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, false);
                    m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D23, false);
                    m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24, false);
                    m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B, false);
                    m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D28, false);

                    switch ((string)comboBoxFittings.SelectedItem)
                    {
                        case "JSM D21B":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, true);
                            break;
                        case "JSM D21B + Handle":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B, true);
                            break;
                        case "JSM D28 Handle profile for Magne":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D28, true);
                            break;
                        case "JSM D21B + JSM D24":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24, true);
                            break;
                        case "JSM D21B + JSM D24 + Handle":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24, true);
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B, true);
                            break;
                        case "JSM D23":
                            m_CurrentParams.AdditionalEquipment.setItem(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D23, true);
                            break;
                    }
                    
                    // Calling Equals on the literal tolerates a null selection. No match, for
                    // example when the list was pruned, leaves Hinges unchanged.
                    if ("JSM 35-K".Equals(comboBoxHingesType.SelectedItem))
                    {
                        m_CurrentParams.AdditionalEquipment.Hinges = DW_AdditionalEquipmentW.AdditionalEquipment.JSM35K;
                    }
                    
                    else if ("JSM D1C".Equals(comboBoxHingesType.SelectedItem))
                    {
                        m_CurrentParams.AdditionalEquipment.Hinges = DW_AdditionalEquipmentW.AdditionalEquipment.JSMD1C;
                    }
                    else if ("JSM D1C-outside".Equals(comboBoxHingesType.SelectedItem))
                    {
                        m_CurrentParams.AdditionalEquipment.Hinges = DW_AdditionalEquipmentW.AdditionalEquipment.JSMD1COutside;
                    }
                    else if ("JSM D1A".Equals(comboBoxHingesType.SelectedItem))
                    {
                        m_CurrentParams.AdditionalEquipment.Hinges = DW_AdditionalEquipmentW.AdditionalEquipment.JSMD1A;
                    }
				}
				catch( System.Exception exc )
				{
					// Read shows the error itself, so callers only need the returned flag.
					MessageBox.Show( exc.Message, "SafeCAD Error!" , MessageBoxButtons.OK, MessageBoxIcon.Error);
					bReturn = false;
				}
			}
			return bReturn;
		}

        /// <summary>
        /// Rebuilds the fittings choices for the current lock family and door type, and enables the
        /// height-distance box only where a lock can be placed. previousFittings is reselected by
        /// name. If that name is not in the rebuilt list, setting SelectedItem leaves index 0
        /// selected.
        /// </summary>
        private void FillComboBoxFittings(string previousFittings = null)
        {
            // Both combos start empty and disabled, and the range label is cleared. Each case
            // below enables only what the lock family and door type allow.
            comboBoxFittings.Items.Clear();
            comboBoxFittings.Enabled = false;
            comboBoxMagneDistance.Items.Clear();
            // A stored distance other than -1 is kept in the box. Only the "unset" marker is
            // blanked.
            if(m_CurrentParams.DistanceInHeight == -1)
                comboBoxMagneDistance.Text = "";
            comboBoxMagneDistance.Enabled = false;
            // With no lock, or a type that has no placement, the range label stays empty.
            labelPlacementInHeight2.Text = "";

            // When this runs, _currentDoorLockType holds one of NoItem, KnoxD1A, KnoxD1F, MagneD1A
            // or MagneD2A, as derived by Load and the lock handler. The cases below group codes by
            // those families.
            switch (_currentDoorLockType)
            {
                case DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A:
                case DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F:
                    comboBoxFittings.Items.Add("");
                    comboBoxMagneDistance.Enabled = true;
                    // Knox locks take no fittings: the list holds only an empty entry and stays
                    // disabled, but the height placement is enabled. The range label uses two
                    // decimals, so a maximum of 1200 shows as "[0-1200.00mm]".
                    comboBoxMagneDistance.Items.Add(m_CurrentParams.AdditionalEquipment.GetDoorLockMiddleDistance(m_DwHeight).ToString());
                    labelPlacementInHeight2.Text = string.Format("[0-{0:F2}mm]", m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight));
                    break;
                case DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A:
                case DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B:
                    // Magne 1 offers D21B, D21B with handle, or D28 on a door or hatch, and only
                    // D23 on the sliding door.
                    if (m_CurrentParams.DwType == DoorWindowCollectionW.Door || m_CurrentParams.DwType == DoorWindowCollectionW.Hatch)
                    {
                        comboBoxFittings.Items.Add("JSM D21B");
                        comboBoxFittings.Items.Add("JSM D21B + Handle");
                        comboBoxFittings.Items.Add("JSM D28 Handle profile for Magne");
                        comboBoxFittings.Enabled = true;
                        comboBoxMagneDistance.Enabled = true;
                        comboBoxMagneDistance.Items.Add(m_CurrentParams.AdditionalEquipment.GetDoorLockMiddleDistance(m_DwHeight).ToString());
                        labelPlacementInHeight2.Text = string.Format("[0-{0:F2}mm]", m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight));
                    }
                    else if (m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56)
                    {
                        comboBoxFittings.Items.Add("JSM D23");
                        comboBoxFittings.Enabled = true;
                        comboBoxMagneDistance.Enabled = true;
                        comboBoxMagneDistance.Items.Add(m_CurrentParams.AdditionalEquipment.GetDoorLockMiddleDistance(m_DwHeight).ToString());
                        labelPlacementInHeight2.Text = string.Format("[0-{0:F2}mm]", m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight));
                    }
                    // On other door types, a Magne 1 lock adds no entry here. The lock combo is
                    // enabled only for Door, Hatch and the JSMA56 sliding door, the types the two
                    // branches above handle.
                    break;
                case DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A:
                case DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B:
                case DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX:
                case DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX:
                    // Magne 2 offers the D21B with D24 pairs, or D28, on a door or hatch, and only
                    // D23 on the sliding door.
                    if (m_CurrentParams.DwType == DoorWindowCollectionW.Door || m_CurrentParams.DwType == DoorWindowCollectionW.Hatch)
                    {
                        comboBoxFittings.Items.Add("JSM D21B + JSM D24");
                        comboBoxFittings.Items.Add("JSM D21B + JSM D24 + Handle");
                        comboBoxFittings.Items.Add("JSM D28 Handle profile for Magne");
                        comboBoxFittings.Enabled = true;
                        comboBoxMagneDistance.Enabled = true;
                        comboBoxMagneDistance.Items.Add(m_CurrentParams.AdditionalEquipment.GetDoorLockMiddleDistance(m_DwHeight).ToString());
                        labelPlacementInHeight2.Text = string.Format("[0-{0:F2}mm]", m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight));
                    }
                    else if (m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56)
                    {
                        comboBoxFittings.Items.Add("JSM D23");
                        comboBoxFittings.Enabled = true;
                        comboBoxMagneDistance.Enabled = true;
                        comboBoxMagneDistance.Items.Add(m_CurrentParams.AdditionalEquipment.GetDoorLockMiddleDistance(m_DwHeight).ToString());
                        labelPlacementInHeight2.Text = string.Format("[0-{0:F2}mm]", m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight));
                    }
                    else
                    {
                        // A single empty entry keeps the list non-empty, so the SelectedIndex
                        // assignment below has an index 0 to select.
                        comboBoxFittings.Items.Add("");
                    }
                    break;
                default:
                    // No lock, and any family not listed, gives the same single empty entry with
                    // the list left disabled. Read then stores no fittings, because it clears
                    // every fittings code before its switch.
                    comboBoxFittings.Items.Add("");
                    break;
            }
            // The first entry is selected before the previous name is tried, so an unknown name
            // still leaves a valid selection. This raises comboBoxFittings_SelectedIndexChanged.
            // That handler is silent during Load, but when the lock handler triggers it, it calls
            // Read and refills the distance box with the middle value.
            comboBoxFittings.SelectedIndex = 0;

            // The middle distance is preselected only when no distance is stored, so an edited
            // distance survives a reload.
            if (comboBoxMagneDistance.Items.Count > 0 && m_CurrentParams.DistanceInHeight == -1)
                comboBoxMagneDistance.SelectedIndex = 0;
            
            // The lock handler passes no name, so after a lock change the first entry of the new
            // list stays selected.
            if(previousFittings != null)
                comboBoxFittings.SelectedItem = previousFittings;
        }

		/// <summary>
		/// The order of steps matters. Write fills the controls from the stored parameters while
		/// every item name still exists. Enabling follows the door type, and then the hinge and
		/// lock lists are pruned. The lock family is then derived from the name Write selected, and
		/// the fittings list is rebuilt with the fittings name Write selected. m_LoadInProgress
		/// stays set until the end, so the fittings change handler neither reads the controls nor
		/// resets the stored height distance while the list is rebuilt.
		/// </summary>
		private void FormDoorWindowParameters_Load(object sender, System.EventArgs e)
		{
		    m_LoadInProgress = true;
		    toolTip1.SetToolTip(checkBoxGasSpring1, "The first gas spring according to the segment's direction.");
            toolTip1.SetToolTip(checkBoxGasSpring2, "The second gas spring according to the segment's direction.");
            toolTip1.SetToolTip(comboBoxMagneDistance, "Distance from the lowest point of the moving part.");
            toolTip1.SetToolTip(labelPlacementInHeight, "Distance from the lowest point of the moving part.");
            
            this.Write();

		    errorProvider1.SetIconAlignment(this.buttonOK, System.Windows.Forms.ErrorIconAlignment.TopLeft);
		    errorProvider1.SetIconPadding(this.textBoxLeftFrameRotation, 2);
			
			// Frame-only mode skips the whole type-based block below, including the sets list and
			// the default set. An Add in this mode therefore keeps the equipment Write displayed.
			if( m_FrameOnly == true )
			{
				this.Text = "Door/Hatch frame";
				this.textBoxLeftFrameRotation.Enabled = false;
				this.textBoxRightFrameRotation.Enabled = false;
				this.textBoxHeight.Enabled = false;
				this.labelHeight.Enabled = false;
				this.textBoxNumOfHinges.Enabled = false;
				this.comboBoxHingesType.Enabled = false;
				this.checkBoxJsmD11b.Enabled = false;
				this.checkBoxJsmD11c.Enabled = false;
				this.checkBoxJsmd12.Enabled = false;
				this.checkBoxJsmd12a.Enabled = false;
				this.checkBoxJsmd12b.Enabled = false;
				this.checkBoxJsmd13.Enabled = false;
				this.checkBoxJsmd13a.Enabled = false;
				this.checkBoxJsmd13b.Enabled = false;
				this.checkBoxJsmd14.Enabled = false;
				this.checkBoxJsny5b1.Enabled = false;
				this.checkBoxJsny5b2.Enabled = false;
				this.checkBoxAdamM12_Eva_Jsmd4h.Enabled = false;
				this.checkBoxAdam3mCable_Eva.Enabled = false;
				this.checkBoxAdam10mCable_Eva.Enabled = false;
				this.checkBoxAdamE10mCable_EvaE.Enabled = false;
				this.checkBoxAdamE05mCableM12_EvaE.Enabled = false;
				this.checkBoxAdamE20mCable_EvaE.Enabled = false;
				this.checkBoxJsml1AYellow.Enabled = false;
				this.checkBoxJsml1BGray.Enabled = false;
				this.checkBoxJsny8m_24DC_JsmD4D.Enabled = false;
				this.checkBoxJsny8s_24DC_JsmD4D.Enabled = false;
				this.checkBoxJsny8m_230AC_JsmD4D.Enabled = false;
				this.checkBoxJsny8s_230AC_JsmD4D.Enabled = false;
				this.checkBoxJsny8m_24DC_JsmD4C.Enabled = false;
				this.checkBoxJsny8s_24DC_JsmD4C.Enabled = false;
				this.checkBoxJsny8m_230AC_JsmD4C.Enabled = false;
				this.checkBoxJsny8s_230AC_JsmD4C.Enabled = false;
				this.checkBoxRightSideOfSegment.Enabled = false;
				this.checkBoxOpenningDirection.Enabled = false;
				this.checkBoxHorizontalProfileAbove.Enabled = false;
			}
			else
			{
				// The type description decides which rotation boxes are enabled. A type with
				// translation reuses the same boxes, relabelled as percentages.
				DoorWindowDescriptionW dw = DoorWindowCollectionW.GetDoorWindow( m_CurrentParams.DwType );
				
				// The description's DWName replaces the designer caption as the window title.
				this.Text = dw.DWName;
				// The two boxes start from the type's rotation flags, and the translation branches
				// may then override them. A type without translation keeps these two values.
				this.textBoxLeftFrameRotation.Enabled = dw.HasLeftFrameRotation;
				this.textBoxRightFrameRotation.Enabled = dw.HasRightFrameRotation;
				// With one translation, the right box is disabled even if the type reports a right
				// rotation. With two translations, both boxes are enabled whatever the rotation
				// flags say.
				if (dw.HasTranslation && dw.HasTranslation2)
				{
					this.textBoxLeftFrameRotation.Enabled = true;
					this.textBoxRightFrameRotation.Enabled = true;
					labelLeftPartRotation.Text = "Translation left [%]:";
					labelRightPartRotation.Text = "Translation right [%]:";
				}
				else if (dw.HasTranslation)
				{
					this.textBoxLeftFrameRotation.Enabled = true;
					labelLeftPartRotation.Text = "Translation [%]:";
					this.textBoxRightFrameRotation.Enabled = false;
					// Only the right label is disabled; the left label keeps its state.
					labelRightPartRotation.Enabled = false;

				}
				// A stored hinge count of 0 marks a type without hinges, so both hinge inputs are
				// locked.
				if( m_CurrentParams.NumOfHinges == 0 )
				{
					this.textBoxNumOfHinges.Enabled = false;
					this.comboBoxHingesType.Enabled = false;
				}

				// Each box is enabled exactly when its code applies to the type. The checked
				// states Write set are kept on disabled boxes, and Read still stores most of them.
				this.checkBoxJsmD11b.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11B);
				this.checkBoxJsmD11c.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11C);
				this.checkBoxJsmd12.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12);
				this.checkBoxJsmd12a.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12A);
				this.checkBoxJsmd12b.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12B);
				this.checkBoxJsmd13.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13);
				this.checkBoxJsmd13a.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13A);
				this.checkBoxJsmd13b.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13B);
				this.checkBoxJsmd14.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D14);
				this.checkBoxJsny5b1.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4AA);
				this.checkBoxJsny5b2.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4B);

				this.checkBoxAdamM12_Eva_Jsmd4h.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_M12_and_EVA);
				this.checkBoxAdam3mCable_Eva.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_3m_cable_and_EVA);
				this.checkBoxAdam10mCable_Eva.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_10m_cable_and_EVA);
				this.checkBoxAdamE10mCable_EvaE.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_10m);
				this.checkBoxAdamE05mCableM12_EvaE.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_05m);
				this.checkBoxAdamE20mCable_EvaE.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_20m);


				// The end-cap box is enabled if either code variant applies.
				this.checkBoxJsml1AYellow.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow) || m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A);
				this.checkBoxJsml1BGray.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray) || m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B);
				this.checkBoxJsny8m_24DC_JsmD4D.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4D);
				this.checkBoxJsny8s_24DC_JsmD4D.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4D);
				this.checkBoxJsny8m_230AC_JsmD4D.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4D);
				this.checkBoxJsny8s_230AC_JsmD4D.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4D);
				this.checkBoxJsny8m_24DC_JsmD4C.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4C);
				this.checkBoxJsny8s_24DC_JsmD4C.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4C);
				this.checkBoxJsny8m_230AC_JsmD4C.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4C);
				this.checkBoxJsny8s_230AC_JsmD4C.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4C);

				this.checkBoxUseDoubleProfile.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.UseDoubleProfile);
				this.checkBoxJsml4AYellow.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML4A_yellow);
				this.checkBoxJsml4BGray.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML4B_gray);

                // The type combo's enabled state depends on the applicability of GasSpringD22
                // alone.
                this.comboBoxGasSpringType.Enabled = m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22);
                // The spring position boxes are enabled only when a gas spring type other than
                // "None" is chosen.
                this.checkBoxGasSpring1.Enabled = this.checkBoxGasSpring2.Enabled = comboBoxGasSpringType.Enabled && (string) comboBoxGasSpringType.SelectedItem != "None"; 
				
				// The double profile takes L4 caps and the single profile takes L1 caps. Only the
				// matching pair stays enabled.
				if( checkBoxUseDoubleProfile.Checked == true )
					this.checkBoxJsml1AYellow.Enabled = this.checkBoxJsml1BGray.Enabled = false;
				else
					this.checkBoxJsml4AYellow.Enabled = this.checkBoxJsml4BGray.Enabled = false;

				// The sets list is filled here so that SetItemsDefault can find the user default.
				// The sets button is disabled when the type has no applicable equipment.
				m_AdditionalEquipment.FillDwTemplateOptionsList();
				if( m_CurrentParams.AdditionalEquipment.NumOfApplicableItems == 0 )
					this.buttonAES.Enabled = false;
				// For a new item, the user's default set replaces the values Write placed. An
				// edited item keeps its stored values.
				if( m_Action == DialogAction.Add )
					m_AdditionalEquipment.SetItemsDefault();

				// On a double door, D13A requires the horizontal profile above.
				// checkBoxHorizontalProfileAbove_CheckedChanged keeps this in sync.
				if( m_CurrentParams.HorizontalProfileExists == false && m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor )
					this.checkBoxJsmd13a.Enabled = false;
			}
			
			// Double types have no single opening direction, so the box is forced off.
			if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleHatch ||
				m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor ||
				m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor )
			{
				// Changing the box here does not touch m_CurrentParams. The false value is stored
				// the next time Read runs.
				this.checkBoxOpenningDirection.Checked = false;
				this.checkBoxOpenningDirection.Enabled = false;
			}
			// Sliding types have no hinges but use the lowest profile extension.
			if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 ||
				m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor )
			{
				this.labelNumOfHinges.Enabled = false;
				this.textBoxNumOfHinges.Enabled = false;
				this.comboBoxHingesType.Enabled = false;
				this.labelLowestProfileExtension.Enabled = true;
				this.textBoxLowestProfileExtension.Enabled = true;
			}
			// A double sliding door has one extension for each part.
			if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor )
			{
				this.labelLowestProfileExtension.Text = "Lowest prof. extension left:";
				this.labelLowestProfileExtension2.Enabled = true;
				this.textBoxLowestProfileExtension2.Enabled = true;
			}

			// Every preview is hidden before one is shown. The sliding door and double sliding
			// door previews keep the designer's hidden default until they are chosen below.
			this.pictureBoxHatch.Visible = false;
			this.pictureBoxDoubleDoor.Visible = false;
			this.pictureBoxSlidingHatch.Visible = false;
			this.pictureBoxDoor.Visible = false;
			this.pictureBoxSlidingHatch.Visible = false;
			this.pictureBoxDoubleHatch.Visible = false;
			this.pictureBoxFoldingDoor.Visible = false;
			this.pictureBoxFoldingHatch.Visible = false;

			// The horizontal profile option is enabled only for single and double doors. The
			// designer disables it for all other types.
			if( m_CurrentParams.DwType == DoorWindowCollectionW.Door )
			{
				this.pictureBoxDoor.Visible = true;
				this.checkBoxHorizontalProfileAbove.Enabled = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor )
			{
				this.pictureBoxDoubleDoor.Visible = true;
				this.checkBoxHorizontalProfileAbove.Enabled = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.FoldingDoor )
			{
				this.pictureBoxFoldingDoor.Visible = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 )
			{
				this.pictureBoxSlidingDoor.Visible = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor )
			{
				this.pictureBoxDoubleSlidingDoor.Visible = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.Hatch )
			{
				this.pictureBoxHatch.Visible = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleHatch )
			{
				this.pictureBoxDoubleHatch.Visible = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingHatch )
			{
				this.pictureBoxSlidingHatch.Visible = true;
			}
			else if( m_CurrentParams.DwType == DoorWindowCollectionW.FoldingHatch )
			{
				// Types not listed here, such as RollingDoorRD300, show no preview.
				this.pictureBoxFoldingHatch.Visible = true;
			}

			// For horizontal items, the right-side flag means opening upward.
			if( m_CurrentParams.IsHorizontal == true )
				this.checkBoxRightSideOfSegment.Text = "Opening direction is \"to up\"";
			// Horizontal hinges disable the opening direction box but keep its checked state, so
			// Read still stores whatever Write set.
			if( m_CurrentParams.AreHingesHorizontal == true )
				this.checkBoxOpenningDirection.Enabled = false;
			
			// Hinge entries are pruned after Write has selected by name.
			if( m_CurrentParams.DwType == DoorWindowCollectionW.Door ||
				m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor ||
				m_CurrentParams.DwType == DoorWindowCollectionW.Hatch ||
				m_CurrentParams.DwType == DoorWindowCollectionW.DoubleHatch )
			{
				// Doors, double doors, hatches and double hatches keep the three D-series hinges.
				// D1A, their fallback in Write, stays in the list.
				comboBoxHingesType.Items.Remove("JSM 35-K");
			}
			if( m_CurrentParams.DwType == DoorWindowCollectionW.FoldingDoor ||
				m_CurrentParams.DwType == DoorWindowCollectionW.FoldingHatch )
            {
				// Folding types lose only D1A, so D1C, D1C-outside and 35-K can still be selected.
				comboBoxHingesType.Items.Remove("JSM D1A");
			}
			if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 ||
				m_CurrentParams.DwType == DoorWindowCollectionW.SlidingHatch ||
				m_CurrentParams.DwType == DoorWindowCollectionW.RollingDoorRD300 ||
				m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor )
			{
				// Sliding and rolling types end with 35-K as the only entry, and the combo is
				// disabled.
				comboBoxHingesType.Items.Remove("JSM D1A");
				comboBoxHingesType.Items.Remove("JSM D1C");
				comboBoxHingesType.Items.Remove("JSM D1C-outside");
				comboBoxHingesType.Enabled = false;
            }

            // Locks exist only for a door or hatch (without Knox 1F) and for the JSMA56 sliding
            // door (without Knox 1A-B). Other types keep the box disabled.
            comboBoxDoorLock.Enabled = false;
            if (m_CurrentParams.DwType == DoorWindowCollectionW.Door ||
                m_CurrentParams.DwType == DoorWindowCollectionW.Hatch)
            {
                comboBoxDoorLock.Enabled = true;
                comboBoxDoorLock.Items.Remove("Knox 1F");
            }
            if (m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56)
            {
                comboBoxDoorLock.Enabled = true;
                comboBoxDoorLock.Items.Remove("Knox 1A-B");
            }

            // The lock family is taken from the displayed name's prefix. "Knox 1A" matches "Knox
            // 1A-B", "Magne 1" covers 1A and 1B as MagneD1A, and "Magne 2" covers 2A, 2AX, 2B and
            // 2BX as MagneD2A. "None" leaves NoItem. FillComboBoxFittings only distinguishes these
            // families. SelectedItem must not be null here.
            _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.NoItem;
            // The same four prefix tests appear in comboBoxDoorLock_SelectedIndexChanged. A new
            // lock name must be added to both, so that the fittings list matches its family
            // whether the lock comes from storage or from the user.
            if (((string) comboBoxDoorLock.SelectedItem).StartsWith("Knox 1A"))
            {
                _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A;
            }
            else if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Knox 1F"))
            {
                _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F;
            }
            else if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Magne 1"))
            {
                _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A;
            }
            else if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Magne 2"))
            {
                _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A;
            }

            // The name Write selected is passed on so the stored fittings survive the rebuild.
            FillComboBoxFittings((string)comboBoxFittings.SelectedItem);
            // Cleared only after the rebuild, so the fittings handler's first live run comes from
            // a change the user makes.
            m_LoadInProgress = false;
		}

		/// <summary>
		/// On a real count change, the distance of the old last row is kept, the rows are
		/// re-initialised from the height, and the controls are refilled. The old count must be at
		/// least 1.
		/// </summary>
		private void comboBoxNumRows_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// The items are the strings "1" to "5", so newNumRows is 1 to 5 whenever an item is
			// selected.
			int newNumRows = Convert.ToInt32( (string)comboBoxNumRows.SelectedItem );
			if( m_CurrentParams.FenceRows.Length != newNumRows )
			{
				// Read before Length changes, because the last index depends on the count. Going
				// from 3 rows to 2 reads Item(2), the old top row, and InitDwRows receives its
				// distance.
				double bottomDistance = m_CurrentParams.FenceRows.Item(m_CurrentParams.FenceRows.Length-1).DistanceFromGround;
				m_CurrentParams.FenceRows.Length = newNumRows;
				// This handler runs no Read, so the Write below refills the grid and the other
				// boxes from m_CurrentParams and replaces edits not yet read. Only the height
				// distance is saved first.
				this.m_CurrentParams.InitDwRows( m_DwHeight, bottomDistance );
				// Write shows the stored placement in height, so the typed one is stored first.
				m_CurrentParams.DistanceInHeight = string.IsNullOrEmpty(this.comboBoxMagneDistance.Text) ? -1 : double.Parse(this.comboBoxMagneDistance.Text);
				this.Write();
			}
		}

		/// <summary>
		/// The dialog closes only when Read succeeds and the rows rise by more than 44 each,
		/// because buttonOK carries no DialogResult of its own. For example, rows at 100 and 144
		/// are rejected, while rows at 100 and 144.5 pass.
		/// </summary>
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			bool checksOk = Read();
			if( checksOk )
			{
				// Each row must lie more than 44 above the row below it. Because checksOk is part
				// of the loop condition, the loop stops at the first bad pair and the message
				// appears only once.
				for(int i=1; checksOk && i<m_CurrentParams.FenceRows.Length; i++)
				{
					// The test uses >=, so a gap of exactly 44 fails.
					if( m_CurrentParams.FenceRows.Item(i-1).DistanceFromGround + 44 >= m_CurrentParams.FenceRows.Item(i).DistanceFromGround )
					{
						checksOk = false;
						MessageBox.Show("Check the the middle line distances from the ground.", "SafeCAD Error!" , MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
			if( checksOk )
				this.DialogResult = DialogResult.OK;
		}

		/// <summary>
		/// Read runs first so that values typed into other controls survive the Write at the end.
		/// Checking the box lowers both the dialog height and the last fence row by heightChange,
		/// and unchecking raises them by the same amount. For example, with ProfileWidth 44 and
		/// DistanceFromUpper 6, heightChange is 50: a height of 2000 becomes 1950 when checked and
		/// 2000 again when unchecked.
		/// </summary>
		private void checkBoxHorizontalProfileAbove_CheckedChanged(object sender, System.EventArgs e)
		{
			if( m_WriteInProgress == false )
			{
				this.Read();
				double heightChange = DbxUtil2008.ProfileWidth + DoorWindowCollectionW.GetDoorWindow( m_CurrentParams.DwType ).DistanceFromUpper;
				if( checkBoxHorizontalProfileAbove.Checked == true )
				{
					// For example, with a heightChange of 50 and a top row at 1900, checking the
					// box moves that row to 1850 together with the height.
					this.m_DwHeight -= heightChange;
					// Only the last, highest row moves; the lower rows keep their distances.
					m_CurrentParams.FenceRows.Item(m_CurrentParams.FenceRows.Length-1).DistanceFromGround -= heightChange;
				}
				else
				{
					this.m_DwHeight += heightChange;
					m_CurrentParams.FenceRows.Item(m_CurrentParams.FenceRows.Length-1).DistanceFromGround += heightChange;
					// Removing the profile on a double door also drops D13A from the parameters.
					// Write then unchecks its box.
					if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor )
						m_CurrentParams.AdditionalEquipment.setItem( DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13A, false);
				}
				if( m_CurrentParams.DwType == DoorWindowCollectionW.DoubleDoor )
					this.checkBoxJsmd13a.Enabled = checkBoxHorizontalProfileAbove.Checked;
				m_CurrentParams.HorizontalProfileExists = this.checkBoxHorizontalProfileAbove.Checked;
				
				// Write shows the new height in the disabled height box and the new top row in the
				// grid.
				this.Write();
			}
		}

		
		/// <summary>
		/// The button's DialogResult closes the dialog; this handler adds nothing to that.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Set while one end-cap box changes its partner, so the partner's handler does not
		/// respond. The flag is shared by the L1 and L4 pairs.
		/// </summary>
		private bool chkBoxEndCapChangeInProgress;
		/// <summary>
		/// Yellow and gray L1 caps are exclusive: checking one unchecks the other. On sliding,
		/// double sliding and folding types, unchecking one checks the other, so one color always
		/// stays chosen. On other types both may be off.
		/// </summary>
		private void checkBoxJsml1AYellow_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxEndCapChangeInProgress == false)
			{
				if(((CheckBox)sender).Checked == true)
				{
					chkBoxEndCapChangeInProgress = true;
					// The sender is checked, so the negation sets gray to false.
					this.checkBoxJsml1BGray.Checked = ! this.checkBoxJsml1AYellow.Checked;
					chkBoxEndCapChangeInProgress = false;
				}
				else
				{
					if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 ||
						m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor ||
						m_CurrentParams.DwType == DoorWindowCollectionW.FoldingDoor ||
						m_CurrentParams.DwType == DoorWindowCollectionW.FoldingHatch )
					{
						chkBoxEndCapChangeInProgress = true;
						// The sender is unchecked here, so gray becomes checked. For example,
						// unchecking yellow on a folding door checks gray instead of leaving no
						// colour.
						this.checkBoxJsml1BGray.Checked = ! this.checkBoxJsml1AYellow.Checked;
						chkBoxEndCapChangeInProgress = false;
					}
				}
			}
		}

		/// <summary>
		/// Mirror of the yellow handler, with the roles of the two boxes swapped.
		/// </summary>
		private void checkBoxJsml1BGray_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxEndCapChangeInProgress == false)
			{
				if(((CheckBox)sender).Checked == true)
				{
					chkBoxEndCapChangeInProgress = true;
					this.checkBoxJsml1AYellow.Checked = ! this.checkBoxJsml1BGray.Checked;
					chkBoxEndCapChangeInProgress = false;
				}
				else
				{
					if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 ||
						m_CurrentParams.DwType == DoorWindowCollectionW.DoubleSlidingDoor ||
						m_CurrentParams.DwType == DoorWindowCollectionW.FoldingDoor ||
						m_CurrentParams.DwType == DoorWindowCollectionW.FoldingHatch )
					{
						chkBoxEndCapChangeInProgress = true;
						this.checkBoxJsml1AYellow.Checked = ! this.checkBoxJsml1BGray.Checked;
						chkBoxEndCapChangeInProgress = false;
					}
				}
			}
		}

		/// <summary>
		/// Set while one sensor box clears the others in its group.
		/// </summary>
		private bool chkBoxJsnyChangeInProgress;
		/// <summary>
		/// The four D4D boxes act as a single choice: checking one clears the other three.
		/// Unchecking leaves all four off. The D4C group further down works the same way,
		/// independently.
		/// </summary>
		private void checkBoxJsny8m_24DC_JsmD4D_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				// The sender is checked, so each negation gives false and the other three boxes
				// are cleared. Their own handlers see the flag set and return.
				this.checkBoxJsny8s_24DC_JsmD4D.Checked = ! this.checkBoxJsny8m_24DC_JsmD4D.Checked;
				this.checkBoxJsny8m_230AC_JsmD4D.Checked = ! this.checkBoxJsny8m_24DC_JsmD4D.Checked;
				this.checkBoxJsny8s_230AC_JsmD4D.Checked = ! this.checkBoxJsny8m_24DC_JsmD4D.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}

		/// <summary>
		/// Same rule, with the 8S 24DC box as the one that stays checked.
		/// </summary>
		private void checkBoxJsny8s_24DC_JsmD4D_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				this.checkBoxJsny8m_24DC_JsmD4D.Checked = ! this.checkBoxJsny8s_24DC_JsmD4D.Checked;
				this.checkBoxJsny8m_230AC_JsmD4D.Checked = ! this.checkBoxJsny8s_24DC_JsmD4D.Checked;
				this.checkBoxJsny8s_230AC_JsmD4D.Checked = ! this.checkBoxJsny8s_24DC_JsmD4D.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}


		/// <summary>
		/// Same rule, with the 8M 230AC box as the one that stays checked.
		/// </summary>
		private void checkBoxJsny8m_230AC_JsmD4D_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				this.checkBoxJsny8m_24DC_JsmD4D.Checked = ! this.checkBoxJsny8m_230AC_JsmD4D.Checked;
				this.checkBoxJsny8s_24DC_JsmD4D.Checked = ! this.checkBoxJsny8m_230AC_JsmD4D.Checked;
				this.checkBoxJsny8s_230AC_JsmD4D.Checked = ! this.checkBoxJsny8m_230AC_JsmD4D.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}

		/// <summary>
		/// Same rule, with the 8S 230AC box as the one that stays checked.
		/// </summary>
		private void checkBoxJsny8s_230AC_JsmD4D_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				this.checkBoxJsny8m_24DC_JsmD4D.Checked = ! this.checkBoxJsny8s_230AC_JsmD4D.Checked;
				this.checkBoxJsny8s_24DC_JsmD4D.Checked = ! this.checkBoxJsny8s_230AC_JsmD4D.Checked;
				this.checkBoxJsny8m_230AC_JsmD4D.Checked = ! this.checkBoxJsny8s_230AC_JsmD4D.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}


		/// <summary>
		/// The D4C group is separate from the D4D group, so one box of each may be checked at the
		/// same time.
		/// </summary>
		private void checkBoxJsny8m_24DC_JsmD4C_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				// Clears the other three D4C boxes and leaves the D4D group untouched.
				this.checkBoxJsny8s_24DC_JsmD4C.Checked = ! this.checkBoxJsny8m_24DC_JsmD4C.Checked;
				this.checkBoxJsny8m_230AC_JsmD4C.Checked = ! this.checkBoxJsny8m_24DC_JsmD4C.Checked;
				this.checkBoxJsny8s_230AC_JsmD4C.Checked = ! this.checkBoxJsny8m_24DC_JsmD4C.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}

		/// <summary>
		/// Same rule for the D4C group, with the 8S 24DC box as the one that stays checked.
		/// </summary>
		private void checkBoxJsny8s_24DC_JsmD4C_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				this.checkBoxJsny8m_24DC_JsmD4C.Checked = ! this.checkBoxJsny8s_24DC_JsmD4C.Checked;
				this.checkBoxJsny8m_230AC_JsmD4C.Checked = ! this.checkBoxJsny8s_24DC_JsmD4C.Checked;
				this.checkBoxJsny8s_230AC_JsmD4C.Checked = ! this.checkBoxJsny8s_24DC_JsmD4C.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}


		/// <summary>
		/// Same rule for the D4C group, with the 8M 230AC box as the one that stays checked.
		/// </summary>
		private void checkBoxJsny8m_230AC_JsmD4C_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				this.checkBoxJsny8m_24DC_JsmD4C.Checked = ! this.checkBoxJsny8m_230AC_JsmD4C.Checked;
				this.checkBoxJsny8s_24DC_JsmD4C.Checked = ! this.checkBoxJsny8m_230AC_JsmD4C.Checked;
				this.checkBoxJsny8s_230AC_JsmD4C.Checked = ! this.checkBoxJsny8m_230AC_JsmD4C.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}

		/// <summary>
		/// Same rule for the D4C group, with the 8S 230AC box as the one that stays checked.
		/// </summary>
		private void checkBoxJsny8s_230AC_JsmD4C_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxJsnyChangeInProgress == false && ((CheckBox)sender).Checked == true)
			{
				chkBoxJsnyChangeInProgress = true;
				this.checkBoxJsny8m_24DC_JsmD4C.Checked = ! this.checkBoxJsny8s_230AC_JsmD4C.Checked;
				this.checkBoxJsny8s_24DC_JsmD4C.Checked = ! this.checkBoxJsny8s_230AC_JsmD4C.Checked;
				this.checkBoxJsny8m_230AC_JsmD4C.Checked = ! this.checkBoxJsny8s_230AC_JsmD4C.Checked;
				chkBoxJsnyChangeInProgress = false;
			}
		}

		/// <summary>
		/// Only for the JSMA56 sliding door, a zero extension disables and clears D12A, and any
		/// other number enables it. Empty text is skipped. Text that does not parse, for example
		/// while typing, shows a message on that keystroke.
		/// </summary>
		private void textBoxLowestProfileExtension_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				// The handler also runs while Write fills the box. Write sets the D12A box
				// afterwards, and Load then enables boxes by applicability, so anything done here
				// during loading is overwritten.
				if( m_CurrentParams.DwType == DoorWindowCollectionW.SlidingDoorJsma56 && textBoxLowestProfileExtension.Text.Length > 0 )
				{
					// Only an exact zero disables the box; 0.5 or a negative number enables it.
					if( double.Parse(textBoxLowestProfileExtension.Text) == 0 )
					{
						this.checkBoxJsmd12a.Enabled = false;
						this.checkBoxJsmd12a.Checked = false;
					}
					else
					{
						this.checkBoxJsmd12a.Enabled = true;
					}
				}
			}
			catch( System.Exception exc )
			{
				MessageBox.Show( exc.Message, "SafeCAD Error!" , MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#region AdditionalEquipment class

		/// <summary>
		/// Manages the reusable equipment sets. Each ListViewItem's Tag is its DataRow in
		/// GlobalVariables.TblDwTemplateOptions. A set's equipment is stored in the
		/// "AdditionalEquipment" column as comma-separated integer codes produced by
		/// GetCurrentItems and read back by SetItems.
		/// </summary>
		private class AdditionalEquipment
		{
			/// <summary>
			/// The owning form. This class reaches the form's private controls and m_CurrentParams
			/// through it, which the nesting allows.
			/// </summary>
			private FormDoorWindowParameters m_form;
			
			/// <summary>
			/// Static, so the flag is shared by every instance of this class. While it is set,
			/// listViewAES_ItemCheck ignores the Checked changes made during filling and does not
			/// save.
			/// </summary>
			internal static bool listViewAES_InitInProgress;
			
			/// <summary>
			/// Created in the form's constructor, before Load, so no list is filled yet.
			/// </summary>
			internal AdditionalEquipment( FormDoorWindowParameters form )
			{
				m_form = form;
			}

			/// <summary>
			/// Applies the set marked as the user default. If no set is marked, the controls stay
			/// unchanged.
			/// </summary>
			internal void SetItemsDefault()
			{
				int itemDefault = this.IndexOfUserDefault();
				if( itemDefault != -1 )
				{
					// SetItems only sets controls. Its lock selection, however, raises
					// comboBoxDoorLock_SelectedIndexChanged, which calls Read, so part of the set
					// reaches m_CurrentParams at once.
					this.SetItems( (string)((DataRow)m_form.listViewAES.Items[itemDefault].Tag)["AdditionalEquipment"] );
				}
			}

			/// <summary>
			/// Returns the first row with UserDefault set, or -1 if there is none.
			/// </summary>
			internal int IndexOfUserDefault()
			{
				int itemDefault = -1;
				for( int i=0; i<m_form.listViewAES.Items.Count; i++ )
				{
					// The UserDefault column is cast straight to bool, so a null value there would
					// throw.
					if( (bool)((DataRow)m_form.listViewAES.Items[i].Tag)["UserDefault"] == true )
					{
						itemDefault = i;
						break;
					}
				}
				return itemDefault;
			}

			/// <summary>
			/// Rebuilds the list for the current type. The checkmark mirrors UserDefault, and
			/// application-default rows are shown in red.
			/// </summary>
			internal void FillDwTemplateOptionsList()
			{
				listViewAES_InitInProgress = true;

				// Rows come from the shared table for the current door type, in the order GetRows
				// returns them, and the list shows them in that order.
				DataRow[] templateRows = GlobalVariables.TblDwTemplateOptions.GetRows( m_form.m_CurrentParams.DwType );
				
				m_form.listViewAES.Items.Clear();
				for( int i=0; i<templateRows.Length; i++ )
				{
					ListViewItem newItem = m_form.listViewAES.Items.Add((string)templateRows[i]["TemplateName"]);
					newItem.Tag = templateRows[i];
					newItem.Checked = (bool)templateRows[i]["UserDefault"];
					// SubItems[0] is the item's own text, so this colours the name of an
					// application-default set red.
					if( (bool)templateRows[i]["ApplicationDefault"] == true )
						newItem.SubItems[0].ForeColor = Color.Red;
				}

				listViewAES_InitInProgress = false;
			}

			/// <summary>
			/// TemplateNo is renumbered to each item's list position. Update then commits every
			/// pending change in the table, including renames and deletions.
			/// </summary>
			internal void SaveDwTemplateOptionsList()
			{
				DataRow[] templateRows = new DataRow[m_form.listViewAES.Items.Count];
				for( int i=0; i<m_form.listViewAES.Items.Count; i++ )
				{
					if( m_form.listViewAES.Items[i] != null )
					{
						templateRows[i] = (DataRow)m_form.listViewAES.Items[i].Tag;
						// TemplateNo becomes the list position: items now at positions 0, 1 and 2
						// get 0, 1 and 2, whatever numbers they had before.
						templateRows[i]["TemplateNo"] = i;
					}
				}
				GlobalVariables.TblDwTemplateOptions.Update();
			}

			/// <summary>
			/// Builds the comma-separated code list from the controls in a fixed order, with a
			/// comma only between entries. It returns an empty string when nothing is selected. For
			/// example, if only two boxes with codes 3 and 5 were checked, the result is "3,5".
			/// SetItems parses the codes as Int16, so every code must fit in that range.
			/// </summary>
			internal string GetCurrentItems()
			{
				// The order of the checks fixes the order of the codes. SetItems reads them into a
				// Hashtable, so the order does not change what it restores. Hinge type, rotations
				// and rows are not part of a set.
				string retVal = "";
				// The first entry needs no comma test, because retVal is still empty here.
				if( m_form.checkBoxJsmD11b.Checked == true )
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11B).ToString();
				if( m_form.checkBoxJsmD11c.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11C).ToString();
				}
				if( m_form.checkBoxJsmd12.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12).ToString();
				}
				if( m_form.checkBoxJsmd12a.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12A).ToString();
				}
				if( m_form.checkBoxJsmd12b.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12B).ToString();
				}
				if( m_form.checkBoxJsmd13.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13).ToString();
				}
				if( m_form.checkBoxJsmd13a.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13A).ToString();
				}
				if( m_form.checkBoxJsmd13b.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13B).ToString();
				}
				if( m_form.checkBoxJsmd14.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D14).ToString();
				}
				if( m_form.checkBoxJsny5b1.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4AA).ToString();
				}
				if( m_form.checkBoxJsny5b2.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4B).ToString();
				}
				if( m_form.checkBoxAdamM12_Eva_Jsmd4h.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_M12_and_EVA).ToString();
				}
				if( m_form.checkBoxAdam3mCable_Eva.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_3m_cable_and_EVA).ToString();
				}
				if( m_form.checkBoxAdam10mCable_Eva.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_10m_cable_and_EVA).ToString();
				}
				if( m_form.checkBoxAdamE10mCable_EvaE.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_10m).ToString();
				}
				if( m_form.checkBoxAdamE05mCableM12_EvaE.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_05m).ToString();
				}
				if( m_form.checkBoxAdamE20mCable_EvaE.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_20m).ToString();
				}
				// Only one code is stored per end-cap color: the coloured variant if it applies to
				// this type, otherwise the plain one.
				if( m_form.checkBoxJsml1AYellow.Checked == true )
				{
					// The comma is added before the variant is chosen. When neither L1 variant
					// applies, an empty part is left, and SetItems skips empty parts.
					if( retVal != "" )
						retVal += ",";
					if( m_form.m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow) )
						retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow).ToString();
					else if( m_form.m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A) )
						retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A).ToString();
				}
				if( m_form.checkBoxJsml1BGray.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					if( m_form.m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray) )
						retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray).ToString();
					else if( m_form.m_CurrentParams.AdditionalEquipment.isApplicable(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B) )
						retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B).ToString();
				}
				if( m_form.checkBoxJsny8m_24DC_JsmD4D.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4D).ToString();
				}
				if( m_form.checkBoxJsny8s_24DC_JsmD4D.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4D).ToString();
				}
				if( m_form.checkBoxJsny8m_230AC_JsmD4D.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4D).ToString();
				}
				if( m_form.checkBoxJsny8s_230AC_JsmD4D.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4D).ToString();
				}
				if( m_form.checkBoxJsny8m_24DC_JsmD4C.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4C).ToString();
				}
				if( m_form.checkBoxJsny8s_24DC_JsmD4C.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4C).ToString();
				}
				if( m_form.checkBoxJsny8m_230AC_JsmD4C.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4C).ToString();
				}
				if( m_form.checkBoxJsny8s_230AC_JsmD4C.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4C).ToString();
				}
				if( m_form.checkBoxUseDoubleProfile.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.UseDoubleProfile).ToString();
				}
				if( m_form.checkBoxJsml4AYellow.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSML4A_yellow).ToString();
				}
				if( m_form.checkBoxJsml4BGray.Checked == true )
				{
					if( retVal != "" )
						retVal += ",";
					retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSML4B_gray).ToString();
				}

                if (m_form.checkBoxGasSpring1.Checked == true)
                {
                    if (retVal != "")
                        retVal += ",";
                    retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring1).ToString();
                }
                if (m_form.checkBoxGasSpring2.Checked == true)
                {
                    if (retVal != "")
                        retVal += ",";
                    retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring2).ToString();
                }
                // "None" adds no code, so SetItems falls back to "None" for sets without a gas
                // spring type.
                switch ((string)m_form.comboBoxGasSpringType.SelectedItem)
                {
                    case "JSM D22":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22).ToString();
                        break;
                    case "JSM D22A":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22A).ToString();
                        break;
                }
                // Each lock name adds exactly one code; None or a null selection adds nothing.
                switch ((string)m_form.comboBoxDoorLock.SelectedItem)
                {
                    case "Knox 1A-B":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A).ToString();
                        break;
                    case "Knox 1F":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F).ToString();
                        break;
                    case "Magne 1A":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A).ToString();
                        break;
                    case "Magne 1B":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B).ToString();
                        break;
                    case "Magne 2A":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A).ToString();
                        break;
                    case "Magne 2B":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B).ToString();
                        break;
                    case "Magne 2AX":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX).ToString();
                        break;
                    case "Magne 2BX":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX).ToString();
                        break;
                }
                // One fittings entry can add two or three codes. SetItems maps those combinations
                // back to the same entry.
                switch ((string)m_form.comboBoxFittings.SelectedItem)
                {
                    case "JSM D21B":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B).ToString();
                        break;
                    case "JSM D21B + Handle":
                        if (retVal != "")
                            retVal += ",";
                        // {0:D} formats the int as plain decimal digits, the same as ToString.
                        retVal += string.Format("{0:D},{1:D}", (int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, (int)DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B);
                        break;
                    case "JSM D28 Handle profile for Magne":
                        if (retVal != "")
                            retVal += ",";
                        retVal += ((int) DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D28).ToString();
                        break;
                    case "JSM D21B + JSM D24":
                        if (retVal != "")
                            retVal += ",";
                        retVal += string.Format("{0:D},{1:D}", (int) DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, (int) DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24);
                        break;
                    case "JSM D21B + JSM D24 + Handle":
                        if (retVal != "")
                            retVal += ",";
                        retVal += string.Format("{0:D},{1:D},{2:D}", (int) DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B, (int) DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24, (int) DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B);
                        break;
                    case "JSM D23":
                       if (retVal != "")
                            retVal += ",";
                        retVal += ((int)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D23).ToString();
                        break;
                }

				// For example, with only D11B and gas spring 1 checked and every combo on None or
				// its empty entry, the result is D11B's code, a comma, and then GasSpring1's code.
				return retVal;
			}

			/// <summary>
			/// Parses a comma-separated list of equipment codes and sets the controls from it.
			/// Empty parts are skipped, so an empty string clears every box and resets the combos
			/// to their first entry. Each part is parsed as Int16 and every lookup below casts its
			/// key to Int16. Hashtable boxes its keys and an Int32 key never equals an Int16 key,
			/// so both sides must keep the same type. A repeated code makes Hashtable.Add throw
			/// ArgumentException, and a non-numeric part makes Int16.Parse throw FormatException.
			/// Neither is caught here.
			/// </summary>
			internal void SetItems( string itemsToSet )
			{
				// The keys are boxed Int16 codes and the values are the original text parts. Only
				// the keys are looked up.
				Hashtable hashSet = new Hashtable();

				// Split returns one empty part for an empty string and for doubled commas; the
				// length test below drops those parts.
				string[] items = itemsToSet.Split(',');
				for(int i=0; i<items.Length; i++)
				{
					if( items[i].Length > 0 )
						hashSet.Add( Int16.Parse(items[i]), items[i] );
				}

		        // Setting Checked raises the same handlers as a click, so within each exclusive
		        // sensor group the last code applied wins.
		        m_form.checkBoxJsmD11b.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11B);
		        m_form.checkBoxJsmD11c.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D11C);
		        m_form.checkBoxJsmd12.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12);
		        m_form.checkBoxJsmd12a.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12A);
		        m_form.checkBoxJsmd12b.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D12B);
		        m_form.checkBoxJsmd13.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13);
		        m_form.checkBoxJsmd13a.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13A);
		        m_form.checkBoxJsmd13b.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D13B);
		        m_form.checkBoxJsmd14.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D14);
		        m_form.checkBoxJsny5b1.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4AA);
		        m_form.checkBoxJsny5b2.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY5B__D4B);
		        m_form.checkBoxAdamM12_Eva_Jsmd4h.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_M12_and_EVA);
		        m_form.checkBoxAdam3mCable_Eva.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_3m_cable_and_EVA);
		        m_form.checkBoxAdam10mCable_Eva.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_with_10m_cable_and_EVA);
		        m_form.checkBoxAdamE10mCable_EvaE.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_10m);
		        m_form.checkBoxAdamE05mCableM12_EvaE.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_05m);
		        m_form.checkBoxAdamE20mCable_EvaE.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.ADAM_E_with_M12_and_EVA_E_20m);
				// An L1 box is only updated when the current parameters already hold that code
				// variant. Otherwise the box keeps its state.
				if( m_form.m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow) == true )
					m_form.checkBoxJsml1AYellow.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A_yellow);
				// Both L1A variants drive one box, so when the parameters hold both codes, this
				// second test decides the box.
				if( m_form.m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A) == true )
					m_form.checkBoxJsml1AYellow.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1A);
				if( m_form.m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray) == true )
					m_form.checkBoxJsml1BGray.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B_gray);
				if( m_form.m_CurrentParams.AdditionalEquipment.itemExists(DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B) == true )
					m_form.checkBoxJsml1BGray.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSML1B);
				m_form.checkBoxJsny8m_24DC_JsmD4D.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4D);
				m_form.checkBoxJsny8s_24DC_JsmD4D.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4D);
				m_form.checkBoxJsny8m_230AC_JsmD4D.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4D);
				m_form.checkBoxJsny8s_230AC_JsmD4D.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4D);
				m_form.checkBoxJsny8m_24DC_JsmD4C.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_24DC_JSM_D4C);
				m_form.checkBoxJsny8s_24DC_JsmD4C.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_24DC_JSM_D4C);
				m_form.checkBoxJsny8m_230AC_JsmD4C.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8M_230AC_JSM_D4C);
				m_form.checkBoxJsny8s_230AC_JsmD4C.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSNY8S_230AC_JSM_D4C);
				// If this changes the box, its handler clears all four cap boxes and enables the
				// pair for the new profile. The L4 caps are set after it, so they take the set's
				// values.
				m_form.checkBoxUseDoubleProfile.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.UseDoubleProfile);
				m_form.checkBoxJsml4AYellow.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSML4A_yellow);
				m_form.checkBoxJsml4BGray.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSML4B_gray);

                m_form.checkBoxGasSpring1.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring1);
                m_form.checkBoxGasSpring2.Checked = hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpring2);
		        // When both codes are present, the later check wins, so D22A takes precedence over
		        // D22.
		        m_form.comboBoxGasSpringType.SelectedItem = "None";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22))
                    m_form.comboBoxGasSpringType.SelectedItem = "JSM D22";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.GasSpringD22A))
                    m_form.comboBoxGasSpringType.SelectedItem = "JSM D22A";

                // The lock combo is set before the fittings. Its change handler reads the controls
                // and rebuilds the fittings list for the new lock family, so the fittings names
                // below are matched against that rebuilt list.
                m_form.comboBoxDoorLock.SelectedItem = "None";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A))
                    m_form.comboBoxDoorLock.SelectedItem = "Knox 1A-B";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F))
                    m_form.comboBoxDoorLock.SelectedItem = "Knox 1F";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A))
                    m_form.comboBoxDoorLock.SelectedItem = "Magne 1A";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1B))
                    m_form.comboBoxDoorLock.SelectedItem = "Magne 1B";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A))
                    m_form.comboBoxDoorLock.SelectedItem = "Magne 2A";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2B))
                    m_form.comboBoxDoorLock.SelectedItem = "Magne 2B";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2AX))
                    m_form.comboBoxDoorLock.SelectedItem = "Magne 2AX";
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2BX))
                    m_form.comboBoxDoorLock.SelectedItem = "Magne 2BX";
                
                // The most specific combination is tested first, so a set holding D21B, D24 and
                // the handle is not shown as plain D21B. A name missing from the current list
                // leaves index 0 selected.
                m_form.comboBoxFittings.SelectedIndex = 0;
                if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B) &&
                    hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24) &&
                    hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B))
                    m_form.comboBoxFittings.SelectedItem = "JSM D21B + JSM D24 + Handle";
                else if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B) &&
                         hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.HandleProfileMagneD21B))
                    m_form.comboBoxFittings.SelectedItem = "JSM D21B + Handle";
                else if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B) &&
                         hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D24))
                    m_form.comboBoxFittings.SelectedItem = "JSM D21B + JSM D24";
                else if(hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D21B))
                    m_form.comboBoxFittings.SelectedItem = "JSM D21B";
                else if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D28))
                    m_form.comboBoxFittings.SelectedItem = "JSM D28 Handle profile for Magne";
                else if (hashSet.ContainsKey((Int16)DW_AdditionalEquipmentW.AdditionalEquipment.JSM_D23))
                    m_form.comboBoxFittings.SelectedItem = "JSM D23";
			}
		}
		#endregion				// AdditionalEquipment class [end]

		/// <summary>
		/// Created in the constructor right after InitializeComponent, so it exists before Load
		/// fills the sets list.
		/// </summary>
		private FormDoorWindowParameters.AdditionalEquipment m_AdditionalEquipment;

		/// <summary>
		/// Takes a snapshot of the current codes so that Close can restore them, because selecting
		/// a set in the list applies it at once. OK is disabled while the sets panel is open. The
		/// panel is made visible before an item is selected because
		/// listViewAES_SelectedIndexChanged only applies a set while the list is visible.
		/// IndexOfUserDefault must find a default row here, since its result is used as an index.
		/// </summary>
		private void buttonAES_Click(object sender, System.EventArgs e)
		{
			// The snapshot is built from the controls, so edits not yet read are included.
			m_OldSelectedItems = m_AdditionalEquipment.GetCurrentItems();
			this.panelOptions.Visible = false;
			this.panelAESets.Visible = true;
			this.buttonAES.Enabled = false;
			this.buttonOK.Enabled = false;
			// Refilled on every open, so renames, deletions and default changes made earlier show
			// up.
			m_AdditionalEquipment.FillDwTemplateOptionsList();
			// The refill cleared the selection, so whenever rows exist the user-default row is
			// selected. Because the panel is already visible, that set is applied at once.
			if( this.listViewAES.SelectedIndices.Count == 0 && this.listViewAES.Items.Count > 0 )
				this.listViewAES.Items[m_AdditionalEquipment.IndexOfUserDefault()].Selected = true;
		}

		/// <summary>
		/// Restores the codes from the snapshot, discarding any sets applied while browsing.
		/// </summary>
		private void buttonAESClose_Click(object sender, System.EventArgs e)
		{
			// Restoring goes through SetItems, so the lock and fittings combos are reselected by
			// name, and the lock handler may call Read again.
			this.panelOptions.Visible = true;
			this.panelAESets.Visible = false;
			this.buttonAES.Enabled = true;
			this.buttonOK.Enabled = true;
			m_AdditionalEquipment.SetItems( m_OldSelectedItems );
		}

		/// <summary>
		/// Keeps the set already applied on selection and returns to the options panel.
		/// </summary>
		private void buttonSelectSet_Click(object sender, System.EventArgs e)
		{
			this.panelOptions.Visible = true;
			this.panelAESets.Visible = false;
			this.buttonAES.Enabled = true;
			this.buttonOK.Enabled = true;
		}

		/// <summary>
		/// The new set stores the equipment currently shown, not a default. It is numbered one past
		/// the last item's TemplateNo, which needs at least one item in the list. The name is a
		/// placeholder for the user to edit in place.
		/// </summary>
		private void buttonCreateNew_Click(object sender, System.EventArgs e)
		{
			string newName = "<select row and click here to edit name>";
			// For example, if the last item's TemplateNo is 4, the new set is numbered 5.
			int newTemplateNo = (int)((DataRow)this.listViewAES.Items[this.listViewAES.Items.Count-1].Tag)["TemplateNo"] + 1;
			// The new row starts with UserDefault false and holds the codes from GetCurrentItems.
			// Its list item's Tag is the row that AddRow returns.
			this.listViewAES.Items.Add(newName).Tag = GlobalVariables.TblDwTemplateOptions.AddRow( m_CurrentParams.DwType, newTemplateNo, newName, false, m_AdditionalEquipment.GetCurrentItems() );
		}

		/// <summary>
		/// Overwrites the selected set with the current controls and saves. Application-default
		/// rows have this button disabled.
		/// </summary>
		private void buttonUpdateSet_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection selectedItems = listViewAES.SelectedIndices;
			// MultiSelect is off in the designer, so a single selected index is the only case
			// handled.
			if( selectedItems.Count == 1 )
			{
				int indexToUpdate = selectedItems[0];
				((DataRow)listViewAES.Items[indexToUpdate].Tag)["AdditionalEquipment"] = this.m_AdditionalEquipment.GetCurrentItems();
				m_AdditionalEquipment.SaveDwTemplateOptionsList();
				listViewAES.Focus();
			}
		}

		/// <summary>
		/// Deletes the selected set. If the deleted set was the user default, the checkmark moves
		/// to the application-default row, and its ItemCheck handler saves that row as the new
		/// default. SaveDwTemplateOptionsList then renumbers TemplateNo by list position and
		/// commits the deletion through Update. The neighbouring item is selected afterwards, which
		/// needs at least one item left in the list.
		/// </summary>
		private void buttonDeleteSet_Click(object sender, System.EventArgs e)
		{
			ListView.SelectedIndexCollection selectedItems = listViewAES.SelectedIndices;
			if( selectedItems.Count == 1 )
			{
				int indexToDelete = selectedItems[0];
				// Every item from the deleted position onwards is numbered one lower: deleting
				// index 2 of 5 gives items 2, 3 and 4 the numbers 1, 2 and 3. The save below
				// renumbers by position in any case.
				for( int i=indexToDelete; i<listViewAES.Items.Count; i++)
				{
					((DataRow)listViewAES.Items[i].Tag)["TemplateNo"] = i - 1;
				}
				if((bool)((DataRow)listViewAES.Items[indexToDelete].Tag)["UserDefault"] == true)
				{
					for( int i=0; i<listViewAES.Items.Count; i++)
					{
						if( (bool)((DataRow)listViewAES.Items[i].Tag)["ApplicationDefault"] == true )
						{
							// Checking raises listViewAES_ItemCheck. It marks this row as the
							// default, clears the flag on every other row, including the one being
							// deleted, and saves.
							listViewAES.Items[i].Checked = true;
							break;
						}
					}
				}
				((DataRow)listViewAES.Items[indexToDelete].Tag).Delete();
				// The row is marked deleted while its item, and so its Tag, is still in the list.
				// Only then is the item removed.
				this.listViewAES.Items.RemoveAt(indexToDelete);
				m_AdditionalEquipment.SaveDwTemplateOptionsList();
				// After removal, the following item has moved into indexToDelete. If the last item
				// was deleted, the new last item is selected instead. Selecting a row applies its
				// set to the controls.
				if( indexToDelete < listViewAES.Items.Count )
					listViewAES.Items[indexToDelete].Selected = true;
				else
					listViewAES.Items[indexToDelete-1].Selected = true;

				listViewAES.Focus();
			}
		}

		/// <summary>
		/// The checkmark works as a single choice: checking a row makes it the user default,
		/// unchecks every other row, and saves. The unchecks raised from here arrive as Unchecked
		/// and are ignored. ItemCheck fires before Checked changes, so the index comes from the
		/// event arguments.
		/// </summary>
		private void listViewAES_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if( AdditionalEquipment.listViewAES_InitInProgress == false )
			{
				if( e.NewValue == CheckState.Checked )
				{
					((DataRow)listViewAES.Items[e.Index].Tag)["UserDefault"] = true;
					for( int i=0; i<listViewAES.Items.Count; i++)
					{
						if( i != e.Index && listViewAES.Items[i] != null )
						{
							listViewAES.Items[i].Checked = false;
							((DataRow)listViewAES.Items[i].Tag)["UserDefault"] = false;
						}
					}
					// Saving here commits the new default at once; the checkmark has no separate
					// save step.
					m_AdditionalEquipment.SaveDwTemplateOptionsList();
				}
			}
		}

		/// <summary>
		/// Selecting a set applies it to the controls at once. Application-default rows cannot be
		/// updated or deleted. Deselection, which leaves zero selected items, and selection while
		/// the list is hidden are ignored.
		/// </summary>
		private void listViewAES_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( listViewAES.Visible == true && listViewAES.SelectedItems.Count == 1 )
			{
				ListViewItem item = listViewAES.SelectedItems[0];
				// A row without a Tag, such as the designer's placeholder item, is ignored.
				if( item.Selected == true && item.Tag != null )
				{
					DataRow row = (DataRow)item.Tag;
					m_AdditionalEquipment.SetItems((string)row["AdditionalEquipment"]);
					if((bool)row["ApplicationDefault"] == true)
					{
						buttonDeleteSet.Enabled = false;
						buttonUpdateSet.Enabled = false;
					}
					else
					{
						buttonDeleteSet.Enabled = true;
						buttonUpdateSet.Enabled = true;
					}
				}
			}
		}

		/// <summary>
		/// A null label means the edit was cancelled or the name was left unchanged. A new name is
		/// saved at once.
		/// </summary>
		private void listViewAES_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			if( e.Label == null ) return;
			((DataRow)listViewAES.Items[e.Item].Tag)["TemplateName"] = e.Label;
			m_AdditionalEquipment.SaveDwTemplateOptionsList();
		}

		private void label1_Click(object sender, System.EventArgs e)
		{
		
		}

		/// <summary>
		/// Switching the profile enables the matching cap pair and clears all four caps, so no caps
		/// of the other profile remain selected.
		/// </summary>
		private void checkBoxUseDoubleProfile_CheckedChanged(object sender, System.EventArgs e)
		{
			if( checkBoxUseDoubleProfile.Checked == true )
			{
				// Chained assignment: Checked is set to false first, and Enabled receives that
				// same false.
				this.checkBoxJsml1AYellow.Enabled = this.checkBoxJsml1AYellow.Checked = false;
				this.checkBoxJsml1BGray.Enabled = this.checkBoxJsml1BGray.Checked = false;
				this.checkBoxJsml4AYellow.Enabled = true;
				this.checkBoxJsml4AYellow.Checked = false;
				this.checkBoxJsml4BGray.Enabled = true;
				this.checkBoxJsml4BGray.Checked = false;
			}
			else
			{
				this.checkBoxJsml4AYellow.Enabled = this.checkBoxJsml4AYellow.Checked = false;
				this.checkBoxJsml4BGray.Enabled = this.checkBoxJsml4BGray.Checked = false;
				this.checkBoxJsml1AYellow.Enabled = true;
				this.checkBoxJsml1AYellow.Checked = false;
				this.checkBoxJsml1BGray.Enabled = true;
				this.checkBoxJsml1BGray.Checked = false;
			}
		}

		/// <summary>
		/// L4 caps are exclusive, but unchecking one never checks the other.
		/// </summary>
		private void checkBoxJsml4AYellow_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxEndCapChangeInProgress == false)
			{
				if(((CheckBox)sender).Checked == true)
				{
					chkBoxEndCapChangeInProgress = true;
					// The sender is checked, so the gray L4 box is cleared.
					this.checkBoxJsml4BGray.Checked = ! this.checkBoxJsml4AYellow.Checked;
					chkBoxEndCapChangeInProgress = false;
				}
			}
		}

		/// <summary>
		/// Mirror of the yellow L4 handler, with the two boxes swapped.
		/// </summary>
		private void checkBoxJsml4BGray_CheckedChanged(object sender, System.EventArgs e)
		{
			if(chkBoxEndCapChangeInProgress == false)
			{
				if(((CheckBox)sender).Checked == true)
				{
					chkBoxEndCapChangeInProgress = true;
					this.checkBoxJsml4AYellow.Checked = ! this.checkBoxJsml4BGray.Checked;
					chkBoxEndCapChangeInProgress = false;
				}
			}
		}

        /// <summary>
        /// Skipped during Write so that the stored spring positions are not overwritten. "None"
        /// disables and clears both positions, and choosing a type enables and checks both.
        /// </summary>
        private void comboBoxGasSpringType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if(!m_WriteInProgress)
            {
                switch ((string) comboBoxGasSpringType.SelectedItem)
                {
                    case "None":
                        checkBoxGasSpring1.Enabled = checkBoxGasSpring2.Enabled = false;
                        checkBoxGasSpring1.Checked = checkBoxGasSpring2.Checked = false;
                        break;
                    case "JSM D22":
                    case "JSM D22A":
                        // Either type enables and checks both positions, replacing any earlier
                        // choice of positions.
                        checkBoxGasSpring1.Enabled = checkBoxGasSpring2.Enabled = true;
                        checkBoxGasSpring1.Checked = checkBoxGasSpring2.Checked = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Read keeps pending edits before the lock family changes. DistanceInHeight is set to -1
        /// so that FillComboBoxFittings blanks the box and preselects the middle distance for the
        /// new lock.
        /// </summary>
        private void comboBoxDoorLock_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_WriteInProgress)
            {
                // The new lock name is already selected, so Read's lock switch stores the new lock
                // codes before the family is derived below.
                Read();
                _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.NoItem;
                if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Knox 1A"))
                {
                    _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1A;
                }
                else if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Knox 1F"))
                {
                    _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.KnoxD1F;
                }
                else if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Magne 1"))
                {
                    _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.MagneD1A;
                }
                else if (((string)comboBoxDoorLock.SelectedItem).StartsWith("Magne 2"))
                {
                    _currentDoorLockType = DW_AdditionalEquipmentW.AdditionalEquipment.MagneD2A;
                }
                m_CurrentParams.DistanceInHeight = -1;
                // No previous name is passed, so the fittings fall back to the first entry of the
                // rebuilt list.
                FillComboBoxFittings();
            }
        }

        /// <summary>
        /// Set by Load so that the fittings rebuild at its end keeps the stored DistanceInHeight
        /// instead of resetting it to the middle value.
        /// </summary>
        private bool m_LoadInProgress;
        /// <summary>
        /// Runs only on a user change. Read first stores the chosen fittings in the parameters,
        /// then the height distance is reset to the middle value and the allowed range is shown.
        /// This replaces any distance the user had typed.
        /// </summary>
        private void comboBoxFittings_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!m_WriteInProgress && !m_LoadInProgress)
            {
                // Read stores the new fittings and the current distance text before the distance
                // box is refilled.
                Read();

                this.comboBoxMagneDistance.Items.Clear();
                this.comboBoxMagneDistance.Items.Add(m_CurrentParams.AdditionalEquipment.GetDoorLockMiddleDistance(m_DwHeight).ToString());
                // Selecting index 0 puts the middle distance into the box text, and the next Read
                // stores it as DistanceInHeight.
                this.comboBoxMagneDistance.SelectedIndex = 0;
                labelPlacementInHeight2.Text = string.Format("[0-{0:F2}mm]", m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight));
            }
        }

        /// <summary>
        /// With a gas spring, a left rotation above 110, or one that is not a number, is rejected.
        /// Exactly 110 is accepted.
        /// Cancelling keeps focus in the box. The Cancel button does not cause validation, so it
        /// can still close the dialog.
        /// </summary>
        private void textBoxLeftFrameRotation_Validating(object sender, CancelEventArgs e)
        {
            // A null selection is not equal to None, so it also triggers the check.
            if (!m_WriteInProgress && (string)comboBoxGasSpringType.SelectedItem != "None")
            {
                double rotation;
                // A failed TryParse and any value above 110 are rejected alike; for example, 110.5
                // is rejected.
                if (!double.TryParse(textBoxLeftFrameRotation.Text, out rotation) || rotation > 110)
                {
                    e.Cancel = true;
                    // The whole text is selected so that the user can retype it directly.
                    textBoxLeftFrameRotation.Select(0, textBoxLeftFrameRotation.Text.Length);
                    errorProvider1.SetError(textBoxLeftFrameRotation, "If gas spring is selected, rotation angle must be lower than 110 degrees.");
                }
            }
        }

        private void textBoxLeftFrameRotation_Validated(object sender, EventArgs e)
        {
            // An empty message removes the error icon from the box.
            errorProvider1.SetError(textBoxLeftFrameRotation, "");
        }

        /// <summary>
        /// Empty or non-numeric text counts as -1 and is rejected, so a focused box cannot be left
        /// blank. The range is inclusive: with a maximum of 1200, 1200 passes and 1200.01 fails.
        /// </summary>
        private void comboBoxMagneDistance_Validating(object sender, CancelEventArgs e)
        {
            if (!m_WriteInProgress)
            {
                // The limit is recomputed from the current height on each validation, so a change
                // of height moves it.
                double maxDistance = m_CurrentParams.AdditionalEquipment.GetDoorLockMaxDistance(m_DwHeight);
                double inHeight;
                if (!double.TryParse(comboBoxMagneDistance.Text, out inHeight))
                    inHeight = -1;
                // A failed parse gives -1, which fails the lower bound, while 0 itself is
                // accepted.
                if (inHeight < 0 || inHeight > maxDistance)
                {
                    e.Cancel = true;
                    errorProvider1.SetError(comboBoxMagneDistance, string.Format("Value must be between 0.0 and {0:F2}", maxDistance));
                }
            }
        }

        private void comboBoxMagneDistance_Validated(object sender, EventArgs e)
        {
            // Clears the icon once the distance has passed validation.
            errorProvider1.SetError(comboBoxMagneDistance, "");
        }
    }
}
