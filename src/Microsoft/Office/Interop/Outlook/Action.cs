/*
 * COM interface for one action returned by the Actions indexer. Its read-write Enabled flag has no
 * managed body, and both accessors call the COM object under DispId 103.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[TypeIdentifier]
	[Guid("00063043-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Action
	{
		[DispId(103)]
		bool Enabled { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(103)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(103)] [param: In] set; }
	}
}
