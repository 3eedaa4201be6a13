/*
 * Plays the upgrade strip on a fresh scene: rows built from the tables, buying with gold, ad
 * unlocks, timed boosts, settings toggles, and the tabs that scroll the strip and carry tips. Rows
 * are reached by their table id under Play.Content. Sprite reads an image's sprite name, and
 * Launcher reads a non-public int of the launch node with a given index. Time-based checks rely on
 * Play.Wait stepping 60 frames a second.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The upgrade strip, played on the example's scene: rows, buying, ad unlocks, boosts, settings,
/// tabs and tips.
/// </summary>
public class StripTests
{
    /// <summary>
    /// Text and icon colours: colorUnLock where an action is open now, colorLock where it is not,
    /// as for a cost above the gold or a boost already running.
    /// </summary>
    static readonly Color colorUnLock = new Color32(0, 232, 253, 255);
    static readonly Color colorLock = new Color32(2, 82, 89, 255);
    const string Tags = "Canvas/MainWindow/Tags/";

    static string Sprite(string path)
    {
        return GameObject.Find(path).GetComponent<Image>().sprite.name;
    }

    static int Launcher(int index, string field)
    {
        Launchs launch = SingletonMonoBehavior<PlayerCtrl>.Instance.launchList.First(l => l.index == index);
        return Play.Private<int>(launch.launchNode, field);
    }

    [Fact]
    public void Strip_HasOneRowPerTableEntryBuiltForItsType()
    {
        Play.Start();

        var rows = BaseWindowWrapper<MainWindow>.Instance.gradeList;
        // Twenty rows come in table order, grouped by the first digit of their id.
        Assert.Equal(new[] { "1001", "1002", "2001", "2002", "2003", "2004", "3001", "3002", "3003", "3004", "3005",
            "3006", "3007", "3008", "3009", "4001", "4002", "4003", "4004", "4005" },
            GameObject.Find("Canvas/MainWindow/ScrollView/Content").transform.Cast<Transform>().Select(t => t.name));
        Assert.Equal("SpeedGrade SpeedGrade CoinGrade CircleGrade TouchGrade OffLineGrade" + string.Concat(Enumerable.Repeat(" SkinGrade", 9))
            + " VibrateGrade SoundGrade RankGrade RateGrade MoreGrade", string.Join(" ", rows.Select(r => r.GetType().Name)));
        Assert.Equal("1 /次", Play.Text(Play.Content + "2001/txtLevel"));
        Assert.Equal("0", Play.Text(Play.Content + "2002/txtLevel"));
        Assert.Equal("伤害 1", Play.Text(Play.Content + "2003/txtLevel"));
        Assert.Equal("1 h", Play.Text(Play.Content + "2004/txtLevel"));
        Assert.Equal("伤害 2", Play.Text(Play.Content + "3002/txtLevel"));
        // Row 3002 is locked until level 3, so its cost text shows the unlock level instead of a
        // price.
        Assert.Equal("等级 3解锁", Play.Text(Play.Content + "3002/btnUpdate/txtCost"));
        Assert.Equal("声音", Play.Text(Play.Content + "4002/txtLevel"));
    }

    [Fact]
    public void Row_ClickBuysAnAffordableGradeAndRefreshesTheLauncher()
    {
        Play.Start();
        Play.Key(KeyCode.H);
        Play.Gold = 150;
        // The wait lets the rows redraw for the new gold before the cost colour is read.
        Play.Wait(0.1f);
        Assert.Equal("100", Play.Text(Play.Content + "3001/btnUpdate/txtCost"));
        Assert.Equal(colorUnLock, GameObject.Find(Play.Content + "3001/btnUpdate/txtCost").GetComponent<Text>().color);

        // Buying at cost 100 with 150 gold leaves 50 and raises the grade, and launcher 2's
        // damage, to 2. The next grade costs 200, beyond the 50 left.
        Play.Click(Play.Content + "3001/btnUpdate");
        Assert.Equal(50, Play.Gold);
        Assert.Equal("伤害 2", Play.Text(Play.Content + "3001/txtLevel"));
        Assert.Equal("200", Play.Text(Play.Content + "3001/btnUpdate/txtCost"));
        Assert.Equal(colorLock, GameObject.Find(Play.Content + "3001/btnUpdate/txtCost").GetComponent<Text>().color);
        Assert.Equal(2, Launcher(2, "damage"));

        // Too dear now: nothing happens.
        Play.Click(Play.Content + "3001/btnUpdate");
        Assert.Equal(50, Play.Gold);
        Assert.Equal(1, Singleton<UpGradeMgr>.Instance.GetInfo(2).Grade);
    }

    [Fact]
    public void Circle_StopsAtGradeSeven()
    {
        Play.Start();
        Play.Key(KeyCode.H);
        Play.Key(KeyCode.H);
        Play.Key(KeyCode.G);
        // Two H presses reach level 3 and G gives 1,000,000 gold. Of nine clicks, seven buy grades
        // costing 1000 times the grade, 28000 in all, and the last two change nothing.
        for (int i = 0; i < 9; i++)
        {
            Play.Click(Play.Content + "2002/btnUpdate");
        }

        Assert.Equal("7", Play.Text(Play.Content + "2002/txtLevel"));
        Assert.Equal("Max", Play.Text(Play.Content + "2002/btnUpdate/txtCost"));
        Assert.Equal(1000000 - 1000 * (1 + 2 + 3 + 4 + 5 + 6 + 7), Play.Gold);
    }

    [Fact]
    public void RowState_FollowsMaxGradeLevelAdUnlockAndGold()
    {
        Play.Start();
        UpGradeInfo info = Singleton<UpGradeMgr>.Instance.GetInfo(3);
        // The state is worked out in Refresh, so each change is followed by a call before reading.
        // Below the level requirement it is LevelNot; with LOCKLEVEL_3002 set but no gold it is
        // Lock; with 200 gold it is UnLock; at grade 100 it is Max.
        info.Refresh();
        Assert.Equal(UpGradeState.LevelNot, info.upGradeState);

        PlayerPrefs.SetInt("LOCKLEVEL_3002", 1);
        info.Refresh();
        Assert.Equal(UpGradeState.Lock, info.upGradeState);

        Play.Gold = 200;
        info.Refresh();
        Assert.Equal(UpGradeState.UnLock, info.upGradeState);

        info.Grade = 100;
        info.Refresh();
        Assert.Equal(UpGradeState.Max, info.upGradeState);
    }

    [Fact]
    public void AdUnlock_FirstRowsOfferTheAdThenTheNextOne()
    {
        Play.Start();
        // At the start rows 2001 and 3001 offer an ad in place of a price, and 3002 offers none.
        Assert.True(Play.Shown(Play.Content + "2001/btnUpdate/imgAd"));
        Assert.True(Play.Shown(Play.Content + "3001/btnUpdate/imgAd"));
        Assert.False(Play.Shown(Play.Content + "3001/btnUpdate/txtCost"));
        Assert.False(Play.Shown(Play.Content + "3002/btnUpdate/imgAd"));

        // Watching the ad for 3001 shows its price, passes the ad offer to 3002 only and starts
        // the second launcher's animator.
        Play.Click(Play.Content + "3001/btnUpdate");
        Assert.Equal(1, Play.Count("[ad] rewarded ad -2"));
        Assert.Equal("100", Play.Text(Play.Content + "3001/btnUpdate/txtCost"));
        Assert.False(Play.Shown(Play.Content + "3001/btnUpdate/imgAd"));
        Assert.True(Play.Shown(Play.Content + "3002/btnUpdate/imgAd"));
        Assert.False(Play.Shown(Play.Content + "3003/btnUpdate/imgAd"));
        Assert.True(GameObject.Find("Player/Launch2").GetComponent<Animator>().enabled);
        Assert.False(GameObject.Find("Player/Launch3").GetComponent<Animator>().enabled);
    }

    [Fact]
    public void SpeedBoost_DoublesMissileSpeedForTwoMinutes()
    {
        Play.Start();
        Play.WaitFor(() => Play.Stone != null, 3);
        Play.Click(Play.Content + "1001/btnUpdate");
        // The second click, during the boost, prints no further ad. The boost tints the row, greys
        // the ad icon and counts down from 02:00.
        Play.Click(Play.Content + "1001/btnUpdate");

        Assert.Equal(1, Play.Count("[ad] rewarded ad -3"));
        Assert.Equal(new Color32(37, 223, 249, 255), (Color32)GameObject.Find(Play.Content + "1001").GetComponent<Image>().color);
        Assert.Equal(colorLock, GameObject.Find(Play.Content + "1001/btnUpdate/imgAd").GetComponent<Image>().color);
        Play.Wait(1);
        Assert.Equal("加速 01:59", Play.Text(Play.Content + "1001/txtLevel"));
        // flying is a snapshot, so Except leaves just the missile launched by F.
        var flying = Object.FindObjectsOfType<MissileCtrl>();
        Play.Key(KeyCode.F);
        Play.Wait(0.1f);
        // The first launch of a pooled missile.
        MissileCtrl launched = Object.FindObjectsOfType<MissileCtrl>().Except(flying).Single();
        Assert.Equal(0.64f, Play.Private<float>(launched, "m_maxSpeed"), 3);

        // One plus 119 seconds use up the two minutes, and the label, colours and speedMul return
        // to their idle values.
        Play.Wait(119);
        Assert.Equal("加速 02:00", Play.Text(Play.Content + "1001/txtLevel"));
        Assert.Equal(Color.white, GameObject.Find(Play.Content + "1001").GetComponent<Image>().color);
        Assert.Equal(colorUnLock, GameObject.Find(Play.Content + "1001/btnUpdate/imgAd").GetComponent<Image>().color);
        Assert.Equal(1, Launcher(1, "speedMul"));
    }

    [Fact]
    public void IncomeBoost_TriplesGoldPerHitAndOutlastsTheSpeedBoost()
    {
        Play.Start();
        Play.Click(Play.Content + "1001/btnUpdate");
        Play.Wait(10);
        // The income boost starts ten seconds after the speed boost, and AddGold returns 3 while
        // it runs.
        Play.Click(Play.Content + "1002/btnUpdate");
        Assert.Equal(1, Play.Count("[ad] rewarded ad -4"));
        Assert.Equal(3, Singleton<CurrencyMgr>.Instance.AddGold());

        // After 111 s more, the speed boost, started 121 s ago, is over, while the income boost
        // has 120 - 111 = 9 s left. Ten more seconds end it: AddGold returns 1 and the label
        // resets.
        Play.Wait(111);
        Assert.Equal(1, Launcher(1, "speedMul"));
        Assert.Equal(3, Singleton<CurrencyMgr>.Instance.AddGold());
        Assert.Equal("收益 00:09", Play.Text(Play.Content + "1002/txtLevel"));

        Play.Wait(10);
        Assert.Equal(1, Singleton<CurrencyMgr>.Instance.AddGold());
        Assert.Equal("收益 02:00", Play.Text(Play.Content + "1002/txtLevel"));
    }

    [Fact]
    public void Sound_TurnsMusicAndSoundsOffAndOnAndIsSaved()
    {
        Play.Start();
        Play.Click(Play.Content + "4002/btnSetting");
        Assert.Equal("btn_music_off@2x", Sprite(Play.Content + "4002/btnSetting"));
        // Play.Start resets the captured log, so click counts after a restart cover only later
        // clicks. With sound off, the rank click plays nothing.
        Play.Start(keepSave: true);
        Assert.Equal("btn_music_off@2x", Sprite(Play.Content + "4002/btnSetting"));
        Play.Click(Play.Content + "4003/btnSetting");
        Assert.Equal(0, Play.Count("[sound] click"));

        Play.Click(Play.Content + "4002/btnSetting");
        Assert.Equal("btn_music_on@2x", Sprite(Play.Content + "4002/btnSetting"));
        Play.Click(Play.Content + "4004/btnSetting");
        Play.Click(Play.Content + "4005/btnSetting");
        // The turn-on click still plays on the muted source; rate and more are heard.
        Assert.Equal(2, Play.Count("[sound] click"));
    }

    [Fact]
    public void Vibrate_TogglesIsSavedAndVibratesWhenTurnedOn()
    {
        Play.Start();
        Play.Click(Play.Content + "4001/btnSetting");
        Assert.Equal("btn_vibrate_off@2x", Sprite(Play.Content + "4001/btnSetting"));
        Assert.Equal(0, Play.Count("[vibrate]"));

        Play.Start(keepSave: true);
        Assert.Equal("btn_vibrate_off@2x", Sprite(Play.Content + "4001/btnSetting"));
        // Turning vibration back on vibrates once, while turning it off did not.
        Play.Click(Play.Content + "4001/btnSetting");
        Assert.Equal("btn_vibrate_on@2x", Sprite(Play.Content + "4001/btnSetting"));
        Assert.Equal(1, Play.Count("[vibrate]"));
        Assert.True(Singleton<SettingsMgr>.Instance.OpenVibrate);
    }

    [Fact]
    public void Tabs_SlideTheStripToTheirSection()
    {
        Play.Start();
        ScrollRect strip = Object.FindObjectOfType<ScrollRect>();
        Play.Wait(0.6f);
        // The strip settles at 0.3 within 0.6 s with the grade tab highlighted; bg01 marks the
        // selected tab and bg02 the others.
        Assert.Equal(0.3f, strip.horizontalNormalizedPosition, 3);
        Assert.Equal("btn02_bg01@2x", Sprite(Tags + "tagGrade"));

        foreach (var (tab, position) in new[] { ("tagSpeed", 0f), ("tagAssist", 0.1f), ("tagSetting", 0.75f) })
        {
            Play.Click(Tags + tab);
            Play.Wait(0.6f);
            Assert.Equal(position, strip.horizontalNormalizedPosition, 3);
            Assert.Equal("btn02_bg01@2x", Sprite(Tags + tab));
            Assert.Equal("btn02_bg02@2x", Sprite(Tags + "tagGrade"));
        }
    }

    [Fact]
    public void Scroll_HighlightsTheTabOfTheSectionInView()
    {
        Play.Start();
        Play.Wait(0.6f);
        // 0.12 lies between the assist tab's 0.1 and the grade tab's 0.3; after a few frames,
        // assist is highlighted.
        Object.FindObjectOfType<ScrollRect>().horizontalNormalizedPosition = 0.12f;
        Play.Wait(0.1f);

        Assert.Equal("btn02_bg01@2x", Sprite(Tags + "tagAssist"));
        Assert.Equal("btn02_bg02@2x", Sprite(Tags + "tagGrade"));
    }

    [Fact]
    public void Tip_MarksTheTabOfAnAffordableRowOutOfViewAndJumpsToIt()
    {
        Play.Start();
        Play.Wait(0.6f);
        Play.Click(Tags + "tagSetting");
        Play.Wait(0.6f);
        Assert.False(Play.Shown(Tags + "tagAssist/imgTip"));

        // H and G make a row affordable while the strip shows settings, and the assist tab gets a
        // tip. Moving there clears it.
        Play.Key(KeyCode.H);
        Play.Key(KeyCode.G);
        Assert.True(Play.Shown(Tags + "tagAssist/imgTip"));

        Play.Click(Tags + "tagAssist");
        Play.Wait(0.6f);
        Assert.Equal(0.1f, Object.FindObjectOfType<ScrollRect>().horizontalNormalizedPosition, 3);
        Assert.False(Play.Shown(Tags + "tagAssist/imgTip"));
    }
}
