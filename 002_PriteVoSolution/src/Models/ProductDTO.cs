/*
 * Holds a scanned product's identity, score, state, image and its composition lines for display in
 * the app.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace PriteVo.Solution.Models
{
    public class ProductDTO
    {
        public int Id { get; set; }

        public string ProductCode { get; set; }

        public string ProductName { get; set; }

        public string ProductScore { get; set; }

        public string ProductState { get; set; }

        public string ProductImage { get; set; }

        /// <summary>
        /// Left null on a new instance, as in the empty result of a failed lookup by code.
        /// </summary>
        public List<ProductDetailsDTO> ProductDetails { get; set; }

    }
}
