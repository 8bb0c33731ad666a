/*
 * Keeps the drawing engine's data in unmanaged memory in two kinds. Fixed tables of door/window
 * types, wall materials and annotation layers are built once by static initializers. Per-item
 * structs for door/window parameters, fence rows and annotation data are made with _New or _Clone
 * and released with _Delete. Every string a per-item struct holds is its own block, so copies
 * duplicate strings and rows, and strings taken from the static tables are copied in, not stored.
 * Row arrays are reallocated on every length change, which moves each kept row's material pointer
 * into the new block.
 */
using System.Runtime.InteropServices;
using System;
using AE = Melsatia.Utilities.DW_AdditionalEquipment.AdditionalEquipment;

namespace Melsatia.Utilities
{
	/// <summary>
	/// The engine's equipment of one door or window: which items are chosen, which apply to its
	/// type, and its hinges.
	/// </summary>
	public unsafe struct DW_AdditionalEquipment
	{
		/// <summary>
		/// There is one flag per AdditionalEquipment code, 0 through 53, so Count must stay one
		/// above the highest code. Items and Applicable are indexed by the code cast to int.
		/// </summary>
		public const int Count = 54;

		/// <summary>
		/// The wrapper's enum casts straight to this one, so the numbers match it one for one.
		/// </summary>
		public enum AdditionalEquipment
		{
			/// <summary>
			/// Code 0 still owns slot 0 of both flag arrays, and no type in the table marks it
			/// applicable.
			/// </summary>
			artNone = 0,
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

		/// <summary>
		/// Fixed buffers live inside the struct. Assigning the struct, as getEquipment and
		/// DoorWindowParameters_New do, therefore copies both flag arrays instead of sharing them.
		/// </summary>
		public fixed bool Items[Count];
		/// <summary>
		/// Marks the items a type can take. NewDoorWindow and setApplicable only ever set these
		/// flags to true.
		/// </summary>
		public fixed bool Applicable[Count];
		/// <summary>
		/// The hinge item's code, one value rather than a flag. NewDoorWindow fills in the type's
		/// default and set_Hinges changes it.
		/// </summary>
		public AdditionalEquipment Hinges;
	}

	/// <summary>
	/// Each char* field owns its own wide string: New and GetData allocate all five, and Delete
	/// frees all five. A field is replaced through SetString, which frees the old copy.
	/// </summary>
	public unsafe struct DlgBlockAnnotationData
	{
		public bool IsFirstTime;
		public char* ArticleNo, ArticleDescription, AnnotationLayer, Annotation, DimensionPrefix;
		public double ArticleLength, ArticleHeight;
		public DlgBlockAnnotationDataW.AnnotationPlaneW Plane;
		public int NumberOfLines;
		public bool bArticleNo, bArticleLength, bArticleDescription;
	}

	/// <summary>
	/// The collection is the engine's static list of door/window types; this handle holds nothing.
	/// </summary>
	public struct DoorWindowCollection
	{
	}

	/// <summary>
	/// One door/window type. Equipment holds the type's default items, the items that apply to it
	/// and its default hinges.
	/// </summary>
	public unsafe struct DoorWindowDescription
	{
		/// <summary>
		/// Allocated once by NewDoorWindow. The collection getters hand out this pointer itself,
		/// not a copy.
		/// </summary>
		public char* DWName;
		public bool HasLeftFrameRotation, HasRightFrameRotation, HasTranslation, HasTranslation2, IsHorizontal, AreHingesHorizontal;
		public double DistanceFromUpper;
		public int NumOfHinges;
		public DW_AdditionalEquipment Equipment;
	}

	/// <summary>
	/// The row owns Material: set_Length frees it when the row is dropped and moves it into the new
	/// block when the row is kept.
	/// </summary>
	public unsafe struct FenceRowParameters
	{
		public double DistanceFromGround;
		public char* Material;
	}

	/// <summary>
	/// Rows points at a block of Length rows, or at a one-row block after a resize to 0. A zeroed
	/// array (Length 0, Rows null) is also a valid starting state, since Free ignores null.
	/// </summary>
	public unsafe struct FenceRowParametersArray
	{
		public int Length;
		public FenceRowParameters* Rows;
	}

	/// <summary>
	/// FenceRows is held by value, so its Rows block and materials belong to this struct, and
	/// DoorWindowParameters_Delete releases them along with DwType.
	/// </summary>
	public unsafe struct DoorWindowParameters
	{
		public char* DwType;
		public double LeftFrameRot, RightFrameRot, Translation1, Translation2, LowestProfileExtension, LowestProfileExtension2, DistanceInHeight, Rd300Height, Rd300Width;
		public int NumOfHinges;
		public bool OpenToUp, Rd300EngineAtLeftSide, OpeningDoorDirectionIsCodirectionaToSegment, RightSideOfSegment, HorizontalProfileExists, IsHorizontal, AreHingesHorizontal;
		/// <summary>
		/// A copy of the type's equipment taken when the item is created, so changing it leaves the
		/// type's table untouched.
		/// </summary>
		public DW_AdditionalEquipment AdditionalEquipment;
		public FenceRowParametersArray FenceRows;
	}

	/// <summary>
	/// The drawing engine's entry points for the wrappers. Its structs live in memory from
	/// Marshal.AllocHGlobal and its strings are wide strings from Marshal.StringToHGlobalUni; each
	/// _Delete frees what _New or a copy allocated. Accessors named _get_ return a field's address,
	/// so the wrappers read and write through it.
	/// </summary>
	public static unsafe class CS_SAFECAD2_Objects
	{
		#region Memory and strings
		/// <summary>
		/// Zeroes the block because AllocHGlobal leaves it uninitialised. Fresh structs rely on
		/// null strings, Length 0 and null Rows so that Free and set_Length work on them.
		/// </summary>
		private static T* Alloc<T>() where T : unmanaged
		{
			T* p = (T*)Marshal.AllocHGlobal(sizeof(T));
			*p = default(T);
			return p;
		}

