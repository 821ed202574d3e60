/*
 * Checks three rules outside the screens: the config text parser, the lookup of a table row by id,
 * and the guide's readiness registry. Tables reads the item table through LoaderManager's config
 * bundle, the same way the launch path does.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RuleTests
{
    public RuleTests()
    {
        // xUnit builds a new instance for each test, so this reset runs before every test.
        EngineLoop.Reset();
    }

    [Fact]
    public void ConfigPropertyFillsGameConfig()
    {
        var config = new GameConfigPVO();
        // The text has a '#' line that must not win, a blank line, spaces around '=', an unknown
        // key, and a value that itself holds '='.
        ConvertUtil.ToPVO("# logLevel=9\r\nlogLevel = 2\r\n\r\nuseSDKLogin=true\r\nnoSuchKey=1\r\ncdnUrl=http://127.0.0.1:8080/cdn?v=1\r\n", config);

        Assert.Equal(2, config.logLevel);
        Assert.True(config.useSDKLogin);
        // The text never sets useRemoteLog, so it keeps its false default.
        Assert.False(config.useRemoteLog);
        Assert.Equal("http://127.0.0.1:8080/cdn?v=1", config.cdnUrl);
    }

    [Fact]
    public void TableRowIsFoundByIdAndAMissingIdGivesNull()
    {
        ItemCTable items = Tables.LoadItems();

        ItemCVO gem = items.Get(1002);
        Assert.Equal("Gem", gem.ItemName);
        Assert.Equal(2, gem.AttributionPage);
        Assert.Equal(new[] { 5, 6 }, gem._UseEffect1);
        Assert.Null(items.Get(1003));
    }

    // A screen that registers its guide readiness again under the same name is ignored, and the
    // first registration stays.
    [Fact]
    public void GuideReadinessKeepsTheFirstOfARepeatedName()
    {
        var guide = new System_GuideIsUiReady();
        guide.Register("UI_Team", new Readiness(true));
        guide.Register("UI_Team", new Readiness(false));
        Assert.True(guide.IsGuideSystemReady("UI_Team"));
    }

    class Readiness : IGuideIsUiReady
    {
        readonly bool ready;
        public Readiness(bool ready) { this.ready = ready; }
        public bool IsGuideSystemReady(string name) { return ready; }
    }
}

static class Tables
{
    /// <summary>Reads Tables/Item.csv as LaunchLoad reads the tables of the "configs" bundle.</summary>
    public static ItemCTable LoadItems()
    {
        string folder = Path.Combine(AppContext.BaseDirectory, "Tables");
        // Sets the folder as the config bundle; LoadTable reads the "Item" table from it.
        LoaderManager.Instance.setConfigAB(WWW.LoadFromCacheOrDownload(folder, 0).assetBundle);
        LoaderManager.Instance.LoadTable(typeof(ItemCTable), "Item");
        return LoaderManager.Instance.GetTable<ItemCTable>();
    }
}
