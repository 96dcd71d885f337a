using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;

public class EnemyStat : MonoBehaviour
{
    public static ObscuredString[] HP = new ObscuredString[2200];
    public static ObscuredString[] Money = new ObscuredString[2200];

    private void Awake()
    {
        HP[0] = "10";
        HP[1] = "28";
        HP[2] = "46";
        HP[3] = "71";
        HP[4] = "1056";
        HP[5] = "155";
        HP[6] = "228";
        HP[7] = "339";
        HP[8] = "510";
        HP[9] = "7772";
        HP[10] = "1200";
        HP[11] = "1870";
        Money[0] = "1";
        Money[1] = "2";
        Money[2] = "4";
        Money[3] = "5";
        Money[4] = "71";
        Money[5] = "11";
        Money[6] = "16";
        Money[7] = "23";
        Money[8] = "34";
        Money[9] = "519";
        Money[10] = "80";
        Money[11] = "125";
        // The running values continue from the last hand-set entries at index 11.
        double hp = 1870.0;
        double money = 125.0;
        for (int i = 12; i < HP.Length; i++)
        {
            // Index 4 mod 5 is every fifth location (5, 10, 15...), the boss levels in Enemy. It
            // stores the running value times 15.565 (money 15.57) but advances the running value
            // only by the normal factor, so the next level resumes regular growth.
            if (i % 5 == 4)
            {
                HP[i] = Math.Ceiling(hp * 15.565f).ToString();
                hp = Math.Ceiling(hp * 1.565f);
                Money[i] = Math.Ceiling(money * 15.57f).ToString();
                money = Math.Ceiling(money * 1.57f);
            }
            else
            {
                // Example: at index 12, ceil(1870 × 1.565) = 2927.
                hp = Math.Ceiling(hp * 1.565f);
                HP[i] = hp.ToString();
                money = Math.Ceiling(money * 1.57f);
                Money[i] = money.ToString();
            }
        }
    }

    private void Start()
    {
        Resources.UnloadUnusedAssets();
    }
}