		/// <summary>
		/// Skips null, so fields that were never set can be passed in. FreeHGlobal matches both
		/// AllocHGlobal and StringToHGlobalUni, the only allocators this class uses.
		/// </summary>
		private static void Free(void* p)
		{
			if (p != null)
				Marshal.FreeHGlobal((IntPtr)p);
		}

		/// <summary>
		/// Null maps to null. Any other string, the empty one included, gets its own NUL-terminated
		/// block.
		/// </summary>
		private static char* NewString(string s)
		{
			return s == null ? null : (char*)Marshal.StringToHGlobalUni(s);
		}

		/// <summary>
		/// Reads up to the terminating NUL and returns a managed copy that does not depend on the
		/// block.
		/// </summary>
		public static string WcharToString(char* s)
		{
			return s == null ? null : new string(s);
		}

		/// <summary>
		/// Frees the string the field holds and stores a copy of value.
		/// </summary>
		public static void SetString(char** field, string value)
		{
			// The old value is freed first, so the field must hold null or a block this class
			// allocated. value is already a managed string, so freeing the field cannot affect it.
			Free(*field);
			*field = NewString(value);
		}
		#endregion

		#region Door/window types
		/// <summary>
		/// Bit flags combined per type in the table, which NewDoorWindow turns into one Has/Is flag
		/// each. For example, Double Hatch is 1|2|16|32 = 51, which sets both rotations,
		/// IsHorizontal and AreHingesHorizontal.
		/// </summary>
		[Flags]
		private enum Motion
		{
			None = 0,
			LeftRotation = 1,
			RightRotation = 2,
			Translation = 4,
			Translation2 = 8,
			Horizontal = 16,
			HorizontalHinges = 32
		}

		// Equipment groups that the types share.
		private static readonly AE[] Handles = { AE.artJsmd12, AE.artJsmd12a, AE.artJsmd12b };
		/// <summary>
		/// These groups and DefaultItems must stay above DoorWindows. Static initializers run in
		/// textual order and NewDoorWindow reads them while DoorWindows is being built. A group
		/// declared below would still be null there, and the foreach over it would throw inside the
		/// type initializer.
		/// </summary>
		private static readonly AE[] SafetySwitches = { AE.artJsny5b_Jsmd4AA, AE.artJsny5b_Jsmd4B, AE.artAdamM12_Eva, AE.artAdam3mCable_Eva,
			AE.artAdam10mCable_Eva, AE.artAdamE10mCable_EvaE, AE.artAdamE05mCableM12_EvaE, AE.artAdamE20mCable_EvaE };
		private static readonly AE[] SolenoidLocks = { AE.artJsny8m_24DC_Jsmd4d, AE.artJsny8s_24DC_Jsmd4d, AE.artJsny8m_230AC_Jsmd4d, AE.artJsny8s_230AC_Jsmd4d,
			AE.artJsny8m_24DC_Jsmd4c, AE.artJsny8s_24DC_Jsmd4c, AE.artJsny8m_230AC_Jsmd4c, AE.artJsny8s_230AC_Jsmd4c };
		/// <summary>
		/// Vertical types take the vertical caps and horizontal types the horizontal ones, and this
		/// choice decides which yellow cap DefaultItems switches on.
		/// </summary>
		private static readonly AE[] EndCapsOnVertical = { AE.artJsml1A_Yellow_OnVertical, AE.artJsml1B_Gray_OnVertical };
		private static readonly AE[] EndCapsOnHorizontal = { AE.artJsml1A_Yellow_OnHorizontal, AE.artJsml1B_Gray_OnHorizontal };
		private static readonly AE[] DoubleProfile = { AE.artProfile44x88, AE.artJsml4A, AE.artJsml4B };
		private static readonly AE[] GasSprings = { AE.artJsmd22, AE.artJsmd22a, AE.artGasSpring1, AE.artGasSpring2 };
		private static readonly AE[] HingedDoorLocks = { AE.artKnox1_A_B, AE.artMagne1A, AE.artMagne1B, AE.artMagne2A, AE.artMagne2B, AE.artMagne2AX, AE.artMagne2BX,
			AE.artJsmd21b, AE.artJsmd24, AE.artHandleForMagne, AE.artHandleForJsmd21b };
		/// <summary>
		/// Shares the Magne items with HingedDoorLocks but takes Knox1_F instead of Knox1_A_B.
		/// DoorLockHeight gives both Knox codes the same height.
		/// </summary>
		private static readonly AE[] SlidingDoorLocks = { AE.artKnox1_F, AE.artMagne1A, AE.artMagne1B, AE.artMagne2A, AE.artMagne2B, AE.artMagne2AX, AE.artMagne2BX, AE.artJsmd23 };
		/// <summary>
		/// Every type's default Hinges code is among the items its hinge group marks applicable;
		/// for example, Door defaults to artJsmd1a from D1Hinges.
		/// </summary>
		private static readonly AE[] D1Hinges = { AE.artJsmd1a, AE.artJsmd1c, AE.artJsmd1c_Outside };
		private static readonly AE[] FoldingHinges = { AE.artJsm35k, AE.artJsmd1c, AE.artJsmd1c_Outside };
		private static readonly AE[] RunningHinges = { AE.artJsm35k };
		/// <summary>
		/// A new item of a type starts with those of these that apply to it.
		/// </summary>
		private static readonly AE[] DefaultItems = { AE.artJsmd12, AE.artJsml1A_Yellow_OnHorizontal, AE.artJsml1A_Yellow_OnVertical };

