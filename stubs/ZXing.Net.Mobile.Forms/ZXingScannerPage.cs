// Stand-in for ZXing.Net.Mobile.Forms (not served; there is no camera here): the scanner page reads
// the barcode from the image file that the PRITEVO_SCAN_IMAGE setting names, decodes it with ZXing.Net
// and SkiaSharp when the page appears, and raises OnScanResult with what it found.
using System;
using SkiaSharp;
using Xamarin.Forms;
using ZXing;

namespace ZXing.Net.Mobile.Forms
{
    public class ZXingScannerPage : ContentPage
    {
        public delegate void ScanResultDelegate(Result result);

        public event ScanResultDelegate OnScanResult;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            var chemin = Environment.GetEnvironmentVariable("PRITEVO_SCAN_IMAGE");
            if (string.IsNullOrEmpty(chemin))
                return;
            using var image = SKBitmap.Decode(chemin);
            using var bitmap = image.Copy(SKColorType.Bgra8888);
            var source = new RGBLuminanceSource(bitmap.Bytes, bitmap.Width, bitmap.Height, RGBLuminanceSource.BitmapFormat.BGRA32);
            var result = new BarcodeReaderGeneric { Options = { TryHarder = true } }.Decode(source);
            if (result != null)
                OnScanResult?.Invoke(result);
        }
    }
}
