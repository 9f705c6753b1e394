/*
 * Builds the page for one scanned product. The constructor binds a view model, sets the banner ad
 * unit and loads an interstitial, which it shows when the parent page's counter reaches 4. It also
 * sets the grade image. When addToDb is true, it starts a background save to the local repository;
 * after the save, the parent page refreshes, and any exception is logged instead of thrown.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MileRo.Data;
using PriteVo.Solution.Data;
using PriteVo.Solution.Models;
using PriteVo.Solution.Repository;
using PriteVo.Solution.Repository.Interfaces;
using PriteVo.Solution.Services;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductDetailView : ContentPage
    {
        private readonly MainPage _parentView;
        private readonly IProductRepositoryStrategy _productLocalRepository;

        private readonly LogService _logger;

        public static object singletonProductionDetail = null;
        public ProductDetailView(MainPage parentView, ProductDTO productGlobal, bool addToDb = true)
        {
            _productLocalRepository = new ProductLocalRepository();
            _logger = DependencyService.Get<LogService>();

            if (ProductDetailView.singletonProductionDetail == null)
            {
                InitializeComponent();
                BindingContext = new ViewModel.ProductDetailViewModel(productGlobal);
                _parentView = parentView;

                AdsBanner.AdsId = "ca-app-pub-0000000000000000/0000000000";

                //----- On Load Interstitiel
                MarcTron.Plugin.CrossMTAdmob.Current.LoadInterstitial("ca-app-pub-0000000000000000/0000000001");
                // Before showing, the parent's shared counter is reset to zero, so another
                // interstitial needs the counter to reach 4 again.
                if (parentView._cmpAdsIntertitiel >= 4)
                {
                    parentView._cmpAdsIntertitiel = 0;
                    MarcTron.Plugin.CrossMTAdmob.Current.ShowInterstitial();
                }

                // The save is not awaited, so the constructor returns before it ends; its errors
                // are caught and logged inside the called method.
                if (addToDb)
                    Task.Run(async () => await AddProductToLocalBaseAsync(productGlobal));


                // The grade letter is upper-cased into a file name: for example, ProductState "b"
                // gives "NutriB.png".
                MyImageScore.Source = "Nutri" + productGlobal.ProductState.ToUpper() + ".png";
            }
        }





      private async Task AddProductToLocalBaseAsync(ProductDTO product)
        {
            if (product != null)
            {
                try
                {
                    // The parent refresh runs only if the insert and the save both complete
                    // without throwing.
                    await _productLocalRepository.InsertProductAsync(product);
                    await _productLocalRepository.Save();
                    _parentView.ToolbarItemClicked_Refresh(null, null);
                }
                catch (Exception ex)
                {

                    await _logger.InsertLogAsync("ProductDetailView", "AddProductToLocalBaseAsync", ex.Message, MileRo.Data.Constantes.TypeLog.Error);
                }
            }
        }

    }
}
