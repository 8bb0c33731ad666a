/*
 * Lets native code open dialogs that are built in managed code. A concrete subclass overrides the
 * protected abstract f* methods and registers one instance through SetInstance. The public static
 * methods forward each call to that instance and pass ref arguments through, so the dialog can
 * change or replace them. SetInstance must run before any static call; until then the static field
 * is null and a call throws NullReferenceException.
 */
using Autodesk.AutoCAD.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;

namespace Melsatia.Utilities
{
	public abstract class ManagedDialogN : IDisposable
	{
		#region Dialog Action
		/// <summary>
		/// Add and Create equal NewData, which is 0. Modify refers forward to EditData, which is 1.
		/// </summary>
		public enum DialogAction
		{
			NewData = 0,
			// The names the dialogs use.
			Add = NewData,
			Create = NewData,
			Modify = EditData,
			EditData = 1
		}
		#endregion

		#region Dialog Result
		/// <summary>
		/// No member is 0, so default(DialogResult) matches neither OK nor Cancel.
		/// </summary>
		public enum DialogResult
		{
			OK = 1,
			Cancel = 2,
		}
		#endregion

		protected abstract DialogResult fDlgDoorWindowParameters
			(ref DoorWindowParametersW dwParams,
			 DialogAction dialogAction,
			 double dwHeight,
			 [MarshalAs(UnmanagedType.U1)] bool frameOnly);

		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract bool fDlgDoorWindowParameters();

		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract bool fDlgSelectDWType(ref string DwType);

		protected abstract DialogResult fDlgFenceParameters
			(ref FenceParametersW FenceParams,
			 DialogAction DialogAction,
			 ref bool KeepDoorsWindows,
			 [MarshalAs(UnmanagedType.U1)] bool SegmentOnly,
			 [MarshalAs(UnmanagedType.U1)] bool FirstVerticalExists,
			 [MarshalAs(UnmanagedType.U1)] bool LastVerticalExists);

		protected abstract DialogResult fDlgBlockAnnotation(ref DlgBlockAnnotationDataW dlgData);

		[return: MarshalAs(UnmanagedType.U1)]
		protected abstract bool fDlgExpirationWarning(int numDaysLeft);


		/// <summary>
		/// The single registered dialog implementation, shared by every static call; replacing it
		/// affects all later calls.
		/// </summary>
		private static ManagedDialogN m_ManagedDialog = null;
		public ManagedDialogN()
		{
		}

		private void ReleaseResources()
		{
		}

		public static void SetInstance(ManagedDialogN DialogInstance)
		{
			// Any previous instance is replaced without being disposed. Disposing an instance also
			// does not clear this field.
			m_ManagedDialog = DialogInstance;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool DlgDoorWindowParameters()
		{
			return m_ManagedDialog.fDlgDoorWindowParameters();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool DlgSelectDWType(ref string DwType)
		{
			return m_ManagedDialog.fDlgSelectDWType(ref DwType);
		}

		public static DialogResult DlgDoorWindowParameters(ref DoorWindowParametersW dwParams, DialogAction dialogAction, double dwHeight,
			[MarshalAs(UnmanagedType.U1)] bool frameOnly)
		{
			// dwParams is passed by ref, so an override may assign a new wrapper and the caller
			// receives that new wrapper.
			return m_ManagedDialog.fDlgDoorWindowParameters(ref dwParams, dialogAction, dwHeight, frameOnly);
		}

		public static DialogResult DlgFenceParameters(ref FenceParametersW FenceParams, DialogAction DialogAction, ref bool KeepDoorsWindows,
			[MarshalAs(UnmanagedType.U1)] bool SegmentOnly, [MarshalAs(UnmanagedType.U1)] bool FirstVerticalExists,
			[MarshalAs(UnmanagedType.U1)] bool LastVerticalExists)
		{
			// KeepDoorsWindows is a second output that comes back alongside the returned result.
			return m_ManagedDialog.fDlgFenceParameters(ref FenceParams, DialogAction, ref KeepDoorsWindows, SegmentOnly, FirstVerticalExists, LastVerticalExists);
		}

		public static DialogResult DlgBlockAnnotation(ref DlgBlockAnnotationDataW dlgData)
		{
			// dlgData is passed by ref as well, so an override may replace the wrapper the caller
			// holds.
			return m_ManagedDialog.fDlgBlockAnnotation(ref dlgData);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool DlgExpirationWarning(int numDaysLeft)
		{
			return m_ManagedDialog.fDlgExpirationWarning(numDaysLeft);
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
