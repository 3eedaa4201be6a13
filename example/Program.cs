// The host's part: what Unity's player loop and the player's input would be. Builds the scene,
// then runs frames at 60 per second driven by commands read from standard input, one per line.
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// One frame at 60 per second; wait turns seconds into frames as round(S * 60), so wait 0.5
    /// steps 30 frames and wait 0.005 steps none.
    /// </summary>
    const float Dt = 1 / 60f;
    const string Usage = "usage: wait S | key K | click PATH | scroll X | show | quit";

    public static void Main(string[] args)
    {
        int w = 1080, h = 1920;
        // With two or more arguments both must be integers, or usage is printed and the program
        // ends; with fewer the 1080 x 1920 default stands.
        if (args.Length >= 2 && (!int.TryParse(args[0], out w) || !int.TryParse(args[1], out h)))
        {
            System.Console.WriteLine("usage: Example [width height]");
            return;
        }
        Screen.SetResolution(w, h, false);
        SceneBuilder.Build();
        // One frame runs before the first command is read.
        Engine.Step(Dt);
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0) continue;
            System.Console.WriteLine("> " + line);
            int sp = line.IndexOf(' ');
            // Splits at the first space: the command word is lower-cased and the rest trimmed into
            // arg, so "KEY Space" gives key and Space.
            string cmd = (sp < 0 ? line : line.Substring(0, sp)).ToLowerInvariant(), arg = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            float f;
            KeyCode key;
            // Numbers parse with the invariant culture, so 0.5 is read the same in every locale.
            if (cmd == "wait" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                for (int i = 0, n = (int)System.Math.Round(f * 60); i < n; i++) Engine.Step(Dt);
            else if (cmd == "key" && System.Enum.TryParse(arg, true, out key) && System.Enum.IsDefined(typeof(KeyCode), key))
            {
                // Enum.TryParse ignores case and also accepts numbers, so IsDefined keeps out
                // values not in KeyCode; one frame is stepped after the press so it is seen.
                Input.Press(key);
                Engine.Step(Dt);
            }
            else if (cmd == "click" && arg.Length > 0) Click(arg);
            else if (cmd == "scroll" && float.TryParse(arg, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
            {
                // The strip's velocity shows the drag one frame later, when the tabs read it.
                UnityEngine.Object.FindObjectOfType<ScrollRect>().horizontalNormalizedPosition = f;
                Engine.Step(Dt);
                Engine.Step(Dt);
            }
            else if (cmd == "show" && arg.Length == 0) Show();
            else if (cmd == "quit" && arg.Length == 0)
            {
                // The loop ends only when this quit request has set Application.isQuitting;
                // otherwise reading goes on.
                Singleton<BattleMgr>.Instance.OnQuitGame();
                if (Application.isQuitting) return;
            }
            else System.Console.WriteLine(Usage);
        }
    }

    static void Click(string path)
    {
        GameObject go = GameObject.Find(path);
        Button b = go ? go.GetComponent<Button>() : null;
        // A click goes through only as a player's could: the object found, active in the
        // hierarchy, with its Button enabled and interactable.
        if (b && go.activeInHierarchy && b.enabled && b.interactable) b.onClick.Invoke();
        else System.Console.WriteLine("cannot click " + path);
    }

    static void Show()
    {
        foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
            if (t.enabled && t.gameObject.activeInHierarchy) System.Console.WriteLine(PathOf(t.transform) + ": " + t.text);
        foreach (TextMesh t in UnityEngine.Object.FindObjectsOfType<TextMesh>())
            if (t.gameObject.activeInHierarchy) System.Console.WriteLine(PathOf(t.transform) + " at " + t.transform.position + ": " + t.text);
        // What a player sees without text: the strip's place, the chosen tab, tab dots and ad icons.
        string tabs = "", ads = "";
        // Each tab is marked (chosen) when its Image shows that one sprite, and (dot) when its
        // imgTip child is itself active.
        foreach (Transform tab in GameObject.Find("Canvas/MainWindow/Tags").transform)
        {
            Sprite sp = tab.GetComponent<Image>().sprite;
            tabs += " " + tab.name + (sp != null && sp.name == "btn02_bg01@2x" ? "(chosen)" : "") + (tab.Find("imgTip").gameObject.activeSelf ? "(dot)" : "");
        }
        foreach (Transform row in GameObject.Find("Canvas/MainWindow/ScrollView/Content").transform)
            if (row.Find("btnUpdate/imgAd").gameObject.activeInHierarchy) ads += " " + row.name;
        System.Console.WriteLine("strip " + UnityEngine.Object.FindObjectOfType<ScrollRect>().horizontalNormalizedPosition.ToString("0.00", CultureInfo.InvariantCulture) + tabs);
        System.Console.WriteLine("ad icons:" + ads);
        // GameObject.Find returns only active objects, so the collect line appears only while the
        // button is shown.
        GameObject collect = GameObject.Find("Canvas/btnOpenCollection");
        if (collect) System.Console.WriteLine("collect button, fill " + collect.transform.Find("imgProgress").GetComponent<Image>().fillAmount.ToString("0.00", CultureInfo.InvariantCulture));
        System.Console.WriteLine("gold " + Singleton<CurrencyMgr>.Instance.Gold + " level " + Singleton<LevelMgr>.Instance.curLevel);
    }

    static string PathOf(Transform t)
    {
        // Builds the path from the root down, as in Canvas/MainWindow/Tags.
        return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
    }
}
