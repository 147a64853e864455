/*
 * Shows the player's stars, gold, kill count and difficulty in menu texts, refreshed every frame
 * from the static fields on userData. Its button handlers forward difficulty and shortcut choices
 * to userData.Instance, which updates the static value and the save file, so the new value shows
 * on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShowStars : MonoBehaviour
{
    public Text starsText1;
    public Text starsText2;
    public Text starsText3;
    public Text starsText4;

    public Text GoldText1;
    public Text GoldText2;


    public Text KaijusDead;

    public Text DifficultLevelCurren;
    
    private void Update()
    {
        showStars();
        showGold();
        ShowDifficulty();
    }


    public void ShowDifficulty()
    {
        // 0 is the value before any difficulty is chosen; any value other than 0 to 3 leaves the
        // previous text.
        if (userData.DifficultyLevel == 0)
        {
            DifficultLevelCurren.text = "ERROR";
        }

        if (userData.DifficultyLevel == 1)
        {
            DifficultLevelCurren.text = "EASY";
        }

        if (userData.DifficultyLevel == 2)
        {
            DifficultLevelCurren.text = "NORMAL";
        }

        if (userData.DifficultyLevel == 3)
        {
            DifficultLevelCurren.text = "HARD";
        }

    }

    public void showStars()
    {
        // Casting to int drops the fraction, so 249.7 stars shows as 249.
        starsText1.text = ((int)userData.stars).ToString();
        starsText2.text = ((int)userData.stars).ToString();
        starsText3.text = ((int)userData.stars).ToString();

        // This text shows gold, not stars.
        starsText4.text = ((int)userData.Gold).ToString();
    }
  
    public void showGold()
    {
        if (GoldText1 != null)
        {
            GoldText1.text = ((int)userData.Gold).ToString();
        }

        if (GoldText2 != null)
        {
            GoldText2.text = ((int)userData.Gold).ToString();

            // The kill count is shown only when GoldText2 is assigned.
            if(KaijusDead != null)
            {
                // "n0" adds digit grouping for the current culture and no decimals, so 12345 shows
                // as "12,345" under an English culture.
                KaijusDead.text = ((int)userData.killCount).ToString("n0");
            }
        }
       
    }


    public void ChangeDifficultyEasy()
    {
        // Needs userData.Instance to exist in the scene; otherwise this throws.
        userData.Instance.NewGameEASY();
    }

    public void ChangeDifficultyNormal()
    {
        userData.Instance.NewGameNORMAL();
    }

    public void ChangeDifficultyHard()
    {
        userData.Instance.NewGameHARD();
    }


    public void OnShortcuts()
    {
        userData.Instance.SaveshortcutsOn();
    }

    public void OffShortcuts()
    {
        userData.Instance.SaveshortcutsOff();
    }



}
