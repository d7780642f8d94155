/*
 * Declares the COM session interface exposing Logon and the read-only Accounts collection. Logon's
 * four arguments are all optional VARIANTs. Any left out in C# are sent as Type.Missing, and a
 * failing HRESULT is raised as an exception by the runtime wrapper.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[Guid("00063002-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface _NameSpace
	{
		[DispId(8453)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Logon([Optional][In][MarshalAs(UnmanagedType.Struct)] object Profile, [Optional][In][MarshalAs(UnmanagedType.Struct)] object Password, [Optional][In][MarshalAs(UnmanagedType.Struct)] object ShowDialog, [Optional][In][MarshalAs(UnmanagedType.Struct)] object NewSession);

		[DispId(64208)]
		Accounts Accounts { [return: MarshalAs(UnmanagedType.Interface)] [DebuggerHidden] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DispId(64208)] get; }
	}
}
