/*
 * A product source backed by the remote server. It inherits UnitOfWork and forwards each call to
 * ProductsServerReposiroty, mapping product info into a ProductDTO on the way out.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MileRo.Data;
using MileRo.Data.Models;
using MileRo.Data.Models.Args;
using PriteVo.Solution.Mapping;
using PriteVo.Solution.Models;
using PriteVo.Solution.Repository.Interfaces;

namespace PriteVo.Solution.Repository
{
    /// <summary>
    /// reprojet recupère d'une source en ligne les informations produits
    /// </summary>
    public partial class ProductInternalAPIRepository : UnitOfWork, IProductRepositoryStrategy
    {
        /// <summary>
        /// recupère les informations d'un produit dans la source distante
        /// </summary>
        /// <param name="productCode">permet de connaitre le produit</param>
        public async Task<ProductDTO> GetProductInfoByCodeAsync(string productCode)
        {
            try
            {
                // ProductMapping converts the server result into the ProductDTO that the views
                // use.
                return ProductMapping.MappingProductToProductDTO(await ProductsServerReposiroty.GetProductInfoByCodeAsync(productCode));
            }
            catch (Exception ex)
            {
                // Callers receive a plain Exception carrying only the inner message. The original
                // exception type and stack are not kept. The other methods here wrap errors the
                // same way.
                throw new Exception(ex.Message);
            }
        }

        public bool IsImageExiste(string nameImage)
        {
            try
            {
                // Synchronous, unlike the other server calls in this class.
                return ProductsServerReposiroty.IsServerImageExiste(nameImage);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// voir si un produit existe dans la source distante
        /// </summary>
        public async Task<bool> IsProductExist(string productCode)
        {
            try
            {
                // Returns the server's answer on whether the barcode is known.
                return await ProductsServerReposiroty.IsServerProductExistAsync(productCode);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// charger des fichiers images dans la source distante
        /// </summary>
        public async Task<bool> UploadServerProductImagesAsync(List<ProductImgArgs> productImgArgs)
        {
            try
            {
                // Forwards the whole list in one call and returns the server's success flag.
                return await ProductsServerReposiroty.UploadServerProductImagesAsync(productImgArgs);
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// depose le produit dans la source distante
        /// </summary>
        public async Task InsertProductAsync(ProductDTO productModel)
        {
            await ProductsServerReposiroty.InsertServerProductAsync(new ProductInfArgs { BarCode = productModel.ProductCode, Name = productModel.ProductName, ImageNameFace = productModel.ProductImage });
        }

        // The server API offers no call to list all products or to delete one.
        public Task<List<ProductDTO>> GetAllProducts() => throw new NotSupportedException();
        public Task<List<ProductDetailsDTO>> GetAllDetails() => throw new NotSupportedException();
        public Task Delete(string codeBarre) => throw new NotSupportedException();
        public Task Delete(Expression<Func<Product, bool>> expression) => throw new NotSupportedException();
    }
}
