/*
 * Gives static access to the native list of wall materials: the count, plus each entry's name,
 * display name and economy flag by index, and the names of the individual materials. Every member
 * converts from native data on each call. The class keeps no state, so the constructor and Dispose
 * have nothing to do.
 */
using System.Runtime.InteropServices;
using System;

namespace Melsatia.Utilities
{
	public class WallMaterialCollectionW : IDisposable
	{
		public WallMaterialCollectionW()
		{
		}

		private void ReleaseResources()
		{
		}

		public static unsafe int Length
		{
			get
			{
				// Read from native code on every call; the indices used by the methods below are
				// passed on with no range check here.
				return CS_SAFECAD2_Objects.WallMaterialCollection_get_Length();
			}
		}

		public static unsafe string GetWallMaterialName(int i)
		{
			// The name and the display name come from separate native calls for the same i, so the
			// two strings need not be equal.
			return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_GetWallMaterialName(i));
		}

		public static unsafe string GetWallMaterialDisplayName(int i)
		{
			return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_GetWallMaterialDisplayName(i));
		}

		/// <summary>
		/// True for the materials of express (economy) fences.
		/// </summary>
		public static unsafe bool IsForEconomy(int i)
		{
			// The flag is looked up natively for index i on each call; nothing is cached here.
			return CS_SAFECAD2_Objects.WallMaterialCollection_IsForEconomy(i);
		}

		public static unsafe string Polycarbonate
		{
			get
			{
				// Each fixed material name is converted from the native wide string into a new
				// managed string on every read.
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_Polycarbonate());
			}
		}
		public static unsafe string WovenSteelMesh
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_WovenSteelMesh());
			}
		}
		public static unsafe string WeldedSteelMesh
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_WeldedSteelMesh());
			}
		}

		public static unsafe string SteelPanel
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_SteelPanel());
			}
		}

		public static unsafe string SoundAbsorbent
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_SoundAbsorbent());
			}
		}

		public static unsafe string DoublePolycarbonate
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_DoublePolycarbonate());
			}
		}
		public static unsafe string EconomyFenceWeldedSteelMesh
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.WallMaterialCollection_get_EconomyFenceWeldedSteelMesh());
			}
		}
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseResources();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
