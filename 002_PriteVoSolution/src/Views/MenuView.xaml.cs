/*
 * Builds the side menu page from its XAML, then gives it a new MenuViewModel so the menu items'
 * bound commands have a source.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriteVo.Solution.ViewModel;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MenuView : ContentPage
    {
        MenuViewModel _menuViewModel;

        public MenuView()
        {
            InitializeComponent();

            _menuViewModel = new MenuViewModel();
            // The menu items bind NavigationCommand, InstagramCommand and OpenGooglePlayCommand,
            // which resolve against this view model.
            BindingContext = _menuViewModel;
        }
    }
}
