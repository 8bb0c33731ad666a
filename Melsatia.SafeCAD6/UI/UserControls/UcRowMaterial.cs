/*
 * Shows one numbered row in which the user enters a distance from the ground and picks a wall
 * material. The constructor builds the controls and then fills the drop-down from
 * Utilities.WallMaterialCollectionW, keeping only materials whose economy flag matches IsEconomy;
 * setting IsEconomy fills it again. m_WallMaterials links each display name shown in the drop-down
 * to its stored material name, so MaterialName converts in both directions. The distance text is
 * recolored on each edit and parsed again on each read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Melsatia.SafeCAD6.UI.UserControls
{
	using Utilities = global::Melsatia.Utilities;

	public class UcRowMaterial : System.Windows.Forms.UserControl
	{
		#region Components, Variables and Constructors
		private System.Windows.Forms.TextBox textBoxDistance;
		private System.Windows.Forms.ComboBox comboBoxMaterialName;
		private System.Windows.Forms.Label labelRowNumber;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Keys are the display names shown in the drop-down, and values are the stored material
		/// names. The key order set by SortedList is the order in which the names appear.
		/// </summary>
		private System.Collections.SortedList m_WallMaterials;
		private bool m_ForEconomy;
		private int m_RowNumber;
		private double m_DistanceFromGround;
		public UcRowMaterial()
		{
			InitializeComponent();

			m_RowNumber = 0;
			// A value of -1 means no height. The getter parses the text box again, so this field
			// only holds the last value read or set.
			m_DistanceFromGround = -1;
			m_ForEconomy = false;
			m_WallMaterials = new System.Collections.SortedList();

			// Runs after InitializeComponent so that it replaces the four designer items with
			// "None" plus the filtered materials.
			InitMaterials ();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.labelRowNumber = new System.Windows.Forms.Label();
			this.textBoxDistance = new System.Windows.Forms.TextBox();
			this.comboBoxMaterialName = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();

			this.labelRowNumber.BackColor = System.Drawing.Color.Honeydew;
			this.labelRowNumber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelRowNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.labelRowNumber.ForeColor = System.Drawing.SystemColors.ControlText;
			this.labelRowNumber.Location = new System.Drawing.Point(0, 2);
			this.labelRowNumber.Name = "labelRowNumber";
			this.labelRowNumber.Size = new System.Drawing.Size(30, 21);
			this.labelRowNumber.TabIndex = 0;
			this.labelRowNumber.Text = "Row";
			this.labelRowNumber.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.textBoxDistance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.textBoxDistance.Location = new System.Drawing.Point(33, 2);
			this.textBoxDistance.Name = "textBoxDistance";
			this.textBoxDistance.Size = new System.Drawing.Size(54, 20);
			this.textBoxDistance.TabIndex = 1;
			this.textBoxDistance.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.textBoxDistance.TextChanged += new System.EventHandler(this.textBoxDistance_TextChanged);

			this.comboBoxMaterialName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxMaterialName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMaterialName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.comboBoxMaterialName.Items.AddRange(new object[] {
																	"",
																	"Woven Steelmesh",
																	"Double Polycarbonate",
																	"Sound Absorbent"});
			this.comboBoxMaterialName.Location = new System.Drawing.Point(90, 2);
			this.comboBoxMaterialName.Name = "comboBoxMaterialName";
			this.comboBoxMaterialName.Size = new System.Drawing.Size(146, 21);
			this.comboBoxMaterialName.TabIndex = 2;

			this.Controls.Add(this.comboBoxMaterialName);
			this.Controls.Add(this.textBoxDistance);
			this.Controls.Add(this.labelRowNumber);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "UcRowMaterial";
			this.Size = new System.Drawing.Size(240, 26);

			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Access Properties
		internal void InitMaterials()
		{
			comboBoxMaterialName.Items.Clear();
			comboBoxMaterialName.Items.Add("None");
			m_WallMaterials.Clear();

			// Keeps only materials whose economy flag matches m_ForEconomy. The sorted list orders
			// them by display name after "None", and a repeated display name makes Add throw.
			for (int i = 0; i < Utilities.WallMaterialCollectionW.Length; i++)
			{
				// The two branches reduce to the material's economy flag being equal to
				// m_ForEconomy.
				if ((m_ForEconomy && Utilities.WallMaterialCollectionW.IsForEconomy(i)) ||
					(!m_ForEconomy && !Utilities.WallMaterialCollectionW.IsForEconomy(i)))
					m_WallMaterials.Add(
						Utilities.WallMaterialCollectionW.GetWallMaterialDisplayName(i),
						Utilities.WallMaterialCollectionW.GetWallMaterialName(i));
			}
			for (int i = 0; i < m_WallMaterials.Count; i++)
				comboBoxMaterialName.Items.Add(m_WallMaterials.GetKey(i));
		}

		public bool IsEconomy
		{
			get { return m_ForEconomy; }
			// Rebuilding the list clears the current selection.
			set { m_ForEconomy = value; InitMaterials(); }
		}

		public int RowNumber
		{
			get { return m_RowNumber; }
			set
			{
				m_RowNumber = value;
				// Zero or less shows a blank label; 3 shows "3.".
				if (m_RowNumber > 0)
					labelRowNumber.Text = value.ToString() + ".";
				else
					labelRowNumber.Text = "";
			}
		}

		public string MaterialName
		{
			get
			{
				// Every item is added as a string, so the cast holds. It gives null when nothing
				// is selected.
				string materialName = (string)comboBoxMaterialName.SelectedItem;
				// No selection and "None" map to an empty name; any other entry is a display name,
				// which the list turns back into the stored material name.
				if (materialName == null || materialName == "None")
					materialName = "";
				else
					materialName = (string)m_WallMaterials[materialName];
				return materialName;
			}
			set
			{
				// An empty name selects "None", which is the reverse of the getter, where "None"
				// reads back as "".
				if (value == "")
					comboBoxMaterialName.SelectedItem = "None";
				// A name this fence type does not offer leaves nothing selected.
				else if (m_WallMaterials.IndexOfValue(value) < 0)
					comboBoxMaterialName.SelectedItem = null;
				else
					comboBoxMaterialName.SelectedItem =
						(string)m_WallMaterials.GetKey(
						m_WallMaterials.IndexOfValue(value));
			}
		}

		/// <summary>
		/// Only colors the text: red when it does not parse as a number of zero or more, black
		/// otherwise. The text itself is kept either way.
		/// </summary>
		private void textBoxDistance_TextChanged(object sender, System.EventArgs e)
		{
			try
			{
				if (double.Parse(((TextBox)sender).Text) >= 0)
					((TextBox)sender).ForeColor = Color.Black;
				else
					((TextBox)sender).ForeColor = Color.Red;
			}
			catch
			{
				((TextBox)sender).ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// For example, after the setter gets -1 the box is blank, so the next read throws instead
		/// of returning -1.
		/// </summary>
		public double DistanceFromGround
		{
			get
			{
				// Blank or non-numeric text throws here.
				m_DistanceFromGround = double.Parse(textBoxDistance.Text);
				return m_DistanceFromGround;
			}
			set
			{
				m_DistanceFromGround = value;
				// A negative height, such as the default -1, shows as blank.
				if (m_DistanceFromGround >= 0)
					textBoxDistance.Text = m_DistanceFromGround.ToString();
				else
					textBoxDistance.Text = "";
			}
		}

		public bool DistanceFromGroundEnabled
		{
			get { return textBoxDistance.Enabled; }
			set { textBoxDistance.Enabled = value; }
		}
		#endregion

		#region Operation Methods
		/// <summary>
		/// Only the shown fields are reset. m_RowNumber, m_DistanceFromGround and the economy
		/// filter keep their values.
		/// </summary>
		public void ClearAll()
		{
			labelRowNumber.Text = "";
			textBoxDistance.Text = "";
			// Index 0 is "None", which InitMaterials always adds first.
			this.comboBoxMaterialName.SelectedIndex = 0;
		}
		#endregion

		private class WallMaterial
		{
			public string MaterialName { get; set; }
			public string MaterialDisplayName { get; set; }
		}
	}
}
