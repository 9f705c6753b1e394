/*
 * After InitializeComponent creates the named controls, sets the banner's ad unit id and loads the
 * recipe site into the web view.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using MarcTron.Plugin.Controls;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class WebForumView : ContentPage
    {
        public WebForumView()
        {
            InitializeComponent();
            AdsBanner.AdsId = "YOUR_ADMOB_AD_UNIT_ID";

            webView.Source = MileRo.Data.Constantes.DataConstant.constUrlForum1;
        }
    }
}
