/*
 * A read-only view of one native door or window description, as returned by
 * DoorWindowCollectionW.GetDoorWindow. Every property forwards to a native getter with the wrapped
 * pointer, so values are read live, not cached. The wrapper borrows the pointer: with bDelete
 * false, Dispose only sets it to null.
 */
using System.Runtime.InteropServices;
using System;
using Autodesk.AutoCAD.Geometry;

namespace Melsatia.Utilities
{
	public partial class DoorWindowDescriptionW : IDisposable
	{
		unsafe private DoorWindowDescription* m_DoorWindowDescription;
		private bool bDelete;
		/// <summary>
		/// The caller keeps ownership of dwDesc, which must stay valid for as long as this wrapper
		/// is used.
		/// </summary>
		unsafe public DoorWindowDescriptionW(DoorWindowDescription* dwDesc)
		{
			m_DoorWindowDescription = dwDesc;
			bDelete = false;
		}

		unsafe public string DWName
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowDescription_get_DWName(m_DoorWindowDescription));
			}
		}

		unsafe public int DefaultEquipmentLength
		{
			get
			{
				// Used together with GetDefaultEquipmentItem: read this count first, then ask for
				// each j below it.
				return CS_SAFECAD2_Objects.DoorWindowDescription_get_DefaultEquipmentLength(m_DoorWindowDescription);
			}
		}

		/// <summary>
		/// The equipment code of default item j, 0 to DefaultEquipmentLength - 1.
		/// </summary>
		unsafe public int GetDefaultEquipmentItem(int j)
		{
			return CS_SAFECAD2_Objects.DoorWindowDescription_GetDefaultEquipmentItem(m_DoorWindowDescription, j);
		}

		unsafe public bool HasLeftFrameRotation
		{
			get
			{
				return CS_SAFECAD2_Objects.DoorWindowDescription_get_HasLeftFrameRotation(m_DoorWindowDescription);
			}
		}

		unsafe public bool HasRightFrameRotation
		{
			get
			{
				return CS_SAFECAD2_Objects.DoorWindowDescription_get_HasRightFrameRotation(m_DoorWindowDescription);
			}
		}

		unsafe public bool HasTranslation
		{
			get
			{
				return CS_SAFECAD2_Objects.DoorWindowDescription_get_HasTranslation(m_DoorWindowDescription);
			}
		}

		unsafe public bool HasTranslation2
		{
			get
			{
				return CS_SAFECAD2_Objects.DoorWindowDescription_get_HasTranslation2(m_DoorWindowDescription);
			}
		}

		unsafe public double DistanceFromUpper
		{
			get
			{
				return CS_SAFECAD2_Objects.DoorWindowDescription_get_DistanceFromUpper(m_DoorWindowDescription);
			}
		}

		unsafe private void ReleaseDescription()
		{
			// Only an owned description is deleted. Setting the pointer to null afterwards makes a
			// repeated Dispose harmless.
			if (bDelete && m_DoorWindowDescription != null)
				CS_SAFECAD2_Objects.DoorWindowDescription_Delete(m_DoorWindowDescription);
			m_DoorWindowDescription = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseDescription();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
