/*
 * COM collection of a mail item's attachments, reached through _MailItem.Attachments and
 * enumerable through IEnumerable. Add sends each argument as a VARIANT. Only Source is required,
 * and any optional argument left out in C# is sent as Type.Missing, so the COM side applies its
 * own default.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[DefaultMember("Item")]
	[Guid("0006303C-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface Attachments : IEnumerable
	{
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		Attachment Add([In][MarshalAs(UnmanagedType.Struct)] object Source, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Type, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Position, [Optional][In][MarshalAs(UnmanagedType.Struct)] object DisplayName);
	}
}
