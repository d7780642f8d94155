/*
 * Body formats numbered 0 to 2: PlainText, RTF, then HTML.
 */
namespace OutlookEmail
{
	public enum BodyType
	{
		PlainText,
		RTF,
		HTML
	}
}
