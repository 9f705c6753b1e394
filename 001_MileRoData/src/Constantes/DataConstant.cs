/*
 * Groups the app's fixed values: server API and image addresses built from one domain, the public
 * food-facts lookup template, table roots, ad unit identifiers, nutrient names and a site
 * address. It also defines enums for data source, concentration messages and log kinds, each
 * member carrying a DescriptionAttribute text.
 */
using System.Collections.Generic;

namespace MileRo.Data.Constantes
{
    public static class DataConstant
    {
        // Les constantes pour l'api
        public static readonly string constDomaine = System.Environment.GetEnvironmentVariable("PRITEVO_DOMAINE") ?? "http://203.0.113.10:80";
        /// <summary>
        /// Both paths are built from constDomaine, so changing the domain moves the API and image
        /// addresses together.
        /// </summary>
        public static readonly string constPathApi = constDomaine + @"/api/";
        public static readonly string constPathImage = constDomaine + "/images/";

        // les constantes de base données locale
        public const string constUrlRacineProduct = "Product";
        public const string constUrlRacineLog = "Log";

        public const string constAPPName = "VelvatorNutrition";
        /// <summary>
        /// Unlike constPathApi, this already names a full endpoint rather than a base path.
        /// </summary>
        public static readonly string constPathApiV2 = constDomaine + "/api/Log/AddNewLog";

        /// <summary>
        /// The {0} slot inside the product path is filled with a composite format call before the
        /// request.
        /// </summary>
        public const string constAPIOpenFood = "https://world.openfoodfacts.org/api/v0/product/{0}.json";

        public static class APIProductFct
        {
            public static class APIGet
            {
                /// <summary>
                /// The query key ends in '=', so the product code is appended directly after it.
                /// </summary>
                public const string constProductByCode = "/GetProductAPIByCode?code=";
            }

            public static class APIPost
            {
                public const string constDeportProduct = "/DepotProductFromMobile";
            }
        }

        /// <summary>
        /// This is a static field rather than a const because C# has no const lists, so every
        /// caller shares this one list instance of French nutrient labels.
        /// </summary>
        public static List<string> constListComposition = new List<string> {
        "Protéines", "Sucre", "Fibres", "Calories", "Graisses", "Additifs", "Sel", "Calcium", "Magnésium", "Potassium", "Sodium" };

        public const string keyPublicWithServer = "YOUR_SERVER_PUBLIC_KEY";

        // Les constantes pour la publicités

        public const string AdsBanner = "YOUR_ADMOB_BANNER_UNIT_ID";
        /// <summary>
        /// Each _Test identifier sits beside its production counterpart for the same ad format.
        /// </summary>
        public const string AdsBanner_Test = "ca-app-pub-3940256099942544/2934735716";

        public const string AdsInterstitial = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
        public const string AdsInterstitial_Test = "ca-app-pub-3940256099942544/1033173712";

        public const string AdsInterstitial_Recompense = "";
        public const string AdsInterstitial_Recompense_Test = "ca-app-pub-3940256099942544/5354046379";

        // Les constantes pour les url du site
        public static readonly string constUrlForum1 = constDomaine + "/site_recette/";

    }

    /// <summary>
    /// Values start at 1, so a default DataFrom value of 0 matches no named source.
    /// </summary>
    public enum DataFrom
    {
        [System.ComponentModel.DescriptionAttribute("LocalBD")]
        LocalBD = 1,

        [System.ComponentModel.DescriptionAttribute("ServerBD")]
        ServerBD = 2,

        [System.ComponentModel.DescriptionAttribute("ApiBD")]
        ApiBD = 3,
    }

    /// <summary>
    /// Members take implicit values from 0, unlike DataFrom, so the default value is alert. The
    /// member normal is described as "ok".
    /// </summary>
    public enum MssgConcentration
    {
        [System.ComponentModel.DescriptionAttribute("alerte")]
        alert,

        [System.ComponentModel.DescriptionAttribute("warning")]
        warning,

        [System.ComponentModel.DescriptionAttribute("ok")]
        normal,

        [System.ComponentModel.DescriptionAttribute("inconnu")]
        unkown,
    }

    /// <summary>
    /// Numbered from 1 like DataFrom, and each description equals its member name.
    /// </summary>
    public enum TypeLog
    {
        [System.ComponentModel.DescriptionAttribute("Log")]
        Log = 1,

        [System.ComponentModel.DescriptionAttribute("Error")]
        Error = 2,

        [System.ComponentModel.DescriptionAttribute("Warning")]
        Warning = 3,

        [System.ComponentModel.DescriptionAttribute("ScanUser")]
        ScanUser = 4,

        [System.ComponentModel.DescriptionAttribute("AjoutUser")]
        AjoutUser = 5,

        [System.ComponentModel.DescriptionAttribute("Information")]
        Information = 6,
    }
}
