/*
 * Declares Word's application and document COM interfaces locally, marked ComImport and
 * TypeIdentifier with Word's interface GUIDs, so the runtime treats them as equivalent to Word's
 * own definitions. Calls on them go through COM to the Word object behind the reference. Each
 * member carries a DispId, which identifies it to Word; changing an id or a GUID makes a call
 * reach a different member or fail to match. Optional parameters are passed as ref object
 * marshalled as VARIANTs, so callers supply boxed values or Type.Missing for the ones they leave
 * out.
 */
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{
	/// <summary>
	/// Name is declared the default member and carries DispId 0, the id COM uses for an object's
	/// default value.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[ComImport]
	[DefaultMember("Name")]
	public interface _Application
	{
		[DispId(0)]
		string Name
		{
			// InternalCall means no managed body exists; the runtime forwards the call to the COM
			// object and converts the returned BSTR to a string.
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			get;
		}

		[DispId(6)]
		Documents Documents
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(6)]
			get;
		}

		[DispId(5)]
		Selection Selection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(5)]
			get;
		}

		[DispId(23)]
		bool Visible
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(23)]
			[param: In]
			set;
		}

		/// <summary>
		/// ActivePrinter is read and written as a BSTR; its setter sends the string inward only.
		/// </summary>
		[DispId(66)]
		string ActivePrinter
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(66)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(66)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}

		/// <summary>
		/// Every argument is optional and passed by reference as a VARIANT, so a C# caller may
		/// leave any of them out and pass only those it needs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1105)]
		void Quit(
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object SaveChanges,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object OriginalFormat,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object RouteDocument);

		[DispId(112)]
		bool CheckLanguage
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(112)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(112)]
			[param: In]
			set;
		}
	}

	/// <summary>
	/// Follows the same pattern as _Application, with Name as the default member at DispId 0;
	/// Application returns the owning application interface.
	/// </summary>
	[Guid("0002096B-0000-0000-C000-000000000046")]
	[TypeIdentifier]
	[ComImport]
	[DefaultMember("Name")]
	public interface _Document
	{
		[DispId(0)]
		string Name
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.BStr)]
			[DispId(0)]
			get;
		}

		[DispId(1)]
		Application Application
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(1)]
			get;
		}

		[DispId(4)]
		Bookmarks Bookmarks
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(4)]
			get;
		}

		[DispId(42)]
		Window ActiveWindow
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(42)]
			get;
		}

		[DispId(68)]
		InlineShapes InlineShapes
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[DispId(68)]
			get;
		}

		/// <summary>
		/// Close uses DispId 1105, the same id as Quit on _Application; ids are scoped to their
		/// interface, so the two do not clash.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(1105)]
		void Close(
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object SaveChanges,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object OriginalFormat,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object RouteDocument);

		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(108)]
		void Save();

		/// <summary>
		/// Takes optional Start and End as VARIANTs and returns the result marshalled as a COM
		/// interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(2000)]
		Range Range(
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Start,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object End);

		/// <summary>
		/// Takes eighteen optional VARIANT arguments by reference, matched by position, so their
		/// order must not change.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(446)]
		void PrintOut(
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Background,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Append,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Range,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object OutputFileName,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object From,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object To,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Item,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Copies,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Pages,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object PageType,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object PrintToFile,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Collate,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object ActivePrinterMacGX,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object ManualDuplexPrint,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object PrintZoomColumn,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object PrintZoomRow,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object PrintZoomPaperWidth,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object PrintZoomPaperHeight);

		/// <summary>
		/// Likewise passes sixteen optional VARIANTs by position. FileName and FileFormat come
		/// first, so a caller setting only those can leave the rest out.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(376)]
		void SaveAs(
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object FileName,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object FileFormat,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object LockComments,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Password,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object AddToRecentFiles,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object WritePassword,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object ReadOnlyRecommended,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object EmbedTrueTypeFonts,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object SaveNativePictureFormat,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object SaveFormsData,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object SaveAsAOCELetter,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Encoding,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object InsertLineBreaks,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object AllowSubstitutions,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object LineEnding,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object AddBiDiMarks);

		/// <summary>
		/// The only method here with a required argument: Type is a WdProtectionType passed by
		/// value, while the four arguments after it are optional VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(467)]
		void Protect(
			[In]
			WdProtectionType Type,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object NoReset,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object Password,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object UseIRM,
			[Optional]
			[In]
			[MarshalAs(UnmanagedType.Struct)]
			ref object EnforceStyleLock);
	}
}
