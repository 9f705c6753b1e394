/*
 * Backs the mission page. It exposes a score text, a command that hands off to the add-product
 * view through an Action, and an Instagram link whose failures are sent to the remote log.
 */
using System;
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using PriteVo.Solution.Services;

namespace PriteVo.Solution.ViewModel
{
    public class MissionMainViewModel : BaseViewModel
    {
        public System.Action OpenAddProductViewAction;
        public System.Action CloseMissionMainViewAction;
        public MissionMainViewModel()
        {
            _logger = DependencyService.Get<LogService>();
        }

        public string Score
        {
            get
            {
                // An unset or empty score is displayed as "0.0".
                if (string.IsNullOrEmpty(_score))
                    return "0.0";
                return _score;
            }
            set
            {
                _score = value;
                NotifyPropertyChanged(nameof(Score));
            }
        }
        
        public ICommand LaunchAddProductCommand
        {
            get => new Command(async () =>
            {
                // The view must assign OpenAddProductViewAction before this runs, or the invoke
                // throws.
                OpenAddProductViewAction();
            });
        }

        public ICommand OpenInstagramCommand
        {
            get => new Command(async () =>
            {
                try
                {
                    // A false result from TryOpenAsync becomes an exception, so it is logged the
                    // same way as a launch error.
                    if (await Xamarin.Essentials.Launcher.TryOpenAsync($"instagram://user?username=example_user") == false)
#pragma warning disable CA2201 // Do not raise reserved exception types
                        throw new Exception("pas possible d'ouvrir instagram");
#pragma warning restore CA2201 // Do not raise reserved exception types
                }
                catch (Exception eo)
                {
                    await _logger.InsertLogAsync("MenuViewModel", "InstagramCommand", eo.Message ?? "", MileRo.Data.Constantes.TypeLog.Error);
                }
            });
        }

        private readonly LogService _logger;
        private string _score;
    }
}
