/*
 * Declares the server-side product operations: fetching a product by code, checking whether a
 * product or an image exists, sending product data, and uploading product images. Every member but
 * IsServerImageExiste is asynchronous.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MileRo.Data.Models;
using MileRo.Data.Models.Args;

namespace MileRo.Data.ServerBase
{
    public interface IProductServerRepository
    {
        Task<Product> GetProductInfoByCodeAsync(string productCode);
        Task<bool> IsServerProductExistAsync(string productCode);
        bool IsServerImageExiste(string nameImage);
        Task<bool> InsertServerProductAsync(ProductInfArgs productGlobal);
        Task<bool> UploadServerProductImagesAsync(List<ProductImgArgs> prdImgArgs);
    }
}
