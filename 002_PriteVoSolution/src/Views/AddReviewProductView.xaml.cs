/*
 * Takes the review typed into the entry, trims it and stores it on the view model passed in by
 * whoever opens this page, then takes the page off the navigation stack.
 */
using System;
using System.Text;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriteVo.Solution.ViewModel;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddReviewProductView : ContentPage
    {
        private AddProductViewModel _addProductViewModel;
        public AddReviewProductView(AddProductViewModel addProductViewModel)
        {
            _addProductViewModel = addProductViewModel;
            InitializeComponent();
        }
        ///
        ///Add product review event
        ///
        private void Button_Clicked(object sender, System.EventArgs e)
        {
            // A fresh builder replaces any earlier review, so only the text from the latest
            // confirm is kept.
            _addProductViewModel.ProductReview = new StringBuilder();
            // If the entry has no text, Append gets null and adds nothing, which leaves the review
            // empty.
            _addProductViewModel.ProductReview.Append(ProductReview.Text?.Trim());
            Navigation.RemovePage(this);
        }
    }
}
