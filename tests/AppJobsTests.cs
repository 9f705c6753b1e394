using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using MileRo.Data.Constantes;
using PriteVo.Solution;
using PriteVo.Solution.Services;
using PriteVo.Solution.ViewModel;
using PriteVo.Solution.Views;
using SkiaSharp;
using Xamarin.Forms;
using Xamarin.Forms.Headless;
using Xunit;

namespace PriteVo.Tests
{
    /// <summary>Runs the real App on the headless platform against the server stand-in on localhost.</summary>
    public class AppJobsTests : IDisposable
    {
        private const string Port = "5391";
        /// <summary>
        /// One temporary folder for the whole run, shared by every test: barcode images, the folder
        /// XDG_DATA_HOME names, and the server's data folder.
        /// </summary>
        private static readonly string Dossier = Directory.CreateTempSubdirectory("pritevo").FullName;
        private Process _server;
        private readonly App _app;
        private readonly NavigationPage _navigation;

        static AppJobsTests()
        {
            // The server process started later inherits these variables, which is how
            // PRITEVO_SERVER_DATA reaches it.
            Environment.SetEnvironmentVariable("PRITEVO_DOMAINE", "http://localhost:" + Port);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Dossier);
            Environment.SetEnvironmentVariable("PRITEVO_SERVER_DATA", Path.Combine(Dossier, "server"));
            HeadlessPlatform.Init();
        }

        public AppJobsTests()
        {
            // xUnit makes a new instance for each test, so each test gets its own server process
            // and App. The server is started before the App is built.
            StartServer();
            _app = new App();
            Application.Current = _app;
            _navigation = (NavigationPage)((FlyoutPage)_app.MainPage).Detail;
            Task.Delay(1000).Wait();
        }

        public void Dispose() => _server?.Kill();

