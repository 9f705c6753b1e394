/*
 * The application: registers the log service that the pages get from DependencyService, and shows
 * the side menu (MenuView) beside the main page inside a NavigationPage, as MenuViewModel expects.
 */
using Xamarin.Forms;
using PriteVo.Solution.Services;
using PriteVo.Solution.Views;

namespace PriteVo.Solution
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
            DependencyService.Register<LogService>();
            MainPage = new FlyoutPage { Flyout = new MenuView { Title = "Menu" }, Detail = new NavigationPage(new MainPage()) };
        }
    }
}
