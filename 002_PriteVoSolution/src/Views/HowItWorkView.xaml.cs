/*
 * Code-behind for a scrolling page of four tap-to-expand question sections built from the compiled
 * XAML markup.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PriteVo.Solution.Data;

namespace PriteVo.Solution.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HowItWorkView : ContentPage
    {
        public HowItWorkView()
        {
            InitializeComponent();
        }
        /// <summary>
        /// All four expanders share this handler; it only logs to the console and changes no state,
        /// so the expander toggles itself.
        /// </summary>
        private void OnExpanderTapped(object sender, EventArgs e)
        {
            Console.WriteLine("Expander tapped.");
        }
    }
}
