/// <summary>
/// Settings of StreamingAssets/config.property, written into the fields of the same names by
/// ConvertUtil.ToPVO when LaunchStage starts.
/// </summary>
public class GameConfigPVO : SingletonGeneric<GameConfigPVO>
{
    public int logLevel;
    public bool usePerformance;
    public bool useRemoteLog;
    public bool useSDKLogin;
    /// <summary>
    /// CDN address that holds Version.txt, ServerList.csv and the asset bundles.
    /// </summary>
    public string cdnUrl;

    /// <summary>
    /// An address without a scheme is a folder inside StreamingAssets; an empty one is
    /// StreamingAssets itself, so the bundles shipped with the package are used.
    /// </summary>
    public string getCDNBundleUrl()
    {
        string streamingPath = SingletonGeneric<VersionManager>.Instance.getStreamingPath();
        if (string.IsNullOrEmpty(cdnUrl))
        {
            return streamingPath;
        }
        if (cdnUrl.Contains("://"))
        {
            return cdnUrl;
        }
        return streamingPath + "/" + cdnUrl;
    }
}
