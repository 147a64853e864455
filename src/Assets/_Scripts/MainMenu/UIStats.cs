/*
 * Shows the player's money every frame, rounded down. Base HP, base shields and the current round
 * are refreshed every 0.25 seconds, starting at once, through InvokeRepeating.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIStats : MonoBehaviour
{
    public Text moneyText;
    public Text moneyDisplayText;

    public Text BaseHpText;
    public Text BaseShieldText;

    public Text currentRound;


    // Start is called before the first frame update
    void Start()
    {
        InvokeRepeating("UiDisplay", 0f, .25f);
    }


    // Update is called once per frame
    void Update()
    {
        // FloorToInt rounds down, so 99.9 shows as $99.
        moneyText.text = "$" + Mathf.FloorToInt(PlayerStats.Money).ToString();
        moneyDisplayText.text = Mathf.FloorToInt(PlayerStats.Money).ToString();
    }

    public void UiDisplay()
    {
        BaseHpText.text = "BASE HP:   " + Base.BaseHP;
        BaseShieldText.text = "BASE SHIELDS:   " + Base.baseShield;
        

        // The round text is optional; a scene without it still updates the other texts.
        if(currentRound != null)
        {
            currentRound.text = PlayerStats.Rounds.ToString();
        }
            
    }

}