        private void StartServer()
        {
            // The path climbs four folders from the test output to the repository root. It expects
            // the server to have been built in Debug for net10.0 beforehand.
            var dll = Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "..", "stubs", "ProductServer", "bin", "Debug", "net10.0", "ProductServer.dll");
            _server = Process.Start(new ProcessStartInfo("dotnet", $"\"{dll}\" --urls http://localhost:{Port}") { RedirectStandardOutput = true });
            // Reads standard output line by line until the ASP.NET Core startup message, giving up
            // after 100 lines.
            for (int i = 0; i < 100 && !_server.StandardOutput.ReadLine().Contains("Application started"); i++) { }
        }

        private static string Barcode(string code)
        {
            // Renders the code as a 400 by 150 EAN-13 image. Its 32-bit pixel bytes are copied as
            // they are into a Bgra8888 bitmap of the same size and saved as a PNG named after the
            // code.
            var pixels = new ZXing.BarcodeWriterPixelData { Format = ZXing.BarcodeFormat.EAN_13, Options = { Width = 400, Height = 150 } }.Write(code);
            var chemin = Path.Combine(Dossier, code + ".png");
            using var bitmap = new SKBitmap(new SKImageInfo(pixels.Width, pixels.Height, SKColorType.Bgra8888));
            System.Runtime.InteropServices.Marshal.Copy(pixels.Pixels, 0, bitmap.GetPixels(), pixels.Pixels.Length);
            File.WriteAllBytes(chemin, bitmap.Encode(SKEncodedImageFormat.Png, 100).ToArray());
            return chemin;
        }

        private MainViewModel Main => (MainViewModel)_navigation.RootPage.BindingContext;

        private async Task ScanAsync(string code)
        {
            // The image path is set before Activate because the scanner stub reads the variable
            // only when its page appears. That happens at the explicit SendAppearing call, 300 ms
            // after the push.
            Environment.SetEnvironmentVariable("PRITEVO_SCAN_IMAGE", Barcode(code));
            ((IMenuItemController)_navigation.RootPage.ToolbarItems.First(t => t.Text == "Scanner")).Activate();
            await Task.Delay(300);
            _navigation.CurrentPage.SendAppearing();
            // Two seconds covers the local or server lookup and the push of the next page.
            await Task.Delay(2000);
        }

        [Fact]
        public async Task Scan_ServerProduct_OpensDetail_SavesToHistory_ThenTapAndDelete()
        {
            await ScanAsync("3017620422003");
            Assert.IsType<ProductDetailView>(_navigation.CurrentPage);
            // The count is 1 because each test builds a new App and MainPage.
            Assert.Equal(1, ((MainPage)_navigation.RootPage)._cmpAdsIntertitiel);
            Assert.Contains(Main.ListProduct, p => p.ProductCode == "3017620422003" && p.ProductName == "Pâte à tartiner noisettes");
            Assert.False(Main.IsImageAccueilVisible);

            await _navigation.PopToRootAsync();
            // Relies on the XAML placing the ListView second in the main page's StackLayout.
            var liste = (ListView)((StackLayout)((ContentPage)_navigation.RootPage).Content).Children[1];
            // The row index is looked up by code because the shared folder can leave other
            // products in the history.
            liste.NotifyRowTapped(Main.ListProduct.ToList().FindIndex(p => p.ProductCode == "3017620422003"), null);
            await Task.Delay(500);
            // The tap opens the saved copy, so "56.3" here shows that the sugar value came through
            // the local save.
            Assert.Equal("56.3", ((ProductDetailViewModel)_navigation.CurrentPage.BindingContext).ProductSucre);

            await _navigation.PopToRootAsync();
            ((IMenuItemController)liste.TemplatedItems[0].ContextActions[0]).Activate();
            // 1.5 s covers the 500 ms pause in MenuItemClicked_Delete plus the reload.
            await Task.Delay(1500);
            Assert.DoesNotContain(Main.ListProduct, p => p.ProductCode == "3017620422003");
        }

        [Fact]
        public async Task Scan_UnknownCode_Toasts_AndServerDown_OpensNoConnectionPage()
        {
            // A code the server does not know leaves MainPage on top and only records the
            // not-found toast.
            await ScanAsync("4006381333931");
            Assert.IsType<MainPage>(_navigation.CurrentPage);
            Assert.Contains("Produit introuvable : 4006381333931", UserDialogs.Instance.Toasts);

            // Once WaitForExit returns, the same scan fails in the server lookup and lands on
            // InformationView. A remote log then returns false instead of throwing.
            _server.Kill(); _server.WaitForExit();
            await ScanAsync("4006381333931");
            Assert.IsType<InformationView>(_navigation.CurrentPage);
            Assert.False(await new LogService().InsertLogAsync("Test", "Test", "serveur arrêté", TypeLog.Error));
        }

        [Fact]
        public async Task Menu_Pages_Statistics_Information_Links_AndRemoteLog()
        {
            var menu = (MenuViewModel)((FlyoutPage)_app.MainPage).Flyout.BindingContext;
            // Menu choices are passed as the strings "1" to "5", each paired with the page type it
            // must open.
            foreach (var (choix, page) in new[] { ("1", typeof(ProductStatistique)), ("2", typeof(InformationView)), ("3", typeof(HowItWorkView)), ("4", typeof(WebForumView)), ("5", typeof(MissionMainView)) })
            {
                menu.NavigationCommand.Execute(choix);
                await Task.Delay(1000);
                Assert.IsType(page, _navigation.CurrentPage);
            }
            Assert.EndsWith("/site_recette/", DataConstant.constUrlForum1);
            await _navigation.PopToRootAsync();
            menu.NavigationCommand.Execute("1");
            await Task.Delay(1500);
            // After returning to the root, choice 1 opens the statistics page again. Its chart
            // entries must carry these five labels in this order.
            Assert.Equal(new[] { "Sucre", "Sel", "Proteine", "Calories", "Graisses" }, ((ProductStatistiqueViewModel)_navigation.CurrentPage.BindingContext).ChartData.Entries.Select(e => e.Label));

            menu.InstagramCommand.Execute(null);
            await Task.Delay(1500);
            // The Instagram command sends a remote log, which the server appends to logs.json in
            // the shared folder.
            Assert.Contains("instagram", File.ReadAllText(Path.Combine(Dossier, "server", "logs.json")));
            Assert.True(await new LogService().InsertLogAsync("Test", "Test", "message", TypeLog.Error));
        }

        [Fact]
        public async Task AddProduct_ChecksFields_ThenUploadsPhotosAndDepositsProduct()
        {
            var vue = new AddProductView();
            await _navigation.PushAsync(vue);
            var vm = (AddProductViewModel)vue.BindingContext;
            vm.SendPicNewProductCommand.Execute(null);
            await Task.Delay(300);
            // Validation runs in order: code and name first, then the two images, and each failure
            // shows its own toast.
            Assert.Equal("Ajoutez le code-barre et le nom produit avant de valider", UserDialogs.Instance.Toasts.Last());
            vm.ProductCode = "5000112637922";
            vm.ProductName = "Soda test";
            vm.SendPicNewProductCommand.Execute(null);
            await Task.Delay(300);
            Assert.Equal("Ajoutez les 2 images avant de valider", UserDialogs.Instance.Toasts.Last());

            var photo = Barcode("5000112637922");
            // The same barcode PNG serves as both photos, since the picker stub returns the file
            // that PRITEVO_PHOTO names.
            Environment.SetEnvironmentVariable("PRITEVO_PHOTO", photo);
            vm.LoadImageOneCommand.Execute(null);
            vm.LoadImageTwoCommand.Execute(null);
            vm.AddReviewProductCommand.Execute(null);
            await Task.Delay(500);
            // The review page shares the form's view model. Typing in ProductReview and clicking
            // the first button beside it hands the review back before the send.
            var avis = (AddReviewProductView)_navigation.CurrentPage;
            ((Entry)avis.FindByName("ProductReview")).Text = "Trop sucré";
            ((IButtonController)((StackLayout)((Entry)avis.FindByName("ProductReview")).Parent).Children.OfType<Button>().First()).SendClicked();
            vm.SendPicNewProductCommand.Execute(null);
            await Task.Delay(2000);
            Assert.Equal("Votre produit est ajouté avec succès", UserDialogs.Instance.Toasts.Last());
            // Checks "Trop sucr" without the final é, because System.Text.Json escapes non-ASCII
            // characters by default when depots.json is written.
            Assert.Contains("Trop sucr", File.ReadAllText(Path.Combine(Dossier, "server", "depots.json")));
            // Both photos are stored under names ending in "_" followed by the code and ".jpg", so
            // exactly two such files exist.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(Dossier, "server", "images"), "*_5000112637922.jpg").Length);

            // A second form, never pushed, sends a product with no review, and the deposit is
            // still written.
            var sansAvis = (AddProductViewModel)new AddProductView().BindingContext;
            sansAvis.ProductCode = "5000112637939";
            sansAvis.ProductName = "Soda sans avis";
            sansAvis.LoadImageOneCommand.Execute(null);
            sansAvis.LoadImageTwoCommand.Execute(null);
            await Task.Delay(500);
            sansAvis.SendPicNewProductCommand.Execute(null);
            await Task.Delay(2000);
            Assert.Contains("Soda sans avis", File.ReadAllText(Path.Combine(Dossier, "server", "depots.json")));

            var serveur = new MileRo.Data.DataBase.ServerBase.ProductRepository();
            var vide = Path.Combine(Dossier, "vide.jpg");
            File.WriteAllBytes(vide, new byte[0]);
            // The empty first image gets a 400 from the server, and the call reports false even
            // though the second image is valid.
            Assert.False(await serveur.UploadServerProductImagesAsync(new() { new() { MediaFile = new(vide, () => File.OpenRead(vide)) }, new() { MediaFile = new(photo, () => File.OpenRead(photo)) } }));
        }
    }
}
