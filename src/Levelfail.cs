/*
 * Each time the fail panel is enabled, it logs and, if an ads manager exists, reports the
 * level-fail status after that manager's configured delay.
 */
using UnityEngine;

public class Levelfail : MonoBehaviour
{
    private void OnEnable()
    {
        Levelfailup();
    }

    private void Levelfailup()
    {
        Showad();
    }

    private void Showad()
    {
        print("failed");
        if (AdsManager.Instance)
        {
            AdsManager.Instance.SetStatusWithDelay(ReachedPage.LevelFail, AdsManager.Instance.levelFailAdDelay, 0);
        }
    }
}
