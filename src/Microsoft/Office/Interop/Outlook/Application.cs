using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is the interface that "new Application()" creates through its coclass.
	/// </summary>
	[CoClass(typeof(ApplicationClass))]
	[Guid("00063001-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface Application : _Application
	{
	}
}
