/*
 * Shortens a number for display. It divides by 1000 while the magnitude is at least 1000, stopping
 * at B, then prints at most one decimal. For example, -1500 gives "-1.5K", and 999999 rounds to
 * "1000K".
 */
namespace GALDETRO.Core.Architecture.Helper
{
    /// <summary>
    /// Shortens large numbers for display: 1500 becomes "1.5K", 2000000 becomes "2M".
    /// </summary>
    public static class NumberReducer
    {
        private static readonly string[] suffixes = { "", "K", "M", "B" };

        public static string ToMegaFormat(float number)
        {
            var suffix = 0;
            while (System.Math.Abs(number) >= 1000 && suffix < suffixes.Length - 1)
            {
                number /= 1000;
                suffix++;
            }

            return number.ToString(suffix == 0 ? "0" : "0.#", System.Globalization.CultureInfo.InvariantCulture) + suffixes[suffix];
        }
    }
}
