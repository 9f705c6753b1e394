// Stand-in for a device's Xamarin.Forms platform (Android is not on this machine): what Forms needs
// from a platform to build pages and run the app without drawing them. Init() before new App().
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Headless
{
    public class HeadlessPlatform : IPlatformServices, ISystemResourcesProvider
    {
        public static void Init()
        {
            var platform = new HeadlessPlatform();
            Device.PlatformServices = platform;
            DependencyService.RegisterSingleton<ISystemResourcesProvider>(platform);
        }

        public bool IsInvokeRequired => false;

        public string RuntimePlatform => Device.Android;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        /// <summary>
        /// Runs the action at once on the calling thread, while the Android platform posts it to
        /// the UI thread's queue to run later.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();

        public Ticker CreateTicker() => new HeadlessTicker();

        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();

        public string GetHash(string input) => Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(input)));

        public string GetMD5Hash(string input) => GetHash(input);

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => size switch
        {
            NamedSize.Micro => 10, NamedSize.Small => 12, NamedSize.Large => 22, NamedSize.Title => 24, _ => 16,
        };

        public Color GetNamedColor(string name) => Color.Default;

        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) =>
            await new HttpClient().GetStreamAsync(uri, cancellationToken);

        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();

        public void OpenUriAction(Uri uri) => Console.WriteLine("[uri] " + uri);

        public void QuitApplication() { }

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => { if (!callback()) timer.Dispose(); }, null, interval, interval);
        }

        public IResourceDictionary GetSystemResources() => new ResourceDictionary();

        private class HeadlessTicker : Ticker
        {
            /// <summary>
            /// The ticker never starts, so Forms animations get no frames here, unlike a device
            /// platform, whose ticker fires on each frame.
            /// </summary>
            protected override void EnableTimer() { }

            protected override void DisableTimer() { }
        }
    }
}
