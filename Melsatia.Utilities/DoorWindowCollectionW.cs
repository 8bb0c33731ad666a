/*
 * Gives static access to the native door and window catalogue: the names of the known types, their
 * count, and lookup of a type's description by index or by name. Each lookup returns a new
 * DoorWindowDescriptionW around the native pointer. That wrapper's constructor leaves bDelete
 * false, so disposing it does not free the catalogue entry. The static members work without
 * creating an instance.
 */
using System.Runtime.InteropServices;
using System;

namespace Melsatia.Utilities
{
	public partial class DoorWindowCollectionW : IDisposable
	{
		unsafe private DoorWindowCollection* m_DoorWindowCollection;

		/// <summary>
		/// Each name property converts a native wide string on every read, so a caller that needs
		/// the name often can keep the returned string.
		/// </summary>
		public static unsafe string Door
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_Door());
			}
		}

		public static unsafe string DoubleDoor
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_DoubleDoor());
			}
		}

		public static unsafe string FoldingDoor
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_FoldingDoor());
			}
		}

		public static unsafe string SlidingDoorJsma56
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_SlidingDoorJsma56());
			}
		}

		public static unsafe string DoubleSlidingDoor
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_DoubleSlidingDoor());
			}
		}

		public static unsafe string RollingDoorRD300
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_RollingDoorRD300());
			}
		}

		public static unsafe string Hatch
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_Hatch());
			}
		}

		public static unsafe string DoubleHatch
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_DoubleHatch());
			}
		}

		public static unsafe string SlidingHatch
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_SlidingHatch());
			}
		}

		public static unsafe string FoldingHatch
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DoorWindowCollection_get_FoldingHatch());
			}
		}
		unsafe public static int Length
		{
			get
			{
				// The count is read from native code on every call and is not cached here.
				return CS_SAFECAD2_Objects.DoorWindowCollection_get_Length();
			}
		}

		unsafe public static DoorWindowDescriptionW GetDoorWindow(int index)
		{
			// index goes to the native lookup with no range check here. The returned pointer is
			// wrapped, not copied, so the wrapper reads the live entry.
			return new DoorWindowDescriptionW(CS_SAFECAD2_Objects.DoorWindowCollection_GetDoorWindow(index));
		}

		/// <summary>
		/// The type whose DWName equals dwType. Throws ArgumentException for any other name.
		/// </summary>
		unsafe public static DoorWindowDescriptionW GetDoorWindow(string dwType)
		{
			return new DoorWindowDescriptionW(CS_SAFECAD2_Objects.DoorWindowCollection_GetDoorWindowByName(dwType));
		}

		/// <summary>
		/// The collection is static in the engine, so an instance has nothing of its own to free.
		/// </summary>
		unsafe private void ReleaseCollection()
		{
			m_DoorWindowCollection = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseCollection();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
