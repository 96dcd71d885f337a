/*
 * On click, toggles the shared Game_Statistic.FarmMode flag, saves it to ObscuredPrefs under
 * FarmMode and tints the sprite white when on and gray when off.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Farm : MonoBehaviour
{
    public UISprite FarmSprite;

    private void OnClick()
    {
        this.SwitchFarmMode();
    }

    public void SwitchFarmMode()
    {
        if (Game_Statistic.FarmMode)
        {
            Game_Statistic.FarmMode = false;
            ObscuredPrefs.SetBool("FarmMode", false);
            this.FarmSprite.color = Color.gray;
        }
        else
        {
            Game_Statistic.FarmMode = true;
            ObscuredPrefs.SetBool("FarmMode", true);
            this.FarmSprite.color = Color.white;
        }
    }
}
