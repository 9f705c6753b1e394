/*
 * Wraps one ProductDTO read-only for the detail page. Each nutrient value is looked up by name
 * within ProductDetails.
 */
using System.Collections.ObjectModel;
using System.Linq;
using PriteVo.Solution.Models;

namespace PriteVo.Solution.ViewModel
{
    public class ProductDetailViewModel
    { 
        public ProductDetailViewModel(ProductDTO productGlobalDTO)
        {
            _product = productGlobalDTO;
        }
        public string ProductName => _product.ProductName;
        public string ProductImage => _product.ProductImage;
        public string ProductScore => _product.ProductScore;
        public string ProductState => _product.ProductState;
        /// <summary>
        /// Takes the first detail whose lowercased CompositionName contains "proteine" and returns
        /// "*" when none matches. The three properties below apply the same rule with their own
        /// keywords.
        /// </summary>
        public string ProductProteine => _product.ProductDetails.Where(x => x.CompositionName.ToLower().Contains("proteine")).Select(x => x.CompositionValue).FirstOrDefault() ?? "*";
        public string ProductSucre => _product.ProductDetails.Where(x => x.CompositionName.ToLower().Contains("sucre")).Select(x => x.CompositionValue).FirstOrDefault() ?? "*";
        public string ProductSel => _product.ProductDetails.Where(x => x.CompositionName.ToLower().Contains("sel")).Select(x => x.CompositionValue).FirstOrDefault() ?? "*";
        public string ProductGraisse => _product.ProductDetails.Where(x => x.CompositionName.ToLower().Contains("graisse")).Select(x => x.CompositionValue).FirstOrDefault() ?? "*";
        /// <summary>
        /// Each read builds a new collection from the DTO's details.
        /// </summary>
        public ObservableCollection<ProductDetailsDTO> ProductDetails => new ObservableCollection<ProductDetailsDTO>(_product.ProductDetails);

        private readonly ProductDTO _product;
    }
}
