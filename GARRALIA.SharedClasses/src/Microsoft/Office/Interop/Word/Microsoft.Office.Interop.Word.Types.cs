// The Word interop types that Helpers/WordDoc.cs uses beside Microsoft.Office.Interop.Word.cs; Word itself (COM) is not on this machine, so WordDoc fails at its COM call.
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Word
{

	/// <summary>
	/// The Word application class as seen by callers; CoClass ties it to the registered Word.Application.
	/// </summary>
	[ComImport]
	[Guid("00020970-0000-0000-C000-000000000046")]
	[CoClass(typeof(ApplicationClass))]
	public interface Application : _Application
	{
	}

	/// <summary>
	/// The Guid is the class id that COM creates when code news up Application through its CoClass;
	/// ClassInterfaceType.None means no class interface is generated, so the object is reached only
	/// through Application.
	/// </summary>
	[ComImport]
	[Guid("000209FF-0000-0000-C000-000000000046")]
	[ClassInterface(ClassInterfaceType.None)]
	public class ApplicationClass
	{
	}

	/// <summary>
	/// The Guid is the interface id that COM matches on casts, so it must stay unchanged for a Word
	/// document object to fit this type.
	/// </summary>
	[ComImport]
	[Guid("0002096B-0000-0000-C000-000000000046")]
	public interface Document : _Document
	{
	}


	/// <summary>
	/// The open documents; Add and Open return the new document.
	/// </summary>
	[TypeIdentifier]
	[Guid("0002096C-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Documents
	{
		/// <summary>
		/// InternalCall means there is no managed body and the runtime forwards the call to the COM
		/// object; all four arguments are optional VARIANTs passed by ref, and the created Document
		/// is returned.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(14)]
		Document Add(
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Template,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object NewTemplate,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object DocumentType,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Visible);
		/// <summary>
		/// Open takes sixteen optional VARIANTs passed by ref; a caller fills only the ones it
		/// needs, omits the rest, and gets the opened Document back.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(19)]
		Document Open(
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object FileName,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object ReadOnly,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object AddToRecentFiles,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object PasswordDocument,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object PasswordTemplate,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Revert,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object WritePasswordDocument,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object WritePasswordTemplate,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Format,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Encoding,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Visible,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object OpenAndRepair,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object DocumentDirection,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object NoEncodingDialog,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object XMLTransform);

	}

	/// <summary>
	/// The current selection or insertion point of a window.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020975-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Selection
	{
		/// <summary>
		/// The DispId is the dispatch id that the call is routed by, so it must match Word's member
		/// of that id.
		/// </summary>
		[DispId(64)]
		Fields Fields
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(64)]
			get;
		}
		[DispId(262)]
		Find Find
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(262)]
			get;
		}
		/// <summary>
		/// LanguageID is read and written with WdLanguageID values, e.g. wdEnglishUS (1033).
		/// </summary>
		[DispId(153)]
		WdLanguageID LanguageID
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(153)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(153)]
			[param: In]
			set;
		}
		/// <summary>
		/// WholeStory extends the selection over the whole story it is in, for example before
		/// Fields.Update or a Find over all of it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(519)]
		void WholeStory();
		/// <summary>
		/// Unit and Extend are boxed enum values, e.g. WdUnits.wdStory (6) with
		/// WdMovementType.wdMove (0), which moves to the start of the story without extending the
		/// selection.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(500)]
		int HomeKey(
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Unit,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Extend);
		/// <summary>
		/// Type is a boxed WdBreakType, e.g. wdPageBreak (7).
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(122)]
		void InsertBreak(
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Type);
		/// <summary>
		/// FileName is required and passed as a BSTR; Range, ConfirmConversions, Link and
		/// Attachment are optional VARIANTs.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(123)]
		void InsertFile([In][MarshalAs(UnmanagedType.BStr)] string FileName,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Range,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object ConfirmConversions,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Link,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Attachment);

	}

	/// <summary>
	/// A search of a range or selection; Execute with ReplaceWith replaces the matches.
	/// </summary>
	[TypeIdentifier]
	[Guid("000209B0-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Find
	{
		/// <summary>
		/// This property is read-only: replace-side settings are changed on the returned object,
		/// not by assigning a new one.
		/// </summary>
		[DispId(18)]
		Replacement Replacement
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(18)]
			get;
		}
		/// <summary>
		/// This resets the find-side formatting criteria so that earlier ones do not restrict the
		/// next Execute; Replacement.ClearFormatting does the same for the replace side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(31)]
		void ClearFormatting();
		/// <summary>
		/// Execute takes fifteen optional VARIANTs in this order; a replace passes FindText,
		/// ReplaceWith and Replace (e.g. WdReplace.wdReplaceAll, 2) and omits the rest. The result
		/// tells whether a match was found.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(444)]
		bool Execute(
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object FindText,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchCase,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchWholeWord,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchWildcards,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchSoundsLike,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchAllWordForms,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Forward,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Wrap,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Format,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object ReplaceWith,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Replace,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchKashida,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchDiacritics,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchAlefHamza,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object MatchControl);

	}

	/// <summary>
	/// The replace criteria of a Find.
	/// </summary>
	[TypeIdentifier]
	[Guid("000209B1-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Replacement
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(20)]
		void ClearFormatting();

	}

	/// <summary>
	/// The fields of a range; Update refreshes them.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020930-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Fields
	{
		/// <summary>
		/// Update refreshes the fields of the collection it came from, e.g. Selection.Fields after
		/// WholeStory covers the whole story.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(101)]
		int Update();

	}

	/// <summary>
	/// A document window.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020962-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Window
	{
		/// <summary>
		/// Window exposes its view only through ActivePane.View.
		/// </summary>
		[DispId(2)]
		Pane ActivePane
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}
		[DispId(3)]
		Document Document
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		/// <summary>
		/// This is the window's current selection; after SeekView changes, it points into the view
		/// now shown, such as the page header.
		/// </summary>
		[DispId(4)]
		Selection Selection
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

	}

	/// <summary>
	/// A window pane.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020960-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Pane
	{
		[DispId(7)]
		View View
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(7)]
			get;
		}

	}

	/// <summary>
	/// The view of a pane; SeekView moves between header and main text.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020965-0000-0000-C000-000000000046")]
	[ComImport]
	public interface View
	{
		/// <summary>
		/// SeekView is read and written with WdSeekView values: wdSeekCurrentPageHeader (9) moves
		/// editing into the header, and wdSeekMainDocument (0) moves it back.
		/// </summary>
		[DispId(4)]
		WdSeekView SeekView
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			[param: In]
			set;
		}

	}

	/// <summary>
	/// The bookmarks of a document, enumerable.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020967-0000-0000-C000-000000000046")]
	[ComImport]
	[DefaultMember("Item")]
	public interface Bookmarks : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard COM enumerator id, which lets foreach walk the bookmarks
		/// through IEnumerable.
		/// </summary>
		[DispId(-4)]
		IEnumerator GetEnumerator();
		/// <summary>
		/// DispId 0 is the default member, matching DefaultMember("Item"); Index is a ref object
		/// holding a bookmark name or a number.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		Bookmark Item([In] ref object Index);
		/// <summary>
		/// Name is passed as a BSTR; Range is an optional VARIANT holding the Range to mark.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(5)]
		Bookmark Add([In][MarshalAs(UnmanagedType.BStr)] string Name,
			[Optional][In][MarshalAs(UnmanagedType.Struct)] ref object Range);
		/// <summary>
		/// Exists tests by name, so callers can check it before calling Item, which fails for an
		/// unknown name.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool Exists([In][MarshalAs(UnmanagedType.BStr)] string Name);

	}

	/// <summary>
	/// One bookmark.
	/// </summary>
	[TypeIdentifier]
	[Guid("00020968-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Bookmark
	{
		/// <summary>
		/// Range gives the marked area; its Text can then be read or replaced.
		/// </summary>
		[DispId(3)]
		Range Range
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(3)]
			get;
		}
		/// <summary>
		/// Delete removes the bookmark itself.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(11)]
		void Delete();

	}

	/// <summary>
	/// The pictures in the text layer of a document.
	/// </summary>
	[TypeIdentifier]
	[Guid("000209A9-0000-0000-C000-000000000046")]
	[ComImport]
	public interface InlineShapes
	{
		/// <summary>
		/// Count is read-only.
		/// </summary>
		[DispId(2)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(2)]
			get;
		}

	}

	/// <summary>
	/// A contiguous area of a document.
	/// </summary>
	[TypeIdentifier]
	[Guid("0002095E-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Range
	{
		/// <summary>
		/// Text is the default member (DispId 0) and can be read or written; writing it replaces
		/// the range's content.
		/// </summary>
		[DispId(0)]
		string Text
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(0)]
			[param: In]
			set;
		}

	}
	/// <summary>
	/// Each enum value is the number Word receives, so it must not change; only the members used
	/// are declared, and other values can still be cast in.
	/// </summary>
	public enum WdLanguageID
	{
		wdEnglishUS = 1033
	}

	public enum WdBreakType
	{
		wdPageBreak = 7
	}

	public enum WdProtectionType
	{
		wdAllowOnlyReading = 3
	}

	public enum WdSeekView
	{
		wdSeekMainDocument = 0,
		wdSeekCurrentPageHeader = 9
	}

	public enum WdUnits
	{
		wdStory = 6
	}

	public enum WdMovementType
	{
		wdMove = 0
	}

	public enum WdReplace
	{
		wdReplaceAll = 2
	}

}
