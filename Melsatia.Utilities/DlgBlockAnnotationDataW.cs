/*
 * Holds the settings of the block-annotation dialog in a native object that this wrapper allocates
 * and owns. Most native accessors return a pointer into that object, so each property reads or
 * writes native memory directly. Native code holding the same object sees each change at once.
 * Strings go through WcharToString on read and SetString on write, while numbers, flags and the
 * plane are plain values behind typed pointers. Dispose deletes the native object once and then
 * leaves the pointer null.
 */
using System.Runtime.InteropServices;
using System;

namespace Melsatia.Utilities
{
	public class DlgBlockAnnotationDataW : IDisposable
	{
		/// <summary>
		/// Owned pointer from DlgBlockAnnotationData_New; only DeleteData frees it.
		/// </summary>
		unsafe private DlgBlockAnnotationData* m_DlgBlockAnnotationData;

		/// <summary>
		/// The declaration order gives ParallelToFencePlane 0, PlaneOfTheSegment 1, CurrentUCSPlane
		/// 2 and NormalToViewDirection 3. Plane stores these numbers directly in native memory, so
		/// the order must not change.
		/// </summary>
		public enum AnnotationPlaneW
		{
			ParallelToFencePlane,
			PlaneOfTheSegment,
			CurrentUCSPlane,
			NormalToViewDirection,
			// The names FormAnnotation uses.
			Parallel = ParallelToFencePlane,
			/// <summary>
			/// Each alias equals its long name. Setting Plane = SegmentsPlane therefore writes 1,
			/// and reading it back compares equal to PlaneOfTheSegment.
			/// </summary>
			SegmentsPlane = PlaneOfTheSegment,
			CurrentUCS = CurrentUCSPlane,
			Normal = NormalToViewDirection
		}

		/// <summary>
		/// Allocates new native data; IsFirstTime starts true.
		/// </summary>
		unsafe public DlgBlockAnnotationDataW()
		{
			m_DlgBlockAnnotationData = CS_SAFECAD2_Objects.DlgBlockAnnotationData_New();
		}

		unsafe public string ArticleNo
		{
			get
			{
				// The accessor returns a pointer to the stored string. The getter dereferences it,
				// while the setter hands the pointer itself to SetString, so the field is replaced
				// inside the native object; every string property below works this way.
				return CS_SAFECAD2_Objects.WcharToString(*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleNo(m_DlgBlockAnnotationData));
			}
			set
			{
				CS_SAFECAD2_Objects.SetString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleNo(m_DlgBlockAnnotationData), value);
			}
		}

		unsafe public string ArticleDescription
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleDescription(m_DlgBlockAnnotationData));
			}
			set
			{
				CS_SAFECAD2_Objects.SetString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleDescription(m_DlgBlockAnnotationData), value);
			}
		}

		/// <summary>
		/// A length or height of 0 makes IsLenghtZero or IsHeightZero true.
		/// </summary>
		unsafe public double ArticleLength
		{
			get
			{
				// Read and written straight through the returned pointer, so no managed copy
				// exists to fall out of step with native code.
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleLength(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleLength(m_DlgBlockAnnotationData) = value;
			}
		}

		unsafe public double ArticleHeight
		{
			get
			{
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleHeight(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_ArticleHeight(m_DlgBlockAnnotationData) = value;
			}
		}

		unsafe public string AnnotationLayer
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_AnnotationLayer(m_DlgBlockAnnotationData));
			}
			set
			{
				CS_SAFECAD2_Objects.SetString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_AnnotationLayer(m_DlgBlockAnnotationData), value);
			}
		}

		unsafe public AnnotationPlaneW Plane
		{
			get
			{
				// The pointer is typed as AnnotationPlaneW, so the stored number becomes the enum
				// value with no conversion.
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_Plane(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_Plane(m_DlgBlockAnnotationData) = value;
			}
		}

		/// <summary>
		/// The number of leader points the user picks, 1 to 4.
		/// </summary>
		unsafe public int NumberOfLines
		{
			get
			{
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_NumberOfLines(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_NumberOfLines(m_DlgBlockAnnotationData) = value;
			}
		}

		unsafe public string Annotation
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_Annotation(m_DlgBlockAnnotationData));
			}
			set
			{
				CS_SAFECAD2_Objects.SetString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_Annotation(m_DlgBlockAnnotationData), value);
			}
		}

		unsafe public string DimensionPrefix
		{
			get
			{
				return CS_SAFECAD2_Objects.WcharToString(*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_DimensionPrefix(m_DlgBlockAnnotationData));
			}
			set
			{
				CS_SAFECAD2_Objects.SetString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_DimensionPrefix(m_DlgBlockAnnotationData), value);
			}
		}

		unsafe public bool bArticleNo
		{
			get
			{
				// The b* flags are plain bool fields reached through pointers, read and written in
				// place like the numeric properties.
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_bArticleNo(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_bArticleNo(m_DlgBlockAnnotationData) = value;
			}
		}

		unsafe public bool bArticleLength
		{
			get
			{
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_bArticleLength(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_bArticleLength(m_DlgBlockAnnotationData) = value;
			}
		}

		unsafe public bool bArticleDescription
		{
			get
			{
				return *CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_bArticleDescription(m_DlgBlockAnnotationData);
			}
			set
			{
				*CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_bArticleDescription(m_DlgBlockAnnotationData) = value;
			}
		}

		unsafe private void DeleteData()
		{
			// The null check and reset together make DeleteData safe to repeat, so Dispose may run
			// twice without a double delete.
			if (m_DlgBlockAnnotationData != null)
			{
				CS_SAFECAD2_Objects.DlgBlockAnnotationData_Delete(m_DlgBlockAnnotationData);
				m_DlgBlockAnnotationData = null;
			}
		}

		unsafe public bool IsFirstTime
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Unlike the other properties, this reads the field straight from the native
				// struct through ->, not through an accessor function.
				return m_DlgBlockAnnotationData->IsFirstTime;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				m_DlgBlockAnnotationData->IsFirstTime = value;
			}
		}

		unsafe public void GetData(DlgBlockAnnotationData* dlgData)
		{
			// dlgData is the first argument and this wrapper's object the second;
			// m_DlgBlockAnnotationData itself is not changed by the call.
			CS_SAFECAD2_Objects.DlgBlockAnnotationData_GetData(dlgData, m_DlgBlockAnnotationData);
		}

		unsafe public bool IsLenghtZero
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// The zero test happens on the native side from the stored length, not by
				// comparing ArticleLength here.
				return CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_IsLengthZero(m_DlgBlockAnnotationData);
			}
		}
		unsafe public bool IsHeightZero
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_IsHeightZero(m_DlgBlockAnnotationData);
			}
		}

		/// <summary>
		/// Maps 1 to 5 onto the five layer-name getters. Any other i, such as 0 or 6, matches no
		/// case and returns null, so loops should run i from 1 to 5.
		/// </summary>
		unsafe public static string GetLayerName(int i)
		{
			string s = null;

			switch (i)
			{
				case 1:
					s = CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_LayerName1());
					break;
				case 2:
					s = CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_LayerName2());
					break;
				case 3:
					s = CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_LayerName3());
					break;
				case 4:
					s = CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_LayerName4());
					break;
				case 5:
					s = CS_SAFECAD2_Objects.WcharToString(CS_SAFECAD2_Objects.DlgBlockAnnotationData_get_LayerName5());
					break;
			}
			return s;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				DeleteData();
			}
		}

		public void Dispose()
		{
			// Native code sharing this object must be finished with it before Dispose, because the
			// native data is freed here.
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

}
