/*
 * Plays the battle on a freshly built scene and checks what a player would see, from camera fit
 * and stone spawning through volleys, damage, level up, level fail, the debug keys and quitting.
 * Each test opens with Play.Start, which resets the engine, singletons and messages and seeds the
 * random generator with 7, so runs repeat. Time moves only in 1/60 s frames through Wait, WaitFor
 * and Key.
 */
using System.Linq;
using UnityEngine;
using Destructible2D;
using Xunit;

/// <summary>
/// The battle jobs, played on the example's scene: start, stones, launchers, missiles, level up and
/// fail, keys and quit.
/// </summary>
public class BattleTests
{
    /// <summary>
    /// Each row pairs a screen with its expected layout, camera height and orthographic size. The
    /// 3:4 screen gets LevelIpad with the camera lowered to y -1, and the 9:16 screen stays at y 0.
    /// The 1080×2340 screen gets LevelX, raised to 1.5 with the size cut to 8.5.
    /// </summary>
    [Theory]
    [InlineData(1536, 2048, "LevelIpad", -1f, 9.6f)]
    [InlineData(1080, 1920, "Level", 0f, 9.6f)]
    [InlineData(1080, 2340, "LevelX", 1.5f, 8.5f)]
    public void Start_ShowsLevelOneAndFitsTheScreen(int width, int height, string layout, float cameraY, float size)
    {
        Play.Start(width, height);

        Assert.Equal("Lv 1", Play.Text("Canvas/LevelPanel/txtLevel"));
        Assert.Equal(layout, Singleton<BattleMgr>.Instance.phoneName);
        Camera camera = GameObject.Find("Main Camera").GetComponent<Camera>();
        Assert.Equal(cameraY, camera.transform.position.y);
        Assert.Equal(size, camera.orthographicSize);
    }

    [Fact]
    public void Start_FillsThePoolAndCountsGameTimes()
    {
        // The second start keeps PlayerPrefs, so the GameTimes counter reads 2 after two runs.
        Play.Start();
        Play.Start(keepSave: true);

        Assert.Equal(2, LocalSave.GetInt(TaskType.GameTimes, 0));
        // Three missiles, three ranks of two colours, two explosions.
        Assert.Equal(3, GameObject.Find("ObjectPool/Missiles").transform.childCount);
        Assert.Equal(6, GameObject.Find("ObjectPool/Enemys").transform.childCount);
        Assert.Equal(2, GameObject.Find("ObjectPool/ExplosionEffects").transform.childCount);
    }

    [Fact]
    public void Stone_SpawnsAfterTwoSecondsAtTheTopThenFallsAndSpins()
    {
        Play.Start();
        // Play.Start already stepped one frame; 1.9 s more is 114 frames, still short of the
        // spawn, and the next 12 frames cross two seconds.
        Play.Wait(1.9f);
        Assert.Null(Play.Stone);

        Play.Wait(0.2f);
        GameObject stone = Play.Stone;
        Assert.Equal(8f, stone.transform.position.y, 1);
        Assert.Equal("50", stone.transform.Find("txtHealth").GetComponent<TextMesh>().text);
        float spin = stone.transform.Find("Sprite").eulerAngles.z;

        Play.Wait(1);
        Assert.True(stone.transform.position.y < 7.9f);
        Assert.NotEqual(spin, stone.transform.Find("Sprite").eulerAngles.z);
    }

    [Fact]
    public void Launchers_AutoFireEveryFiveSecondsAndTouchFiresOnKeyF()
    {
        Play.Start();
        Play.WaitFor(() => Play.Stone != null, 3);
        // Once the stone is there, 4.8 s more pass with no missile yet. F then fires the touch
        // launcher within the single frame Key steps, and the following 0.3 s bring the automatic
        // volley, ten missiles in all.
        Play.Wait(4.8f);
        Assert.Empty(Object.FindObjectsOfType<MissileCtrl>());

        Play.Key(KeyCode.F);
        Assert.Single(Object.FindObjectsOfType<MissileCtrl>());

        Play.Wait(0.3f);
        Assert.Equal(10, Object.FindObjectsOfType<MissileCtrl>().Length);
    }

    [Fact]
    public void Missiles_HurtPayGoldCarveAndGoBackToThePool()
    {
        Play.Start();
        // The test takes the first gold as the sign of a first hit, allowing 15 s for it.
        Assert.True(Play.WaitFor(() => Play.Gold > 0, 15));

        GameObject stone = Play.Stone;
        int health = int.Parse(stone.transform.Find("txtHealth").GetComponent<TextMesh>().text);
        Assert.True(health < 50);
        Texture2D texture = stone.transform.Find("Sprite").GetComponent<D2dDestructible>().AlphaTex;
        // Counts pixels of the stone's destructible alpha texture whose alpha is exactly zero; one
        // is enough for the assertion.
        int holes = 0;
        for (int x = 0; x < texture.width; x++)
        {
            for (int y = 0; y < texture.height; y++)
            {
                holes += texture.GetPixel(x, y).a == 0 ? 1 : 0;
            }
        }
        Assert.True(holes > 0);
        // Each hit flashes the stone green.
        Assert.True(Play.WaitFor(() => stone.transform.Find("Sprite").GetComponent<Renderer>().material.color == Color.green, 0.3f));

        // Volleys come every five seconds; the pool stops growing once the first ones are back.
        var pool = Play.Private<System.Collections.Generic.List<ObjectInfo>>(SingletonMonoBehavior<ObjectPool>.Instance, "objList");
        // pool is the game's own list object rather than a copy, so counts taken after each
        // ten-second wait include anything added meanwhile.
        Play.Wait(10);
        int missiles = pool.Count(info => info.objectType == ObjectType.Missile);
        int effects = pool.Count(info => info.objectType == ObjectType.ExplosionEffect);
        Play.Wait(10);
        Assert.Equal(missiles, pool.Count(info => info.objectType == ObjectType.Missile));
        Assert.Equal(effects, pool.Count(info => info.objectType == ObjectType.ExplosionEffect));
    }

