using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	/// <summary>
	/// This is the MailItem interface that Application.CreateItem returns for olMailItem.
	/// </summary>
	[Guid("00063034-0000-0000-C000-000000000046")]
	[ComImport]
	[TypeIdentifier]
	public interface MailItem : _MailItem
	{
	}
}
