/*
 * COM collection of Action objects, reached through _MailItem.Actions. The indexer passes Index as
 * a VARIANT, so a boxed number or string reaches the COM side with its type kept. IEnumerable lets
 * callers use foreach over it.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[Guid("0006303E-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface Actions : IEnumerable
	{
		[DispId(0)]
		Action this[[In][MarshalAs(UnmanagedType.Struct)] object Index]
		{
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Interface)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[DebuggerHidden]
			get;
		}
	}
}