		/// <summary>
		/// Hinged types turn (left and right parts), sliding types translate by a percentage, and
		/// hatches lie horizontally. Types without hinges have a hinge count of 0.
		/// </summary>
		private static readonly DoorWindowDescription*[] DoorWindows =
		{
			NewDoorWindow("Door", Motion.LeftRotation, 2, AE.artJsmd1a, new[] { AE.artJsmd11b, AE.artJsmd11c, AE.artJsmd13, AE.artJsmd13b, AE.artJsmd14 },
				Handles, EndCapsOnVertical, SafetySwitches, SolenoidLocks, DoubleProfile, HingedDoorLocks, D1Hinges),
			NewDoorWindow("Double Door", Motion.LeftRotation | Motion.RightRotation, 4, AE.artJsmd1a, new[] { AE.artJsmd11b, AE.artJsmd11c, AE.artJsmd13, AE.artJsmd13a, AE.artJsmd13b },
				Handles, EndCapsOnVertical, SafetySwitches, SolenoidLocks, DoubleProfile, D1Hinges),
			NewDoorWindow("Folding Door", Motion.LeftRotation | Motion.RightRotation, 4, AE.artJsm35k, new[] { AE.artJsmd14 },
				Handles, EndCapsOnVertical, SafetySwitches, DoubleProfile, FoldingHinges),
			NewDoorWindow("Sliding Door JSMA 56", Motion.Translation, 0, AE.artJsm35k, new AE[0],
				Handles, EndCapsOnVertical, SafetySwitches, SolenoidLocks, DoubleProfile, SlidingDoorLocks, RunningHinges),
			NewDoorWindow("Double Sliding Door", Motion.Translation | Motion.Translation2, 0, AE.artJsm35k, new AE[0],
				Handles, EndCapsOnVertical, SafetySwitches, SolenoidLocks, DoubleProfile, RunningHinges),
			NewDoorWindow("Roller Door RD 300", Motion.None, 0, AE.artJsm35k, new AE[0],
				EndCapsOnVertical, SafetySwitches, RunningHinges),
			NewDoorWindow("Hatch", Motion.LeftRotation | Motion.Horizontal | Motion.HorizontalHinges, 2, AE.artJsmd1a, new[] { AE.artJsmd11b, AE.artJsmd11c, AE.artJsmd13 },
				Handles, EndCapsOnHorizontal, SafetySwitches, SolenoidLocks, GasSprings, HingedDoorLocks, D1Hinges),
			NewDoorWindow("Double Hatch", Motion.LeftRotation | Motion.RightRotation | Motion.Horizontal | Motion.HorizontalHinges, 4, AE.artJsmd1a, new[] { AE.artJsmd11b, AE.artJsmd11c, AE.artJsmd13, AE.artJsmd13a },
				Handles, EndCapsOnHorizontal, SafetySwitches, SolenoidLocks, GasSprings, D1Hinges),
			NewDoorWindow("Sliding Hatch", Motion.Translation | Motion.Horizontal, 0, AE.artJsm35k, new AE[0],
				Handles, EndCapsOnHorizontal, SafetySwitches, RunningHinges),
			NewDoorWindow("Folding Hatch", Motion.LeftRotation | Motion.RightRotation | Motion.Horizontal | Motion.HorizontalHinges, 4, AE.artJsm35k, new[] { AE.artJsmd14 },
				Handles, EndCapsOnHorizontal, SafetySwitches, GasSprings, FoldingHinges)
		};

		/// <summary>
		/// Builds one type in zeroed memory. The items and every group only set Applicable flags,
		/// and the DefaultItems pass then copies Applicable into Items for those three codes, so a
		/// default is chosen only where it applies. For example, Door has Handles and
		/// EndCapsOnVertical, so artJsmd12 and the yellow vertical cap are on and the horizontal
		/// cap stays off. Roller Door RD 300 has no Handles and starts with the cap alone.
		/// </summary>
		private static DoorWindowDescription* NewDoorWindow(string name, Motion motion, int numOfHinges, AE hinges, AE[] items, params AE[][] groups)
		{
			DoorWindowDescription* dw = Alloc<DoorWindowDescription>();
			dw->DWName = NewString(name);
			// Each flag tests its own Motion bit, so any mix is possible: Sliding Hatch gets
			// HasTranslation and IsHorizontal but no hinge flags.
			dw->HasLeftFrameRotation = (motion & Motion.LeftRotation) != 0;
			dw->HasRightFrameRotation = (motion & Motion.RightRotation) != 0;
			dw->HasTranslation = (motion & Motion.Translation) != 0;
			dw->HasTranslation2 = (motion & Motion.Translation2) != 0;
			dw->IsHorizontal = (motion & Motion.Horizontal) != 0;
			dw->AreHingesHorizontal = (motion & Motion.HorizontalHinges) != 0;
			// The moving part stops this far below the upper profile.
			dw->DistanceFromUpper = 6;
			// The sliding and roller types pass 0 here while still naming a default hinge item in
			// Equipment.Hinges.
			dw->NumOfHinges = numOfHinges;
			dw->Equipment.Hinges = hinges;
			foreach (AE item in items)
				dw->Equipment.Applicable[(int)item] = true;
			foreach (AE[] group in groups)
				foreach (AE item in group)
					dw->Equipment.Applicable[(int)item] = true;
			foreach (AE item in DefaultItems)
				dw->Equipment.Items[(int)item] = dw->Equipment.Applicable[(int)item];
			return dw;
		}

