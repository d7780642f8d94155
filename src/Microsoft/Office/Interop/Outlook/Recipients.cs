/*
 * COM collection of a mail item's recipients, reached through _MailItem.Recipients. Add sends Name
 * as a BSTR and returns the new Recipient as an interface pointer. ResolveAll takes no arguments
 * and returns a bool marshaled from a COM VARIANT_BOOL.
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
	[TypeIdentifier]
	[Guid("0006303B-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Recipients : IEnumerable
	{
		[DispId(111)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		Recipient Add([In][MarshalAs(UnmanagedType.BStr)] string Name);

		[DispId(126)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		bool ResolveAll();
	}
}
