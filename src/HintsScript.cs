/*
 * Pages through a set of hint texts, showing one at a time and matching a number indicator sprite
 * to it. InputReceive moves to the next hint, and the first time it also shows a rewarded video ad
 * if one is ready. InputRemove steps back. Reset hides the current hint and returns to the first,
 * showing it on one call and leaving it hidden on the next.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class HintsScript : MonoBehaviour
{

    #region Variables

    bool WarningToggle = true;
    int TextNumber;
    public Text[] TextToToggle;
    bool DoOnce;
    int AddNumber;
    public Sprite[] HintNumberIndicaterSprite;
    public GameObject HintNumberIndicater;
    #endregion

    void InputReceive()
    {
        
        
        // DoOnce limits the ad to the first call where one is ready; every call still advances.
        if (Advertisement.IsReady("rewardedVideo") && !DoOnce)
        { 
            Advertisement.Show("rewardedVideo");
            NextHint();
            DoOnce = true;
        }
        else
        {
            NextHint();
        }
        
        
    }
    void NextHint()
    {
        // Stops at the last index, so with 3 texts TextNumber caps at 2; at the end only the
        // indicator is refreshed.
        if (TextNumber < TextToToggle.Length - 1)
        {
            TextNumber++;
            foreach (Text text in TextToToggle)
            {
                text.enabled = false;
            }

            TextToToggle[TextNumber].enabled = true;
        }
        // HintNumberIndicaterSprite needs an entry for each text index.
        HintNumberIndicater.GetComponent<Image>().sprite = HintNumberIndicaterSprite[TextNumber];
        // AddNumber follows the highest index reached so far.
        if (AddNumber < TextNumber)
        {
            AddNumber++;
        }       
    }
    void InputRemove()
    {
        // Stops at index 0, where the indicator is refreshed without changing the text.
        if (TextNumber > 0)
        {
            TextNumber--;
            foreach (Text text in TextToToggle)
            {
                text.enabled = false;
            }

            TextToToggle[TextNumber].enabled = true;
        }
        HintNumberIndicater.GetComponent<Image>().sprite = HintNumberIndicaterSprite[TextNumber];
    }
    void Reset()
    {
        TextToToggle[TextNumber].enabled = false;
        TextNumber = 0;
        // WarningToggle starts true, so the first Reset shows hint 0 and the second leaves all
        // hints hidden.
        if (WarningToggle == true)
        {
            TextToToggle[0].enabled = true;
            // The guard allows an empty sprite array here.
            if (HintNumberIndicaterSprite.Length > 0)
            {
                HintNumberIndicater.GetComponent<Image>().sprite = HintNumberIndicaterSprite[0];
                
            }
            
        }
        WarningToggle = !WarningToggle;
    }
}