		/// <summary>
		/// These getters pick types by position, so they depend on the table's order. Each returns
		/// the shared name, not a copy.
		/// </summary>
		public static char* DoorWindowCollection_get_Door() { return DoorWindows[0]->DWName; }
		public static char* DoorWindowCollection_get_DoubleDoor() { return DoorWindows[1]->DWName; }
		public static char* DoorWindowCollection_get_FoldingDoor() { return DoorWindows[2]->DWName; }
		public static char* DoorWindowCollection_get_SlidingDoorJsma56() { return DoorWindows[3]->DWName; }
		public static char* DoorWindowCollection_get_DoubleSlidingDoor() { return DoorWindows[4]->DWName; }
		public static char* DoorWindowCollection_get_RollingDoorRD300() { return DoorWindows[5]->DWName; }
		public static char* DoorWindowCollection_get_Hatch() { return DoorWindows[6]->DWName; }
		public static char* DoorWindowCollection_get_DoubleHatch() { return DoorWindows[7]->DWName; }
		public static char* DoorWindowCollection_get_SlidingHatch() { return DoorWindows[8]->DWName; }
		public static char* DoorWindowCollection_get_FoldingHatch() { return DoorWindows[9]->DWName; }
		public static int DoorWindowCollection_get_Length() { return DoorWindows.Length; }
		/// <summary>
		/// Indexes the array directly, so an index outside 0 to Length-1 throws
		/// IndexOutOfRangeException. The pointer returned is the shared table entry.
		/// </summary>
		public static DoorWindowDescription* DoorWindowCollection_GetDoorWindow(int index) { return DoorWindows[index]; }

		/// <summary>
		/// Throws ArgumentException for a name that is not a door/window type.
		/// </summary>
		public static DoorWindowDescription* DoorWindowCollection_GetDoorWindowByName(string dwType)
		{
			// Compares each name in table order with case-sensitive string equality. A null dwType
			// matches nothing and reaches the throw.
			foreach (DoorWindowDescription* dw in DoorWindows)
				if (WcharToString(dw->DWName) == dwType)
					return dw;
			throw new ArgumentException("Unknown door/window type: " + dwType);
		}

		public static char* DoorWindowDescription_get_DWName(DoorWindowDescription* dw) { return dw->DWName; }
		public static bool DoorWindowDescription_get_HasLeftFrameRotation(DoorWindowDescription* dw) { return dw->HasLeftFrameRotation; }
		public static bool DoorWindowDescription_get_HasRightFrameRotation(DoorWindowDescription* dw) { return dw->HasRightFrameRotation; }
		public static bool DoorWindowDescription_get_HasTranslation(DoorWindowDescription* dw) { return dw->HasTranslation; }
		public static bool DoorWindowDescription_get_HasTranslation2(DoorWindowDescription* dw) { return dw->HasTranslation2; }
		public static double DoorWindowDescription_get_DistanceFromUpper(DoorWindowDescription* dw) { return dw->DistanceFromUpper; }

		/// <summary>
		/// The default items are those set in the type's equipment, in code order.
		/// </summary>
		public static int DoorWindowDescription_get_DefaultEquipmentLength(DoorWindowDescription* dw)
		{
			// Counts the Items flags. For the types as built this is 2 for every type except
			// Roller Door RD 300, which has 1.
			int n = 0;
			for (int i = 0; i < DW_AdditionalEquipment.Count; i++)
				if (dw->Equipment.Items[i])
					n++;
			return n;
		}

		/// <summary>
		/// Walks the flags in code order and counts index down at each set flag, returning the code
		/// where it reaches zero. For Door, whose set items are 1 and 9, index 0 gives 1 and index
		/// 1 gives 9. Index 2, or any negative index, runs past the end and throws.
		/// </summary>
		public static int DoorWindowDescription_GetDefaultEquipmentItem(DoorWindowDescription* dw, int index)
		{
			for (int i = 0; i < DW_AdditionalEquipment.Count; i++)
				if (dw->Equipment.Items[i] && index-- == 0)
					return i;
			throw new IndexOutOfRangeException();
		}

		public static void DoorWindowDescription_Delete(DoorWindowDescription* dw)
		{
			// Frees the name, then the struct. Equipment is inline, so it needs no separate free.
			Free(dw->DWName);
			Free(dw);
		}
		#endregion

		#region Additional equipment
		/// <summary>
		/// Copies the whole struct by value, both flag arrays and Hinges, over everything dest
		/// held.
		/// </summary>
		public static void DW_AdditionalEquipment_getEquipment(DW_AdditionalEquipment* dest, DW_AdditionalEquipment* src) { *dest = *src; }
		/// <summary>
		/// Sets or clears the chosen flag without consulting Applicable.
		/// </summary>
		public static void DW_AdditionalEquipment_setItem(DW_AdditionalEquipment* eq, AE item, bool bAddItem) { eq->Items[(int)item] = bAddItem; }
		public static bool DW_AdditionalEquipment_itemExists(DW_AdditionalEquipment* eq, AE item) { return eq->Items[(int)item]; }
		/// <summary>
		/// Can only add an item to the applicable set; nothing here clears an Applicable flag.
		/// </summary>
		public static void DW_AdditionalEquipment_setApplicable(DW_AdditionalEquipment* eq, AE item) { eq->Applicable[(int)item] = true; }
		public static bool DW_AdditionalEquipment_isApplicable(DW_AdditionalEquipment* eq, AE item) { return eq->Applicable[(int)item]; }
		public static AE DW_AdditionalEquipment_get_Hinges(DW_AdditionalEquipment* eq) { return eq->Hinges; }
		public static void DW_AdditionalEquipment_set_Hinges(DW_AdditionalEquipment* eq, AE hinges) { eq->Hinges = hinges; }
		/// <summary>
		/// Frees the struct's block only; the equipment holds no pointers, so nothing else needs
		/// releasing.
		/// </summary>
		public static void DW_AdditionalEquipment_Delete(DW_AdditionalEquipment* eq) { Free(eq); }

