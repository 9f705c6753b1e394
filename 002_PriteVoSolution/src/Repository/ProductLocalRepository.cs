/*
 * Keeps scanned products and their composition lines in a local database and exposes them to the
 * app as ProductDTO and ProductDetailsDTO objects. Products and details sit in two separate
 * stores, inherited from UnitOfWork, and are linked only by ProductCode, so each read joins them
 * by that code and each delete removes from both. Database records go through ProductMapping and
 * ProductDetailsMapping on the way in and out. Failures are rethrown as a plain Exception that
 * keeps only the original message, without the original type or stack trace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MileRo.Data.Models.Args;
using PriteVo.Solution.Mapping;
using PriteVo.Solution.Models;
using PriteVo.Solution.Repository.Interfaces;
using MileRo.Data;
using MileRo.Data.Models;
using Product = MileRo.Data.Models.Product;

namespace PriteVo.Solution.Repository
{
    /// <summary>
    /// Save and Dispose, which the interface requires, come from the UnitOfWork base class.
    /// </summary>
    public class ProductLocalRepository : UnitOfWork, IProductRepositoryStrategy
    {
        public async Task Delete(Expression<Func<MileRo.Data.Models.Product, bool>> expression)
        {
            // Because the method is async, this exception reaches the caller when the returned
            // task is awaited, not at the call.
            throw new NotSupportedException();
        }

        public async Task Delete(string codeBarre)
        {
            try
            {
                // The lookup returns an empty ProductDTO when nothing matches, so this Product
                // then holds only default values and an empty detail list.
                Product product = ProductMapping.MappingProductDTOToProduct(await GetProductInfoByCodeAsync(codeBarre));

                // The product row is removed first and its details second, using the details that
                // the lookup gathered by ProductCode.
                ProductsLocalBdRepository.DeleteRange(new List<Product>() { product });

                // Supprimer les ProductsDetails du produit dans la BD
                ProductDetailsLocalBdRepository.DeleteRange(product.ProductDetails);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public async Task<List<ProductDetailsDTO>> GetAllDetails()
        {
            try
            {
                return ProductDetailsMapping.MappingListProductDetailsToProductDetailsDTO(await this.ProductDetailsLocalBdRepository.GetAll());
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        public async Task<List<ProductDTO>> GetAllProducts()
        {
            List<ProductDTO> productsDTO = new List<ProductDTO>();

            try
            {
                // Both tables are read in full once, and the join happens in memory, so the cost
                // grows with products times detail rows.
                List<Product> products = await ProductsLocalBdRepository.GetAll();
                List<ProductDetails> productDetails = await ProductDetailsLocalBdRepository.GetAll();

                // récupération de la list des produits 
                foreach (var product in products)
                {
                    // Whatever detail list the store returned is replaced, so each product holds
                    // only rows with its own code; with products A and B and details coded A, A,
                    // B, product A gets two rows and B gets one, and rows matching no product are
                    // dropped.
                    product.ProductDetails = new List<ProductDetails>();
                    product.ProductDetails.AddRange(productDetails.Where(x => x.ProductCode == product.ProductCode));
                    productsDTO.Add(ProductMapping.MappingProductToProductDTO(product));
                }
            }
            catch (Exception ex) 
            {
                throw new Exception(ex.Message);
                
            }
            return productsDTO;
        }

        public async Task<ProductDTO> GetProductInfoByCodeAsync(string productCode)
        {
            ProductDTO productDTO = new ProductDTO();
            try
            {
                // The mapper turns a null record into null, and that is what the check below
                // tests.
                var product = await ProductsLocalBdRepository.GetProductInfoAsync(x => x.ProductCode == productCode);

                productDTO = ProductMapping.MappingProductToProductDTO(product);
                if (productDTO != null)
                {
                    // Details are fetched separately by code, replacing any list the product
                    // record carried.
                    var productDetails = ProductDetailsMapping.MappingListProductDetailsToProductDetailsDTO(await ProductDetailsLocalBdRepository.GetAll(x => x.ProductCode == productCode));
                    productDTO.ProductDetails = productDetails;

                    return productDTO;
                }
                // When no product matches, callers get an empty object with null fields and a null
                // ProductDetails rather than null.
                return new ProductDTO();


            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }

        }

        public async Task InsertProductAsync(ProductDTO productModel)
        {
            try
            {
                // If the code is already stored, the call returns without inserting or updating
                // anything.
                if (!await ProductsLocalBdRepository.IsExist(x => x.ProductCode == productModel.ProductCode))
                {

                    await ProductsLocalBdRepository.Insert(ProductMapping.MappingProductDTOToProduct(productModel));
                }

            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);

            }
        }

        public bool IsImageExiste(string nameImage) 
        {
            throw new NotSupportedException();
        }

        public async Task<bool> IsProductExist(string productCode)
        {
            // Unlike the other methods, any exception here passes through unchanged.
            return await ProductsLocalBdRepository.IsExist(x => x.ProductCode == productCode);
        }

        public Task<bool> UploadServerProductImagesAsync(List<ProductImgArgs> productImgArgs)
        {
            throw new NotSupportedException();
        }
    }
}
