/*
 * Popup that shows the collected gold and offers a normal or a multiplied collection. OnEnable
 * fills the gold text and adds both click listeners, and OnDisable removes them, so each showing
 * registers them once. A plain collect sends Collection. The double button asks the platform SDK
 * for a result, and on success sends Double with the type set by SetCollectType, then hides the
 * popup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CollectionProxy : MonoBehaviour
{
    Button btnCollection;
    Button btnDouble;
    Text txtTitle;
    Text txtGold;
    Text txtDouble;

    Image imgDouble;
    Image imgCollection;
    Sprite spUnable;
    Sprite spEnable;

    CollectType type;
    // Use this for initialization

    public void Awake()
    {
        btnCollection = Util.GetChildControl<Button>(gameObject, "BG/btnCollection");
        // The child path is spelled btnDoublle and must match the object hierarchy exactly.
        btnDouble = Util.GetChildControl<Button>(gameObject, "BG/btnDoublle");
        txtTitle = Util.GetChildControl<Text>(gameObject, "BG/txtTitle");
        txtGold = Util.GetChildControl<Text>(gameObject, "BG/txtGold");
        imgDouble = btnDouble.GetComponent<Image>();
        imgCollection = btnCollection.GetComponent<Image>();
        txtDouble = Util.GetChildControl<Text>(gameObject, "BG/btnDoublle/txt");
        // Two button backgrounds: the first is used when the button is unavailable, the second
        // when it is enabled.
        spUnable = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn02_bg02@2x");
        spEnable = Singleton<LocalAssetMgr>.Instance.Load_UISprite("UI", "btn02_bg01@2x");

        imgCollection.sprite = spEnable;

    }

    void OnEnable()
    {
        // The {0:N0} format groups thousands with no decimals, so 1234567 shows as 1,234,567 in
        // cultures that use commas.
        txtGold.text =  string.Format("{0:N0}",Singleton<CurrencyMgr>.Instance.CollectionGold);
        btnCollection.onClick.AddListener(OnBtnCollectionClick);

        //是否可以双倍收集
        bool isAllGot = true;
        if (isAllGot)
        {
            imgDouble.sprite = spEnable;
            btnDouble.enabled = true;
        }
        else
        {
            imgDouble.sprite = spUnable;
            btnDouble.enabled = false;
        }

        btnDouble.onClick.AddListener(OnBtnDoubleClick);
    }

    void OnDisable()
    {
        btnCollection.onClick.RemoveListener(OnBtnCollectionClick);
        btnDouble.onClick.RemoveListener(OnBtnDoubleClick);
    }

    void OnBtnCollectionClick()
    {
        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");
        Send.SendMsg(SendType.Collection);
        gameObject.SetActive(false);
    }

    void OnBtnDoubleClick()
    {

        SingletonMonoBehavior<SoundMgr>.Instance.PlaySound("click");

        // The callback is stored before the SDK call so that the result reaches DoubleCallBack.
        SingletonMonoBehavior<PlatformControl>.Instance.sdkCallBack = DoubleCallBack;
        SingletonMonoBehavior<PlatformControl>.Instance.SDKCallBack(-1);
    }

    public void DoubleCallBack(bool result)
    {
        // A false result leaves the popup open and sends nothing.
        if (result)
        {
            Reward("");
        }
    }

    public void Reward(string str)
    {
        // type keeps its default value unless SetCollectType ran first.
        Send.SendMsg(SendType.Double, type);
        gameObject.SetActive(false);
    }



    public void SetCollectType(CollectType _type)
    {
        type = _type;
        // Types other than Double and Thrice leave the double label unchanged.
        switch (_type)
        {
            case CollectType.Double:
                txtDouble.text = "        双倍收集";
                break;
            case CollectType.Thrice:
                txtDouble.text = "        <color=#FFCE00FF>三倍收集</color>";
                break;

        }
    }
}
