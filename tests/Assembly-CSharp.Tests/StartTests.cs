using Xunit;

public class StartTests
{
    [Fact]
    public void MainGameReachesLoginStageWithTheServerList()
    {
        TestGame.Launch();

        Assert.NotEmpty(DataManager.Instance.SeverLoginList);
        Assert.Equal("127.0.0.1", DataManager.Instance.SeverLoginList[0].Ip);
    }
}
