using System.Runtime.InteropServices;
using System;
using Autodesk.AutoCAD.Geometry;

namespace Melsatia.Utilities
{
	public partial class DoorWindowParametersW : IDisposable
	{
		/// <summary>
		/// Every member dereferences this pointer, so it must stay valid for the life of the
		/// wrapper.
		/// </summary>
		unsafe private DoorWindowParameters* m_DoorWindowParameters;
		private bool bDelete;

		public FenceRowParametersArrayW FenceRows;

		unsafe public void GetParameters(DoorWindowParameters* dwParams)
		{
			// dwParams must point to a valid native struct. It is passed first, and the wrapped
			// object second.
			CS_SAFECAD2_Objects.DoorWindowParameters_GetParameters(dwParams, m_DoorWindowParameters);
		}

		unsafe public double Translation1
		{
			get
			{
				// The native accessor returns the field's address, so the setter writes through
				// that same pointer.
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Translation1(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_Translation1(m_DoorWindowParameters) = value;
			}
		}

		unsafe public double Translation2
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Translation2(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_Translation2(m_DoorWindowParameters) = value;
			}
		}

		unsafe public bool OpenToUp
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The flag is read and written as one byte. Any nonzero value reads as true, and
				// writes store 1 or 0.
				return *(sbyte*)CS_SAFECAD2_Objects.DoorWindowParameters_get_OpenToUp(m_DoorWindowParameters) != 0;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*(sbyte*)CS_SAFECAD2_Objects.DoorWindowParameters_get_OpenToUp(m_DoorWindowParameters) = value ? (sbyte)1 : (sbyte)0;
			}
		}

		unsafe public void InitDwRows(double DwHeight, double DistFromGroundLast)
		{
			CS_SAFECAD2_Objects.DoorWindowParameters_InitDwRows(m_DoorWindowParameters, DwHeight, DistFromGroundLast);
		}

		/// <summary>
		/// The RD300 values are read-only here and come from the native object.
		/// </summary>
		unsafe public bool Rd300EngineAtLeftSide
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return *(sbyte*)CS_SAFECAD2_Objects.DoorWindowParameters_get_Rd300EngineAtLeftSide(m_DoorWindowParameters) != 0;
			}
		}

		unsafe public double Rd300Height
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Rd300Height(m_DoorWindowParameters);
			}
		}

		unsafe public double get_Rd300Width
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Rd300Width(m_DoorWindowParameters);
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseParameters();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
