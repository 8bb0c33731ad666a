using System.Runtime.InteropServices;
using System;

namespace Melsatia.Utilities
{
	/// <summary>
	/// The settings of one fence: its kind (standard or express), sizes, floor brackets, end caps,
	/// double profiles and rows. The dialogs edit a Clone, which copies the rows too.
	/// </summary>
	public class FenceParametersW
	{
		/// <summary>
		/// The values are the indices of the floor bracket combo: None, JSM 30B-K, JSM 36-K2 and
		/// JSM 39-K.
		/// </summary>
		public enum FloorBracketsW
		{
			NoFloorBrackets = 0,
			BelowFirstRow = 1,
			BelowAllRows = 2,
			BelowLastRow = 3
		}

		/// <summary>
		/// The values are the indices of the position combo.
		/// </summary>
		public enum FloorBracketsPositionW
		{
			Left = 0,
			Right = 1,
			BothSides = 2
		}

		public enum EndCapTypeW
		{
			NoEndCap = 0,
			JsmL1A = 1,
			JsmL1B = 2,
			JsmL4A = 3,
			JsmL4B = 4
		}

		/// <summary>
		/// One above the index of the position combo; 0 is no position.
		/// </summary>
		public enum EndCapPositionW
		{
			NoPosition = 0,
			OnInsertionPoint = 1,
			OppositeOfInsertion = 2,
			BothSides = 3
		}

		public enum VerticalProfileTypeW
		{
			NoDoubleProfile = 0,
			DoubleProfile = 1,
			LeftDoubleProfile = 2,
			RightDoubleProfile = 3
		}

		/// <summary>
		/// A standard fence's verticals stand one 2020 panel plus a 44 profile apart.
		/// </summary>
		private const double StandardVerticalDistance = 2064;
		private const double DefaultGap = 100;

		public bool IsEconomy { get; set; }
		public double Height { get; set; }
		public double VerticalDistance { get; set; }
		public double Gap { get; set; }
		public bool LT_ElementsOnRightSide { get; set; }
		public FloorBracketsW FloorBrackets { get; set; }
		public FloorBracketsPositionW FloorBracketsPosition { get; set; }
		public EndCapTypeW EndCapType { get; set; }
		public EndCapPositionW EndCapPosition { get; set; }
		public bool EcReduceProfile { get; set; }
		public VerticalProfileTypeW VerticalProfileType { get; set; }
		public bool IsFirstVerticalDoubleProfile { get; set; }
		public bool IsLastVerticalDoubleProfile { get; set; }

		/// <summary>
		/// A field, so that the dialogs can pass it by ref.
		/// </summary>
		public FenceRowParametersArrayW FenceRows = new FenceRowParametersArrayW();

		public FenceParametersW Clone()
		{
			FenceParametersW copy = (FenceParametersW)MemberwiseClone();
			copy.FenceRows = FenceRows.Clone();
			return copy;
		}

		/// <summary>
		/// The built-in template of each kind, from the engine's global values: the initial height,
		/// and for express the initial distance between verticals with floor brackets below all
		/// rows on both sides. Standard has two rows of welded mesh, express one row of its own
		/// mesh.
		/// </summary>
		public void SetDefaults(bool forExpress)
		{
			IsEconomy = forExpress;
			Height = DbxUtil2008.InitialHeight;
			VerticalDistance = forExpress ? DbxUtil2008.InitialVertDistanceForEconomyFence : StandardVerticalDistance;
			Gap = DefaultGap;
			LT_ElementsOnRightSide = false;
			FloorBrackets = forExpress ? FloorBracketsW.BelowAllRows : FloorBracketsW.NoFloorBrackets;
			FloorBracketsPosition = forExpress ? FloorBracketsPositionW.BothSides : FloorBracketsPositionW.Left;
			EndCapType = EndCapTypeW.NoEndCap;
			EndCapPosition = EndCapPositionW.NoPosition;
			EcReduceProfile = false;
			VerticalProfileType = VerticalProfileTypeW.NoDoubleProfile;
			IsFirstVerticalDoubleProfile = false;
			IsLastVerticalDoubleProfile = false;
			FenceRows.Length = forExpress ? 1 : 2;
			for (int i = 0; i < FenceRows.Length; i++)
				FenceRows.Item(i).Material = forExpress ? WallMaterialCollectionW.EconomyFenceWeldedSteelMesh : WallMaterialCollectionW.WeldedSteelMesh;
			InitFenceRows();
		}

