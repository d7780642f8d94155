using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is an embedded interop interface for Outlook's Application object that declares only
	/// the members this program uses.
	/// </summary>
	[TypeIdentifier]
	[Guid("00063001-0000-0000-C000-000000000046")]
	[ComImport]
	public interface _Application
	{
		/// <summary>
		/// Session is the NameSpace of the current profile, the same object that GetNamespace
		/// returns.
		/// </summary>
		[DispId(61451)]
		NameSpace Session { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(61451)] get; }

		/// <summary>
		/// CreateItem returns a new item of the given type, e.g. a MailItem for olMailItem.
		/// </summary>
		[DispId(266)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		object CreateItem([In] OlItemType ItemType);

		/// <summary>
		/// Type must be "MAPI", the only kind of namespace Outlook knows.
		/// </summary>
		[DispId(272)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		NameSpace GetNamespace([In][MarshalAs(UnmanagedType.BStr)] string Type);
	}
}
