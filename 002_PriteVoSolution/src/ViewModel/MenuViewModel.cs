/*
 * Drives the side menu. NavigationCommand closes the flyout and pushes a page chosen by a string
 * key. The other two commands open external links through Xamarin.Essentials.Launcher. A link that
 * cannot be opened is turned into an exception and sent to the remote log through LogService
 * instead of being shown to the user.
 */
using Acr.UserDialogs;
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using PriteVo.Solution.Services;
using PriteVo.Solution.Views;

namespace PriteVo.Solution.ViewModel
{
    public class MenuViewModel : BaseViewModel
    {
        #region Ctor
        /// <summary>
        /// Constructeur de class
        /// </summary>
        public MenuViewModel()
        {
            // Fills this class's own _logger, which is a separate field from the private one in
            // BaseViewModel.
            _logger = DependencyService.Get<LogService>();
        }
        #endregion

        #region Command
        public ICommand NavigationCommand
        {
            get => new Command<object>(async (value) =>
            {
                // Requires MainPage to be a FlyoutPage whose Detail is a NavigationPage, because
                // both casts are dereferenced without a check.
                FlyoutPage? masterDetailPage = Application.Current.MainPage as FlyoutPage;
                NavigationPage? navigationPage = masterDetailPage.Detail as NavigationPage;
                // The flyout is closed before pushing, so the new page is visible at once.
                masterDetailPage.IsPresented = false;

                // The command parameter must be one of the strings "1" to "5". Any other value,
                // including a non-string that the cast turns into null, closes the menu and
                // navigates nowhere.
                switch (value as string)
                {
                    case "1":
                        await navigationPage.PushAsync(new ProductStatistique());
                        break;
                    case "2":
                        // InformationView is given 0 as its constructor argument.
                        await navigationPage.PushAsync(new InformationView(0));
                        break;
                    case "3":
                        await navigationPage.PushAsync(new HowItWorkView());
                        break;
                    case "4":
                        await navigationPage.PushAsync(new WebForumView());
                        break;
                    case "5":
                        await navigationPage.PushAsync(new MissionMainView());
                        break;
                    default:
                        break;
                }
            });
        }

        public ICommand InstagramCommand
        {
            get => new Command(async () =>
            {
                try
                {
                    // TryOpenAsync returns false when no app can handle the URI. The throw routes
                    // that case into the same logging path as real failures.
                    if (await Xamarin.Essentials.Launcher.TryOpenAsync($"instagram://user?username=example_user") == false)
#pragma warning disable CA2201 // Do not raise reserved exception types
                        throw new Exception("pas possible d'ouvrir instagram");
#pragma warning restore CA2201 // Do not raise reserved exception types
                }
                catch (Exception eo)
                {
                    // The boolean result from the log call is discarded, so a failed log send goes
                    // unnoticed.
                    _ = await _logger.InsertLogAsync("MenuViewModel", "InstagramCommand", eo.Message ?? "", MileRo.Data.Constantes.TypeLog.Error);
                }
            });
        }

        public ICommand OpenGooglePlayCommand
        {
            get => new Command(async () =>
            {
                try
                {
                    if (await Xamarin.Essentials.Launcher.TryOpenAsync($"https://play.google.com/store/apps/details?id=YOUR_APP_ID") == false)
#pragma warning disable CA2201 // Do not raise reserved exception types
                        throw new Exception("pas possible d'ouvrir Google Play");
#pragma warning restore CA2201 // Do not raise reserved exception types
                }
                catch (Exception eo)
                {
                    _ = await _logger.InsertLogAsync("MenuViewModel", "OpenGooglePlayCommand", eo.Message ?? "", MileRo.Data.Constantes.TypeLog.Error);
                }
            });
        }
        #endregion

        #region Private
        /// <summary>
        /// Read by both link commands; set once in the constructor.
        /// </summary>
        private readonly LogService _logger;
        #endregion
    }
}
