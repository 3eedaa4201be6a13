/*
 * Checks the reward screens (collection, information popup, score and sign-in) and then the rules
 * beneath them: message delivery, unlock tables, launcher info and coin text. LevelUp ends a level
 * at once by calling CoreDestroy on the current stone. Pays taps a button and requires gold to
 * rise by exactly the given amount, with the collection panel closed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Collection, information popup, score and sign-in; then the rules under the jobs: messages,
/// unlock tables, coin text.
/// </summary>
public class RewardTests
{
    const string Panel = "Canvas/CollectionPanel/BG/";

    static void LevelUp()
    {
        Assert.True(Play.WaitFor(() => Play.Stone != null, 5));
        Play.Stone.GetComponent<EnemyProxy>().CoreDestroy();
    }

    static void Pays(string button, int gold)
    {
        int before = Play.Gold;
        Play.Click(button);
        Assert.Equal(before + gold, Play.Gold);
        Assert.False(Play.Shown("Canvas/CollectionPanel"));
    }

    [Fact]
    public void Collection_ButtonAfterEachLevelUpOpensTheRewardTwiceOrThrice()
    {
        Play.Start();
        LevelUp();
        Play.Click("Canvas/btnOpenCollection");
        Assert.Equal("2,000", Play.Text(Panel + "txtGold"));
        Assert.Equal("        双倍收集", Play.Text(Panel + "btnDoublle/txt"));
        // The first reward shows 2,000, and the doubled button pays 4000, twice that, after one
        // rewarded-ad line printed with -1.
        Pays(Panel + "btnDoublle", 4000);
        Assert.Equal(1, Play.Count("[ad] rewarded ad -1"));

        LevelUp();
        Assert.True(Play.Shown("Canvas/btnOpenCollection"));
        // Left untouched after the second level up, the button hides again within 8.1 s.
        Play.Wait(8.1f);
        Assert.False(Play.Shown("Canvas/btnOpenCollection"));

        LevelUp();
        Play.Click("Canvas/btnOpenCollection");
        // The third reward is offered tripled and the fourth is taken plainly through
        // btnCollection, paying 12000 and 5000.
        Assert.Contains("三倍收集", Play.Text(Panel + "btnDoublle/txt"));
        Pays(Panel + "btnDoublle", 12000);

        LevelUp();
        Play.Click("Canvas/btnOpenCollection");
        Pays(Panel + "btnCollection", 5000);
    }

    [Fact]
    public void Information_ShowsTheTextClosesOnOkAndPaysForAWatchedAd()
    {
        Play.Start();
        Send.SendMsg(SendType.Information, "你好");
        Assert.Equal("你好", Play.Text("Canvas/InformationPanel/BG/txtTitle"));
        int clicks = Play.Count("[sound] click");
        Play.Click("Canvas/InformationPanel/BG/btnOK");
        Assert.False(Play.Shown("Canvas/InformationPanel/BG"));
        Assert.Equal(clicks + 1, Play.Count("[sound] click"));

        // A number argument turns the popup into a paid offer. A failed ad callback leaves it open
        // with no gold, while btnDouble prints the rewarded-ad line with -5, pays 1000 and closes
        // it.
        Send.SendMsg(SendType.Information, 5);
        UnityEngine.Object.FindObjectOfType<InformationProxy>().DoubleCallBack(false);
        Assert.True(Play.Shown("Canvas/InformationPanel/BG"));
        Assert.Equal(0, Play.Gold);

        Play.Click("Canvas/InformationPanel/BG/btnDouble");
        Assert.Equal(1, Play.Count("[ad] rewarded ad -5"));
        Assert.Equal(1000, Play.Gold);
        Assert.False(Play.Shown("Canvas/InformationPanel/BG"));
    }

    [Fact]
    public void Score_BroadcastsChangeAndTotalAndSavesTheBest()
    {
        Play.Start();
        List<object[]> sent = new List<object[]>();
        Send.RegisterMsg(SendType.ScoreChange, objs => sent.Add(objs));
        Send.RegisterMsg(SendType.TaskValueChange, objs => sent.Add(objs));
        Singleton<ScoreMgr>.Instance.Score = 120;
        Singleton<ScoreMgr>.Instance.Score = 150;
        Singleton<ScoreMgr>.Instance.BestScore = 150;

        // Both listeners append to one list, in message order. Raising the score from 120 to 150
        // broadcasts the change 30 with the new total 150, and setting BestScore announces a
        // TaskType.BestScore task change.
        Assert.Equal(new object[] { 30, 150 }, sent[1]);
        Assert.Equal(new object[] { TaskType.BestScore }, sent[2]);
        Play.Start(keepSave: true);
        Assert.Equal(150, Singleton<ScoreMgr>.Instance.BestScore);
    }

    [Fact]
    public void Sign_SignedUpToSignDayThenOneDayOnceADayHasPassed()
    {
        Play.Start();
        int today = (int)(DateTime.Today - new DateTime(1970, 1, 1)).TotalDays;
        Func<int, SignState> state = day => new SignInfo(new RefSign { Day = day }).signState;
        Assert.Equal(SignState.CanSign, state(1));

        // With three days signed and the last sign yesterday, days up to 3 are Signed, day 4 is
        // due and day 5 waits. Once today is signed, day 4 waits too.
        LocalSave.SetInt("SignDay", 3);
        LocalSave.SetInt("LastSignDate", today - 1);
        Assert.Equal(SignState.Signed, state(3));
        Assert.Equal(SignState.CanSign, state(4));
        Assert.Equal(SignState.SignLock, state(5));

        LocalSave.SetInt("LastSignDate", today);
        Assert.Equal(SignState.SignLock, state(4));
    }

    [Fact]
    public void Send_ReachesEachListenerWithTheArgumentsUntilUnregistered()
    {
        Play.Start();
        List<string> heard = new List<string>();
        BroadcastCallBack first = objs => heard.Add("first " + objs[0] + objs[1]);
        Send.RegisterMsg(SendType.Information, first);
        Send.RegisterMsg(SendType.Information, objs => heard.Add("second"));
        // The first listener joins its two arguments into first a1. After it is unregistered only
        // second hears b, and the Double message adds nothing to heard.
        Send.SendMsg(SendType.Information, "a", 1);
        Send.UnregisterMsg(SendType.Information, first);
        Send.SendMsg(SendType.Information, "b", 2);
        Send.SendMsg(SendType.Double, CollectType.Double);

        Assert.Equal(new[] { "first a1", "second", "second" }, heard);
    }

    [Fact]
    public void Tables_UnlockMissilesByGradeAndStonesByLevel()
    {
        Play.Start();
        MissileMgr missiles = SingletonMonoBehavior<MissileMgr>.Instance;
        // Grades 0 and 4 allow one missile index, 5 and 9 two, and 10 three; the inputs sit on
        // each side of the steps at 5 and 10.
        Assert.Equal(new[] { 1, 1, 2, 2, 3 }, new[] { 0, 4, 5, 9, 10 }.Select(missiles.CanUseIndex));

        StarMgr stars = SingletonMonoBehavior<StarMgr>.Instance;
        List<int> counts = new List<int>();
        // For levels 1 to 6 the unlocked stone count runs 1, 1, 2, 2, 2, 3, and both counting
        // methods must agree at every level.
        for (int level = 1; level <= 6; level++)
        {
            Singleton<LevelMgr>.Instance.curLevel = level;
            counts.Add(stars.GetUnlockCount());
            Assert.Equal(stars.GetUnlockCount(), stars.UnlockCount());
        }
        Assert.Equal(new[] { 1, 1, 2, 2, 2, 3 }, counts);
        Assert.Equal(2, stars.GetColorCount(3));
        Assert.Equal(0, stars.GetColorCount(4));
    }

    [Fact]
    public void Launcher_TouchIsAlwaysUsableAndItsDamageGrowsByHalves()
    {
        Play.Start();
        LaunchNodeInfo touch = Singleton<LaunchNodeMgr>.Instance.GetInfo(1);
        Assert.True(touch.canUse);
        Assert.False(Singleton<LaunchNodeMgr>.Instance.GetInfo(2).canUse);
        // Setting grade 2 on upgrade info 1 is read back through a fresh GetInfo(1), which reports
        // damage 4; index 11 has no launcher info.
        Singleton<UpGradeMgr>.Instance.GetInfo(1).Grade = 2;
        Assert.Equal(4, Singleton<LaunchNodeMgr>.Instance.GetInfo(1).damage);
        Assert.Null(Singleton<LaunchNodeMgr>.Instance.GetInfo(11));
    }

    [Fact]
    public void CoinText_ShortensThousandsAndMillions()
    {
        // Runs without Play.Start, so AcCoin needs no scene. 1500 becomes 1.5K, 2000 drops the
        // decimal to 2K, and 12300000 becomes 12.3M.
        ToolMgr tool = Singleton<ToolMgr>.Instance;
        Assert.Equal(new[] { "999", "1.5K", "2K", "2M", "12.3M" },
            new[] { 999, 1500, 2000, 2000000, 12300000 }.Select(tool.AcCoin));
    }
}
