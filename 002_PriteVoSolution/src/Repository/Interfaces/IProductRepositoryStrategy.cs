/*
 * Defines the operations the app uses to read, insert, check and delete scanned products and their
 * composition lines, plus saving, disposal and uploading product images. ProductLocalRepository
 * implements it against the local database.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MileRo.Data.Models.Args;
using PriteVo.Solution.Models;
using MileRo.Data.Models;

namespace PriteVo.Solution.Repository.Interfaces
{
    public interface IProductRepositoryStrategy
    {
        Task<List<ProductDTO>> GetAllProducts();
        Task<List<ProductDetailsDTO>> GetAllDetails();
        Task<ProductDTO> GetProductInfoByCodeAsync(string productCode);
        Task<bool> IsProductExist(string productCode);
        bool IsImageExiste(string nameImage);
        Task InsertProductAsync(ProductDTO productModel);
        Task Delete(string codeBarre);
        /// <summary>
        /// Deletes the products that match a predicate over the stored Product record, instead of a
        /// single barcode.
        /// </summary>
        Task Delete(Expression<Func<MileRo.Data.Models.Product, bool>> expression);
        /// <summary>
        /// Persists pending changes; in ProductLocalRepository this comes from the UnitOfWork base.
        /// </summary>
        Task Save();
        Task<bool> UploadServerProductImagesAsync(List<ProductImgArgs> productImgArgs);
        void Dispose();
    }
}
