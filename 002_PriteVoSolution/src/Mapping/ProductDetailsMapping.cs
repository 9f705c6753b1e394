/*
 * Converts composition lines between the stored ProductDetails record and ProductDetailsDTO, one
 * item at a time or as whole lists. The single-item methods copy the same five fields in each
 * direction and pass null through as null. The list methods always return a new list, never null,
 * so ProductMapping can assign their result directly.
 */
using System.Collections.Generic;
using MileRo.Data.Models.Args;
using PriteVo.Solution.Models;
using MileRo.Data.Models;

namespace PriteVo.Solution.Mapping
{
    public class ProductDetailsMapping
    {
        public static ProductDetailsDTO MappingProductDetailsToProductDetailsDTO(ProductDetails productDetails)
        {
            // A null record maps to null and not to an empty object, so callers must check the
            // result.
            if (productDetails == null)
            {
                return null;
            }

            return new ProductDetailsDTO()
            {
                Id = productDetails.Id,
                CompositionName = productDetails.CompositionName,
                CompositionStatus = productDetails.CompositionStatus,
                CompositionValue = productDetails.CompositionValue,
                ProductCode = productDetails.ProductCode
            };
        }

        public static ProductDetails MappingProductDetailsDTOToProductDetails(ProductDetailsDTO productDetailsDTO)
        {
            if (productDetailsDTO == null)
            {
                return null;
            }

            return new ProductDetails()
            {
                Id = productDetailsDTO.Id,
                CompositionName = productDetailsDTO.CompositionName,
                CompositionStatus = productDetailsDTO.CompositionStatus,
                CompositionValue = productDetailsDTO.CompositionValue,
                ProductCode = productDetailsDTO.ProductCode,
            };
        }
        
        public static List<ProductDetailsDTO> MappingListProductDetailsToProductDetailsDTO(List<ProductDetails> listProductDetails)
        {
            List<ProductDetailsDTO> listProductDetailsDTOs = new List<ProductDetailsDTO>();

            // A null or empty input yields a new empty list, so callers can loop over the result
            // without a null check.
            if (listProductDetails != null && listProductDetails.Count > 0)
            {
                foreach (var item in listProductDetails)
                {

                    // A null element becomes a null entry, so the output keeps the same count and
                    // order as the input.
                    listProductDetailsDTOs.Add(ProductDetailsMapping.MappingProductDetailsToProductDetailsDTO(item));

                }
            }
            return listProductDetailsDTOs;
        }

        public static List<ProductDetails> MappingListProductDetailsDTOToProductDetails(List<ProductDetailsDTO> listProductDetailsDTO)
        {
            List<ProductDetails> listProductDetails = new List<ProductDetails>();

            // Same rules in the reverse direction: null or empty input gives an empty list, and
            // null elements stay null.
            if (listProductDetailsDTO != null && listProductDetailsDTO.Count > 0)
            {
                foreach (var item in listProductDetailsDTO)
                {

                    listProductDetails.Add(ProductDetailsMapping.MappingProductDetailsDTOToProductDetails(item));

                }

            }
            return listProductDetails;
        }
    }
}
