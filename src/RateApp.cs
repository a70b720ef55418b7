/*
 * Asks the player for a review at most once: the first time the last saved score reaches 20 or
 * more, a rate popup is shown and a stored flag stops any later prompt.
 */
using static Notification;
using UnityEngine;

public class RateApp : MonoBehaviour
{
    private const string REVIEW_KEY = "reviewKey";

    public static void CheckForReviewApp()
    {
        if (PlayerPrefs.GetInt(REVIEW_KEY) == 0)
        {
            if (ScoreManager.GetLastScore() >= 20)
            {
                ShowReview();
            }
        }
    }

    public static void ShowReview()
    {
        // The flag is set before the popup appears, so the prompt is not shown again however the
        // player answers.
        PlayerPrefs.SetInt(REVIEW_KEY, 1);
        Notify.ShowRatePOPUP(Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.rate)), Localize.Instance.GetTextValue(Localize.GetMemberName(() => Messages.if_you_like_this_game)));
    }
}