    [Fact]
    public void LevelUp_MissilesBreakTheFirstStoneAndTheNextOneComes()
    {
        Play.Start();
        GameObject first = null;
        Play.WaitFor(() => (first = Play.Stone) != null, 3);

        // Auto-fire gets up to 120 s to break the first stone, which must then report activeSelf
        // false.
        Assert.True(Play.WaitFor(() => Play.Level == 2, 120));
        Assert.False(first.activeSelf);
        Assert.Equal("Lv 2", Play.Text("Canvas/LevelPanel/txtLevel"));
        Assert.True(Play.Shown("Canvas/LevelPanel/txtLevelUp"));

        Play.Wait(2.1f);
        Assert.False(Play.Shown("Canvas/LevelPanel/txtLevelUp"));
        Assert.True(Play.WaitFor(() => Play.Stone != null, 2));
        Assert.Equal("100", Play.Stone.transform.Find("txtHealth").GetComponent<TextMesh>().text);
    }

    [Fact]
    public void LevelFail_AStoneOnTheBaseIsDestroyedAndTheRoundRestarts()
    {
        Play.Start();
        // Fifteen H presses raise the level from 1 to 16. The level still reads 16 after the stone
        // goes, so the round ended by failing and not by a level up.
        for (int i = 0; i < 15; i++)
        {
            Play.Key(KeyCode.H);
        }
        GameObject stone = null;
        Play.WaitFor(() => (stone = Play.Stone) != null, 3);
        stone.transform.position = new Vector3(4, stone.transform.position.y, 0);

        Assert.True(Play.WaitFor(() => !stone.activeSelf, 90));
        Assert.Equal(1, Play.Count("[vibrate]"));
        Assert.Equal(16, Play.Level);
        Assert.Null(Play.Stone);
        Assert.True(Play.WaitFor(() => Play.Stone != null, 4));
    }

    [Fact]
    public void ReclaimStone_OnLevelFailPutsEveryPooledObjectAwayForReuse()
    {
        Play.Start();
        Play.WaitFor(() => Play.Stone != null, 3);
        Play.Key(KeyCode.F);
        GameObject stone = Play.Stone;
        var pool = Play.Private<System.Collections.Generic.List<ObjectInfo>>(SingletonMonoBehavior<ObjectPool>.Instance, "objList");
        int missiles = pool.Count(info => info.objectType == ObjectType.Missile);

        // LevelFail is sent directly while the touch missile flies, and the stone and every
        // missile are off before any further frame runs.
        Send.SendMsg(SendType.LevelFail);
        Assert.False(stone.activeSelf);
        Assert.Empty(Object.FindObjectsOfType<MissileCtrl>());

        // The next round's touch missile is the reclaimed one, so the pool does not grow.
        Play.WaitFor(() => Play.Stone != null, 4);
        Play.Key(KeyCode.F);
        Assert.Single(Object.FindObjectsOfType<MissileCtrl>());
        Assert.Equal(missiles, pool.Count(info => info.objectType == ObjectType.Missile));
    }

    [Fact]
    public void Keys_GoldLevelAndWipe()
    {
        Play.Start();
        Play.Key(KeyCode.G);
        Assert.Equal(1000000, Play.Gold);

        Play.Key(KeyCode.H);
        Assert.Equal("Lv 2", Play.Text("Canvas/LevelPanel/txtLevel"));

        // Delete wipes the save: gold and level return to 0 and 1, and the play this Start counted
        // is cleared from GameTimes.
        Play.Key(KeyCode.Delete);
        Assert.Equal(0, Play.Gold);
        Assert.Equal(1, Play.Level);
        Assert.Equal(0, LocalSave.GetInt(TaskType.GameTimes, 0));
    }

    [Fact]
    public void Quit_EndsThroughTheMessageAndKeepsTheSave()
    {
        Play.Start();
        Play.Key(KeyCode.G);
        Play.Key(KeyCode.H);
        // The restart keeps the save, so the gold and level set by G and H must survive the quit.
        Singleton<BattleMgr>.Instance.OnQuitGame();
        Assert.True(Application.isQuitting);

        Play.Start(keepSave: true);
        Assert.Equal(1000000, Play.Gold);
        Assert.Equal("Lv 2", Play.Text("Canvas/LevelPanel/txtLevel"));
    }
}
