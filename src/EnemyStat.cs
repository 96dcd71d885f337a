using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

public class EnemyStat : MonoBehaviour
{
    public static ObscuredString[] HP = new ObscuredString[0x898];
    public static ObscuredString[] Money = new ObscuredString[0x898];

    public EnemyStat()
    {
    }

    private void Awake()
    {
        HP[0] = (ObscuredString) "10";
        HP[1] = (ObscuredString) "28";
        HP[2] = (ObscuredString) "46";
        HP[3] = (ObscuredString) "71";
        // Index 4 is location 5, the first boss, so its values are far above its neighbours.
        HP[4] = (ObscuredString) "1056";
        HP[5] = (ObscuredString) "155";
        HP[6] = (ObscuredString) "228";
        HP[7] = (ObscuredString) "339";
        HP[8] = (ObscuredString) "510";
        HP[9] = (ObscuredString) "7772";
        HP[10] = (ObscuredString) "1200";
        HP[11] = (ObscuredString) "1870";
        Money[0] = (ObscuredString) "1";
        Money[1] = (ObscuredString) "2";
        Money[2] = (ObscuredString) "4";
        Money[3] = (ObscuredString) "5";
        Money[4] = (ObscuredString) "71";
        Money[5] = (ObscuredString) "11";
        Money[6] = (ObscuredString) "16";
        Money[7] = (ObscuredString) "23";
        Money[8] = (ObscuredString) "34";
        Money[9] = (ObscuredString) "519";
        Money[10] = (ObscuredString) "80";
        Money[11] = (ObscuredString) "125";
        double num = 0.0;
        double num2 = 1870.0;
        double num3 = 0.0;
        double num4 = 125.0;
        // From location 13 on, each step grows HP by about 1.565 and coins by about 1.57, rounded
        // up.
        for (int i = 12; i < 0x898; i++)
        {
            // Index i % 5 == 4 is a boss location. It gets about 15.565 times the running HP
            // (15.57 times the coins), but that spike does not enter the chain: the running values
            // still grow only by the normal factor. E.g. index 14 gets HP ceil(2927 * 15.565) from
            // running 2927.
            if (i % 5 == 4)
            {
                num = Math.Ceiling((double) (num2 * 15.564999580383301));
                HP[i] = (ObscuredString) num.ToString();
                num = Math.Ceiling((double) (num2 * 1.565000057220459));
                num2 = num;
                num3 = Math.Ceiling((double) (num4 * 15.569999694824219));
                Money[i] = (ObscuredString) num3.ToString();
                num3 = Math.Ceiling((double) (num4 * 1.5700000524520874));
                num4 = num3;
            }
            else
            {
                num = Math.Ceiling((double) (num2 * 1.565000057220459));
                num2 = num;
                HP[i] = (ObscuredString) num.ToString();
                num3 = Math.Ceiling((double) (num4 * 1.5700000524520874));
                num4 = num3;
                Money[i] = (ObscuredString) num3.ToString();
            }
        }
    }

    private void Start()
    {
        // Frees assets after the tables fill in Awake.
        Resources.UnloadUnusedAssets();
    }
}
