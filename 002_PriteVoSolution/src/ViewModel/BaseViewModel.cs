/*
 * Base for view models that need change notification, a busy flag and data access. Every derived
 * class resolves LogService through DependencyService when it is constructed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using MileRo.Data;
using MileRo.Data.Constantes;
using MileRo.Data.Helpers;
using PriteVo.Solution.Services;
using Xamarin.Forms;
using MileRo.Data.Models;

namespace PriteVo.Solution.ViewModel
{
    public class BaseViewModel : INotifyPropertyChanged
    {
        private readonly LogService _logger;

        public BaseViewModel()
        {
            _logger = DependencyService.Get<LogService>();
        }

        /// <summary>
        /// Raises PropertyChanged only when the value actually changes, so setting the same value
        /// twice notifies once.
        /// </summary>
        public bool IsBusy
        {
            get => isBusy;
            set
            {
                if (value != isBusy)
                {
                    isBusy = value;
                    NotifyPropertyChanged(nameof(IsBusy));
                }
            }
        }       

        /// <summary>
        /// Each read creates a new UnitOfWork, so two reads do not share an instance.
        /// </summary>
        public IUnitOfWork DataStore { get => new UnitOfWork(); }
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Through CallerMemberName, a call with no argument from inside a property passes that
        /// property's name.
        /// </summary>
        public void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region MyRegion

        bool isBusy = false;
        #endregion
    }
}
