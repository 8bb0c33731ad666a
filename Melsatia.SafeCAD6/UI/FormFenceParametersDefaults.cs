/*
 * A dialog that lists saved fence parameter templates from the global defaults table and works
 * with its owner, which must be a FormFenceParameters, since every handler casts Owner to that
 * type. The Show for Standard Fence and Show for Express Fence check boxes filter the list through
 * FillListView, and each list item's Tag holds its DataRow, which the handlers read for
 * TemplateNo, TemplateName, ApplicationDefault and UserDefault. Selecting an item loads its
 * parameters into the owner. Create New and Update first make the owner read its fields, then
 * store the owner's CurrentParams. Checking an item makes it the table's single user default, and
 * closing is handed to the owner.
 */
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Melsatia.SafeCAD6;
using Melsatia.Utilities;

namespace Melsatia.SafeCAD6.UI{
	//******************************************************************
	public class FormFenceParametersDefaults : Form{
		//****************************************************************
		private ColumnHeader columnHeaderName;
		private Button buttonCreateNew;
		private Label label1;
		private Button buttonClose;
		private Button buttonSelect;
		private Button buttonDelete;
		private Button buttonUpdate;
		
		private ListView listViewDefaults;
		internal CheckBox checkBoxShowStandard;
		internal CheckBox checkBoxShowExpress;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components = null;
		/// <summary>
		/// Only the Close button sets this flag, and the Closing handler clears it, so that handler
		/// can tell a button-started close from any other.
		/// </summary>
		private bool buttonCloseClick;
		/// <summary>
		/// True while FillListView rebuilds the list, so the ItemCheck events raised by restoring
		/// each row's UserDefault check do not change the stored default.
		/// </summary>
		internal bool listViewInitInProgress;
		//***************************************************************
		public FormFenceParametersDefaults(){
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}
		//**************************************************************
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ){
			if (disposing && components != null){
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		//=================== Windows designer code - start =============

		private void InitializeComponent(){
			System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem(new System.Windows.Forms.ListViewItem.ListViewSubItem[] {new System.Windows.Forms.ListViewItem.ListViewSubItem(null, "SafeCAD Default", System.Drawing.SystemColors.WindowText, System.Drawing.SystemColors.Window, new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0))))}, -1);
			this.listViewDefaults = new System.Windows.Forms.ListView();
			this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
			this.buttonSelect = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonUpdate = new System.Windows.Forms.Button();
			this.buttonCreateNew = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.checkBoxShowStandard = new System.Windows.Forms.CheckBox();
			this.checkBoxShowExpress = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// listViewDefaults
			// 
			this.listViewDefaults.CheckBoxes = true;
			this.listViewDefaults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																								this.columnHeaderName});
			this.listViewDefaults.FullRowSelect = true;
			this.listViewDefaults.GridLines = true;
			this.listViewDefaults.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewDefaults.HideSelection = false;
			listViewItem1.Checked = true;
			listViewItem1.StateImageIndex = 1;
			listViewItem1.UseItemStyleForSubItems = false;
			this.listViewDefaults.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
																							  listViewItem1});
			this.listViewDefaults.LabelEdit = true;
			this.listViewDefaults.LabelWrap = false;
			this.listViewDefaults.Location = new System.Drawing.Point(8, 56);
			this.listViewDefaults.MultiSelect = false;
			this.listViewDefaults.Name = "listViewDefaults";
			this.listViewDefaults.Size = new System.Drawing.Size(252, 210);
			this.listViewDefaults.TabIndex = 10;
			this.listViewDefaults.View = System.Windows.Forms.View.Details;
			this.listViewDefaults.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewDefaults_AfterLabelEdit);
			this.listViewDefaults.SelectedIndexChanged += new System.EventHandler(this.listViewDefaults_SelectedIndexChanged);
			this.listViewDefaults.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listViewDefaults_ItemCheck);
			// 
			// columnHeaderName
			// 
			this.columnHeaderName.Text = "Name";
			this.columnHeaderName.Width = 220;
			// 
			// buttonSelect
			// 
			this.buttonSelect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonSelect.Location = new System.Drawing.Point(8, 416);
			this.buttonSelect.Name = "buttonSelect";
			this.buttonSelect.Size = new System.Drawing.Size(252, 23);
			this.buttonSelect.TabIndex = 20;
			this.buttonSelect.Text = "&Select && Close";
			this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(8, 448);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(252, 23);
			this.buttonClose.TabIndex = 21;
			this.buttonClose.Text = "&Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonDelete.Location = new System.Drawing.Point(8, 368);
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.Size = new System.Drawing.Size(252, 23);
			this.buttonDelete.TabIndex = 19;
			this.buttonDelete.Text = "&Delete";
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonUpdate
			// 
			this.buttonUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonUpdate.Location = new System.Drawing.Point(8, 336);
			this.buttonUpdate.Name = "buttonUpdate";
			this.buttonUpdate.Size = new System.Drawing.Size(252, 23);
			this.buttonUpdate.TabIndex = 18;
			this.buttonUpdate.Text = "&Update";
			this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
			// 
			// buttonCreateNew
			// 
			this.buttonCreateNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.buttonCreateNew.Location = new System.Drawing.Point(8, 304);
			this.buttonCreateNew.Name = "buttonCreateNew";
			this.buttonCreateNew.Size = new System.Drawing.Size(252, 23);
			this.buttonCreateNew.TabIndex = 17;
			this.buttonCreateNew.Text = "Create &New";
			this.buttonCreateNew.Click += new System.EventHandler(this.buttonCreateNew_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 272);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(222, 16);
			this.label1.TabIndex = 16;
			this.label1.Text = "Note: Checked item will be used as default!";
			// 
			// checkBoxShowStandard
			// 
			this.checkBoxShowStandard.Location = new System.Drawing.Point(8, 8);
			this.checkBoxShowStandard.Name = "checkBoxShowStandard";
			this.checkBoxShowStandard.Size = new System.Drawing.Size(152, 24);
			this.checkBoxShowStandard.TabIndex = 22;
			this.checkBoxShowStandard.Text = "Show for Standard Fence";
			this.checkBoxShowStandard.CheckedChanged += new System.EventHandler(this.checkBoxShowStandard_CheckedChanged);
			// 
			// checkBoxShowExpress
			// 
			this.checkBoxShowExpress.Location = new System.Drawing.Point(8, 32);
			this.checkBoxShowExpress.Name = "checkBoxShowExpress";
			this.checkBoxShowExpress.Size = new System.Drawing.Size(152, 24);
			this.checkBoxShowExpress.TabIndex = 23;
			this.checkBoxShowExpress.Text = "Show for Express Fence";
			this.checkBoxShowExpress.CheckedChanged += new System.EventHandler(this.checkBoxShowExpress_CheckedChanged);
			// 
			// FormFenceParametersDefaults
			// 
			this.AcceptButton = this.buttonSelect;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(266, 480);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.checkBoxShowExpress,
																		  this.checkBoxShowStandard,
																		  this.buttonSelect,
																		  this.buttonClose,
																		  this.buttonDelete,
																		  this.buttonUpdate,
																		  this.buttonCreateNew,
																		  this.label1,
																		  this.listViewDefaults});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FormFenceParametersDefaults";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "Fence Parameters Defaults";
			this.TopMost = true;
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormFenceParametersDefaults_Closing);
			this.Load += new System.EventHandler(this.FormFenceParametersDefaults_Load);
			this.ResumeLayout(false);

		}
		//=================== Windows designer code - end =============

		//**************************************************************
		private void buttonCreateNew_Click(object sender, EventArgs e){
			//LOCALS
			string defaultTemplateName = "<select row and click here to edit name>";
			FormFenceParameters frmFenceParams = (FormFenceParameters)Owner;
			// The new number is taken before the row is added so that the DataRow and the list
			// item share it.
			int templateNo = GlobalVariables.TblFenceDefaults.GetNewTemplateNo();
			// ReadFields runs first, so CurrentParams holds what is shown in the owner window when
			// it is stored.
			frmFenceParams.ReadFields();
			// LabelEdit is on, so the user renames this placeholder in place, and AfterLabelEdit
			// writes the new name to the row.
			ListViewItem lvItem = listViewDefaults.Items.Add(defaultTemplateName);
			// Every handler casts Tag to the DataRow returned here. A new template never starts as
			// the user default.
			lvItem.Tag = GlobalVariables.TblFenceDefaults.AddRow(templateNo,
															  defaultTemplateName,
															  false,
															  frmFenceParams.CurrentParams);
		}
		//**************************************************************
		private void buttonUpdate_Click(object sender, EventArgs e){
			//LOCALS
			ListView.SelectedIndexCollection selectedItems = listViewDefaults.SelectedIndices;
			// MultiSelect is off, so the count is 0 or 1, and with nothing selected the click does
			// nothing.
			if (selectedItems.Count == 1){
				int index = selectedItems[0];
				FormFenceParameters frmFenceParams = (FormFenceParameters)Owner;
				// The owner's fields are read first, so the row receives what is currently on
				// screen.
				frmFenceParams.ReadFields();
				GlobalVariables.TblFenceDefaults.SetFenceParameters((System.Data.DataRow)listViewDefaults.Items[index].Tag, frmFenceParams.CurrentParams);
				// The changed row is written back, and the owner's defaults combo box is
				// refreshed.
				GlobalVariables.TblFenceDefaults.Update();
				listViewDefaults.Focus();
				frmFenceParams.InitComboBoxDefaults();
			}
		}
		//*****************************************************************
		private void buttonDelete_Click(object sender, EventArgs e){
			//LOCALS
			ListView.SelectedIndexCollection selectedItems = listViewDefaults.SelectedIndices;
			if (selectedItems.Count == 1){
				int index = selectedItems[0];
				// TemplateNo is read from the row before the list item is removed, because the
				// item and its Tag are gone afterwards.
				GlobalVariables.TblFenceDefaults.Delete((int)((DataRow)listViewDefaults.Items[index].Tag)["TemplateNo"]);
				listViewDefaults.Items[index].Remove();
				// After Remove, the same index points to the following item. If the last item was
				// removed, the previous one is selected instead. If the list is now empty, nothing
				// is selected.
				if (index < listViewDefaults.Items.Count){
					listViewDefaults.Items[index].Selected = true;
				}
				else if (index > 0){
					// With three items, deleting index 2 leaves two, so index 2 is out of range
					// and item 1 is selected.
					listViewDefaults.Items[index - 1].Selected = true;
				}
				((FormFenceParameters)Owner).InitComboBoxDefaults();
			}
		}
		//*****************************************************************
		private void buttonSelect_Click(object sender, EventArgs e){
			((FormFenceParameters)Owner).FormDefaultsSelectAndClose();
		}
		//*****************************************************************
		private void buttonClose_Click(object sender, EventArgs e){
			// The flag is set before the owner is called, so if that call closes this form, the
			// Closing handler sees a button-started close. Because this button is also the form's
			// CancelButton, pressing Esc runs this handler too.
			buttonCloseClick = true;
			((FormFenceParameters)Owner).FormDefaultsClose();
		}
		//************************************************************
		private void listViewDefaults_AfterLabelEdit(object sender, LabelEditEventArgs e){
			// A null label means the edit was cancelled, so the row keeps its old name.
			if (e.Label == null){
				return;
			}
			// e.Item is the index of the edited item, and its Tag row takes the new name.
			System.Data.DataRow localRow = (System.Data.DataRow)listViewDefaults.Items[e.Item].Tag;
			localRow["TemplateName"] = e.Label;
			GlobalVariables.TblFenceDefaults.Update();
		}

		//*********************************************************
		private void listViewDefaults_ItemCheck(object sender, ItemCheckEventArgs e){
			//LOCALS
			if (e.NewValue == CheckState.Checked && !(listViewInitInProgress)){
				// The table holds the new default before the list boxes are cleared, so only one
				// item stays checked as default.
				GlobalVariables.TblFenceDefaults.SetUserDefault((int)((DataRow)listViewDefaults.Items[e.Index].Tag)["TemplateNo"]);
				// Unchecking the other items raises ItemCheck with an Unchecked value, which the
				// condition above ignores, so this loop does not recurse.
				for (int i = 0; i < listViewDefaults.Items.Count; i++){
					// Setting Checked to false raises ItemCheck with Unchecked, which the outer
					// condition ignores.
					if (i != e.Index && listViewDefaults.Items[i] != null){
						listViewDefaults.Items[i].Checked = false;
					}
				}
				// Selecting the newly checked item raises SelectedIndexChanged, which loads its
				// parameters into the owner and sets the Update and Delete buttons.
				listViewDefaults.Items[e.Index].Selected = true;
			}
		}

		//**************************************************************
		private void SetFenceParameters(FenceParametersW fenceParams){
			((FormFenceParameters)Owner).CurrentParams = fenceParams;
		}

		//*****************************************************************
		private void listViewDefaults_SelectedIndexChanged(object sender, EventArgs e){
			//LOCALS
			DataRow selectedRow;
			// SelectedIndexChanged also fires when an item is deselected. The count is then 0, so
			// nothing changes, and the buttons keep their last state.
			if (listViewDefaults.SelectedItems.Count == 1){
				ListViewItem lvItem = listViewDefaults.SelectedItems[0];
				if (lvItem.Selected && lvItem.Tag != null){
					selectedRow = (DataRow)lvItem.Tag;
					// Selecting a row pushes its parameters into the owner window at once, not
					// only on Select & Close.
					SetFenceParameters(GlobalVariables.TblFenceDefaults.GetFenceParameters(selectedRow));
					// Application default rows can be selected but not updated or deleted.
					if ((bool)selectedRow["ApplicationDefault"]){
						buttonDelete.Enabled = false;
						buttonUpdate.Enabled = false;
					}
					else{
						buttonDelete.Enabled = true;
						buttonUpdate.Enabled = true;
					}
				}
			}
		}
		//***************************************************************
		private void FormFenceParametersDefaults_Closing(object sender, CancelEventArgs e){
			// A close started by the Close button is cancelled here and handed to the owner, which
			// decides how the dialog goes away. Any other close goes ahead unchanged.
			if (buttonCloseClick){
				buttonCloseClick = false;
				e.Cancel = true;
				((FormFenceParameters)Owner).FormDefaultsClose();
			}
		}
		//*****************************************************************
		private void SetForeColorForApplicationDefaults(){
			for (int i = 0; i < listViewDefaults.Items.Count; i++){
				// Every item must carry a DataRow Tag with an ApplicationDefault column, and the
				// cast throws otherwise.
				if ((bool)((DataRow)listViewDefaults.Items[i].Tag)["ApplicationDefault"]){
					listViewDefaults.Items[i].ForeColor = Color.Red;
					listViewDefaults.Items[i].SubItems[0].ForeColor = Color.Red;
				}
			}
		}
		//*****************************************************************
		internal void FillListView(bool selectFirstItem){
			//LOCALS
			listViewInitInProgress = true;
			// Rows are read straight from the table in the dataset that has the defaults table's
			// name, and the list keeps the table's row order.
			DataRowCollection tableRows = GlobalVariables.DsGlobalVariables.Tables[GlobalVariables.TblFenceDefaults.Name].Rows; 
			listViewDefaults.Items.Clear();
			// Standard fence rows show when the Standard box is checked, and express rows show
			// when the Express box is checked.
			for (int i =0; i < tableRows.Count; i++){
				bool isExpressFence = (bool)tableRows[i]["IsExpressFence"];
				// If neither box is checked, the list stays empty.
				if ((checkBoxShowStandard.Checked == true && isExpressFence == false) ||
					(checkBoxShowExpress.Checked == true && isExpressFence == true)){
					ListViewItem lvItem = listViewDefaults.Items.Add((string)tableRows[i]["TemplateName"]);
					// The red colour set on the item must carry over to its only sub-item.
					lvItem.UseItemStyleForSubItems = true;
					lvItem.Tag = tableRows[i];
					// Setting Checked raises ItemCheck, which is ignored here because
					// listViewInitInProgress is still true.
					lvItem.Checked = (bool)tableRows[i]["UserDefault"];
				}
			}
			SetForeColorForApplicationDefaults();
			// This selection raises SelectedIndexChanged, which loads that template into the
			// owner.
			if (selectFirstItem == true && listViewDefaults.Items.Count > 0){
				listViewDefaults.Items[0].Selected = true;
			}
			// The flag is cleared only after the first item is selected, so later checks by the
			// user change the default again.
			listViewInitInProgress = false;
			listViewDefaults.Focus();
		}
		//*****************************************************************
		private void ListViewSelectItem(int templateNo){
			//LOCALS
			bool itemSelected = false;
			for (int i = 0; i < listViewDefaults.Items.Count; i++){
				// templateNo is -1 when the caller had nothing selected, and that number falls
				// through to the first-item fallback below unless a row holds it.
				if ((int)((DataRow)listViewDefaults.Items[i].Tag)["TemplateNo"] == templateNo){
					// MultiSelect is off, so if more than one item matches, the last match is left
					// selected.
					listViewDefaults.Items[i].Selected = true;
					itemSelected = true;
				}
			}
			// If the remembered template was filtered out or none was selected, the first visible
			// item is selected, which loads it into the owner.
			if (itemSelected == false && listViewDefaults.Items.Count > 0){
				listViewDefaults.Items[0].Selected = true;
			}
		}

		//********************************************************
		private void FormFenceParametersDefaults_Load(object sender, EventArgs e){
		}

		//********************************************************
		private void checkBoxShowStandard_CheckedChanged(object sender, EventArgs e){
			//LOCALS
			int templateNo = -1;
			// The selected template is remembered before the refill. If none was selected, or it
			// is now filtered out, the first item is selected.
			ListView.SelectedIndexCollection selectedItems = listViewDefaults.SelectedIndices;
			if (selectedItems.Count == 1){
				int index = selectedItems[0];
				templateNo = (int)((DataRow)listViewDefaults.Items[index].Tag)["TemplateNo"];
			}
			// false is passed so that FillListView does not select the first item. Otherwise that
			// selection would load one template into the owner before ListViewSelectItem loads the
			// remembered one.
			FillListView(false);
			ListViewSelectItem(templateNo);
		}

		//********************************************************
		private void checkBoxShowExpress_CheckedChanged(object sender, EventArgs e){
			//LOCALS
			int templateNo = -1;
			// The same steps as the Standard box handler: the selected TemplateNo is remembered,
			// the list is refilled under the new filter, and that template is selected again, or
			// the first item if it is now hidden.
			ListView.SelectedIndexCollection selectedItems = listViewDefaults.SelectedIndices;
			if (selectedItems.Count == 1){
				int index = selectedItems[0];
				templateNo = (int)((DataRow)listViewDefaults.Items[index].Tag)["TemplateNo"];
			}
			FillListView(false);
			ListViewSelectItem(templateNo);
		}
	}
}
