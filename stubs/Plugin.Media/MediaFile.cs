// Stand-in for Xam.Plugin.Media (not served): only the MediaFile that the app builds and reads.
using System;
using System.IO;

namespace Plugin.Media
{
}

namespace Plugin.Media.Abstractions
{
    public class MediaFile
    {
        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
        }

        public string Path { get; }
    }
}
