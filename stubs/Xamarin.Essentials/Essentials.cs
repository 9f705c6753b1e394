// Stand-in for the device side of Xamarin.Essentials: the served netstandard build throws
// "not implemented in this platform" for these calls, and static calls can't be redirected, so this
// project is referenced in place of the package. Only the members the app calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Launcher
    {
        /// <summary>URIs asked for, in order.</summary>
        public static List<string> Opened { get; } = new List<string>();

        /// <summary>This machine has a browser for web links only, no other app.</summary>
        public static Task<bool> TryOpenAsync(string uri)
        {
            Opened.Add(uri);
            Console.WriteLine("[launcher] " + uri);
            return Task.FromResult(uri.StartsWith("http://") || uri.StartsWith("https://"));
        }
    }

    public static class VersionTracking
    {
        public static void Track() { }

        public static string CurrentVersion =>
            (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Version.ToString(3);
    }

    public static class FileSystem
    {
        public static string CacheDirectory => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PriteVoCache")).FullName;
    }

    public class MediaPickerOptions
    {
    }

    public class FileResult
    {
        public FileResult(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }

        public Task<Stream> OpenReadAsync() => Task.FromResult<Stream>(File.OpenRead(FullPath));
    }

    public static class MediaPicker
    {
        /// <summary>The "gallery": the photo picked is the file that the PRITEVO_PHOTO setting names;
        /// none (null, as when the user cancels) if it is unset.</summary>
        public static Task<FileResult> PickPhotoAsync(MediaPickerOptions options = null)
        {
            var chemin = Environment.GetEnvironmentVariable("PRITEVO_PHOTO");
            return Task.FromResult(string.IsNullOrEmpty(chemin) ? null : new FileResult(chemin));
        }
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
    }

    public class PermissionException : UnauthorizedAccessException
    {
    }
}