		/// <summary>
		/// Spaces the rows evenly between the gap and the height, the last at the height. Within
		/// the gap limit (44 per row plus 44) each row then rises more than 44 above the one
		/// below.
		/// </summary>
		unsafe public void InitFenceRows()
		{
			CS_SAFECAD2_Objects.FenceRowParametersArray_InitRows(FenceRows.NativeRows, Gap, Height);
		}
	}

	/// <summary>
	/// The rows of a fence or of a door: either its own native array or the rows inside a door's
	/// parameters.
	/// </summary>
	public class FenceRowParametersArrayW : IDisposable
	{
		unsafe private FenceRowParametersArray* m_Rows;
		private bool bDelete;

		unsafe public FenceRowParametersArrayW()
		{
			m_Rows = CS_SAFECAD2_Objects.FenceRowParametersArray_New();
			bDelete = true;
		}

		unsafe internal FenceRowParametersArrayW(FenceRowParametersArray* rows)
		{
			m_Rows = rows;
			bDelete = false;
		}

		unsafe internal FenceRowParametersArray* NativeRows
		{
			get
			{
				return m_Rows;
			}
		}

		/// <summary>
		/// Setting it keeps the rows that stay; new rows take the material of the row below.
		/// </summary>
		unsafe public int Length
		{
			get
			{
				return CS_SAFECAD2_Objects.FenceRowParametersArray_get_Length(m_Rows);
			}
			set
			{
				CS_SAFECAD2_Objects.FenceRowParametersArray_set_Length(m_Rows, value);
			}
		}

		/// <summary>
		/// Row i, 0 to Length - 1, counted from the ground up. The row object works on the array
		/// until the next change of Length.
		/// </summary>
		unsafe public FenceRowParametersW Item(int i)
		{
			return new FenceRowParametersW(CS_SAFECAD2_Objects.FenceRowParametersArray_Item(m_Rows, i));
		}

		unsafe public FenceRowParametersArrayW Clone()
		{
			FenceRowParametersArrayW copy = new FenceRowParametersArrayW();
			CS_SAFECAD2_Objects.FenceRowParametersArray_Copy(copy.m_Rows, m_Rows);
			return copy;
		}

		/// <summary>
		/// Frees the array only when this wrapper owns it.
		/// </summary>
		unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (bDelete && m_Rows != null)
				CS_SAFECAD2_Objects.FenceRowParametersArray_Delete(m_Rows);
			m_Rows = null;
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public class FenceRowParametersW
	{
		unsafe private FenceRowParameters* m_Row;

		unsafe internal FenceRowParametersW(FenceRowParameters* row)
		{
			m_Row = row;
		}

		unsafe public double DistanceFromGround
		{
			get
			{
				return *CS_SAFECAD2_Objects.FenceRowParameters_get_DistanceFromGround(m_Row);
			}
			set
			{
				*CS_SAFECAD2_Objects.FenceRowParameters_get_DistanceFromGround(m_Row) = value;
			}
		}

		/// <summary>
		/// The wall material's name; "" is none.
		/// </summary>
		unsafe public string Material
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(*CS_SAFECAD2_Objects.FenceRowParameters_get_Material(m_Row));
			}
			set
			{
				CS_SAFECAD2_Objects.SetString(CS_SAFECAD2_Objects.FenceRowParameters_get_Material(m_Row), value);
			}
		}
	}
}
