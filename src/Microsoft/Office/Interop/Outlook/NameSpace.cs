using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is the NameSpace interface that Application.GetNamespace and Session return.
	/// </summary>
	[Guid("00063002-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface NameSpace : _NameSpace
	{
	}
}
