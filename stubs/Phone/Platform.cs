// Stand-in for the phone's Xamarin.Forms platform: the services, screen and app links a real
// platform would hand to Xamarin.Forms. Members the app never reaches throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Phone
{
    class PlatformServices : IPlatformServices
    {
        public PlatformServices(string runtimePlatform)
        {
            RuntimePlatform = runtimePlatform;
        }

        public string RuntimePlatform { get; }
        public bool IsInvokeRequired => false;
        /// <summary>
        /// Runs the action at once on the calling thread, where real platforms queue it for the UI
        /// thread.
        /// </summary>
        public void BeginInvokeOnMainThread(Action action) => action();
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        /// <summary>
        /// Always light here, unlike real platforms, which report the device's theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;
        // A phone's default text size; the app names no other size.
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) =>
            size == NamedSize.Default ? 14 : throw new NotSupportedException();

        public Ticker CreateTicker() => throw new NotSupportedException();
        public string GetHash(string input) => throw new NotSupportedException();
        public string GetMD5Hash(string input) => throw new NotSupportedException();
        public Color GetNamedColor(string name) => throw new NotSupportedException();
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => throw new NotSupportedException();
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
        public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        public void OpenUriAction(Uri uri) => throw new NotSupportedException();
        public void QuitApplication() => throw new NotSupportedException();
        public void StartTimer(TimeSpan interval, Func<bool> callback) => throw new NotSupportedException();
    }

    class PhoneInfo : DeviceInfo
    {
        /// <summary>
        /// Fixed 1080×1920 screen at scale 3, where a real device reports its own.
        /// </summary>
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources() => new ResourceDictionary();
    }

    public class AppIndexing : IAppIndexingProvider, IAppLinks
    {
        public List<IAppLinkEntry> Registered { get; } = new List<IAppLinkEntry>();

        public IAppLinks AppLinks => this;

        /// <summary>
        /// Only records and prints the link, where a real provider hands it to the system's
        /// indexing.
        /// </summary>
        public void RegisterLink(IAppLinkEntry link)
        {
            Registered.Add(link);
            Console.WriteLine($"App link: {link.Title} {link.AppLinkUri}");
            foreach (KeyValuePair<string, string> pair in link.KeyValues)
                Console.WriteLine($"  {pair.Key}: {pair.Value}");
            if (link.Thumbnail is FileImageSource thumbnail)
                Console.WriteLine("  thumbnail: " + thumbnail.File);
        }

        public void DeregisterLink(IAppLinkEntry appLink) => throw new NotSupportedException();
        public void DeregisterLink(Uri appLinkUri) => throw new NotSupportedException();
    }
}
