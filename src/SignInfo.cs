/*
 * Computes one sign-in reward's state from SignMgr's signed-day count and day interval; Refresh
 * must be called again after those change.
 */
using UnityEngine;

public class SignInfo
{

    public RefSign refSign;

    public SignState signState;

    public SignInfo(RefSign _refSign)
    {
        refSign = _refSign;
        Refresh();
    }

    public void Refresh()
    {
        // Example: with SignDay 3, days 1–3 are Signed, day 4 is CanSign only if dayInterval is
        // above 0, and day 5 onward is SignLock.
        if (refSign.Day <= Singleton<SignMgr>.Instance.SignDay)
        {
            signState = SignState.Signed;
        }
        else if (refSign.Day == Singleton<SignMgr>.Instance.SignDay + 1 && Singleton<SignMgr>.Instance.dayInterval > 0)
        {
            signState = SignState.CanSign;
        }
        else
        {
            signState = SignState.SignLock;
        }
    }

}
