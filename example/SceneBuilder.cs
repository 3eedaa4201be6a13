// The host's part: what the Unity scene and prefabs would be, built in code with the object and
// child names the scripts look up. Every root is built INACTIVE while children and components are
// added, so no Awake runs on a half-built object; then a scene root is activated, a prefab is
// registered with Resources (and, except the explosions, which are saved inactive, set active as
// a Unity prefab is saved, with no messages since it is an asset).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Destructible2D;

public static class SceneBuilder
{
    static readonly List<GameObject> roots = new List<GameObject>();

    public static void Build()
    {
        roots.Clear();
        BuildPrefabs();

        Root("Main Camera").Add<Camera>(c => c.orthographicSize = 9.6f).transform.position = new Vector3(0, 0, -10);
        // The base is the ground: a wide circle below the field, so a stone coming down anywhere
        // from minX -4 to maxX 4 touches it just above y 0, where its move ends.
        Root("Base").Add<BaseProxy>().Add<Collider2D>(c => c.radius = 20).transform.position = new Vector3(0, -20, 0);

        // Ten launchers spread evenly round the base, launcher 1 (the touch launcher) on top.
        var player = Root("Player").Add<PlayerCtrl>();
        for (int i = 1; i <= 10; i++)
        {
            float a = (90 - 36 * (i - 1)) * Mathf.Deg2Rad, x = 1.8f * Mathf.Cos(a), y = 1.8f * Mathf.Sin(a);
            var side = Mathf.Abs(y) >= Mathf.Abs(x) ? (y > 0 ? LaunchNodeType.up : LaunchNodeType.bttom)
                : (x > 0 ? LaunchNodeType.right : LaunchNodeType.left);
            var l = player.Child("Launch" + i, x, y).Add<Animator>();
            l.tag = "Launch";
            l.Child("Fort").Child("Barrel").Child("Launch").Add<LaunchNode>(n => {
                n.launchIndex = i; n.autoFire = i != 1; n.nodeType = side; n.nodeOffset = 1.5f;
                n.randomTarget = true; n.randomX = 1; n.randomY = 1; });
        }
        Root("SpawnEnemy").Add<SpawnEnemyProxy>();

        var canvas = Root("Canvas");
        var lp = canvas.Child("LevelPanel").Add<LevelProxy>();
        lp.Child("txtLevel").Add<Text>();
        lp.Child("txtLevelUp", on: false).Add<Text>(t => t.text = "Level Up!");
        lp.Child("imgBoss").Add<Image>();
        lp.Child("levelPlane").Child("level").Child("Image").Add<Image>();

        var mw = canvas.Child("MainWindow").Add<MainWindow>();
        mw.Child("ScrollView").Add<RectTransform>().Add<ScrollRect>().Add<TagBtnMgr>().Child("Content")
            .Add<RectTransform>(r => r.sizeDelta = new Vector2(4400, 300))
            .Add<GridLayoutGroup>(g => { g.cellSize = new Vector2(200, 300); g.spacing = new Vector2(20, 0); });
        var tags = mw.Child("Tags");
        Tab<TagSpeed>(tags, "tagSpeed"); Tab<TagAssist>(tags, "tagAssist");
        Tab<TagGrade>(tags, "tagGrade"); Tab<TagSetting>(tags, "tagSetting");

        canvas.Child("btnOpenCollection", on: false).Add<Button>().Add<Image>().Add<OpenCollectionProxy>()
            .Child("imgProgress").Add<Image>();

        var bg = canvas.Child("CollectionPanel", on: false).Add<CollectionProxy>().Child("BG");
        bg.Child("btnCollection").Add<Button>().Add<Image>();
        bg.Child("btnDoublle").Add<Button>().Add<Image>().Child("txt").Add<Text>();
        bg.Child("txtTitle").Add<Text>();
        bg.Child("txtGold").Add<Text>();

        bg = canvas.Child("InformationPanel").Add<InformationProxy>().Child("BG", on: false);
        bg.Child("txtTitle").Add<Text>();
        bg.Child("btnOK").Add<Button>().Add<Image>();
        bg.Child("btnDouble").Add<Button>().Add<Image>();

        Root("GameMgr").Add<GameMgr>();
        foreach (var r in roots) r.SetActive(true);
    }

    static void BuildPrefabs()
    {
        Prefab("UI/GradeItem", g => {
            g.Add<RectTransform>().Add<Image>();
            var b = g.Child("btnUpdate").Add<Button>().Add<Image>();
            b.Child("txtCost").Add<Text>();
            b.Child("imgAd").Add<Image>();
            g.Child("btnSetting", on: false).Add<Button>().Add<Image>();
            g.Child("imgIcon").Add<Image>();
            g.Child("txtDesc").Add<Text>();
            g.Child("txtLevel").Add<Text>();
        });
        for (int i = 1; i <= 3; i++)
            Prefab("Missile/Missile_" + i, g => g.Add<MissileCtrl>(m => m.maxSpeed = 0.32f).Add<Collider2D>(c => c.radius = 0.1f)
                .Child("MissileSprite").Add<MeshRenderer>().Add<TrailRenderer>(t => t.time = 0.3f).Add<MissileReclaim>());
        // Stone: a 200 x 200 opaque texture at 100 pixels a unit is 2 x 2 world units.
        for (int i = 1; i <= 3; i++)
            for (int k = 1; k <= 2; k++)
                Prefab("Enemy/Enemy_" + i + "_" + k, g => {
                    g.tag = "Enemy";
                    g.Add<EnemyProxy>(e => e.scale = 1);
                    g.Child("Sprite").Add<MeshRenderer>().Add<D2dDestructible>(d => { d.AlphaTex = new Texture2D(200, 200); d.pixelsPerUnit = 100; });
                    g.Child("leftBottom", -1, -1);
                    g.Child("rightTop", 1, 1);
                    g.Child("txtHealth").Add<TextMesh>();
                    g.Child("Edge").Add<Collider2D>(c => c.radius = 1).tag = "Edge";
                    g.Child("Core").Add<Collider2D>(c => c.radius = 0.25f).tag = "Core";
                });
        for (int i = 1; i <= 2; i++)
            Prefab("ExplosionEffect/ExplosionEffect_" + i, g => g.Add<D2dExplosion>()
                .Add<AudioSource>(a => a.clip = Resources.Load<AudioClip>("Sound/explosion"))
                .Add<EffectReclaim>(e => e.delayTime = 1), active: false);
    }

    static void Tab<T>(GameObject tags, string name) where T : Component
    {
        tags.Child(name).Add<Button>().Add<Image>().Add<T>().Child("imgTip", on: false).Add<Image>();
    }

    static GameObject Root(string name)
    {
        var go = new GameObject(name);
        go.SetActive(false);
        roots.Add(go);
        return go;
    }

    static void Prefab(string path, System.Action<GameObject> build, bool active = true)
    {
        var go = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
        go.SetActive(false);
        build(go);
        Resources.Register(path, go);
        if (active) go.SetActive(true);
    }

    static GameObject Child(this GameObject parent, string name, float x = 0, float y = 0, bool on = true)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        go.transform.localPosition = new Vector3(x, y, 0);
        if (!on) go.SetActive(false);
        return go;
    }

    static GameObject Add<T>(this GameObject go, System.Action<T> init = null) where T : Component
    {
        T c = go.AddComponent<T>();
        if (init != null) init(c);
        return go;
    }
}
