/*
 * Lets the user pick one door or window type from a group of radio buttons while a matching
 * picture is shown beside them. All picture boxes sit at the same spot. Each radio handler makes
 * its own picture visible exactly while its button is checked, and on check stores the matching
 * DoorWindowCollectionW value. DoorWindowType hands that value out. The Load handler seeds the
 * value with the Double Hatch type, matching the button the designer checks. OK and Cancel close
 * the form through their DialogResult settings. With the control box turned off, those buttons or
 * Escape are the way to close it.
 */
using System;
using System.Drawing;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using Melsatia.Utilities;

namespace Melsatia.SafeCAD6.UI
{
	/// <summary>
	/// Summary description for FormSelectDoorWindowType.
	/// </summary>
	public class FormSelectDoorWindowType : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.PictureBox pictureBoxDoubleHatch;
		private System.Windows.Forms.RadioButton radioButtonDoubleHatch;
		private System.Windows.Forms.RadioButton radioButtonHatch;
		private System.Windows.Forms.RadioButton radioButtonSlidingHatch;
		private System.Windows.Forms.RadioButton radioButtonFoldingHatch;
		private System.Windows.Forms.RadioButton radioButtonDoor;
		private System.Windows.Forms.RadioButton radioButtonFoldingDoor;
		private System.Windows.Forms.RadioButton radioButtonDoubleDoor;
		private System.Windows.Forms.RadioButton radioButtonSlidingDoorJsma56;
		/// <summary>
		/// Every picture box has the same location (12,12) and the same size, so they overlap. Only
		/// the Double Hatch one starts visible; the others start hidden, and the radio handlers
		/// decide which one shows.
		/// </summary>
		private System.Windows.Forms.PictureBox pictureBoxHatch;
		private System.Windows.Forms.PictureBox pictureBoxSlidingHatch;
		private System.Windows.Forms.PictureBox pictureBoxFoldingHatch;
		private System.Windows.Forms.PictureBox pictureBoxDoor;
		private System.Windows.Forms.PictureBox pictureBoxDoubleDoor;
		private System.Windows.Forms.PictureBox pictureBoxFoldingDoor;
		private System.Windows.Forms.PictureBox pictureBoxSlidingDoorJsma56;
		private System.Windows.Forms.PictureBox pictureBoxRollerDoorRD300;
		private System.Windows.Forms.RadioButton radioButtonRollerDoorRD300;
		private System.Windows.Forms.RadioButton radioButtonDoubleSlidingDoor;
		private System.Windows.Forms.PictureBox pictureBoxDoubleSlidingDoor;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the DoorWindowCollectionW value for the checked type. It stays null until Load
		/// runs.
		/// </summary>
		private string m_DoorWindowType;

