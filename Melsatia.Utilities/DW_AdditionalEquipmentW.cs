/*
 * Wraps a pointer to a native additional-equipment object and forwards each call to a
 * CS_SAFECAD2_Objects function, passing that pointer along. The nested enum gives most equipment
 * codes two names, and every call converts between it and the native enum by number. The wrapper
 * does not allocate the object: the constructor takes a pointer made elsewhere. Dispose frees the
 * object only when bDelete is set, then drops the pointer, so later calls pass null.
 */
using System.Runtime.InteropServices;
using System;

namespace Melsatia.Utilities
{
	public partial class DW_AdditionalEquipmentW : IDisposable
	{

		/// <summary>
		/// Borrowed native pointer that every member passes to the native side; it becomes null
		/// after Dispose.
		/// </summary>
		unsafe private DW_AdditionalEquipment* m_Equipment;
		/// <summary>
		/// Ownership flag: true means Dispose must delete the native object, false means it only
		/// drops the pointer.
		/// </summary>
		private bool bDelete;
		/// <summary>
		/// The caller keeps ownership of equipment because bDelete starts false, so the native
		/// object must stay alive while this wrapper is in use.
		/// </summary>
		unsafe public DW_AdditionalEquipmentW(DW_AdditionalEquipment* equipment)
		{
			m_Equipment = equipment;
			bDelete = false;
		}

		/// <summary>
		/// Only each member's number crosses to native code, because the methods below cast by
		/// value. The dialog names refer forward to the art* members, which C# allows inside an
		/// enum. For example, JSM_D12 and artJsmd12 are both 1, and UseDoubleProfile equals
		/// artProfile44x88, which is 34. Because values are duplicated, ToString on a value may
		/// return either name, so compare values, not names.
		/// </summary>
		public enum AdditionalEquipment
		{
			artNone = 0,
			// The names the dialogs use, each the same value as its art* member.
			NoItem = artNone,
			JSM_D12 = artJsmd12,
			JSM_D12A = artJsmd12a,
			JSM_D12B = artJsmd12b,
			JSM_D13 = artJsmd13,
			JSM_D13A = artJsmd13a,
			JSM_D13B = artJsmd13b,
			JSM_D14 = artJsmd14,
			JSML1A_yellow = artJsml1A_Yellow_OnHorizontal,
			JSML1A = artJsml1A_Yellow_OnVertical,
			JSML1B_gray = artJsml1B_Gray_OnHorizontal,
			JSML1B = artJsml1B_Gray_OnVertical,
			JSNY5B__D4AA = artJsny5b_Jsmd4AA,
			JSNY5B__D4B = artJsny5b_Jsmd4B,
			ADAM_with_M12_and_EVA = artAdamM12_Eva,
			ADAM_with_3m_cable_and_EVA = artAdam3mCable_Eva,
			ADAM_with_10m_cable_and_EVA = artAdam10mCable_Eva,
			ADAM_E_with_M12_and_EVA_E_10m = artAdamE10mCable_EvaE,
			ADAM_E_with_M12_and_EVA_E_05m = artAdamE05mCableM12_EvaE,
			ADAM_E_with_M12_and_EVA_E_20m = artAdamE20mCable_EvaE,
			JSNY8M_24DC_JSM_D4D = artJsny8m_24DC_Jsmd4d,
			JSNY8S_24DC_JSM_D4D = artJsny8s_24DC_Jsmd4d,
			JSNY8M_230AC_JSM_D4D = artJsny8m_230AC_Jsmd4d,
			JSNY8S_230AC_JSM_D4D = artJsny8s_230AC_Jsmd4d,
			JSNY8M_24DC_JSM_D4C = artJsny8m_24DC_Jsmd4c,
			JSNY8S_24DC_JSM_D4C = artJsny8s_24DC_Jsmd4c,
			JSNY8M_230AC_JSM_D4C = artJsny8m_230AC_Jsmd4c,
			JSNY8S_230AC_JSM_D4C = artJsny8s_230AC_Jsmd4c,
			JSM_D11B = artJsmd11b,
			JSM_D11C = artJsmd11c,
			JSM35K = artJsm35k,
			JSMD1A = artJsmd1a,
			JSMD1C = artJsmd1c,
			JSMD1COutside = artJsmd1c_Outside,
			UseDoubleProfile = artProfile44x88,
			JSML4A_yellow = artJsml4A,
			JSML4B_gray = artJsml4B,
			GasSpringD22 = artJsmd22,
			GasSpringD22A = artJsmd22a,
			GasSpring1 = artGasSpring1,
			GasSpring2 = artGasSpring2,
			KnoxD1A = artKnox1_A_B,
			KnoxD1F = artKnox1_F,
			MagneD1A = artMagne1A,
			MagneD1B = artMagne1B,
			MagneD2A = artMagne2A,
			MagneD2B = artMagne2B,
			MagneD2AX = artMagne2AX,
			MagneD2BX = artMagne2BX,
			JSM_D21B = artJsmd21b,
			JSM_D23 = artJsmd23,
			JSM_D24 = artJsmd24,
			JSM_D28 = artHandleForMagne,
			HandleProfileMagneD21B = artHandleForJsmd21b,
			/// <summary>
			/// The codes run from 1 to 53 with no gaps. A new item needs a new number here, plus an
			/// alias above if the dialogs use it.
			/// </summary>
			artJsmd12 = 1,
			artJsmd12a = 2,
			artJsmd12b = 3,
			artJsmd13 = 4,
			artJsmd13a = 5,
			artJsmd13b = 6,
			artJsmd14 = 7,
			artJsml1A_Yellow_OnHorizontal = 8,
			artJsml1A_Yellow_OnVertical = 9,
			artJsml1B_Gray_OnHorizontal = 10,
			artJsml1B_Gray_OnVertical = 11,
			artJsny5b_Jsmd4AA = 12,
			artJsny5b_Jsmd4B = 13,
			artAdamM12_Eva = 14,
			artAdam3mCable_Eva = 15,
			artAdam10mCable_Eva = 16,
			artAdamE10mCable_EvaE = 17,
			artAdamE05mCableM12_EvaE = 18,
			artAdamE20mCable_EvaE = 19,
			artJsny8m_24DC_Jsmd4d = 20,
			artJsny8s_24DC_Jsmd4d = 21,
			artJsny8m_230AC_Jsmd4d = 22,
			artJsny8s_230AC_Jsmd4d = 23,
			artJsny8m_24DC_Jsmd4c = 24,
			artJsny8s_24DC_Jsmd4c = 25,
			artJsny8m_230AC_Jsmd4c = 26,
			artJsny8s_230AC_Jsmd4c = 27,
			artJsmd11b = 28,
			artJsmd11c = 29,
			artJsm35k = 30,
			artJsmd1a = 31,
			artJsmd1c = 32,
			artJsmd1c_Outside = 33,
			artProfile44x88 = 34,
			artJsml4A = 35,
			artJsml4B = 36,
			artJsmd22 = 37,
			artJsmd22a = 38,
			artGasSpring1 = 39,
			artGasSpring2 = 40,
			artKnox1_A_B = 41,
			artKnox1_F = 42,
			artMagne1A = 43,
			artMagne1B = 44,
			artMagne2A = 45,
			artMagne2B = 46,
			artMagne2AX = 47,
			artMagne2BX = 48,
			artJsmd21b = 49,
			artJsmd23 = 50,
			artJsmd24 = 51,
			artHandleForMagne = 52,
			artHandleForJsmd21b = 53
		}

