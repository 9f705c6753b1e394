/*
 * Converts products between the stored Product record and ProductDTO, including their composition
 * lines through ProductDetailsMapping. The single-item methods return null for null input and
 * always give the result a non-null detail list. The list methods behave differently, as noted on
 * each.
 */
using System.Collections.Generic;
using PriteVo.Solution.Models;
using MileRo.Data.Models;

namespace PriteVo.Solution.Mapping
{
    public class ProductMapping
    {
        public static ProductDTO MappingProductToProductDTO(Product product)
        {
            if (product == null)
            {
                return null;
            }

            return new ProductDTO()
            {
                Id = product.Id,
                ProductCode = product.ProductCode,
                ProductName = product.ProductName,
                ProductImage = product.ProductImage,
                ProductScore = product.ProductScore,
                ProductState = product.ProductState,
                ProductDetails = ProductDetailsMapping.MappingListProductDetailsToProductDetailsDTO(product.ProductDetails),
            };
        }

        public static Product MappingProductDTOToProduct(ProductDTO productDTO)
        {
            if (productDTO == null)
            {
                return null;
            }

            return new Product()
            {
                Id = productDTO.Id,
                ProductCode = productDTO.ProductCode,
                ProductName = productDTO.ProductName,
                ProductImage = productDTO.ProductImage,
                ProductScore = productDTO.ProductScore,
                ProductState = productDTO.ProductState,
                ProductDetails = ProductDetailsMapping.MappingListProductDetailsDTOToProductDetails(productDTO.ProductDetails),
            };
        }

        /// <summary>
        /// This version copies only the six scalar fields, so ProductDetails stays null; a null
        /// list, or a null element, throws.
        /// </summary>
        public static List<ProductDTO> MappingListProductToProductDTO(List<Product> productEntityList)
        {
            List<ProductDTO> listProductDTO = new List<ProductDTO>();

            foreach(var product in productEntityList)
            {
                ProductDTO productModel = new ProductDTO()
                {
                    Id = product.Id,
                    ProductName = product.ProductName,
                    ProductCode = product.ProductCode,
                    ProductImage = product.ProductImage,
                    ProductScore = product.ProductScore,
                    ProductState = product.ProductState
                };

                listProductDTO.Add(productModel);
            }
            return listProductDTO;
        }
        public static List<Product> MappingListProductDTOToProduct(List<ProductDTO> productModels)
        {
            List<Product> products = new List<Product>();
            // Each item goes through MappingProductDTOToProduct, so null elements become null
            // entries, but a null list throws.
            foreach(var productModel in productModels) 
            {
                products.Add(MappingProductDTOToProduct(productModel));
            }

            return products;
        }


    }
}