		/// <summary>
		/// Counts the set Applicable flags over all codes. For example, Roller Door RD 300 has
		/// EndCapsOnVertical (2), SafetySwitches (8) and RunningHinges (1), which gives 11.
		/// </summary>
		public static int DW_AdditionalEquipment_NumOfApplicableItems(DW_AdditionalEquipment* eq)
		{
			int n = 0;
			for (int i = 0; i < DW_AdditionalEquipment.Count; i++)
				if (eq->Applicable[i])
					n++;
			return n;
		}

		/// <summary>
		/// The height of the chosen lock's body: Knox 150, Magne 1 200, Magne 2 260, none 0.
		/// </summary>
		private static double DoorLockHeight(DW_AdditionalEquipment* eq)
		{
			// Tests Knox, then Magne 1, then Magne 2, so when items of several kinds are set the
			// first match decides: Knox and Magne 2 together give 150.
			if (eq->Items[(int)AE.artKnox1_A_B] || eq->Items[(int)AE.artKnox1_F])
				return 150;
			if (eq->Items[(int)AE.artMagne1A] || eq->Items[(int)AE.artMagne1B])
				return 200;
			if (eq->Items[(int)AE.artMagne2A] || eq->Items[(int)AE.artMagne2B] || eq->Items[(int)AE.artMagne2AX] || eq->Items[(int)AE.artMagne2BX])
				return 260;
			return 0;
		}

		/// <summary>
		/// The lock is placed by its distance from the lowest point of the moving part, so its
		/// body must still fit below the frame's top: 2000 with a Magne 2 gives 1740.
		/// </summary>
		public static double DW_AdditionalEquipment_GetDoorLockMaxDistance(DW_AdditionalEquipment* eq, double frameHeight)
		{
			// Math.Max holds the result at 0 when the frame is shorter than the lock: a 100 frame
			// with a Knox gives 0 rather than -50.
			return Math.Max(0, frameHeight - DoorLockHeight(eq));
		}

		/// <summary>
		/// Half the maximum, to whole millimetres: 2000 with a Magne 2 gives 870.
		/// </summary>
		public static double DW_AdditionalEquipment_GetDoorLockMiddleDistance(DW_AdditionalEquipment* eq, double frameHeight)
		{
			// Halves the maximum and rounds halves upward: 2001 with a Magne 1 gives 1801 / 2 =
			// 900.5, which becomes 901.
			return Math.Round(DW_AdditionalEquipment_GetDoorLockMaxDistance(eq, frameHeight) / 2, 0, MidpointRounding.AwayFromZero);
		}
		#endregion

		#region Fence rows
		/// <summary>
		/// Starts empty with Rows null, and the first set_Length allocates the block.
		/// </summary>
		public static FenceRowParametersArray* FenceRowParametersArray_New() { return Alloc<FenceRowParametersArray>(); }
		public static int FenceRowParametersArray_get_Length(FenceRowParametersArray* rows) { return rows->Length; }
		public static double* FenceRowParameters_get_DistanceFromGround(FenceRowParameters* row) { return &row->DistanceFromGround; }
		/// <summary>
		/// Returning char** lets callers replace the material with SetString, which frees the row's
		/// old string.
		/// </summary>
		public static char** FenceRowParameters_get_Material(FenceRowParameters* row) { return &row->Material; }

		/// <summary>
		/// Checks the index against Length. The pointer returned points into the current Rows
		/// block, which every set_Length replaces, so it is stale after a resize.
		/// </summary>
		public static FenceRowParameters* FenceRowParametersArray_Item(FenceRowParametersArray* rows, int index)
		{
			if (index < 0 || index >= rows->Length)
				throw new IndexOutOfRangeException();
			return &rows->Rows[index];
		}

		/// <summary>
		/// Keeps the rows that stay. A new row takes the material of the row below it, or none.
		/// </summary>
		public static void FenceRowParametersArray_set_Length(FenceRowParametersArray* rows, int length)
		{
			// Always allocates a new block, with at least one row so that length 0 still gets a
			// valid allocation. The old block is freed only after the rows have moved.
			FenceRowParameters* resized = (FenceRowParameters*)Marshal.AllocHGlobal(Math.Max(1, length) * sizeof(FenceRowParameters));
			for (int i = 0; i < length; i++)
			{
				resized[i].DistanceFromGround = i < rows->Length ? rows->Rows[i].DistanceFromGround : 0;
				// A kept row's material pointer moves into the new block, so ownership passes
				// instead of the text being copied. A new row copies the text of the row just
				// built below it. Growing from 2 to 4 rows gives rows 3 and 4 row 2's material,
				// each in its own block, and row 0 of an empty array gets an empty string.
				resized[i].Material = i < rows->Length ? rows->Rows[i].Material : NewString(i > 0 ? WcharToString(resized[i - 1].Material) : "");
			}
			// Rows past the new length are dropped, so their materials are freed here. Kept rows
			// are not freed, because the new block now owns them.
			for (int i = length; i < rows->Length; i++)
				Free(rows->Rows[i].Material);
			// Frees only the old array. Free ignores the null Rows of a fresh array.
			Free(rows->Rows);
			rows->Rows = resized;
			rows->Length = length;
		}

