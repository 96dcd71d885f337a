/*
 * Gives the install a persistent random ID that is created once and stored in ObscuredPrefs.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Flurry : MonoBehaviour
{
    public static int id_flurry;

    private void Awake()
    {
        id_flurry = ObscuredPrefs.GetInt("ID_FLURRY", 0);
        // Zero means no ID is stored yet; the exclusive upper bound keeps new IDs between 1 and
        // int.MaxValue - 1, never zero.
        if (id_flurry == 0)
        {
            id_flurry = UnityEngine.Random.Range(1, int.MaxValue);
            ObscuredPrefs.SetInt("ID_FLURRY", id_flurry);
        }
    }
}