		public FormSelectDoorWindowType()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormSelectDoorWindowType));
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.pictureBoxDoubleHatch = new System.Windows.Forms.PictureBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.radioButtonDoubleSlidingDoor = new System.Windows.Forms.RadioButton();
			this.radioButtonRollerDoorRD300 = new System.Windows.Forms.RadioButton();
			this.radioButtonSlidingDoorJsma56 = new System.Windows.Forms.RadioButton();
			this.radioButtonFoldingDoor = new System.Windows.Forms.RadioButton();
			this.radioButtonDoubleDoor = new System.Windows.Forms.RadioButton();
			this.radioButtonDoor = new System.Windows.Forms.RadioButton();
			this.radioButtonFoldingHatch = new System.Windows.Forms.RadioButton();
			this.radioButtonSlidingHatch = new System.Windows.Forms.RadioButton();
			this.radioButtonHatch = new System.Windows.Forms.RadioButton();
			this.radioButtonDoubleHatch = new System.Windows.Forms.RadioButton();
			this.pictureBoxHatch = new System.Windows.Forms.PictureBox();
			this.pictureBoxSlidingHatch = new System.Windows.Forms.PictureBox();
			this.pictureBoxFoldingHatch = new System.Windows.Forms.PictureBox();
			this.pictureBoxDoor = new System.Windows.Forms.PictureBox();
			this.pictureBoxDoubleDoor = new System.Windows.Forms.PictureBox();
			this.pictureBoxFoldingDoor = new System.Windows.Forms.PictureBox();
			this.pictureBoxSlidingDoorJsma56 = new System.Windows.Forms.PictureBox();
			this.pictureBoxRollerDoorRD300 = new System.Windows.Forms.PictureBox();
			this.pictureBoxDoubleSlidingDoor = new System.Windows.Forms.PictureBox();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(584, 352);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "&Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(504, 352);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "&OK";
			// 
			// pictureBoxDoubleHatch
			// 
			this.pictureBoxDoubleHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoubleHatch.Image")));
			this.pictureBoxDoubleHatch.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxDoubleHatch.Name = "pictureBoxDoubleHatch";
			this.pictureBoxDoubleHatch.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxDoubleHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDoubleHatch.TabIndex = 12;
			this.pictureBoxDoubleHatch.TabStop = false;
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.radioButtonDoubleSlidingDoor,
																					this.radioButtonRollerDoorRD300,
																					this.radioButtonSlidingDoorJsma56,
																					this.radioButtonFoldingDoor,
																					this.radioButtonDoubleDoor,
																					this.radioButtonDoor,
																					this.radioButtonFoldingHatch,
																					this.radioButtonSlidingHatch,
																					this.radioButtonHatch,
																					this.radioButtonDoubleHatch});
			this.groupBox1.Location = new System.Drawing.Point(504, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(156, 228);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Door / Window Type";
			// 
			// radioButtonDoubleSlidingDoor
			// 
			this.radioButtonDoubleSlidingDoor.Location = new System.Drawing.Point(8, 184);
			this.radioButtonDoubleSlidingDoor.Name = "radioButtonDoubleSlidingDoor";
			this.radioButtonDoubleSlidingDoor.Size = new System.Drawing.Size(136, 16);
			this.radioButtonDoubleSlidingDoor.TabIndex = 8;
			this.radioButtonDoubleSlidingDoor.Text = "Double Sliding Door";
			this.radioButtonDoubleSlidingDoor.CheckedChanged += new System.EventHandler(this.radioButtonDoubleSlidingDoor_CheckedChanged);
			// 
			// radioButtonRollerDoorRD300
			// 
			this.radioButtonRollerDoorRD300.Location = new System.Drawing.Point(8, 204);
			this.radioButtonRollerDoorRD300.Name = "radioButtonRollerDoorRD300";
			this.radioButtonRollerDoorRD300.Size = new System.Drawing.Size(136, 16);
			this.radioButtonRollerDoorRD300.TabIndex = 9;
			this.radioButtonRollerDoorRD300.Text = "Roller Door RD 300";
			this.radioButtonRollerDoorRD300.CheckedChanged += new System.EventHandler(this.radioButtonRollerDoorRD300_CheckedChanged);
			// 
			// radioButtonSlidingDoorJsma56
			// 
			this.radioButtonSlidingDoorJsma56.Location = new System.Drawing.Point(8, 164);
			this.radioButtonSlidingDoorJsma56.Name = "radioButtonSlidingDoorJsma56";
			this.radioButtonSlidingDoorJsma56.Size = new System.Drawing.Size(136, 16);
			this.radioButtonSlidingDoorJsma56.TabIndex = 7;
			this.radioButtonSlidingDoorJsma56.Text = "Sliding Door JSMA 56";
			this.radioButtonSlidingDoorJsma56.CheckedChanged += new System.EventHandler(this.radioButtonSlidingDoorJsma56_CheckedChanged);
			// 
			// radioButtonFoldingDoor
			// 
			this.radioButtonFoldingDoor.Location = new System.Drawing.Point(8, 144);
			this.radioButtonFoldingDoor.Name = "radioButtonFoldingDoor";
			this.radioButtonFoldingDoor.Size = new System.Drawing.Size(136, 16);
			this.radioButtonFoldingDoor.TabIndex = 6;
			this.radioButtonFoldingDoor.Text = "Folding Door";
			this.radioButtonFoldingDoor.CheckedChanged += new System.EventHandler(this.radioButtonFoldingDoor_CheckedChanged);
			// 
			// radioButtonDoubleDoor
			// 
			this.radioButtonDoubleDoor.Location = new System.Drawing.Point(8, 124);
			this.radioButtonDoubleDoor.Name = "radioButtonDoubleDoor";
			this.radioButtonDoubleDoor.Size = new System.Drawing.Size(136, 16);
			this.radioButtonDoubleDoor.TabIndex = 5;
			this.radioButtonDoubleDoor.Text = "Double Door";
			this.radioButtonDoubleDoor.CheckedChanged += new System.EventHandler(this.radioButtonDoubleDoor_CheckedChanged);
			// 
			// radioButtonDoor
			// 
			this.radioButtonDoor.Location = new System.Drawing.Point(8, 104);
			this.radioButtonDoor.Name = "radioButtonDoor";
			this.radioButtonDoor.Size = new System.Drawing.Size(136, 16);
			this.radioButtonDoor.TabIndex = 4;
			this.radioButtonDoor.Text = "Door";
			this.radioButtonDoor.CheckedChanged += new System.EventHandler(this.radioButtonDoor_CheckedChanged);
			// 
			// radioButtonFoldingHatch
			// 
			this.radioButtonFoldingHatch.Location = new System.Drawing.Point(8, 84);
			this.radioButtonFoldingHatch.Name = "radioButtonFoldingHatch";
			this.radioButtonFoldingHatch.Size = new System.Drawing.Size(136, 16);
			this.radioButtonFoldingHatch.TabIndex = 3;
			this.radioButtonFoldingHatch.Text = "Folding Hatch";
			this.radioButtonFoldingHatch.CheckedChanged += new System.EventHandler(this.radioButtonFoldingHatch_CheckedChanged);
			// 
			// radioButtonSlidingHatch
			// 
			this.radioButtonSlidingHatch.Location = new System.Drawing.Point(8, 64);
			this.radioButtonSlidingHatch.Name = "radioButtonSlidingHatch";
			this.radioButtonSlidingHatch.Size = new System.Drawing.Size(136, 16);
			this.radioButtonSlidingHatch.TabIndex = 2;
			this.radioButtonSlidingHatch.Text = "Sliding Hatch";
			this.radioButtonSlidingHatch.CheckedChanged += new System.EventHandler(this.radioButtonSlidingHatch_CheckedChanged);
			// 
			// radioButtonHatch
			// 
			this.radioButtonHatch.Location = new System.Drawing.Point(8, 44);
			this.radioButtonHatch.Name = "radioButtonHatch";
			this.radioButtonHatch.Size = new System.Drawing.Size(136, 16);
			this.radioButtonHatch.TabIndex = 1;
			this.radioButtonHatch.Text = "Hatch";
			this.radioButtonHatch.CheckedChanged += new System.EventHandler(this.radioButtonHatch_CheckedChanged);
			// 
			// radioButtonDoubleHatch
			// 
			this.radioButtonDoubleHatch.Checked = true;
			this.radioButtonDoubleHatch.Location = new System.Drawing.Point(8, 24);
			this.radioButtonDoubleHatch.Name = "radioButtonDoubleHatch";
			this.radioButtonDoubleHatch.Size = new System.Drawing.Size(136, 16);
			this.radioButtonDoubleHatch.TabIndex = 0;
			this.radioButtonDoubleHatch.TabStop = true;
			this.radioButtonDoubleHatch.Text = "Double Hatch";
			this.radioButtonDoubleHatch.CheckedChanged += new System.EventHandler(this.radioButtonDoubleHatch_CheckedChanged);
			// 
			// pictureBoxHatch
			// 
			this.pictureBoxHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxHatch.Image")));
			this.pictureBoxHatch.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxHatch.Name = "pictureBoxHatch";
			this.pictureBoxHatch.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxHatch.TabIndex = 13;
			this.pictureBoxHatch.TabStop = false;
			this.pictureBoxHatch.Visible = false;
			// 
			// pictureBoxSlidingHatch
			// 
			this.pictureBoxSlidingHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSlidingHatch.Image")));
			this.pictureBoxSlidingHatch.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxSlidingHatch.Name = "pictureBoxSlidingHatch";
			this.pictureBoxSlidingHatch.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxSlidingHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSlidingHatch.TabIndex = 14;
			this.pictureBoxSlidingHatch.TabStop = false;
			this.pictureBoxSlidingHatch.Visible = false;
			// 
			// pictureBoxFoldingHatch
			// 
			this.pictureBoxFoldingHatch.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFoldingHatch.Image")));
			this.pictureBoxFoldingHatch.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxFoldingHatch.Name = "pictureBoxFoldingHatch";
			this.pictureBoxFoldingHatch.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxFoldingHatch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxFoldingHatch.TabIndex = 15;
			this.pictureBoxFoldingHatch.TabStop = false;
			this.pictureBoxFoldingHatch.Visible = false;
			// 
			// pictureBoxDoor
			// 
			this.pictureBoxDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoor.Image")));
			this.pictureBoxDoor.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxDoor.Name = "pictureBoxDoor";
			this.pictureBoxDoor.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDoor.TabIndex = 16;
			this.pictureBoxDoor.TabStop = false;
			this.pictureBoxDoor.Visible = false;
			// 
			// pictureBoxDoubleDoor
			// 
			this.pictureBoxDoubleDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoubleDoor.Image")));
			this.pictureBoxDoubleDoor.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxDoubleDoor.Name = "pictureBoxDoubleDoor";
			this.pictureBoxDoubleDoor.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxDoubleDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDoubleDoor.TabIndex = 17;
			this.pictureBoxDoubleDoor.TabStop = false;
			this.pictureBoxDoubleDoor.Visible = false;
			// 
			// pictureBoxFoldingDoor
			// 
			this.pictureBoxFoldingDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxFoldingDoor.Image")));
			this.pictureBoxFoldingDoor.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxFoldingDoor.Name = "pictureBoxFoldingDoor";
			this.pictureBoxFoldingDoor.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxFoldingDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxFoldingDoor.TabIndex = 18;
			this.pictureBoxFoldingDoor.TabStop = false;
			this.pictureBoxFoldingDoor.Visible = false;
			// 
			// pictureBoxSlidingDoorJsma56
			// 
			this.pictureBoxSlidingDoorJsma56.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxSlidingDoorJsma56.Image")));
			this.pictureBoxSlidingDoorJsma56.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxSlidingDoorJsma56.Name = "pictureBoxSlidingDoorJsma56";
			this.pictureBoxSlidingDoorJsma56.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxSlidingDoorJsma56.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxSlidingDoorJsma56.TabIndex = 19;
			this.pictureBoxSlidingDoorJsma56.TabStop = false;
			this.pictureBoxSlidingDoorJsma56.Visible = false;
			// 
			// pictureBoxRollerDoorRD300
			// 
			this.pictureBoxRollerDoorRD300.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxRollerDoorRD300.Image")));
			this.pictureBoxRollerDoorRD300.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxRollerDoorRD300.Name = "pictureBoxRollerDoorRD300";
			this.pictureBoxRollerDoorRD300.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxRollerDoorRD300.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBoxRollerDoorRD300.TabIndex = 20;
			this.pictureBoxRollerDoorRD300.TabStop = false;
			this.pictureBoxRollerDoorRD300.Visible = false;
			// 
			// pictureBoxDoubleSlidingDoor
			// 
			this.pictureBoxDoubleSlidingDoor.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxDoubleSlidingDoor.Image")));
			this.pictureBoxDoubleSlidingDoor.Location = new System.Drawing.Point(12, 12);
			this.pictureBoxDoubleSlidingDoor.Name = "pictureBoxDoubleSlidingDoor";
			this.pictureBoxDoubleSlidingDoor.Size = new System.Drawing.Size(480, 360);
			this.pictureBoxDoubleSlidingDoor.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBoxDoubleSlidingDoor.TabIndex = 21;
			this.pictureBoxDoubleSlidingDoor.TabStop = false;
			this.pictureBoxDoubleSlidingDoor.Visible = false;
			// 
			// FormSelectDoorWindowType
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(674, 388);
			this.ControlBox = false;
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.pictureBoxDoubleSlidingDoor,
																		  this.pictureBoxRollerDoorRD300,
																		  this.pictureBoxFoldingDoor,
																		  this.pictureBoxSlidingDoorJsma56,
																		  this.pictureBoxDoubleDoor,
																		  this.pictureBoxDoor,
																		  this.pictureBoxFoldingHatch,
																		  this.pictureBoxSlidingHatch,
																		  this.pictureBoxHatch,
																		  this.groupBox1,
																		  this.pictureBoxDoubleHatch,
																		  this.buttonCancel,
																		  this.buttonOK});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormSelectDoorWindowType";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Door / Window Type";
			this.Load += new System.EventHandler(this.FormSelectDoorWindowType_Load);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The designer sets radioButtonDoubleHatch.Checked before attaching its CheckedChanged
		/// handler, so that handler never fires for the initial state. The default type has to be
		/// set here to match it.
		/// </summary>
		private void FormSelectDoorWindowType_Load(object sender, System.EventArgs e)
		{
			m_DoorWindowType = DoorWindowCollectionW.DoubleHatch;
		}

		/// <summary>
		/// Each change fires this kind of handler twice: once for the button being unchecked and
		/// once for the one being checked. Visible follows Checked, so the old picture hides and
		/// the new one shows. The type is assigned only on check, so unchecking never overwrites
		/// the new choice, whatever order the two events arrive in.
		/// </summary>
		private void radioButtonDoubleHatch_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxDoubleHatch.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.DoubleHatch;
		}

		private void radioButtonHatch_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxHatch.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.Hatch;
		}

		private void radioButtonSlidingHatch_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxSlidingHatch.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.SlidingHatch;
		}

		private void radioButtonFoldingHatch_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxFoldingHatch.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.FoldingHatch;
		}

		private void radioButtonDoor_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxDoor.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.Door;
		}

		private void radioButtonDoubleDoor_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxDoubleDoor.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.DoubleDoor;
		}

		private void radioButtonFoldingDoor_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxFoldingDoor.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.FoldingDoor;
		}

		private void radioButtonSlidingDoorJsma56_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxSlidingDoorJsma56.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.SlidingDoorJsma56;
		}

		private void radioButtonRollerDoorRD300_CheckedChanged(object sender, System.EventArgs e)
		{
			// Unlike the other pictures, this box uses AutoSize, so it takes the image's own size
			// instead of stretching to 480×360.
			pictureBoxRollerDoorRD300.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.RollingDoorRD300;
		}

		private void radioButtonDoubleSlidingDoor_CheckedChanged(object sender, System.EventArgs e)
		{
			pictureBoxDoubleSlidingDoor.Visible = ((RadioButton)sender).Checked;
			if (((RadioButton)sender).Checked)
				m_DoorWindowType = DoorWindowCollectionW.DoubleSlidingDoor;
		}

		/// <summary>
		/// Read-only. It returns the most recently checked type, and is Double Hatch if the user
		/// changes nothing after Load.
		/// </summary>
		public string DoorWindowType
		{
			get {return m_DoorWindowType;}
		}
	}
}