		/// <summary>
		/// Gives dest src's rows, each with its own copy of the material.
		/// </summary>
		public static void FenceRowParametersArray_Copy(FenceRowParametersArray* dest, FenceRowParametersArray* src)
		{
			// Resizing first gives dest exactly src's row count, with material blocks of its own
			// that SetString then frees and replaces with copies of src's text. dest must already
			// be a valid array, zeroed or sized earlier, because set_Length frees what dest->Rows
			// holds.
			FenceRowParametersArray_set_Length(dest, src->Length);
			for (int i = 0; i < src->Length; i++)
			{
				dest->Rows[i].DistanceFromGround = src->Rows[i].DistanceFromGround;
				SetString(&dest->Rows[i].Material, WcharToString(src->Rows[i].Material));
			}
		}

		/// <summary>
		/// Spaces the rows evenly above bottom, the last one at top, to two decimals: bottom 100
		/// and top 2000 with 3 rows give 733.33, 1366.67 and 2000.
		/// </summary>
		public static void FenceRowParametersArray_InitRows(FenceRowParametersArray* rows, double bottom, double top)
		{
			// Row i sits (i+1)/Length of the way from bottom to top, so no row lands on bottom
			// itself. With Length 0 the loop does nothing and no division happens.
			for (int i = 0; i < rows->Length; i++)
				rows->Rows[i].DistanceFromGround = Math.Round(bottom + (top - bottom) * (i + 1) / rows->Length, 2);
		}

		public static void FenceRowParametersArray_Delete(FenceRowParametersArray* rows)
		{
			// Shrinking to 0 frees every material and leaves a one-row block, which is freed next
			// together with the array struct.
			FenceRowParametersArray_set_Length(rows, 0);
			Free(rows->Rows);
			Free(rows);
		}
		#endregion

		#region Door/window parameters
		/// <summary>
		/// A new item of the type with the type's defaults: no rotation or translation, the lock
		/// distance unset (-1), and one row at the engine's initial height.
		/// </summary>
		public static DoorWindowParameters* DoorWindowParameters_New(string dwType)
		{
			// Looks the type up first, so an unknown name throws before anything is allocated.
			DoorWindowDescription* dw = DoorWindowCollection_GetDoorWindowByName(dwType);
			DoorWindowParameters* p = Alloc<DoorWindowParameters>();
			p->DwType = NewString(dwType);
			p->DistanceInHeight = -1;
			p->NumOfHinges = dw->NumOfHinges;
			p->IsHorizontal = dw->IsHorizontal;
			p->AreHingesHorizontal = dw->AreHingesHorizontal;
			// Copies the type's equipment by value, so the item starts with the type's default
			// items, applicable set and hinges.
			p->AdditionalEquipment = dw->Equipment;
			// Growing from the zeroed empty array gives row 0 an empty material string, which
			// SetString frees and replaces with a copy of the welded mesh name. The table's string
			// is copied rather than stored because deleting the item frees the row's material.
			FenceRowParametersArray_set_Length(&p->FenceRows, 1);
			SetString(&p->FenceRows.Rows[0].Material, WcharToString(WallMaterialCollection_get_WeldedSteelMesh()));
			p->FenceRows.Rows[0].DistanceFromGround = DbxUtil2008.InitialHeight;
			return p;
		}

		/// <summary>
		/// Copies src into dest, which gets its own strings and rows.
		/// </summary>
		public static void DoorWindowParameters_GetParameters(DoorWindowParameters* dest, DoorWindowParameters* src)
		{
			*dest = *src;
			// The struct copy above has just taken src's pointers; these lines replace them so
			// that dest and src share no memory. Clone calls this on freshly zeroed memory.
			dest->DwType = NewString(WcharToString(src->DwType));
			// FenceRows must be zeroed before the copy. Otherwise set_Length would treat src's
			// rows as dest's own, move src's material pointers into dest and free src's Rows
			// block.
			dest->FenceRows = default(FenceRowParametersArray);
			FenceRowParametersArray_Copy(&dest->FenceRows, &src->FenceRows);
		}

		/// <summary>
		/// The clone is a zeroed struct filled by GetParameters, so it owns its own type string,
		/// rows and materials, and DoorWindowParameters_Delete releases it.
		/// </summary>
		public static DoorWindowParameters* DoorWindowParameters_Clone(DoorWindowParameters* src)
		{
			DoorWindowParameters* p = Alloc<DoorWindowParameters>();
			DoorWindowParameters_GetParameters(p, src);
			return p;
		}

		/// <summary>
		/// The last row keeps distFromGroundLast and the others are spaced evenly below it, from the
		/// bottom of the door.
		/// </summary>
		public static void DoorWindowParameters_InitDwRows(DoorWindowParameters* p, double dwHeight, double distFromGroundLast)
		{
			// Rows fill from 0 up to distFromGroundLast: 3 rows with 2100 give 700, 1400 and 2100.
			FenceRowParametersArray_InitRows(&p->FenceRows, 0, distFromGroundLast);
		}

		public static void DoorWindowParameters_Delete(DoorWindowParameters* p)
		{
			// Frees the type string, then the rows. Shrinking to 0 frees the materials and leaves
			// a one-row block for the next line to free, and FenceRows itself sits inside p and
			// goes with it.
			Free(p->DwType);
			FenceRowParametersArray_set_Length(&p->FenceRows, 0);
			Free(p->FenceRows.Rows);
			Free(p);
		}

