/*
 * Sensitivity levels for _MailItem.Sensitivity, valued 0 to 3 in order, olNormal through
 * olConfidential.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;

namespace Microsoft.Office.Interop.Outlook
{
	[TypeIdentifier("00062fff-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Outlook.OlSensitivity")]
	public enum OlSensitivity
	{
		olNormal,
		olPersonal,
		olPrivate,
		olConfidential
	}
}
