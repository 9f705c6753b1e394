// Stand-in for Microcharts.Forms (not served): the view that holds a bindable Chart.
using Xamarin.Forms;

namespace Microcharts.Forms
{
    public class ChartView : ContentView
    {
        public static readonly BindableProperty ChartProperty = BindableProperty.Create(nameof(Chart), typeof(Chart), typeof(ChartView));

        public Chart Chart
        {
            get => (Chart)GetValue(ChartProperty);
            set => SetValue(ChartProperty, value);
        }
    }
}
