/*
 * Exposes local repositories for Product and ProductDetails and the server product repository from
 * one disposable object, together with an asynchronous Save.
 */
using System;
using System.Threading.Tasks;
using MileRo.Data.Models;
using MileRo.Data.ServerBase;

namespace MileRo.Data
{
   public interface IUnitOfWork : IDisposable
    {
        IProductLocalBdRepository<Product> ProductsLocalBdRepository { get; }
        IProductLocalBdRepository<ProductDetails> ProductDetailsLocalBdRepository { get; }

        IProductServerRepository ProductsServerReposiroty { get; }

        Task Save();
    }
}
