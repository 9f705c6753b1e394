/*
 * Carries one composition line of a product, such as a nutrient with its value and status, between
 * the database layer and the app; it also converts implicitly from the stored ProductDetails
 * record.
 */
using MileRo.Data.Models;

namespace PriteVo.Solution.Models
{
    public class ProductDetailsDTO
    {
        public int Id { get; set; }
        public string ProductCode { get; set; }
        public string CompositionName { get; set; }
        public string CompositionValue { get; set; }
        public string  CompositionStatus { get; set; }


        /// <summary>
        /// Copies all five fields; unlike MappingProductDetailsToProductDetailsDTO, a null source
        /// does not become null, because reading its fields throws.
        /// </summary>
        public static implicit operator ProductDetailsDTO(ProductDetails product) 
        {
            return new ProductDetailsDTO { Id = product.Id, 
                                           ProductCode = product.ProductCode, 
                                           CompositionName = product.CompositionName, 
                                           CompositionValue = product.CompositionValue, 
                                           CompositionStatus = product.CompositionStatus };

       
        }
    }
}
