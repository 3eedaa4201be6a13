/*
 * A timed pop-up button whose fill drains from full to empty over eight seconds and then hides
 * itself. A press first sends OpenCollectionPanel with the current reward type and then hides the
 * button. Each enable advances a counter that lives across enables.
 */
using DG.Tweening;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

public class OpenCollectionProxy : MonoBehaviour
{
    private Button btnOpen;
    private CollectType type;
    private Image imgProgress;
    private int curTimes;
    private const int THRICE_TIME = 3;
    private float animTime = 8f;
    void Awake()
    {
        btnOpen = transform.GetComponent<Button>();
        imgProgress = Util.GetChildControl<Image>(gameObject, "imgProgress");
    }
    void OnEnable() {

        // Enables 1 and 2 pick Double; enable 3 picks Thrice and resets the count, so the cycle
        // repeats.
        curTimes++;
        if (curTimes >= THRICE_TIME)
        {
            curTimes = 0;
            type = CollectType.Thrice;
        }
        else
        {
            type = CollectType.Double;
        }
        btnOpen.onClick.AddListener(OnBtnOpenClick);
        FadeFill();
       
    }
    void OnDisable()
    {
        btnOpen.onClick.RemoveListener(OnBtnOpenClick);
        // A fill tween left running would hide the button on a later enable.
        imgProgress.DOKill();
    }

    private void FadeFill()
    {
        imgProgress.fillAmount = 1;
        Tweener t = imgProgress.DOFillAmount(0, animTime);
        t.OnComplete(() => {
            gameObject.SetActive(false);
        });
    }
    private void OnBtnOpenClick()
    {
        Send.SendMsg(SendType.OpenCollectionPanel, type);
        gameObject.SetActive(false);
    }    
}