		unsafe public void getEquipment(DW_AdditionalEquipment* eq) //bring data to native code
		{
			CS_SAFECAD2_Objects.DW_AdditionalEquipment_getEquipment(eq, this.m_Equipment);
		}

		unsafe public void setItem(AdditionalEquipment item, [MarshalAs(UnmanagedType.U1)] bool bAddItem)
		{
			// The cast keeps the number unchanged, so the wrapper's code for an item must equal
			// the native code for the same item.
			CS_SAFECAD2_Objects.DW_AdditionalEquipment_setItem(m_Equipment, (DW_AdditionalEquipment.AdditionalEquipment)item, bAddItem);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool itemExists(AdditionalEquipment item)
		{
			return CS_SAFECAD2_Objects.DW_AdditionalEquipment_itemExists(m_Equipment, (DW_AdditionalEquipment.AdditionalEquipment)item);
		}
		unsafe public void setApplicable(AdditionalEquipment item)
		{
			CS_SAFECAD2_Objects.DW_AdditionalEquipment_setApplicable(m_Equipment, (DW_AdditionalEquipment.AdditionalEquipment)item);
		}
		[return: MarshalAs(UnmanagedType.U1)]
		unsafe public bool isApplicable(AdditionalEquipment item)
		{
			return CS_SAFECAD2_Objects.DW_AdditionalEquipment_isApplicable(m_Equipment, (DW_AdditionalEquipment.AdditionalEquipment)item);
		}
		unsafe public int NumOfApplicableItems
		{
			get
			{
				return CS_SAFECAD2_Objects.DW_AdditionalEquipment_NumOfApplicableItems(m_Equipment);
			}
		}
		public unsafe AdditionalEquipment Hinges
		{
			get
			{
				// The native code comes back as a number cast into the wrapper enum. A number
				// outside 0 to 53 still casts, but it has no named member.
				return (AdditionalEquipment)CS_SAFECAD2_Objects.DW_AdditionalEquipment_get_Hinges(m_Equipment);
			}
			set
			{
				CS_SAFECAD2_Objects.DW_AdditionalEquipment_set_Hinges(m_Equipment, (DW_AdditionalEquipment.AdditionalEquipment)value);
			}
		}
		public unsafe double GetDoorLockMaxDistance(double frameHeight)
		{
			// frameHeight is passed through unchanged, and the distance is worked out natively
			// from it and the wrapped equipment; GetDoorLockMiddleDistance works the same way.
			return CS_SAFECAD2_Objects.DW_AdditionalEquipment_GetDoorLockMaxDistance(m_Equipment, frameHeight);
		}

		public unsafe double GetDoorLockMiddleDistance(double frameHeight)
		{
			return CS_SAFECAD2_Objects.DW_AdditionalEquipment_GetDoorLockMiddleDistance(m_Equipment, frameHeight);
		}

		/// <summary>
		/// Frees the native equipment only when this wrapper owns it.
		/// </summary>
		unsafe private void ReleaseEquipment()
		{
			if (bDelete && m_Equipment != null)
				CS_SAFECAD2_Objects.DW_AdditionalEquipment_Delete(m_Equipment);
			// Setting the pointer to null in both the owned and the borrowed case makes a second
			// Dispose do nothing and prevents a double delete.
			m_Equipment = null;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				ReleaseEquipment();
			}
		}

		public void Dispose()
		{
			// A subclass that overrides Dispose(bool) must call the base version, or the pointer
			// is neither released nor cleared.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
