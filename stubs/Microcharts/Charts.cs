// Stand-in for the Microcharts package (not served): the chart models the statistics page builds.
// A chart is drawn by a renderer, which this machine has not; it keeps its entries for the view.
using System.Collections.Generic;
using SkiaSharp;

namespace Microcharts
{
    public class ChartEntry
    {
        public ChartEntry(float value) => Value = value;

        public float Value { get; }
        public string Label { get; set; }
        public string ValueLabel { get; set; }
        public SKColor Color { get; set; }
        public SKColor TextColor { get; set; }
        public SKColor ValueLabelColor { get; set; }
    }

    public abstract class Chart
    {
        public IEnumerable<ChartEntry> Entries { get; set; }
        public float LabelTextSize { get; set; }
    }

    public class DonutChart : Chart
    {
    }
}
