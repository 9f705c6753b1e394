/*
 * The contribution form: two photos, the barcode and the name of a new product, a review written in
 * AddReviewProductView, and the send. AddProductViewModel does the work; this page gives it the two
 * navigation actions it calls.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriteVo.Solution.ViewModel;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddProductView : ContentPage
    {
        public AddProductView()
        {
            InitializeComponent();
            var addProductViewModel = new AddProductViewModel();
            addProductViewModel.CloseAddProductViewAction = async () => await Navigation.PopAsync();
            addProductViewModel.OpenAddReviewProductViewAction = async () => await Navigation.PushAsync(new AddReviewProductView(addProductViewModel));
            BindingContext = addProductViewModel;
        }
    }
}
