/*
 * Fills the page's image, text and version label from code, picked by the constructor argument: 0
 * describes the app and shows its version, 1 asks the user to check their internet connection, and
 * 2 gives a contact address. Any other value leaves the controls as the XAML declares them.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriteVo.Solution.Models;
using PriteVo.Solution.Services;
using PriteVo.Solution.Views.Common;
namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InformationView : ContentPage
    {
        public InformationView(int choix=0)
        {
            // This must run before the branches, because it creates the named controls they assign
            // to.
            InitializeComponent();
         
            if (choix == 0)
            {
                VersionTracking.Track();
                ImageInformation.Source = "info.png";
                TextInformation.Text = "L'application Velvator Nutrition, est une application qui "
                    + "vous permet de connaitre à titre informatif le score nutritif de la " +
                    "majorité des produits alimentaires disponible. Notre objectif principale est d'amélioré le quotidien" +
                    " du consomateur et de le guider à faire le meilleur choix pour sa santé.";

                // Only the default case sets this label, so the other pages show no version.
                VersionInformation.Text = "v" + VersionTracking.CurrentVersion;
            }
            else if(choix == 1)
            {
                ImageInformation.Source = "triste.png";
                TextInformation.Text = "Pour le bon fonctionnement de l'application vérifier " +
                    "votre connexion internet.";
              
            }
            else if (choix == 2)
            {
                ImageInformation.Source = "info.png";
                TextInformation.Text = "Pour signaler un problème, contactez nous par mail : contact@support.example";
            }
        }
    }
}
