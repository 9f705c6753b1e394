/*
 * Builds the page's view model, hooks its close and add-product callbacks to this page's
 * navigation, then makes it the binding context that the XAML score label, add button and
 * Instagram button bind to.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriteVo.Solution.ViewModel;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MissionMainView : ContentPage
    {
        private MissionMainViewModel _missionMainViewModel;

        public MissionMainView()
        {
            InitializeComponent();

            _missionMainViewModel = new MissionMainViewModel();

            _missionMainViewModel.CloseMissionMainViewAction += () => { Navigation.RemovePage(this); };

            // Each invocation pushes a new AddProductView onto the navigation stack.
            _missionMainViewModel.OpenAddProductViewAction += async () =>
            {
                await Navigation.PushAsync(new AddProductView());
            };

            BindingContext = _missionMainViewModel;
        }
    }
}
