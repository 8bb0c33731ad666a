/*
 * Wraps a native door/window parameter object so that managed code can read and set its values.
 * Most properties ask a native accessor for the address of a field and read or write through that
 * address, so the values live only in native memory. The constructor and Clone each create native
 * data that this wrapper owns, and each wraps that data's rows in FenceRows without owning them.
 * Dispose deletes the owned data once and nulls the pointer. No member may be used after Dispose,
 * and FenceRows must not be used after it either.
 */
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
		/// <summary>
		/// True when Dispose must delete the native data. The constructor and Clone set it for the
		/// data they create.
		/// </summary>
		private bool bDelete;

		/// <summary>
		/// A view into the rows held inside the native parameters. It was built with the borrowing
		/// constructor, so disposing it frees nothing. It stays valid only while this wrapper's
		/// native data exists.
		/// </summary>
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
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_OpenToUp(m_DoorWindowParameters);
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_OpenToUp(m_DoorWindowParameters) = value;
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
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Rd300EngineAtLeftSide(m_DoorWindowParameters);
			}
		}

		unsafe public double Rd300Height
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Rd300Height(m_DoorWindowParameters);
			}
		}

		unsafe public double Rd300Width
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_Rd300Width(m_DoorWindowParameters);
			}
		}

		/// <summary>
		/// A new item of the given door/window type with that type's defaults. The wrapper owns the
		/// native data, and FenceRows works on its rows.
		/// </summary>
		unsafe public DoorWindowParametersW(string dwType)
		{
			// DoorWindowParameters_New gets the type name as passed, and the native side fills in
			// that type's defaults.
			m_DoorWindowParameters = CS_SAFECAD2_Objects.DoorWindowParameters_New(dwType);
			bDelete = true;
			// This must come after m_DoorWindowParameters is assigned, because it takes the rows'
			// address from the new native object.
			FenceRows = new FenceRowParametersArrayW(CS_SAFECAD2_Objects.DoorWindowParameters_get_FenceRows(m_DoorWindowParameters));
		}

		/// <summary>
		/// A copy with its own native data, rows included, for a dialog to edit.
		/// </summary>
		unsafe public DoorWindowParametersW Clone()
		{
			// MemberwiseClone also copies the native pointer and FenceRows. The next lines replace
			// both. Without that, the two wrappers would share one native object and each would
			// delete it.
			DoorWindowParametersW copy = (DoorWindowParametersW)MemberwiseClone();
			copy.m_DoorWindowParameters = CS_SAFECAD2_Objects.DoorWindowParameters_Clone(m_DoorWindowParameters);
			// The copy owns its cloned data even when the source's bDelete is false.
			copy.bDelete = true;
			// The rows come from the copy's own native data, so a dialog's edits to copy.FenceRows
			// leave the original's rows unchanged.
			copy.FenceRows = new FenceRowParametersArrayW(CS_SAFECAD2_Objects.DoorWindowParameters_get_FenceRows(copy.m_DoorWindowParameters));
			return copy;
		}

		/// <summary>
		/// Each read wraps the equipment inside the native parameters, so changes go straight to them.
		/// </summary>
		unsafe public DW_AdditionalEquipmentW AdditionalEquipment
		{
			get
			{
				// A new wrapper is made on every read. It keeps no separate values, so two reads
				// see the same native equipment.
				return new DW_AdditionalEquipmentW(CS_SAFECAD2_Objects.DoorWindowParameters_get_AdditionalEquipment(m_DoorWindowParameters));
			}
		}

		unsafe public string DwType
		{
			get
			{
				// The native text is converted to a new managed string on each read. There is no
				// setter, so the type stays as given to the constructor.
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowParameters_get_DwType(m_DoorWindowParameters));
			}
		}

		unsafe public double LeftFrameRot
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_LeftFrameRot(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_LeftFrameRot(m_DoorWindowParameters) = value;
			}
		}

		unsafe public double RightFrameRot
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_RightFrameRot(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_RightFrameRot(m_DoorWindowParameters) = value;
			}
		}

		unsafe public double LowestProfileExtension
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_LowestProfileExtension(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_LowestProfileExtension(m_DoorWindowParameters) = value;
			}
		}

		unsafe public double LowestProfileExtension2
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_LowestProfileExtension2(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_LowestProfileExtension2(m_DoorWindowParameters) = value;
			}
		}

		/// <summary>
		/// -1 means unset.
		/// </summary>
		unsafe public double DistanceInHeight
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_DistanceInHeight(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_DistanceInHeight(m_DoorWindowParameters) = value;
			}
		}

		/// <summary>
		/// 0 marks a type without hinges.
		/// </summary>
		unsafe public int NumOfHinges
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_NumOfHinges(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_NumOfHinges(m_DoorWindowParameters) = value;
			}
		}

		unsafe public bool OpeningDoorDirectionIsCodirectionaToSegment
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_OpeningDoorDirectionIsCodirectionaToSegment(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_OpeningDoorDirectionIsCodirectionaToSegment(m_DoorWindowParameters) = value;
			}
		}

		unsafe public bool RightSideOfSegment
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_RightSideOfSegment(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_RightSideOfSegment(m_DoorWindowParameters) = value;
			}
		}

		unsafe public bool HorizontalProfileExists
		{
			get
			{
				return *CS_SAFECAD2_Objects.DoorWindowParameters_get_HorizontalProfileExists(m_DoorWindowParameters);
			}
			set
			{
				*CS_SAFECAD2_Objects.DoorWindowParameters_get_HorizontalProfileExists(m_DoorWindowParameters) = value;
			}
		}

		unsafe public bool IsHorizontal
		{
			get
			{
				// The value is returned directly rather than through a field address, which is why
				// this property and AreHingesHorizontal have no setter.
				return CS_SAFECAD2_Objects.DoorWindowParameters_get_IsHorizontal(m_DoorWindowParameters);
			}
		}

		unsafe public bool AreHingesHorizontal
		{
			get
			{
				return CS_SAFECAD2_Objects.DoorWindowParameters_get_AreHingesHorizontal(m_DoorWindowParameters);
			}
		}

		unsafe private void ReleaseParameters()
		{
			// The null check makes a second call do nothing, because the first call leaves the
			// pointer null.
			if (bDelete && m_DoorWindowParameters != null)
				CS_SAFECAD2_Objects.DoorWindowParameters_Delete(m_DoorWindowParameters);
			// The pointer is cleared whether or not the data was deleted, so later member calls
			// find no pointer at all.
			m_DoorWindowParameters = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Called with false, this method releases nothing, so the native data is freed only
			// through the public Dispose().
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