		/// <summary>
		/// Returns the string itself rather than its address, so this accessor gives no way to swap
		/// the type.
		/// </summary>
		public static char* DoorWindowParameters_get_DwType(DoorWindowParameters* p) { return p->DwType; }
		public static double* DoorWindowParameters_get_LeftFrameRot(DoorWindowParameters* p) { return &p->LeftFrameRot; }
		public static double* DoorWindowParameters_get_RightFrameRot(DoorWindowParameters* p) { return &p->RightFrameRot; }
		public static double* DoorWindowParameters_get_Translation1(DoorWindowParameters* p) { return &p->Translation1; }
		public static double* DoorWindowParameters_get_Translation2(DoorWindowParameters* p) { return &p->Translation2; }
		public static double* DoorWindowParameters_get_LowestProfileExtension(DoorWindowParameters* p) { return &p->LowestProfileExtension; }
		public static double* DoorWindowParameters_get_LowestProfileExtension2(DoorWindowParameters* p) { return &p->LowestProfileExtension2; }
		public static double* DoorWindowParameters_get_DistanceInHeight(DoorWindowParameters* p) { return &p->DistanceInHeight; }
		public static double* DoorWindowParameters_get_Rd300Height(DoorWindowParameters* p) { return &p->Rd300Height; }
		public static double* DoorWindowParameters_get_Rd300Width(DoorWindowParameters* p) { return &p->Rd300Width; }
		public static int* DoorWindowParameters_get_NumOfHinges(DoorWindowParameters* p) { return &p->NumOfHinges; }
		public static bool* DoorWindowParameters_get_OpenToUp(DoorWindowParameters* p) { return &p->OpenToUp; }
		public static bool* DoorWindowParameters_get_Rd300EngineAtLeftSide(DoorWindowParameters* p) { return &p->Rd300EngineAtLeftSide; }
		public static bool* DoorWindowParameters_get_OpeningDoorDirectionIsCodirectionaToSegment(DoorWindowParameters* p) { return &p->OpeningDoorDirectionIsCodirectionaToSegment; }
		public static bool* DoorWindowParameters_get_RightSideOfSegment(DoorWindowParameters* p) { return &p->RightSideOfSegment; }
		public static bool* DoorWindowParameters_get_HorizontalProfileExists(DoorWindowParameters* p) { return &p->HorizontalProfileExists; }
		/// <summary>
		/// These two come back by value: they are taken from the type when the item is created.
		/// </summary>
		public static bool DoorWindowParameters_get_IsHorizontal(DoorWindowParameters* p) { return p->IsHorizontal; }
		public static bool DoorWindowParameters_get_AreHingesHorizontal(DoorWindowParameters* p) { return p->AreHingesHorizontal; }
		/// <summary>
		/// Equipment and rows are returned by address, so changes made through them land in this
		/// item.
		/// </summary>
		public static DW_AdditionalEquipment* DoorWindowParameters_get_AdditionalEquipment(DoorWindowParameters* p) { return &p->AdditionalEquipment; }
		public static FenceRowParametersArray* DoorWindowParameters_get_FenceRows(DoorWindowParameters* p) { return &p->FenceRows; }
		#endregion

		#region Wall materials
		/// <summary>
		/// The strings here are allocated once by the static initializer, and nothing in this class
		/// frees them.
		/// </summary>
		private struct WallMaterial
		{
			public char* Name, DisplayName;
			public bool IsForEconomy;
		}

		/// <summary>
		/// Names are those of the material blocks; display names are unique within each economy
		/// group. Only the express fence's mesh is for economy fences.
		/// </summary>
		private static readonly WallMaterial[] WallMaterials =
		{
			new WallMaterial { Name = NewString("Polycarbonate"), DisplayName = NewString("Polycarbonate") },
			new WallMaterial { Name = NewString("WovenSteelmesh"), DisplayName = NewString("Woven Steelmesh") },
			new WallMaterial { Name = NewString("WeldedSteelmesh"), DisplayName = NewString("Welded Steelmesh") },
			new WallMaterial { Name = NewString("Steelpanel"), DisplayName = NewString("Steel Panel") },
			new WallMaterial { Name = NewString("SoundAbsorbing25"), DisplayName = NewString("Sound Absorbent") },
			new WallMaterial { Name = NewString("DoublePolycarbonate"), DisplayName = NewString("Double Polycarbonate") },
			new WallMaterial { Name = NewString("WeldedSteelmesh30"), DisplayName = NewString("Welded Steelmesh 30x30"), IsForEconomy = true }
		};

		/// <summary>
		/// These accessors index the array directly, so i outside 0 to 6 throws
		/// IndexOutOfRangeException. The named getters below depend on the array's order.
		/// </summary>
		public static int WallMaterialCollection_get_Length() { return WallMaterials.Length; }
		public static char* WallMaterialCollection_GetWallMaterialName(int i) { return WallMaterials[i].Name; }
		public static char* WallMaterialCollection_GetWallMaterialDisplayName(int i) { return WallMaterials[i].DisplayName; }
		public static bool WallMaterialCollection_IsForEconomy(int i) { return WallMaterials[i].IsForEconomy; }
		public static char* WallMaterialCollection_get_Polycarbonate() { return WallMaterials[0].Name; }
		public static char* WallMaterialCollection_get_WovenSteelMesh() { return WallMaterials[1].Name; }
		public static char* WallMaterialCollection_get_WeldedSteelMesh() { return WallMaterials[2].Name; }
		public static char* WallMaterialCollection_get_SteelPanel() { return WallMaterials[3].Name; }
		public static char* WallMaterialCollection_get_SoundAbsorbent() { return WallMaterials[4].Name; }
		public static char* WallMaterialCollection_get_DoublePolycarbonate() { return WallMaterials[5].Name; }
		public static char* WallMaterialCollection_get_EconomyFenceWeldedSteelMesh() { return WallMaterials[6].Name; }
		#endregion

