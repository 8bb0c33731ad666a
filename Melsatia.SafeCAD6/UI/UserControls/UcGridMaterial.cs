using System;
using System.Windows.Forms;
using Melsatia.Utilities;

namespace Melsatia.SafeCAD6.UI.UserControls
{
	/// <summary>
	/// The rows of a fence or door: up to five UcRowMaterial stacked like the fence, the highest
	/// row on top, each with its number, distance from the ground and material.
	/// </summary>
	public class UcGridMaterial : System.Windows.Forms.UserControl
	{
		public const int MaxRows = 5;
		private readonly UcRowMaterial[] m_Rows = new UcRowMaterial[MaxRows];
		private int m_NumRows;

		public UcGridMaterial()
		{
			this.SuspendLayout();
			for (int i = 0; i < MaxRows; i++)
			{
				m_Rows[i] = new UcRowMaterial();
				m_Rows[i].Name = "ucRowMaterial" + (i + 1);
				m_Rows[i].RowNumber = i + 1;
				m_Rows[i].TabIndex = MaxRows - i;
				this.Controls.Add(m_Rows[i]);
			}
			this.Name = "UcGridMaterial";
			this.Size = new System.Drawing.Size(255, 144);
			this.ResumeLayout(false);
			NumRows = 0;
		}

		/// <summary>
		/// Express fences offer their own materials. Setting it clears the chosen materials, so it
		/// comes before Write.
		/// </summary>
		public bool IsEconomy
		{
			get { return m_Rows[0].IsEconomy; }
			set
			{
				foreach (UcRowMaterial row in m_Rows)
					row.IsEconomy = value;
			}
		}

		/// <summary>
		/// Shows the first NumRows rows, 0 to 5, the first at the bottom.
		/// </summary>
		public int NumRows
		{
			get { return m_NumRows; }
			set
			{
				m_NumRows = value;
				for (int i = 0; i < MaxRows; i++)
				{
					m_Rows[i].Visible = i < m_NumRows;
					m_Rows[i].Location = new System.Drawing.Point(0, (m_NumRows - 1 - i) * m_Rows[i].Height);
				}
			}
		}

		public void Write(FenceRowParametersArrayW rows)
		{
			NumRows = rows.Length;
			for (int i = 0; i < m_NumRows; i++)
			{
				m_Rows[i].DistanceFromGround = rows.Item(i).DistanceFromGround;
				m_Rows[i].MaterialName = rows.Item(i).Material;
			}
		}

		/// <summary>
		/// Fills the caller's rows, whose Length is already set. A blank or non-numeric distance
		/// throws.
		/// </summary>
		public void Read(ref FenceRowParametersArrayW rows)
		{
			for (int i = 0; i < rows.Length && i < MaxRows; i++)
			{
				rows.Item(i).DistanceFromGround = m_Rows[i].DistanceFromGround;
				rows.Item(i).Material = m_Rows[i].MaterialName;
			}
		}
	}
}
