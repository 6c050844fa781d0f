using Xunit;

public class PrefManagerTests
{
    [Fact]
    public void OnlyDeclaredNamesReadBack()
    {
        Bare.Start();
        PrefManager prefs = PrefManager.instance;
        prefs.addLongValue("coin", 30);
        prefs.setIntValue("undeclared", 5);
        Assert.Equal(30, prefs.getLongValue("coin"));
        Assert.Equal(-1, prefs.getIntValue("undeclared"));
        Assert.Equal(-1, prefs.getLongValue("didRate"));
    }
}
