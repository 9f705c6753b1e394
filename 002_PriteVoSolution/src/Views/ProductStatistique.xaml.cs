/*
 * Builds the statistics page from its compiled XAML and sets a new view model as the binding
 * context, which the chart's ChartData binding reads.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


using PriteVo.Solution.ViewModel;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ProductStatistique : ContentPage
    {
        private ProductStatistiqueViewModel _ProductStatistiqueViewModel;

        public ProductStatistique()
        {
            InitializeComponent();
            _ProductStatistiqueViewModel = new ProductStatistiqueViewModel();
            BindingContext = _ProductStatistiqueViewModel;
        }
    }
}
