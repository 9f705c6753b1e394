/*
 * Builds a donut chart of average sugar, salt, protein, calories and fat over every stored product
 * detail. The constructor starts GetChart in a background task, and the chart appears when
 * ChartData is set and raises PropertyChanged.
 */
using Microcharts;
using SkiaSharp;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using PriteVo.Solution.Models;
using PriteVo.Solution.Repository;
using PriteVo.Solution.Repository.Interfaces;

namespace PriteVo.Solution.ViewModel
{
    public class ProductStatistiqueViewModel : INotifyPropertyChanged
    {
        private readonly IProductRepositoryStrategy _productLocalRepository;

        private Chart _ChartData;
        public Chart ChartData
        {
            get { return _ChartData; }

            set
            {
                _ChartData = value;
                NotifyPropertyChanged("ChartData");
            }
        }

        public ProductStatistiqueViewModel()
        {
            _productLocalRepository = new ProductLocalRepository();
            // The constructor returns before the chart is built. ChartData stays null until
            // GetChart completes.
            Task.Run(async () =>
            {
                await GetChart();
            });
        }

        /// <summary>
        /// Keeps a running sum and a count for each nutrient, divides to get the average, and wraps
        /// each result in a labelled chart entry.
        /// </summary>
        private async Task GetChart()
        {
            double moyProteine = 0;
            double cmpProteine = 0;

            double moyGraisse = 0;
            double cmpGraisse = 0;

            double moySucre = 0;
            double cmpSucre = 0;

            double moySel = 0;
            double cmpSel = 0;

            double moyCalorie = 0;
            double cmpCalorie = 0;

            var resultAllDetail = await _productLocalRepository.GetAllDetails();

            // Names are matched by lowercased substring, checked in a fixed order. Each continue
            // makes the first match win, so a detail is counted for at most one nutrient.
            foreach (var detail in resultAllDetail)
            {
                if (detail.CompositionName.ToLower().Contains("proteine"))
                {
                    // Values must use invariant formatting, such as "1.5". Text like "1,5" throws,
                    // which ends GetChart before ChartData is set.
                    moyProteine += double.Parse(detail.CompositionValue, System.Globalization.CultureInfo.InvariantCulture);
                    cmpProteine++;
                    continue;
                }

                if (detail.CompositionName.ToLower().Contains("sucre"))
                {
                    moySucre += double.Parse(detail.CompositionValue, System.Globalization.CultureInfo.InvariantCulture);
                    cmpSucre++;
                    continue;
                }

                if (detail.CompositionName.ToLower().Contains("sel"))
                {
                    moySel += double.Parse(detail.CompositionValue, System.Globalization.CultureInfo.InvariantCulture);
                    cmpSel++;
                    continue;
                }

                if (detail.CompositionName.ToLower().Contains("calorie"))
                {
                    moyCalorie += double.Parse(detail.CompositionValue, System.Globalization.CultureInfo.InvariantCulture);
                    cmpCalorie++;
                    continue;
                }

                if (detail.CompositionName.ToLower().Contains("graisse"))
                {
                    moyGraisse += double.Parse(detail.CompositionValue, System.Globalization.CultureInfo.InvariantCulture);
                    cmpGraisse++;
                }
            }

            // The division runs only when the sum is positive. A nutrient with no details keeps 0
            // instead of becoming 0/0, which is NaN. For example, sums 3 and 5 from two proteins
            // give 4.
            if (moyProteine > 0)
            {
                moyProteine = moyProteine / cmpProteine;
            }

            if (moyCalorie > 0)
            {
                moyCalorie = moyCalorie / cmpCalorie;
            }

            if (moyGraisse > 0)
            {
                moyGraisse = moyGraisse / cmpGraisse;
            }

            if (moySel > 0)
            {
                moySel = moySel / cmpSel;
            }

            if (moySucre > 0)
            {
                moySucre = moySucre / cmpSucre;
            }

            // Each value is rounded to 2 decimals, both for the chart value and for its label.
            // Calories are labelled in kcal and the others in g.
            var entries = new List<ChartEntry>()
            {
                new ChartEntry((float)Math.Round(moySucre, 2))
                {
                    ValueLabel = $"{Math.Round(moySucre, 2)} g", Label = "Sucre", Color = SKColor.Parse("#3D9B9D"), TextColor = SKColor.Parse("#3D9B9D"), ValueLabelColor = SKColor.Parse("#3D9B9D")
                },
                new ChartEntry((float)Math.Round(moySel, 2))
                {
                    ValueLabel = $"{Math.Round(moySel, 2)} g", Label = "Sel", Color = SKColor.Parse("#B55DB5"), TextColor = SKColor.Parse("#B55DB5"), ValueLabelColor = SKColor.Parse("#B55DB5")
                },
                new ChartEntry((float)Math.Round(moyProteine, 2))
                { 
                    ValueLabel=$"{Math.Round(moyProteine, 2)} g", Label = "Proteine", Color = SKColor.Parse("#ABEC0D"), TextColor = SKColor.Parse("#ABEC0D"), ValueLabelColor = SKColor.Parse("#ABEC0D")
                },
                new ChartEntry((float)Math.Round(moyCalorie, 2))
                { 
                    ValueLabel=$"{Math.Round(moyCalorie, 2)} kcal", Label = "Calories", Color = SKColor.Parse("#EC930D"), TextColor = SKColor.Parse("#EC930D"), ValueLabelColor = SKColor.Parse("#EC930D")
                },
                new ChartEntry((float)Math.Round(moyGraisse, 2))
                { 
                    ValueLabel=$"{Math.Round(moyGraisse, 2)} g", Label = "Graisses", Color = SKColor.Parse("#993F3A"), TextColor = SKColor.Parse("#993F3A"), ValueLabelColor = SKColor.Parse("#993F3A")
                }
        };

            // Assigning the whole chart raises ChartData's change notification, which is what
            // makes the view redraw.
            ChartData = new DonutChart
            {
                Entries = entries,
                LabelTextSize = 34,
            };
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
