/*
 * Declares the COM mail item interface that a caller uses to fill in and send a message. String
 * properties such as Subject, Body, HTMLBody, CC and BCC travel as BSTRs, and enum properties take
 * OlImportance and OlSensitivity. Collection properties return the Actions, Attachments and
 * Recipients interfaces declared alongside. Every member is a runtime-implemented call with no
 * managed body, routed to the COM object by its DispId. On each property, the property-level
 * DispId and the DispId on every accessor are the same and must stay in step with the type
 * library. Through [TypeIdentifier] and the Guid, the runtime treats this declaration as the same
 * type as any interface carrying that GUID.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[TypeIdentifier]
	[Guid("00063034-0000-0000-C000-000000000046")]
	[ComImport]
	public interface _MailItem
	{
		/// <summary>
		/// Read-only. The collection comes back as an interface pointer wrapped by the runtime, so
		/// items are changed through its members, not by assigning the property.
		/// </summary>
		[DispId(63511)]
		Actions Actions { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(63511)] get; }

		[DispId(63509)]
		Attachments Attachments { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(63509)] get; }

		/// <summary>
		/// Body and HTMLBody are separate string properties with their own DispIds. Each setter
		/// takes a BSTR, and a null C# string marshals as a null BSTR.
		/// </summary>
		[DispId(37120)]
		string Body { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(37120)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(37120)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

		/// <summary>
		/// Categories is a single string, not a collection, so setting it replaces the whole value
		/// at once.
		/// </summary>
		[DispId(36865)]
		string Categories { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(36865)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(36865)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

		/// <summary>
		/// Despite its verb-like name, GetInspector is a read-only property, so it is read without
		/// parentheses.
		/// </summary>
		[DispId(61502)]
		Inspector GetInspector { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(61502)] get; }

		/// <summary>
		/// Enum properties cross to COM as their integer values. For example, olImportanceHigh is
		/// sent as 2 and olConfidential as 3.
		/// </summary>
		[DispId(23)]
		OlImportance Importance { [DebuggerHidden] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(23)] get; [DebuggerHidden] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(23)] [param: In] set; }

		[DispId(54)]
		OlSensitivity Sensitivity { [DebuggerHidden] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(54)] get; [DebuggerHidden] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(54)] [param: In] set; }

		[DispId(55)]
		string Subject { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(55)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(55)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

		/// <summary>
		/// Modal is optional. Omitting it from C# sends Type.Missing, leaving the choice to the COM
		/// side's default.
		/// </summary>
		[DispId(61606)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		void Display([Optional][MarshalAs(UnmanagedType.Struct)] [In] object Modal);

		/// <summary>
		/// BCC and CC are plain strings set in one assignment, separate from the Recipients
		/// collection below.
		/// </summary>
		[DispId(3586)]
		string BCC { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(3586)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(3586)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

		[DispId(3587)]
		string CC { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(3587)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(3587)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

		[DispId(3585)]
		bool DeleteAfterSubmit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(3585)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(3585)] [param: In] set; }

		[DispId(62468)]
		string HTMLBody { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(62468)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(62468)] [param: MarshalAs(UnmanagedType.BStr)] [param: In] set; }

		/// <summary>
		/// Both receipt flags are plain bools with their own DispIds, 35 and 41. Setting one does
		/// not touch the other.
		/// </summary>
		[DispId(35)]
		bool OriginatorDeliveryReportRequested { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(35)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(35)] [param: In] set; }

		[DispId(41)]
		bool ReadReceiptRequested { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(41)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(41)] [param: In] set; }

		/// <summary>
		/// Read-only with no setter, so recipients are added through the returned collection's Add
		/// and then checked with its ResolveAll.
		/// </summary>
		[DispId(63508)]
		Recipients Recipients { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(63508)] get; }

		/// <summary>
		/// Send takes and returns nothing, so a failing HRESULT from the COM object only surfaces
		/// as an exception thrown by the runtime wrapper.
		/// </summary>
		[DispId(61557)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		void Send();

		/// <summary>
		/// The setter takes an Account interface pointer, marshaled as UnmanagedType.Interface, so
		/// the sending account is picked by assigning an Account object.
		/// </summary>
		[DispId(64209)]
		Account SendUsingAccount { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(64209)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(64209)] [param: MarshalAs(UnmanagedType.Interface)] [param: In] set; }
	}
}
