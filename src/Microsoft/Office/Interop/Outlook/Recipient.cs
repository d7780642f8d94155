using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is an embedded interop interface for one recipient. No member is used.
	/// </summary>
	[Guid("00063045-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface Recipient
	{
	}
}