		#region Block annotation
		/// <summary>
		/// Shared static names. New copies the first one so that an item's layer is its own block
		/// that Delete can free.
		/// </summary>
		private static readonly char*[] AnnotationLayers =
		{
			NewString("SC_ANNOTATION_1"), NewString("SC_ANNOTATION_2"), NewString("SC_ANNOTATION_3"), NewString("SC_ANNOTATION_4"), NewString("SC_ANNOTATION_5")
		};

		public static char* DlgBlockAnnotationData_get_LayerName1() { return AnnotationLayers[0]; }
		public static char* DlgBlockAnnotationData_get_LayerName2() { return AnnotationLayers[1]; }
		public static char* DlgBlockAnnotationData_get_LayerName3() { return AnnotationLayers[2]; }
		public static char* DlgBlockAnnotationData_get_LayerName4() { return AnnotationLayers[3]; }
		public static char* DlgBlockAnnotationData_get_LayerName5() { return AnnotationLayers[4]; }

		/// <summary>
		/// First time, on the first annotation layer, one leader line in the fence's plane, with
		/// the article number and dimension shown; the texts are empty.
		/// </summary>
		public static DlgBlockAnnotationData* DlgBlockAnnotationData_New()
		{
			// All five strings are allocated, empty where not set, so Delete and GetData deal only
			// with blocks this class allocated. ArticleLength and ArticleHeight stay 0, and
			// bArticleDescription stays false.
			DlgBlockAnnotationData* p = Alloc<DlgBlockAnnotationData>();
			p->IsFirstTime = true;
			p->AnnotationLayer = NewString(WcharToString(AnnotationLayers[0]));
			p->ArticleNo = NewString("");
			p->ArticleDescription = NewString("");
			p->Annotation = NewString("");
			p->DimensionPrefix = NewString("");
			p->Plane = DlgBlockAnnotationDataW.AnnotationPlaneW.ParallelToFencePlane;
			p->NumberOfLines = 1;
			p->bArticleNo = true;
			p->bArticleLength = true;
			return p;
		}

		/// <summary>
		/// Copies src into dest, which gets its own strings.
		/// </summary>
		public static void DlgBlockAnnotationData_GetData(DlgBlockAnnotationData* dest, DlgBlockAnnotationData* src)
		{
			*dest = *src;
			// The struct copy has just taken src's string pointers. Each is replaced by a fresh
			// copy, so deleting either struct leaves the other intact.
			dest->ArticleNo = NewString(WcharToString(src->ArticleNo));
			dest->ArticleDescription = NewString(WcharToString(src->ArticleDescription));
			dest->AnnotationLayer = NewString(WcharToString(src->AnnotationLayer));
			dest->Annotation = NewString(WcharToString(src->Annotation));
			dest->DimensionPrefix = NewString(WcharToString(src->DimensionPrefix));
		}

		public static void DlgBlockAnnotationData_Delete(DlgBlockAnnotationData* p)
		{
			Free(p->ArticleNo);
			Free(p->ArticleDescription);
			Free(p->AnnotationLayer);
			Free(p->Annotation);
			Free(p->DimensionPrefix);
			Free(p);
		}

		/// <summary>
		/// Compares exactly with 0, so any nonzero value, however small, counts as set.
		/// </summary>
		public static bool DlgBlockAnnotationData_get_IsLengthZero(DlgBlockAnnotationData* p) { return p->ArticleLength == 0; }
		public static bool DlgBlockAnnotationData_get_IsHeightZero(DlgBlockAnnotationData* p) { return p->ArticleHeight == 0; }
		/// <summary>
		/// String fields come back as char** so callers can replace them with SetString, which
		/// frees the old text.
		/// </summary>
		public static char** DlgBlockAnnotationData_get_ArticleNo(DlgBlockAnnotationData* p) { return &p->ArticleNo; }
		public static char** DlgBlockAnnotationData_get_ArticleDescription(DlgBlockAnnotationData* p) { return &p->ArticleDescription; }
		public static char** DlgBlockAnnotationData_get_AnnotationLayer(DlgBlockAnnotationData* p) { return &p->AnnotationLayer; }
		public static char** DlgBlockAnnotationData_get_Annotation(DlgBlockAnnotationData* p) { return &p->Annotation; }
		public static char** DlgBlockAnnotationData_get_DimensionPrefix(DlgBlockAnnotationData* p) { return &p->DimensionPrefix; }
		public static double* DlgBlockAnnotationData_get_ArticleLength(DlgBlockAnnotationData* p) { return &p->ArticleLength; }
		public static double* DlgBlockAnnotationData_get_ArticleHeight(DlgBlockAnnotationData* p) { return &p->ArticleHeight; }
		/// <summary>
		/// The field uses the wrapper's enum type directly, so its value passes through without
		/// conversion.
		/// </summary>
		public static DlgBlockAnnotationDataW.AnnotationPlaneW* DlgBlockAnnotationData_get_Plane(DlgBlockAnnotationData* p) { return &p->Plane; }
		public static int* DlgBlockAnnotationData_get_NumberOfLines(DlgBlockAnnotationData* p) { return &p->NumberOfLines; }
		public static bool* DlgBlockAnnotationData_get_bArticleNo(DlgBlockAnnotationData* p) { return &p->bArticleNo; }
		public static bool* DlgBlockAnnotationData_get_bArticleLength(DlgBlockAnnotationData* p) { return &p->bArticleLength; }
		public static bool* DlgBlockAnnotationData_get_bArticleDescription(DlgBlockAnnotationData* p) { return &p->bArticleDescription; }
		#endregion
	}
}
