/*
 * Product info request: bar code, name, two image names and a review, without BaseArgs'
 * TypeFunction.
 */
namespace MileRo.Data.Models.Args
{
    public class ProductInfArgs
    {
        public string BarCode { get; set; }
        public string Name { get; set; }
        public string ImageNameFace { get; set; }
        public string ImageNamePile { get; set; }
        public string ClientReview { get; set; }
    }
}
