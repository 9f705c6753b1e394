/*
 * The main page: the history of scanned products (MainViewModel), the barcode scan and the refresh.
 * A scanned code is looked up in the local base first, then on the server; ProductDetailView shows
 * it, and saves a server product to the local base before calling ToolbarItemClicked_Refresh.
 */
using System;
using System.Threading.Tasks;
using Acr.UserDialogs;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ZXing.Net.Mobile.Forms;
using PriteVo.Solution.Models;
using PriteVo.Solution.Repository;
using PriteVo.Solution.ViewModel;
using PriteVo.Solution.Views;

namespace PriteVo.Solution
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : ContentPage
    {
        /// <summary>
        /// One view model for the page's lifetime, also its binding context, so refresh and delete
        /// act on the same list the page shows.
        /// </summary>
        private readonly MainViewModel _mainViewModel;

        /// <summary>
        /// Scans since the last interstitial; ProductDetailView shows one when it reaches 4.
        /// </summary>
        public int _cmpAdsIntertitiel = 0;

        public MainPage()
        {
            InitializeComponent();
            _mainViewModel = new MainViewModel();
            BindingContext = _mainViewModel;
        }

        public async void ToolbarItemClicked_Refresh(object sender, EventArgs e)
        {
            await _mainViewModel.RefreshAllProductAsync();
        }

        private async void ToolbarItemClicked_Scan(object sender, EventArgs e)
        {
            var scanPage = new ZXingScannerPage();
            // The handler first pops the scanner page, then counts the scan and opens the product,
            // so the detail page is pushed above the main page, not above the scanner. It is
            // attached before the push so that a result reported as the page appears already has a
            // handler.
            scanPage.OnScanResult += (result) => Device.BeginInvokeOnMainThread(async () =>
            {
                await Navigation.PopAsync();
                // Counted before the lookup, so a code that is not found still raises the count.
                _cmpAdsIntertitiel++;
                await OpenProductAsync(result.Text);
            });
            await Navigation.PushAsync(scanPage);
        }

        private async Task OpenProductAsync(string codeBarre)
        {
            try
            {
                var localRepository = new ProductLocalRepository();
                // A code already in the local base is opened from there with false as the last
                // argument. Only a code missing locally reaches the server.
                if (await localRepository.IsProductExist(codeBarre))
                {
                    await Navigation.PushAsync(new ProductDetailView(this, await localRepository.GetProductInfoByCodeAsync(codeBarre), false));
                    return;
                }
                ProductDTO product = await new ProductInternalAPIRepository().GetProductInfoByCodeAsync(codeBarre);
                // A null response, or one without a product code, counts as not found: the user
                // stays on the main page and gets a toast with the code.
                if (string.IsNullOrEmpty(product?.ProductCode))
                    UserDialogs.Instance.Toast("Produit introuvable : " + codeBarre, TimeSpan.FromSeconds(3));
                else
                    await Navigation.PushAsync(new ProductDetailView(this, product, true));
            }
            catch (Exception)
            {
                // Any exception from either lookup, such as an unreachable server, opens
                // InformationView with 1 instead of a detail page.
                await Navigation.PushAsync(new InformationView(1));
            }
        }

        private async void ListView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The tapped row is the ProductDTO itself, and it is opened as a local product.
            await Navigation.PushAsync(new ProductDetailView(this, (ProductDTO)e.Item, false));
        }

        private async void MenuItemClicked_Delete(object sender, EventArgs e)
        {
            // The context action's CommandParameter carries the row's ProductDTO, and only its
            // code is passed on.
            _mainViewModel.DeleteProductByCode(((ProductDTO)((MenuItem)sender).CommandParameter).ProductCode);
            // The list is reloaded half a second after the delete call, so the removed row
            // disappears from the history.
            await Task.Delay(500);
            await _mainViewModel.RefreshAllProductAsync();
        }
    }
}
