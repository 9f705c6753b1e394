/*
 * Holds a fallback image file name and label texts. titleInconnu and unknown carry the same text.
 */
namespace MileRo.Data.Constantes
{
    public static class ViewConstant
    {
        public const string imageInconnue = "inconnue.png";
        public const string titleInconnu = "Inconnu";
        public const string unknown = "Inconnu";

    }
}
