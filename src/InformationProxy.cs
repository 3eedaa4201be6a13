/*
 * Runs a popup that shows a text sent with the Information message. OK closes it. The double
 * button asks the platform layer through SDKCallBack(-5). Only a true result credits gold and
 * closes the popup. A false result leaves it open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InformationProxy : MonoBehaviour
{
    private GameObject bg;
    private Text txtTitle;
    private Button btnOK;
    private Button btnDouble;
    void Start()
    {
        bg = Util.GetChildControl<Transform>(this.gameObject, "BG").gameObject;
        txtTitle = Util.GetChildControl<Text>(this.gameObject, "BG/txtTitle");
        btnOK = Util.GetChildControl<Button>(this.gameObject, "BG/btnOK");
        btnDouble = Util.GetChildControl<Button>(this.gameObject, "BG/btnDouble");
        Send.RegisterMsg(SendType.Information, SetInfo);
        btnOK.onClick.AddListener(OnOKClick);
        btnDouble.onClick.AddListener(OnBtnDoubleClick);
    }

    void OnDestroy()
    {
        Send.UnregisterMsg(SendType.Information, SetInfo);
        btnOK.onClick.RemoveListener(OnOKClick);
        btnDouble.onClick.RemoveListener(OnBtnDoubleClick);
    }

    // Update is called once per frame
    void Update()
    {

    }
    private void SetInfo(params object[] objs)
    {
        string info = objs[0].ToString();
        txtTitle.text = info;
        bg.SetActive(true);
    }
    private void OnOKClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
        bg.SetActive(false);
    }

    private void OnBtnDoubleClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
        // sdkCallBack is a single slot on the platform singleton that other buttons also assign,
        // so it is set right before each request.
        SingletonMonoBehavior<PlatformControl>.Instance.sdkCallBack = DoubleCallBack;
        SingletonMonoBehavior<PlatformControl>.Instance.SDKCallBack(-5);
    }

    public void DoubleCallBack(bool result)
    {
        if (result)
        {
            // The reward scales with the current level: at level 7 this adds 7 × 1000 = 7000 gold.
            Singleton<CurrencyMgr>.Instance.Gold += Singleton<LevelMgr>.Instance.curLevel * 1000;
            bg.SetActive(false);
        }
    }
}
