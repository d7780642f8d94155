using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is an embedded interop interface for one mail account of the profile.
	/// </summary>
	[TypeIdentifier]
	[Guid("00063507-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Account
	{
		/// <summary>
		/// SmtpAddress is the account's own e-mail address.
		/// </summary>
		[DispId(64219)]
		string SmtpAddress { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)] [DebuggerHidden] [DispId(64219)] get; }
	}
}
