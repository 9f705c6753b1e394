/*
 * Unit tests that pin the rules of OutilsHelper and of the string and enum extensions: the score
 * of a list of composition lines and the letter it maps to, the letter boundaries, the status
 * thresholds and points per nutrient, and text cleanup.
 */
using System.Collections.Generic;
using MileRo.Data.Constantes;
using MileRo.Data.Extensions;
using MileRo.Data.Helpers;
using MileRo.Data.Models;
using Xunit;

namespace PriteVo.Tests
{
    // Job 13: the public helpers of 001 as ProductRepository and the views use them.
    public class HelpersTests
    {
        private readonly OutilsHelper _helper = new OutilsHelper();

        [Fact]
        public void ScoreOfAProductGivesItsGradeAndStatuses()
        {
            var details = new List<ProductDetails>
            {
                new ProductDetails { CompositionName = "Calories", CompositionValue = "1500" },
                new ProductDetails { CompositionName = "Sucre", CompositionValue = "20" },
                new ProductDetails { CompositionName = "Graisses", CompositionValue = "2.5" },
                new ProductDetails { CompositionName = "Proteines", CompositionValue = "9" },
            };
            int score = _helper.GetNutriScore(details);
            // The expected 5 is written as one term per line, in the list's order, with the
            // protein line counting negatively. A score of 5 maps to C.
            Assert.Equal(4 + 4 + 2 - 5, score);
            Assert.Equal("C", _helper.GetNutriCode(score));
            Assert.Equal("warning", _helper.GetConcentration("Sucre", 20).DescriptionEnum());
        }

        /// <summary>
        /// Letters cover scores from -15 to 40, and anything outside gives an empty string. Each
        /// edge is pinned: -1 is still A, 0 starts B.
        /// </summary>
        [Theory]
        [InlineData(-15, "A")]
        [InlineData(-1, "A")]
        [InlineData(0, "B")]
        [InlineData(3, "C")]
        [InlineData(11, "D")]
        [InlineData(40, "E")]
        [InlineData(-16, "")]
        [InlineData(41, "")]
        public void NutriCodeBoundaries(int score, string code) => Assert.Equal(code, _helper.GetNutriCode(score));

        /// <summary>
        /// The names here are lower-case, unlike the capitalized ones in the score test. A name
        /// with no threshold, fibres, gives unkown.
        /// </summary>
        [Theory]
        [InlineData("calorie", 561, MssgConcentration.alert)]
        [InlineData("calorie", 360, MssgConcentration.normal)]
        [InlineData("sel", 1.62, MssgConcentration.warning)]
        [InlineData("graisse", 7.1, MssgConcentration.alert)]
        [InlineData("proteines", 99, MssgConcentration.normal)]
        [InlineData("fibres", 3, MssgConcentration.unkown)]
        public void ConcentrationThresholds(string name, double value, MssgConcentration expected)
            => Assert.Equal(expected, _helper.GetConcentration(name, value));

        [Fact]
        public void NutriByComposantKnowsOnlyItsNames()
        {
            // Gives 10 for 901 of Sodium and 0 for a low fibre value. sel gives -1, a name with no
            // scale here, even though GetConcentration knows sel.
            Assert.Equal(10, _helper.GetNutriByComposant("Sodium", 901));
            Assert.Equal(0, _helper.GetNutriByComposant("fibre", 0.9));
            Assert.Equal(-1, _helper.GetNutriByComposant("sel", 5));
        }

        [Fact]
        public void ScoreSkipsEmptyLines()
        {
            // An empty value adds nothing to the score instead of failing to parse.
            var details = new List<ProductDetails> { new ProductDetails { CompositionName = "Sucre", CompositionValue = "" } };
            Assert.Equal(0, _helper.GetNutriScore(details));
        }

        [Fact]
        public void StringAndEnumHelpers()
        {
            Assert.Equal("Pate a tartiner", _helper.RemoveDiacritics("Pâte à tartiner"));
            // CleaningString drops the parentheses and the punctuation, NormalizeTitle cuts a
            // 40-character title to 30, and Left returns the whole string when it is shorter than
            // the count.
            Assert.Equal("Biscuits chocolat", "Biscuits (chocolat)!".CleaningString());
            Assert.Equal(30, new string('x', 40).NormalizeTitle().Length);
            Assert.Equal("ab", "ab".Left(5));
            Assert.Equal("ok", MssgConcentration.normal.DescriptionEnum());
            // An undefined TypeLog value such as 99 has no description, so DescriptionEnum throws
            // NullReferenceException instead of returning a fallback.
            Assert.Throws<System.NullReferenceException>(() => ((TypeLog)99).DescriptionEnum());
        }
    }
}
