using UnityEngine;

/// <summary>
/// Resource versions: the local one from StreamingAssets/Version.txt and the server one from
/// Version.txt on the CDN. Each file holds one whole number.
/// </summary>
public class VersionManager : SingletonGeneric<VersionManager>
{
    public int LocalVersion { get; private set; }

    /// <summary>
    /// The server version; a local version below it means the package is out of date.
    /// </summary>
    public int Version { get; private set; }

    public void SetLocalVersion(string text)
    {
        LocalVersion = int.Parse(text.Trim());
        Logger.Log("Local version: " + LocalVersion);
    }

    public void SetServerVersion(string text)
    {
        Version = int.Parse(text.Trim());
        Logger.Log("Server version: " + Version);
    }

    /// <summary>
    /// StreamingAssets as a URL for WWW. On Android the path already is one (inside the package);
    /// elsewhere it is a plain folder and gets the file:// scheme.
    /// </summary>
    public string getStreamingPath()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            return Application.streamingAssetsPath;
        }
        return "file://" + Application.streamingAssetsPath;
    }
}
