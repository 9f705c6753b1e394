/*
 * Nutrition scoring helpers. Composition values are mapped to points by fixed descending
 * thresholds. The points are summed into a signed score, and the score is mapped to a letter from
 * A to E. A separate check labels a single value as normal, warning or alert, and
 * ProductRepository uses that label for each product detail. Diacritics removal is a standalone
 * text utility.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using MileRo.Data.Constantes;
using MileRo.Data.Models;

namespace MileRo.Data.Helpers
{
    public class OutilsHelper
    {


        /// <summary>
        /// Points for one component, matched on the exact lowercase name. "Calories" or "Sucres"
        /// falls through to -1. Thresholds are tested from highest to lowest, so the first one
        /// exceeded wins. For example, sucre 20 fails &gt;45 down to &gt;22.5 and passes &gt;18,
        /// giving 4. Negative components (calorie, sucre, graisse, sodium) score 0 to 10. Positive
        /// ones (vitamine, fibre, proteine) score 0 to 5, and vitamine only takes the values 0, 1,
        /// 2 or 5.
        /// </summary>
        public int GetNutriByComposant(string compositionName, double compositionValue)
        {
            switch (compositionName.ToLower())
            {
                case "calorie":
                    if (compositionValue > 3350) { return 10; }
                    if (compositionValue > 3015) { return 9; }
                    if (compositionValue > 2680) { return 8; }
                    if (compositionValue > 2345) { return 7; }
                    if (compositionValue > 2010) { return 6; }
                    if (compositionValue > 1675) { return 5; }
                    if (compositionValue > 1340) { return 4; }
                    if (compositionValue > 1005) { return 3; }
                    if (compositionValue > 670) { return 2; }
                    if (compositionValue > 335) { return 1; }
                    if (compositionValue <= 335) { return 0; }
                    break;
                case "sucre":
                    if (compositionValue > 45) { return 10; }
                    if (compositionValue > 40) { return 9; }
                    if (compositionValue > 36) { return 8; }
                    if (compositionValue > 31) { return 7; }
                    if (compositionValue > 27) { return 6; }
                    if (compositionValue > 22.5) { return 5; }
                    if (compositionValue > 18) { return 4; }
                    if (compositionValue > 13.5) { return 3; }
                    if (compositionValue > 9) { return 2; }
                    if (compositionValue > 4.5) { return 1; }
                    if (compositionValue <= 4.5) { return 0; }
                    break;
                case "graisse":
                    if (compositionValue > 10) { return 10; }
                    if (compositionValue > 9) { return 9; }
                    if (compositionValue > 8) { return 8; }
                    if (compositionValue > 7) { return 7; }
                    if (compositionValue > 6) { return 6; }
                    if (compositionValue > 5) { return 5; }
                    if (compositionValue > 4) { return 4; }
                    if (compositionValue > 3) { return 3; }
                    if (compositionValue > 2) { return 2; }
                    if (compositionValue > 1) { return 1; }
                    if (compositionValue <= 1) { return 0; }
                    break;
                case "sodium":
                    if (compositionValue > 900) { return 10; }
                    if (compositionValue > 810) { return 9; }
                    if (compositionValue > 720) { return 8; }
                    if (compositionValue > 630) { return 7; }
                    if (compositionValue > 540) { return 6; }
                    if (compositionValue > 450) { return 5; }
                    if (compositionValue > 360) { return 4; }
                    if (compositionValue > 270) { return 3; }
                    if (compositionValue > 180) { return 2; }
                    if (compositionValue > 90) { return 1; }
                    if (compositionValue <= 90) { return 0; }
                    break;
                case "vitamine":
                    if (compositionValue > 80) { return 5; }
                    if (compositionValue > 60) { return 2; }
                    if (compositionValue > 40) { return 1; }
                    if (compositionValue <= 40) { return 0; }
                    break;
                case "fibre":
                    if (compositionValue > 4.7) { return 5; }
                    if (compositionValue > 3.7) { return 4; }
                    if (compositionValue > 2.8) { return 3; }
                    if (compositionValue > 1.9) { return 2; }
                    if (compositionValue > 0.9) { return 1; }
                    if (compositionValue <= 0.9) { return 0; }
                    break;
                case "proteine":
                    if (compositionValue > 8) { return 5; }
                    if (compositionValue > 6.4) { return 4; }
                    if (compositionValue > 4.8) { return 3; }
                    if (compositionValue > 3.2) { return 2; }
                    if (compositionValue > 1.6) { return 1; }
                    if (compositionValue <= 1.6) { return 0; }
                    break;
            }

            return -1;
        }

        /// <summary>
        /// Sums per-category points. Names are matched with Contains, in the order calorie, sucre,
        /// graisse, sodium, vitamine, fibre, proteine, so a name containing two keywords counts
        /// only for the first. Each category keeps the last matching item rather than a total.
        /// Items with an empty name or value are skipped, and a value that is not numeric makes
        /// double.Parse throw FormatException.
        /// </summary>
        public int GetNutriScore(List<ProductDetails> lstComposant)
        {
            int intCalorie = 0, intSucre = 0, intGraisse = 0, intSodium = 0,
                intVitamine = 0, intFibre = 0, intProteine = 0;
            foreach (ProductDetails composant in lstComposant)
            {
                if (!string.IsNullOrEmpty(composant.CompositionName) && !string.IsNullOrEmpty(composant.CompositionValue))
                {
                    // The value is parsed with the invariant culture, so decimals must use a dot.
                    double valueDbl = double.Parse(composant.CompositionValue, CultureInfo.InvariantCulture);
                    if (composant.CompositionName.ToLower().Contains("calorie"))
                    {
                        // The chain below assigns intCalorie again using the same thresholds, so
                        // the final value comes from that chain.
                        intCalorie = GetNutriByComposant(composant.CompositionName, valueDbl);
                        if (valueDbl > 3350) { intCalorie = 10; }
                        else if (valueDbl > 3015) { intCalorie = 9; }
                        else if (valueDbl > 2680) { intCalorie = 8; }
                        else if (valueDbl > 2345) { intCalorie = 7; }
                        else if (valueDbl > 2010) { intCalorie = 6; }
                        else if (valueDbl > 1675) { intCalorie = 5; }
                        else if (valueDbl > 1340) { intCalorie = 4; }
                        else if (valueDbl > 1005) { intCalorie = 3; }
                        else if (valueDbl > 670) { intCalorie = 2; }
                        else if (valueDbl > 335) { intCalorie = 1; }
                        else if (valueDbl <= 335) { intCalorie = 0; }
                    }
                    else if (composant.CompositionName.ToLowerInvariant().Contains("sucre"))
                    {
                        if (valueDbl > 45) { intSucre = 10; }
                        else if (valueDbl > 40) { intSucre = 9; }
                        else if (valueDbl > 36) { intSucre = 8; }
                        else if (valueDbl > 31) { intSucre = 7; }
                        else if (valueDbl > 27) { intSucre = 6; }
                        else if (valueDbl > 22.5) { intSucre = 5; }
                        else if (valueDbl > 18) { intSucre = 4; }
                        else if (valueDbl > 13.5) { intSucre = 3; }
                        else if (valueDbl > 9) { intSucre = 2; }
                        else if (valueDbl > 4.5) { intSucre = 1; }
                        else if (valueDbl <= 4.5) { intSucre = 0; }
                    }
                    else if (composant.CompositionName.ToLower().Contains("graisse"))
                    {
                        if (valueDbl > 10) { intGraisse = 10; }
                        else if (valueDbl > 9) { intGraisse = 9; }
                        else if (valueDbl > 8) { intGraisse = 8; }
                        else if (valueDbl > 7) { intGraisse = 7; }
                        else if (valueDbl > 6) { intGraisse = 6; }
                        else if (valueDbl > 5) { intGraisse = 5; }
                        else if (valueDbl > 4) { intGraisse = 4; }
                        else if (valueDbl > 3) { intGraisse = 3; }
                        else if (valueDbl > 2) { intGraisse = 2; }
                        else if (valueDbl > 1) { intGraisse = 1; }
                        else if (valueDbl <= 1) { intGraisse = 0; }
                    }
                    else if (composant.CompositionName.ToLower().Contains("sodium"))
                    {
                        if (valueDbl > 900) { intSodium = 10; }
                        else if (valueDbl > 810) { intSodium = 9; }
                        else if (valueDbl > 720) { intSodium = 8; }
                        else if (valueDbl > 630) { intSodium = 7; }
                        else if (valueDbl > 540) { intSodium = 6; }
                        else if (valueDbl > 450) { intSodium = 5; }
                        else if (valueDbl > 360) { intSodium = 4; }
                        else if (valueDbl > 270) { intSodium = 3; }
                        else if (valueDbl > 180) { intSodium = 2; }
                        else if (valueDbl > 90) { intSodium = 1; }
                        else if (valueDbl <= 90) { intSodium = 0; }
                    }
                    else if (composant.CompositionName.ToLower().Contains("vitamine"))
                    {
                        if (valueDbl > 80) { intVitamine = 5; }
                        else if (valueDbl > 60) { intVitamine = 2; }
                        else if (valueDbl > 40) { intVitamine = 1; }
                        else if (valueDbl <= 40) { intVitamine = 0; }
                    }
                    else if (composant.CompositionName.ToLower().Contains("fibre"))
                    {
                        if (valueDbl > 4.7) { intFibre = 5; }
                        else if (valueDbl > 3.7) { intFibre = 4; }
                        else if (valueDbl > 2.8) { intFibre = 3; }
                        else if (valueDbl > 1.9) { intFibre = 2; }
                        else if (valueDbl > 0.9) { intFibre = 1; }
                        else if (valueDbl <= 0.9) { intFibre = 0; }
                    }
                    else if (composant.CompositionName.ToLower().Contains("proteine"))
                    {
                        if (valueDbl > 8) { intProteine = 5; }
                        else if (valueDbl > 6.4) { intProteine = 4; }
                        else if (valueDbl > 4.8) { intProteine = 3; }
                        else if (valueDbl > 3.2) { intProteine = 2; }
                        else if (valueDbl > 1.6) { intProteine = 1; }
                        else if (valueDbl <= 1.6) { intProteine = 0; }
                    }
                }
            }

            // Negative points minus positive points. The result lies between -15 (all negatives 0,
            // all positives 5) and 40 (all negatives 10). Example: calorie 1200 gives 3, sucre 20
            // gives 4, graisse 2.5 gives 2, sodium 100 gives 1, fibre 3 gives 3 and proteine 5
            // gives 3, for a total of 3+4+2+1-(0+3+3) = 4.
            return intCalorie + intSucre + intGraisse + intSodium - (intVitamine + intFibre + intProteine);
        }

        /// <summary>
        /// The letter bands are contiguous from -15 to 40, so every GetNutriScore result maps to a
        /// letter. The score 4 from the example gives "C". Scores outside the range return an empty
        /// string.
        /// </summary>
        public string GetNutriCode(int nutriScore)
        {
            string nutriCode = string.Empty;

            if (nutriScore <= -1 && nutriScore >= -15) { nutriCode = "A"; }
            else if (nutriScore >= 0 && nutriScore <= 2) { nutriCode = "B"; }
            else if (nutriScore >= 3 && nutriScore <= 10) { nutriCode = "C"; }
            else if (nutriScore >= 11 && nutriScore <= 18) { nutriCode = "D"; }
            else if (nutriScore >= 19 && nutriScore <= 40) { nutriCode = "E"; }

            return nutriCode;
        }
        /// <summary>
        /// Labels a single value with Contains matching, checked in the order calorie, sucre,
        /// graisse, sel, prot, vitamine. Names matching none of these stay unkown. Sodium is not
        /// matched here; salt is matched on "sel". Example: graisse 5 is not above 7 but is above
        /// 4, so it is warning. Protein and vitamin entries are always normal whatever their value.
        /// </summary>
        public MssgConcentration GetConcentration(string composition, double valeur)
        {
            MssgConcentration concentration = MssgConcentration.unkown;

            if (composition.ToLower().Contains("calorie"))
            {
                if (valeur > 560) { concentration = MssgConcentration.alert; }
                else if (valeur > 360) { concentration = MssgConcentration.warning; }
                else { concentration = MssgConcentration.normal; }
            }
            else if (composition.ToLower().Contains("sucre"))
            {
                if (valeur > 31) { concentration = MssgConcentration.alert; }
                else if (valeur > 18) { concentration = MssgConcentration.warning; }
                else { concentration = MssgConcentration.normal; }
            }
            else if (composition.ToLower().Contains("graisse"))
            {
                if (valeur > 7) { concentration = MssgConcentration.alert; }
                else if (valeur > 4) { concentration = MssgConcentration.warning; }
                else { concentration = MssgConcentration.normal; }
            }
            else if (composition.ToLower().Contains("sel"))
            {
                if (valeur > 1.62) { concentration = MssgConcentration.alert; }
                else if (valeur > 0.92) { concentration = MssgConcentration.warning; }
                else { concentration = MssgConcentration.normal; }
            }
            else if (composition.ToLower().Contains("prot"))
            {
                concentration = MssgConcentration.normal;
            }
            else if (composition.ToLower().Contains("vitamine"))
            {
                concentration = MssgConcentration.normal;
            }

            return concentration;
        }
        
        /// <summary>
        /// FormD splits an accented letter into its base letter plus a combining mark
        /// (NonSpacingMark), and the mark is dropped. The text is then recomposed with FormC, so
        /// "protéine" becomes "proteine". A null text throws.
        /// </summary>
        public string RemoveDiacritics(string text)
        {
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            foreach (char t in normalizedString)
            {
                var unicodeCategory = CharUnicodeInfo.GetUnicodeCategory(t);
                if (unicodeCategory != UnicodeCategory.NonSpacingMark)
                {
                    stringBuilder.Append(t);
                }
            }

            return stringBuilder.ToString().Normalize(NormalizationForm.FormC);
        }
    }
}
