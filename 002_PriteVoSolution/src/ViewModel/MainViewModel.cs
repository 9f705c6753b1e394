/*
 * Holds the local product history for the main page and reloads it from ProductLocalRepository.
 * The list is loaded once in a background task at construction, and RefreshAllProductAsync loads
 * it again on demand. The welcome image shows whenever the list is null or empty.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Runtime.CompilerServices;
using PriteVo.Solution.Models;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Essentials;
using ZXing.Net.Mobile.Forms;
using Acr.UserDialogs;
using PriteVo.Solution.Repository;
using PriteVo.Solution.Repository.Interfaces;

namespace PriteVo.Solution.ViewModel
{
    public class MainViewModel : INotifyPropertyChanged
    {
        private ObservableCollection<ProductDTO> _listProduct { get; set; }

        public ObservableCollection<ProductDTO> ListProduct
        {
            get => _listProduct;
            set
            {
                // Replacing the whole collection also notifies IsImageAccueilVisible, because that
                // value is computed from this list.
                _listProduct = value;
                NotifyPropertyChanged(nameof(ListProduct));
                NotifyPropertyChanged("IsImageAccueilVisible");
            }
        }

        bool _IsImageAccueilVisible { get; set; }

        public Boolean IsImageAccueilVisible
        {
            get
            {
                // True while the initial background load has not yet finished, since the list is
                // still null, and also when the history is empty.
                if (ListProduct == null || ListProduct?.Count == 0)
                {
                    return true;
                }
                return false;
            }
        }

        private readonly IProductRepositoryStrategy _productLocalRepository;

        public MainViewModel()
        {
            _productLocalRepository = new ProductLocalRepository();

            // The constructor returns before loading finishes. ListProduct stays null until this
            // task assigns it.
            Task.Run(async () =>
            {
                var result = await _productLocalRepository.GetAllProducts();
                ListProduct = new ObservableCollection<ProductDTO>(result);
            });
        }

        /// <summary>
        /// Replaces the collection instead of editing it, so bindings see the change through the
        /// ListProduct setter.
        /// </summary>
        public async Task RefreshAllProductAsync()
        {
            var result = await _productLocalRepository.GetAllProducts();
            ListProduct = new ObservableCollection<ProductDTO>(result);
        }

        /// <summary>
        /// suppriùe le produit dont le code est dans le paramètre
        /// </summary>
        public async void DeleteProductByCode(string codePorduct)
        {
            try
            {
                // Delete is followed by Save to persist the removal. A failure is shown in a toast,
                // and ListProduct is not reloaded here, so callers use RefreshAllProductAsync to
                // update the list.
                await _productLocalRepository.Delete(codePorduct);
                await _productLocalRepository.Save();
            }
            catch (Exception)
            {
                UserDialogs.Instance.Toast("Le produit n'a pas pu être supprimé", TimeSpan.FromSeconds(3));
            }   
        }
        public event PropertyChangedEventHandler PropertyChanged;
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
