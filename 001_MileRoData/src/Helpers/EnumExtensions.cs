/*
 * Reads an enum member's Description text, falling back to its name.
 */
namespace MileRo.Data.Helpers
{
    public static class EnumExtensions
    {
        public static string DescriptionEnum<T>(this T source)
        {
            // A value with no matching field, such as an undefined number, makes GetField return
            // null and this throw.
            var descriptionAttributes = (System.ComponentModel.DescriptionAttribute[])source.GetType().GetField(source.ToString()).GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false);

            if (descriptionAttributes != null && descriptionAttributes.Length > 0)
            {
                return descriptionAttributes[0].Description;
            }
            else
            {
                return source.ToString();
            }
        }
    }
}
