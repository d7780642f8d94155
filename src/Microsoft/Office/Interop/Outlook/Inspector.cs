using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is an embedded interop interface for an item's editor window.
	/// </summary>
	[TypeIdentifier]
	[Guid("00063005-0000-0000-C000-000000000046")]
	[ComImport]
	public interface Inspector
	{
		/// <summary>
		/// Activate brings the window to the front. For a new mail item this is when Outlook
		/// places the default signature into the body.
		/// </summary>
		[DispId(8467)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DebuggerHidden]
		void Activate();
	}
}
