/*
 * Item kinds numbered from zero in order, so olDistributionListItem is 7. olMobileItemSMS is set
 * to 11, and olMobileItemMMS follows as 12.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlItemType")]
	public enum OlItemType
	{
		olMailItem,
		olAppointmentItem,
		olContactItem,
		olTaskItem,
		olJournalItem,
		olNoteItem,
		olPostItem,
		olDistributionListItem,
		olMobileItemSMS = 11,
		olMobileItemMMS
	}
}
