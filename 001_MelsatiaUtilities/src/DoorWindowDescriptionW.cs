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
		/// The native pointer comes from the caller and is not created here. bDelete starts false
		/// for it.
		/// </summary>
		unsafe public DoorWindowDescriptionW(DoorWindowDescription* dwDesc)
		{
			m_DoorWindowDescription = dwDesc;
			bDelete = false;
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
