/*
 * Trigger that ends the level when an Edge- or Core-tagged collider enters it: it vibrates if
 * enabled in settings, reports the collider's Enemy ancestor destroyed, then signals level
 * failure.
 */
using UnityEngine;
using DG.Tweening;

public class BaseProxy : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    private void OnDestroy()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void Reset(params object[] objs)
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    { 
        if (collision.tag == "Edge" || collision.tag == "Core")
        {
            if (Singleton<SettingsMgr>.Instance.OpenVibrate)
            {
                Handheld.Vibrate();
            }

            // The StoneDestroy message targets the ancestor found via FindParent with "Enemy", not
            // the touching collider itself.
            GameObject enemy = SingletonMonoBehavior<ObjectPool>.Instance.FindParent(collision.transform, "Enemy").gameObject;
            Send.SendMsg(SendType.StoneDestroy, enemy,false);
            Send.SendMsg(SendType.LevelFail);
            
        }
    }
}
