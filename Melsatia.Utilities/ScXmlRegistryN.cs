/*
 * Lets native code write named Int64 and string values through a managed implementation. A
 * subclass overrides fSetInt64 and fSetString and registers itself with SetInstance, and the
 * static SetInt64 and SetString forward to it. Before SetInstance runs, those static calls throw
 * NullReferenceException. Registering a new instance replaces the old one without disposing it.
 */
using Autodesk.AutoCAD.Runtime;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System;

namespace Melsatia.Utilities
{
	public abstract class ScXmlRegistryN : IDisposable
	{
		private static ScXmlRegistryN m_ScXmlRegistry = null;
		protected abstract void fSetInt64(string KeyName, long KeyValue);
		protected abstract void fSetString(string KeyName, string KeyValue);

		public ScXmlRegistryN()
		{
		}

		private void ReleaseResources()
		{
		}

		public static void SetInstance(ScXmlRegistryN RegistryInstance)
		{
			m_ScXmlRegistry = RegistryInstance;
		}

		public static void SetInt64(string KeyName, long KeyValue)
		{
			m_ScXmlRegistry.fSetInt64(KeyName, KeyValue);
		}

		public static void SetString(string KeyName, string KeyValue)
		{
			m_ScXmlRegistry.fSetString(KeyName, KeyValue);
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
