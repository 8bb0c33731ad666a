/*
 * Shows a sorted set of layers as a two-level tree and can save the same data as a text report.
 * The constructor fills the tree under the root node that InitializeComponent creates, the Load
 * handler expands that root, and the Save button walks the stored list again to write the file.
 * Both passes read the same nested SortedList: layer name to an inner list that maps each symbol
 * file path to the layer's colour in that symbol.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.IO;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI
{
	/// <summary>
	/// Diplay SafeCAD Layers.
	/// </summary>
	public class FormScLayers : System.Windows.Forms.Form
	{
		/// <summary>
		/// Outer keys are layer names (cast to string); each value must be a SortedList keyed by
		/// symbol file path. Only the list-taking constructor sets it.
		/// </summary>
		private System.Collections.SortedList _scLayers;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.TreeView treeViewLayers;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;

		public FormScLayers()
		{
			// Required for Windows Form Designer support
			InitializeComponent();
		}

		/// <summary>
		/// InitializeComponent must run first, because Nodes[0] is the designer-made root that each
		/// layer node is added under. SortedList enumeration yields layers and files in key order.
		/// </summary>
		public FormScLayers(System.Collections.SortedList scLayers)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			// Incoming
			_scLayers = scLayers;

			// Parse scLayer
			foreach (DictionaryEntry oEntry in _scLayers)
			{
				// Add SafeCAD Layer
				TreeNode treeViewLayerName = this.treeViewLayers.Nodes[0].Nodes.Add((string) oEntry.Key);

				// Contents of the SafeCAD Layer
				foreach (DictionaryEntry entry in (SortedList) oEntry.Value)
				{
					// Only the file name part is shown, so a key "C:\Symbols\door.dwg" appears as
					// 'door.dwg'.
					string fileName = (string) entry.Key;
					treeViewLayerName.Nodes.Add(string.Format("Symbol: '{0}'; Layer's colour in symbol: {1}",
						Path.GetFileName(fileName), entry.Value.ToString()));
				}
			}
		}

		/// <summary>
		/// Only the root is expanded, so layer names show while their symbol lines stay collapsed.
		/// </summary>
		private void FormScLayers_Load(object sender, System.EventArgs e)
		{
			// Expand root node
			this.treeViewLayers.Nodes[0].Expand();
		}

		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			DialogResult result;

			// Get path and file name of file to save
			result = saveFileDialog1.ShowDialog();
			// On OK the chosen file is overwritten, not appended, and written as UTF-16
			// (Encoding.Unicode).
			if (result != DialogResult.OK)
				return;  // cancelled
			// Write data to text file
			using (var sWriter = new StreamWriter(saveFileDialog1.FileName, false, Encoding.Unicode))
			{
				// Add prefix
				sWriter.WriteLine("--- SafeCAD Layers ---");

				// Write data
				foreach (DictionaryEntry oEntry in _scLayers)
				{
					// Add SafeCAD Layer
					string data = string.Format("{0}LayerName: {1}", sWriter.NewLine, oEntry.Key);

					// Contents of the SafeCAD Layer
					foreach (DictionaryEntry entry in (SortedList) oEntry.Value)
					{
						string fileName = (string) entry.Key;
						// Every symbol line starts with a line break, so a layer heading and its
						// symbols form one string written by a single WriteLine. The heading also
						// starts with a break, which leaves a blank line before every layer.
						data += string.Format("{2}  Found in: '{0}'; Layer's colour in symbol: {1}", 
							Path.GetFileName(fileName), entry.Value.ToString(), sWriter.NewLine);
					}

					// Write data
					sWriter.WriteLine(data);
				}
				// Add postfix
				sWriter.WriteLine(sWriter.NewLine + sWriter.NewLine + "--- End of SafeCAD Layers ---");

				// Close StreamWriter
				sWriter.Close();
			}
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
			System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("SafeCAD Layers");
			this.buttonClose = new System.Windows.Forms.Button();
			this.treeViewLayers = new System.Windows.Forms.TreeView();
			this.buttonSave = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(427, 427);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 0;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// treeViewLayers
			// 
			this.treeViewLayers.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeViewLayers.Location = new System.Drawing.Point(12, 12);
			this.treeViewLayers.Name = "treeViewLayers";
			treeNode1.Name = "NodeRoot";
			treeNode1.Text = "SafeCAD Layers";
			this.treeViewLayers.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
			this.treeViewLayers.Size = new System.Drawing.Size(409, 438);
			this.treeViewLayers.TabIndex = 1;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(427, 12);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "&Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "txt";
			this.saveFileDialog1.FileName = "SafeCADLayers";
			this.saveFileDialog1.Filter = "Text files|*.txt";
			// 
			// FormScLayers
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(514, 462);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.treeViewLayers);
			this.Controls.Add(this.buttonClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormScLayers";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "SafeCAD Layers";
			this.Load += new System.EventHandler(this.FormScLayers_Load);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
