/*
 * Declares an empty internal class and two enums with explicit values.
 */
namespace TelsaRel.Entity
{
	internal class PartialClasses
	{
	}

	public enum enSheetKind
	{
		RecPay = 3,
	}
	public enum enDlGroup
	{
		Buyer = 1,
		Owner = 2,
		Bank = 3,
		Else = 4,
		Hazine = 5,
	}
}
