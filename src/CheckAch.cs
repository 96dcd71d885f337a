/*
 * Unlocks achievements by comparing the static counters on Game_Statistic against fixed
 * thresholds. It keeps each achievement's unlocked state in ObscuredPrefs and reports each unlock
 * to the Unity Social platform when a local user is signed in. Awake restores the saved flags and
 * rewards. FixedUpdate then polls on a countdown and opens any still-closed achievement whose
 * condition is met: it saves the flag, grants the reward and asks every unit to recalculate
 * damage. The array index of each achievement object links the switch case, the prefs key
 * "Achievement_<index>" and the two-digit suffix of the reported ID, while CheckAchievement
 * resends reports for every met condition without touching local state.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.SocialPlatforms;
/// <summary>
/// Awake reads Game_Statistic.Camera, so that static reference must already point at an object
/// carrying a Game_Statistic component when this component wakes.
/// </summary>
public class CheckAch : MonoBehaviour
{

    private GameCenter gameCenter;
    /// <summary>
    /// Order in this array matters. Element e is judged by switch case e, saved under key
    /// "Achievement_e" and reported with the two-digit suffix e. Only indexes 0 through 67 have a
    /// condition, so any element past 67 is restored in Awake but never opened by FixedUpdate.
    /// </summary>
    public GameObject[] Achievements;
    /// <summary>
    /// Scratch reference reused by both loops for the Achievements component of the element being
    /// processed; its value carries no meaning between iterations.
    /// </summary>
    private Achievements ac;
    /// <summary>
    /// Per-element result of the switch, true when the current achievement's threshold is met.
    /// </summary>
    private bool canWork;
    /// <summary>
    /// Countdown in seconds before the next scan. Starting at 1 runs the first scan about one
    /// second after start. Afterwards it is reset to 2, so scans repeat roughly every two seconds
    /// instead of on every physics step.
    /// </summary>
    private float Timer = 1;
    /// <summary>
    /// Scratch text for the digit-count checks; it holds the formatted DPS value in cases 5 to 14
    /// and the formatted Gold value in cases 53 to 65.
    /// </summary>
    private string dps;
    /// <summary>
    /// Statistics instance found in Awake. It is used only after an unlock, to reach AllUnits and
    /// DpsCheck; the thresholds themselves read static members.
    /// </summary>
    private Game_Statistic GS;
    // Use this for initialization
    void Awake () {
        // Resolved once here so the unlock path in FixedUpdate does not have to look the component
        // up again.
        GS = Game_Statistic.Camera.GetComponent<Game_Statistic>();
        // Restores every achievement's saved state before any polling, so FixedUpdate only
        // evaluates achievements that are still closed.
        for (int e = 0; e <= (Achievements.Length - 1); e++)
        {
            // Index e is the same index the switch, prefs key and reported ID use, so reordering
            // the array changes which saved flag each object loads.
            ac = Achievements[e].GetComponent<Achievements>();
            // A missing key defaults to false, so with no saved data every achievement starts
            // closed.
            ac.open = ObscuredPrefs.GetBool("Achievement_" + e, false);
            // Already-opened achievements call AddReward at load, the same call made at unlock
            // time, so a saved unlock has its reward applied again every session. Locked ones get
            // a dark, half-transparent tint (0.15 grey, alpha 0.5) until the unlock path turns
            // them white.
            if (ac.open) { ac.AddReward(); ac.Icon.color = Color.white; } else { ac.Icon.color = new Color(0.15f, 0.15f, 0.15f, 0.5f); }
        }
        gameCenter = new GameCenter();
    }
    /// <summary>
    /// Polls on a timer instead of reacting to counter changes, so an unlock can appear up to about
    /// two seconds after its counter crosses the threshold. Inside FixedUpdate, Time.deltaTime
    /// returns the fixed timestep, and FixedUpdate is not called while the time scale is zero, so
    /// the countdown follows game time.
    /// </summary>
    void FixedUpdate()
    {
        // Timer is reset to 2 as soon as it reaches zero, so it never stays negative and the outer
        // check keeps passing. Trace with the default 0.02 s step: it starts at 1.0, loses 0.02
        // per step, reaches zero after about 50 steps, runs the scan, then restarts from 2.
        if (Timer >= 0) { Timer -= Time.deltaTime;  if (Timer <= 0) { Timer = 2;
        // Walks the whole array on every scan; open achievements are skipped by the check below.
        for (int e = 0; e <= (Achievements.Length-1); e++)
        {
            
            // GetComponent runs per element per scan, and every element must carry an Achievements
            // component or the next access to ac throws.
            ac = Achievements[e].GetComponent<Achievements>();
            // Cleared for each element because the switch only ever sets it to true; without this,
            // one index's result would leak into the next.
            canWork = false;
            // Only closed achievements are tested, so each unlock happens once. After it, open
            // stays true and later scans never report, reward or save that achievement again.
            if (!ac.open) {
// check if new achive was opened
                switch (e)
                {
                    // Cases 0 to 4 test the click count against rising thresholds from 1000 to
                    // 1000000. Every case follows one pattern: set canWork when the condition is
                    // met, and report 100 percent progress for the matching ID only if the local
                    // user is authenticated. The callback ignores success, and the local unlock
                    // below proceeds either way.
                    case 0 :
                        // Example: with 1500 clicks only this case opens on the next scan, and
                        // case 1 waits until clicks reach 10000.
                        if (Game_Statistic.Clicks >= 1000) {canWork = true;     if (Social.localUser.authenticated){                   Social.ReportProgress("ACHIEVEMENT_ID_00", 100.0f, (bool success) => { }); } }
                        break;
                    case 1:
                        if (Game_Statistic.Clicks >= 10000) { canWork = true; if (Social.localUser.authenticated){                 Social.ReportProgress("ACHIEVEMENT_ID_01", 100.0f, (bool success) => { }); } }
                        break;
                    case 2:
                        if (Game_Statistic.Clicks >= 100000) { canWork = true; if (Social.localUser.authenticated){                 Social.ReportProgress("ACHIEVEMENT_ID_02", 100.0f, (bool success) => { }); } }
                        break;
                    case 3:
                        if (Game_Statistic.Clicks >= 500000) { canWork = true; if (Social.localUser.authenticated){                Social.ReportProgress("ACHIEVEMENT_ID_03", 100.0f, (bool success) => { }); } }
                        break;
                    case 4:
                        if (Game_Statistic.Clicks >= 1000000) { canWork = true; if (Social.localUser.authenticated){                Social.ReportProgress("ACHIEVEMENT_ID_04", 100.0f, (bool success) => { }); } }
                        break;
                    case 5:
                        // DPS cases measure size by digit count instead of comparing numbers. "F0"
                        // prints no decimals, so the text length is the number of whole digits,
                        // and a leading minus sign would add one. Example: 123456 prints as
                        // "123456", length 6, meeting this case; 99999 has length 5 and does not.
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 6) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_05", 100.0f, (bool success) => { }); } }
                        break;
                    case 6:
                        // Length 12 or more means a value of at least 100000000000; each following
                        // case raises the required length by 5 or 6, up to 58 in case 14.
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 12) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_06", 100.0f, (bool success) => { }); } }
                        break;
                    case 7:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 17) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_07", 100.0f, (bool success) => { }); } }
                        break;
                    case 8:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 22) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_08", 100.0f, (bool success) => { }); } }
                        break;
                    case 9:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 28) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_09", 100.0f, (bool success) => { }); } }
                        break;
                    case 10:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 34) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0f, (bool success) => { }); } }
                        break;
                    case 11:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 40) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_11", 100.0f, (bool success) => { }); } }
                        break;
                    case 12:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 46) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_12", 100.0f, (bool success) => { }); } }
                        break;
                    case 13:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 52) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_13", 100.0f, (bool success) => { }); } }
                        break;
                    case 14:
                        dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                        if (dps.Length >= 58) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_14", 100.0f, (bool success) => { }); } }
                        break;
                    case 15:
                        // Cases 15 to 30 use completed locations, from 10 up to 2000.
                        if (Game_Statistic.LocationComplete >= 10) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_15", 100.0f, (bool success) => { }); } }
                        break;
                    case 16:
                        if (Game_Statistic.LocationComplete >= 25) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_16", 100.0f, (bool success) => { }); } }
                        break;
                    case 17:
                        if (Game_Statistic.LocationComplete >= 50) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_17", 100.0f, (bool success) => { }); } }
                        break;
                    case 18:
                        if (Game_Statistic.LocationComplete >= 100) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_18", 100.0f, (bool success) => { }); } }
                        break;
                    case 19:
                        if (Game_Statistic.LocationComplete >= 120) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_19", 100.0f, (bool success) => { }); } }
                        break;
                    case 20:
                        if (Game_Statistic.LocationComplete >= 160) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_20", 100.0f, (bool success) => { }); } }
                        break;
                    case 21:
                        if (Game_Statistic.LocationComplete >= 200) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_21", 100.0f, (bool success) => { }); } }
                        break;
                // Same check and report pattern as its neighbours, written on one line.
                case 22:  if (Game_Statistic.LocationComplete >= 400) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_22", 100.0f, (bool success) => { }); } } break;
                    case 23:
                        if (Game_Statistic.LocationComplete >= 600) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_23", 100.0f, (bool success) => { }); } }
                        break;
                    case 24:
                        if (Game_Statistic.LocationComplete >= 800) { canWork = true;   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_24", 100.0f, (bool success) => { }); } }
                        break;
                    case 25:
                        if (Game_Statistic.LocationComplete >= 1000) { canWork = true;   if (Social.localUser.authenticated){                 Social.ReportProgress("ACHIEVEMENT_ID_25", 100.0f, (bool success) => { }); } }
                        break;
                    case 26:
                        if (Game_Statistic.LocationComplete >= 1200) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_26", 100.0f, (bool success) => { }); } }
                        break;
                    case 27:
                        if (Game_Statistic.LocationComplete >= 1400) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_27", 100.0f, (bool success) => { }); } }
                        break;
                    case 28:
                        if (Game_Statistic.LocationComplete >= 1600) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_28", 100.0f, (bool success) => { }); } }
                        break;
                    case 29:
                        if (Game_Statistic.LocationComplete >= 1800) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_29", 100.0f, (bool success) => { }); } }
                        break;
                    case 30:
                        if (Game_Statistic.LocationComplete >= 2000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_30", 100.0f, (bool success) => { }); } }
                        break;
                    case 31:
                        // Cases 31 to 35 use the total restart count; a single restart already
                        // satisfies case 31.
                        if (Game_Statistic.TotalRestart >= 1) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_31", 100.0f, (bool success) => { }); } }
                        break;
                    case 32:
                        if (Game_Statistic.TotalRestart >= 3) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_32", 100.0f, (bool success) => { }); } }
                        break;
                    case 33:
                        if (Game_Statistic.TotalRestart >= 5) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_33", 100.0f, (bool success) => { }); } }
                        break;
                    case 34:
                        if (Game_Statistic.TotalRestart >= 10) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_34", 100.0f, (bool success) => { }); } }
                        break;
                    case 35:
                        if (Game_Statistic.TotalRestart >= 25) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_35", 100.0f, (bool success) => { }); } }
                        break;
                    case 36:
                        // Cases 36 to 41 use monster kills, from 100 up to 1500000.
                        if (Game_Statistic.MonsterKills >= 100) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_36", 100.0f, (bool success) => { }); } }
                        break;
                    case 37:
                        if (Game_Statistic.MonsterKills >= 1000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_37", 100.0f, (bool success) => { }); } }
                        break;
                    case 38:
                        if (Game_Statistic.MonsterKills >= 10000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_38", 100.0f, (bool success) => { }); } }
                        break;
                    case 39:
                        if (Game_Statistic.MonsterKills >= 100000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_39", 100.0f, (bool success) => { }); } }
                        break;
                    case 40:
                        if (Game_Statistic.MonsterKills >= 1000000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_40", 100.0f, (bool success) => { }); } }
                        break;
                    case 41:
                        if (Game_Statistic.MonsterKills >= 1500000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_41", 100.0f, (bool success) => { }); } }
                        break;
                    case 42:
                        // Cases 42 to 47 use MonsterBuy, from 100 up to 1000000.
                        if (Game_Statistic.MonsterBuy >= 100) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_42", 100.0f, (bool success) => { }); } }
                        break;
                    case 43:
                        if (Game_Statistic.MonsterBuy >= 1000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_43", 100.0f, (bool success) => { }); } }
                        break;
                    case 44:
                        if (Game_Statistic.MonsterBuy >= 10000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_44", 100.0f, (bool success) => { }); } }
                        break;
                    case 45:
                        if (Game_Statistic.MonsterBuy >= 100000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_45", 100.0f, (bool success) => { }); } }
                        break;
                    case 46:
                        if (Game_Statistic.MonsterBuy >= 500000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_46", 100.0f, (bool success) => { }); } }
                        break;
                    case 47:
                        if (Game_Statistic.MonsterBuy >= 1000000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_47", 100.0f, (bool success) => { }); } }
                        break;
                    case 48:
                        // Cases 48 to 52 use BossKilled, from 10 up to 100000.
                        if (Game_Statistic.BossKilled >= 10) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_48", 100.0f, (bool success) => { }); } }
                        break;
                    case 49:
                        if (Game_Statistic.BossKilled >= 100) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_49", 100.0f, (bool success) => { }); } }
                        break;
                    case 50:
                        if (Game_Statistic.BossKilled >= 1000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_50", 100.0f, (bool success) => { }); } }
                        break;
                    case 51:
                        if (Game_Statistic.BossKilled >= 10000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_51", 100.0f, (bool success) => { }); } }
                        break;
                    case 52:
                        if (Game_Statistic.BossKilled >= 100000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_52", 100.0f, (bool success) => { }); } }
                        break;
                    case 53:
                        // Gold cases reuse the digit-count rule. Case 53 needs at least 10 digits,
                        // that is Gold of 1000000000 or more, and each later case needs 5 or 6
                        // more digits, up to 81 in case 65.
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 10) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_53", 100.0f, (bool success) => { }); } }
                        break;
                    case 54:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 16) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_54", 100.0f, (bool success) => { }); } }
                        break;
                    case 55:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 21) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_55", 100.0f, (bool success) => { }); } }
                        break;
                    case 56:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 27) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_56", 100.0f, (bool success) => { }); } }
                        break;
                    case 57:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 33) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_57", 100.0f, (bool success) => { }); } }
                        break;
                    case 58:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 39) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_58", 100.0f, (bool success) => { }); } }
                        break;
                    case 59:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 45) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_59", 100.0f, (bool success) => { }); } }
                        break;
                    case 60:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 51) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_60", 100.0f, (bool success) => { }); } }
                        break;
                    case 61:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 57) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_61", 100.0f, (bool success) => { }); } }
                        break;
                    case 62:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 63) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_62", 100.0f, (bool success) => { }); } }
                        break;
                    case 63:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 69) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_63", 100.0f, (bool success) => { }); } }
                        break;
                    case 64:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 75) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_64", 100.0f, (bool success) => { }); } }
                        break;
                    case 65:
                        dps = Game_Statistic.Gold.ToString("F0");
                        if (dps.Length >= 81) { canWork = true; if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_65", 100.0f, (bool success) => { }); } }
                        break;
                    case 66:
                        // Cases 66 and 67 use treasure chest kills at 5000 and 10000; any index
                        // above 67 matches no case and leaves canWork false.
                        if (Game_Statistic.TreasureChestKills >= 5000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_66", 100.0f, (bool success) => { }); } }
                        break;
                    case 67:
                        if (Game_Statistic.TreasureChestKills >= 10000) { canWork = true;   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_67", 100.0f, (bool success) => { }); } }
                        break;
                }
                // Unlock path. The flag is set in memory and saved at once under the same key
                // Awake reads, so the unlock survives a restart even when the platform report
                // above was skipped because no user was signed in.
                if (canWork) { ac.open = true; ObscuredPrefs.SetBool("Achievement_" + e, true);
                    // Replaces the dim locked tint set in Awake with full white straight away,
                    // without waiting for a reload.
                    ac.Icon.color = Color.white;
                    // The reward is granted here once at unlock; Awake applies it again on later
                    // loads for achievements already open.
                    ac.AddReward();
                    // After a reward, every object in AllUnits must carry a Units component and
                    // recalculates its damage. DpsCheck then runs with the element at index 1, so
                    // AllUnits needs at least two entries or that call throws.
                    foreach (GameObject Cur in (GS.AllUnits))  {  Cur.GetComponent<Units>().CheckDamage(); }
                    GS.DpsCheck(GS.AllUnits[1]);
                }
            }
        }
        }}
    }
    /// <summary>
    /// Resends a report for every achievement whose condition currently holds, using the same
    /// thresholds and IDs as the switch in FixedUpdate. It ignores the open flags, prefs and
    /// rewards, and changes no local state. FixedUpdate never reports an already-open achievement
    /// again, so this method can deliver unlocks that happened while no user was signed in. Each
    /// report is skipped when the local user is not authenticated, and repeated calls resend the
    /// same 100 percent values. Its thresholds duplicate the switch, so any change must be made in
    /// both places.
    /// </summary>
    public void CheckAchievement()
    {

                // Each check is independent, so one call can report many IDs; for example, 20000
                // clicks reports IDs 00 and 01.
                if (Game_Statistic.Clicks >= 1000) { if (Social.localUser.authenticated){                   Social.ReportProgress("ACHIEVEMENT_ID_00", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.Clicks >= 10000) { if (Social.localUser.authenticated){                 Social.ReportProgress("ACHIEVEMENT_ID_01", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.Clicks >= 100000) {  if (Social.localUser.authenticated){                 Social.ReportProgress("ACHIEVEMENT_ID_02", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.Clicks >= 500000) {  if (Social.localUser.authenticated){                Social.ReportProgress("ACHIEVEMENT_ID_03", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.Clicks >= 1000000) { if (Social.localUser.authenticated){                Social.ReportProgress("ACHIEVEMENT_ID_04", 100.0f, (bool success) => { }); } }
                // The DPS digit-count checks below use the same lengths as cases 5 to 14, from 6
                // up to 58 characters.
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 6) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_05", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 12) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_06", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 17) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_07", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 22) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_08", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 28) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_09", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 34) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_10", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 40) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_11", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 46) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_12", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 52) {    if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_13", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Dps_CopyForText.ToString("F0");
                if (dps.Length >= 58) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_14", 100.0f, (bool success) => { }); } }
                // Location checks mirror cases 15 to 30, from 10 up to 2000 completed locations.
                if (Game_Statistic.LocationComplete >= 10) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_15", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 25) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_16", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 50) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_17", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 100) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_18", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 120) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_19", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 160) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_20", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 200) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_21", 100.0f, (bool success) => { }); } }
                          if (Game_Statistic.LocationComplete >= 400) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_22", 100.0f, (bool success) => { }); }  }
                if (Game_Statistic.LocationComplete >= 600) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_23", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 800) {   if (Social.localUser.authenticated){                  Social.ReportProgress("ACHIEVEMENT_ID_24", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 1000) {   if (Social.localUser.authenticated){                 Social.ReportProgress("ACHIEVEMENT_ID_25", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 1200) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_26", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 1400) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_27", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 1600) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_28", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 1800) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_29", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.LocationComplete >= 2000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_30", 100.0f, (bool success) => { }); } }
                // Restart checks mirror cases 31 to 35.
                if (Game_Statistic.TotalRestart >= 1) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_31", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.TotalRestart >= 3) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_32", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.TotalRestart >= 5) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_33", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.TotalRestart >= 10) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_34", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.TotalRestart >= 25) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_35", 100.0f, (bool success) => { }); } }
                // Kill checks mirror cases 36 to 41.
                if (Game_Statistic.MonsterKills >= 100) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_36", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterKills >= 1000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_37", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterKills >= 10000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_38", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterKills >= 100000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_39", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterKills >= 1000000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_40", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterKills >= 1500000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_41", 100.0f, (bool success) => { }); } }
                // MonsterBuy checks mirror cases 42 to 47.
                if (Game_Statistic.MonsterBuy >= 100) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_42", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterBuy >= 1000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_43", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterBuy >= 10000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_44", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterBuy >= 100000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_45", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterBuy >= 500000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_46", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.MonsterBuy >= 1000000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_47", 100.0f, (bool success) => { }); } }
                // Boss checks mirror cases 48 to 52.
                if (Game_Statistic.BossKilled >= 10) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_48", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.BossKilled >= 100) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_49", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.BossKilled >= 1000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_50", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.BossKilled >= 10000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_51", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.BossKilled >= 100000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_52", 100.0f, (bool success) => { }); } }
                // Gold digit-count checks mirror cases 53 to 65. For example, Gold of
                // 1000000000000000 prints with 16 digits and reports IDs 53 and 54.
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 10) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_53", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 16) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_54", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 21) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_55", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 27) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_56", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 33) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_57", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 39) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_58", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 45) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_59", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 51) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_60", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 57) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_61", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 63) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_62", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 69) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_63", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 75) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_64", 100.0f, (bool success) => { }); } }
                dps = Game_Statistic.Gold.ToString("F0");
                if (dps.Length >= 81) {  if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_65", 100.0f, (bool success) => { }); } }
                // The last two checks mirror cases 66 and 67, the treasure chest kill thresholds.
                if (Game_Statistic.TreasureChestKills >= 5000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_66", 100.0f, (bool success) => { }); } }
                if (Game_Statistic.TreasureChestKills >= 10000) {   if (Social.localUser.authenticated){                    Social.ReportProgress("ACHIEVEMENT_ID_67", 100.0f, (bool success) => { }); } }




    }
}
