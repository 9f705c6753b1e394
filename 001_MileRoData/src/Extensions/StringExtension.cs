/*
 * String helpers used to clean product names: punctuation removal and a fixed 30-character cut. A
 * null input throws.
 */
using System;
using System.Linq;
using System.Text;

namespace MileRo.Data.Extensions
{
	public static class StringExtension
	{
        public static string CleaningString(this string strIn)
        {
            StringBuilder sb = new StringBuilder(strIn.Length);
            // Drops every character found in the punctuation list and keeps all others in order.
            foreach (var c in strIn.Where(c => !"?&^$#@!()+-,:;<>’'-_*".Contains(c)))
            {
                sb.Append(c);
            }
            return sb.ToString();
        }

        public static string NormalizeTitle(this string value)
        {
            // Caps the title at 30 characters, so a 45-character name keeps its first 30.
            return value.Length >= 30 ? value.Left(30) : value;
        }

        public static string Left(this string value, int length)
        {
            return value.Length >= length ? value.Substring(0, length) : value;
        }
    }
}
