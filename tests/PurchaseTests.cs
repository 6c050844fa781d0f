/*
 * Each test drives the Lobby by commands through BuyEach, which buys a game pack, the coin pack
 * and the furniture in grid slot 8 with money, then prints the screen. The first test never calls
 * TestAnswer(true), so every attempt is answered unpaid and the saved values must stay as they
 * were. The second turns on paid answers, checks what each purchase granted, then wipes the saved
 * values and runs a restore.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// Real-money purchases through the Lobby's buttons, answered by the billing stand-in.
public class PurchaseTests
{
    // A furniture pack, a membership, the coin pack and the developer desk's own price.
    static string BuyEach()
    {
        return Lobby.Do("click ShopButton", "click Packs/GamePack", "click BuyGold", "click CoinPack", "click Grid/8", "click BuyWithMoney", "show");
    }

    /// <summary>
    /// Counts literal occurrences: Regex.Escape keeps quotes and other characters from acting as
    /// pattern syntax, so "a -&gt; unpaid, b -&gt; unpaid" gives 2 for "-&gt; unpaid".
    /// </summary>
    static int Count(string said, string text) { return Regex.Matches(said, Regex.Escape(text)).Count; }

    [Fact]
    public void AnUnpaidPurchaseShowsPurchaseFailAndChangesNoPref()
    {
        Lobby.Start(("coin", "5000"), ("lastPackIndex", 0));
        // The shop is opened and closed before the snapshot, so any value it saves on opening is
        // already in before and the later comparison only sees purchases.
        Lobby.Do("click ShopButton", "click Close");
        string before = Lobby.Do("prefs");
        string said = BuyEach();
        Assert.Equal(4, Count(said, "-> unpaid"));
        Assert.Equal(3, Count(said, "Message: \"Purchase Fail\""));
        Assert.Equal(before, Lobby.Do("prefs"));
    }

    [Fact]
    public void APaidPurchaseGrantsWhatWasBoughtAndARestoreAppliesItAgain()
    {
        Lobby.Start(("coin", "5000"), ("lastPackIndex", 0));
        Singleton<IapManager>.Instance.TestAnswer(true);
        string said = BuyEach();
        Assert.Equal(4, Count(said, "Message: \"Purchase Complete\""));
        // Starting from 5000, the purchases add 110000: 5000 + 110000 = 115000.
        Assert.Equal("115000", Lobby.Pref("coin"));
        Assert.Equal("0", Lobby.Pref("MyMemberShip"));
        Assert.Equal("8", Lobby.Pref("ownFunitureNum"));
        Assert.Equal(FunitureId.BIG_FOOTBALL_BANNER, Lobby.Saved(1).funitureId);
        Assert.Equal(FunitureId.GOLD_MEMBERSHIP_ROOM, Lobby.Saved(7).funitureId);
        Assert.Equal(FunitureId.DEVELOPER_DESK, Lobby.Saved(8).funitureId);
        Assert.Contains("Card_DEVELOPER_DESK/Buy/Price: \"8910\"", said);
        Lobby.Do("click Close", "click OptionButton", "click NoAdsButton");
        Assert.Equal("1", Lobby.Pref("noAds"));

        // Every saved value is wiped first, so the values read after the restore can only come
        // from it.
        PlayerPrefs.DeleteAll();
        said = Lobby.Do("click RestoreButton");
        Assert.Contains("billing: restore product 0", said);
        Assert.DoesNotContain("product 1", said);
        Assert.Equal("1", Lobby.Pref("noAds"));
        Assert.Equal("0", Lobby.Pref("MyMemberShip"));
        Assert.Equal("100000", Lobby.Pref("coin"));
    }
}
