// Stand-in for the game engine (UnityEngine): asset bundles, Resources and WWW. An asset bundle is
// a folder of files (a local path or file:// URL; over http(s) each file is fetched by its name):
// a text asset reads its file; any other asset is engine art, which is not written, so loading it
// gives a blank placeholder named after it (see Placeholders). In Resources, a UI prefab ("UI/...")
// is built from its view file where there is one (see Views); anything else gives the same
// placeholders, and no text assets.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AssetBundle : Object
    {
        readonly string root;
        readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        internal AssetBundle(string root)
        {
            this.root = root.TrimEnd('/', '\\');
            name = Path.GetFileName(this.root);
        }

        /// <summary>The bundle has a file of this name (with or without its extension).</summary>
        public bool Contains(string name) { return ReadFile(name) != null; }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        Object LoadAsset(string name, Type type)
        {
            string key = type.FullName + ":" + name;
            if (loaded.TryGetValue(key, out Object asset)) return asset;
            if (type == typeof(TextAsset))
            {
                byte[] data = ReadFile(name);
                asset = data == null ? null : new TextAsset(Path.GetFileName(name), data);
            }
            else asset = Placeholders.Create(type, Path.GetFileName(name));
            if ((object)asset != null) loaded[key] = asset;
            return asset;
        }

        public AssetBundleRequest LoadAssetAsync(string name, Type type) { return new AssetBundleRequest(LoadAsset(name, type)); }

        byte[] ReadFile(string name)
        {
            if (WWW.IsRemote(root)) return WWW.Fetch(root + "/" + name).GetAwaiter().GetResult().data;
            string path = Path.Combine(root, name);
            if (File.Exists(path)) return File.ReadAllBytes(path);
            string folder = Path.GetDirectoryName(path);
            if (!Directory.Exists(folder)) return null;
            string file = Directory.GetFiles(folder, Path.GetFileName(name) + ".*").OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault();
            return file == null ? null : File.ReadAllBytes(file);
        }
    }

    /// <summary>A load from a bundle, done on the next frame.</summary>
    public class AssetBundleRequest : AsyncOperation
    {
        readonly Object loaded;

        internal AssetBundleRequest(Object loaded) : base(null) { this.loaded = loaded; }

        public Object asset { get { return loaded; } }
    }

    public class ResourceRequest : AsyncOperation
    {
        readonly Object loaded;

        internal ResourceRequest(Object loaded) : base(null) { this.loaded = loaded; }

        public Object asset { get { return loaded; } }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

        /// <summary>A UI prefab's view, else art's placeholder; a text asset would be a file of the Resources folder, which has none.</summary>
        static Object Load(string path, Type type)
        {
            if (type == typeof(TextAsset)) return null;
            string key = type.FullName + ":" + path;
            if (!loaded.TryGetValue(key, out Object asset))
            {
                if ((type == typeof(Object) || type == typeof(GameObject)) && path.StartsWith("UI/")) asset = Views.Load(path);
                loaded[key] = asset = asset ?? Placeholders.Create(type, Path.GetFileName(path));
            }
            return asset;
        }

        /// <summary>The assets of a Resources folder: there is none, so none.</summary>
        public static T[] LoadAll<T>(string path) where T : Object { return new T[0]; }

        public static ResourceRequest LoadAsync(string path, Type type) { return new ResourceRequest(Load(path, type)); }

        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(null); }
    }

    public static class Caching
    {
        public static long maximumAvailableDiskSpace { get; set; } = long.MaxValue;
    }

    /// <summary>
    /// A download: a local path or file:// URL is read at once, an http(s) URL through HttpClient.
    /// Yielding it in a coroutine waits until it is done.
    /// </summary>
    public class WWW : CustomYieldInstruction
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task<(byte[] data, string error)> load;
        readonly string bundleRoot;
        AssetBundle bundle;

        public WWW(string url)
        {
            load = IsRemote(url) ? Fetch(url) : Task.FromResult(ReadLocal(LocalPath(url)));
        }

        WWW(string url, bool asBundle)
        {
            bundleRoot = IsRemote(url) ? url : LocalPath(url);
            bool found = IsRemote(url) || Directory.Exists(bundleRoot);
            load = Task.FromResult<(byte[], string)>((null, found ? null : "Cannot load asset bundle: " + url + " not found"));
        }

        /// <summary>An asset bundle (a folder) at the URL; the version only keys the engine's download cache.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url, true); }

        internal static bool IsRemote(string url)
        {
            return url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>A file:// URL or plain path as a path; a query such as "?r=123" is not part of the file name.</summary>
        static string LocalPath(string url)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) return new Uri(url).LocalPath;
            int query = url.IndexOf('?');
            return query >= 0 ? url.Substring(0, query) : url;
        }

        static (byte[], string) ReadLocal(string path)
        {
            try
            {
                return (File.ReadAllBytes(path), null);
            }
            catch (Exception e)
            {
                return (null, "Couldn't open file " + path + ": " + e.Message);
            }
        }

        internal static async Task<(byte[] data, string error)> Fetch(string url)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(url).ConfigureAwait(false))
                {
                    if (!response.IsSuccessStatusCode) return (null, (int)response.StatusCode + " " + response.ReasonPhrase);
                    return (await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false), null);
                }
            }
            catch (Exception e)
            {
                return (null, e.GetBaseException().Message);
            }
        }

        public override bool keepWaiting { get { return !isDone; } }

        public bool isDone { get { return load.IsCompleted; } }

        public float progress { get { return isDone ? 1f : 0f; } }

        public string error { get { return isDone ? load.Result.error : null; } }

        public string text
        {
            get
            {
                byte[] data = isDone ? load.Result.data : null;
                return data == null ? string.Empty : new TextAsset(string.Empty, data).text;
            }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundleRoot == null || !isDone || error != null) return null;
                return bundle ?? (bundle = new AssetBundle(bundleRoot));
            }
        }
    }
}
