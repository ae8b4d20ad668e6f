using System.Globalization;

namespace RenmeRix
{
    public static class MyExtended
    {
        /// <summary>
        /// Groups the digits by thousands, so 1234567 becomes "1,234,567".
        /// </summary>
        public static string ToSeperatedStr(this decimal value)
        {
            return value.ToString("#,0.##", CultureInfo.InvariantCulture);
        }
    }
}
