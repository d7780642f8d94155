using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is an embedded interop collection of the profile's accounts. Only enumeration is used.
	/// </summary>
	[Guid("000630C4-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface Accounts : IEnumerable
	{
	}
}
