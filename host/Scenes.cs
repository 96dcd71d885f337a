/*
 * Builds the loader scene and the game scene as object trees, then wires each script's public
 * fields to the objects, labels and buttons it reads. Session registers Loader for level 0 and
 * Game for levels 1 to 3, so every level load runs one of them. Each builder first clears
 * Session.Buttons, which leaves only the current scene's buttons reachable by name. Obj, Label,
 * Button, Pool and Clip create objects, and SetLabels and Fill set fields by reflection. Fill runs
 * after explicit wiring, so it only covers references that are still empty.
 */
using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds the scenes as Unity's scene files held them: scene 0, the loader, and the game scene
/// (levels 1, 2 and 3) with every object the scripts reference. Data that the scene held (upgrade
/// costs, texts, types and values, talent names and caps, achievement texts and rewards, enemy
/// names) are plain placeholders made in loops.
/// </summary>
public class Scenes
{
    /// <summary>
    /// Turret numbers that own a skill; the position plus one is the skill number, so turret 10 at
    /// index 2 gets skill 3, SkillUse "skill3" and block "SkillBlock_3".
    /// </summary>
    static readonly int[] SkillUnits = { 2, 3, 10, 14, 16, 18, 21, 23, 24 };
    /// <summary>
    /// Required level for each of the seven upgrade icons, read by index k as icon k+1 is built.
    /// </summary>
    static readonly int[] NeedLevel = { 10, 25, 50, 75, 100, 125, 150 };

    /// <summary>
    /// Game sets these and Panel reads them, so every panel built after they are set shares the
    /// same cameras and bless panel.
    /// </summary>
    readonly Session session;
    Camera particleCamera, blessCamera;
    GameObject blessPanel;

    /// <summary>
    /// Keeps the session so that Button can register each created button in its Buttons table.
    /// </summary>
    public Scenes(Session session)
    {
        this.session = session;
    }

    /// <summary>
    /// Level 0: a single Loader object whose "play" button calls LoadLevel.Go.
    /// </summary>
    public void Loader()
    {
        // Button writes by name without removing anything, so without this clear the previous
        // scene's buttons would stay pressable.
        session.Buttons.Clear();
        GameObject loader = Obj("Loader", null);
        LoadLevel load = loader.AddComponent<LoadLevel>();
        loader.AddComponent<LogOutputInitializer>();
        Button("play", loader, load.Go);
    }

    /// <summary>
    /// Level 1, 2 or 3: builds the HUD, the battle, the panels, the tabs, the turrets, the talents,
    /// the achievements and the blessings. Components are added in this order, and the generic Fill
    /// passes come last.
    /// </summary>
    public void Game()
    {
        session.Buttons.Clear();

        // The main camera: Control wakes before Game_Statistic, which sets Game_Statistic.Camera.
        GameObject cam = Obj("Main Camera", null);
        cam.AddComponent<Camera>();
        Control control = cam.AddComponent<Control>();
        Game_Statistic gs = cam.AddComponent<Game_Statistic>();
        CheckAch checkAch = cam.AddComponent<CheckAch>();
        Crystal crystal = cam.AddComponent<Crystal>();
        cam.AddComponent<EnemyStat>();
        GameObject particle = Obj("ParticleCamera", null);
        particle.tag = "CameraParticle";
        particleCamera = particle.AddComponent<Camera>();
        GameObject bless = Obj("BlessCamera", null);
        bless.tag = "CameraBless";
        blessCamera = bless.AddComponent<Camera>();
        // The bless camera starts off; the particle camera stays on.
        blessCamera.enabled = false;

        // What the screen always shows.
        GameObject hud = Obj("HUD", null);
        control.Text_Gold = Label("Text_Gold", hud);
        control.Text_EnemyHp = Label("Text_EnemyHp", hud);
        control.Text_EnemyName = Label("Text_EnemyName", hud);
        control.NeedKill = Label("NeedKill", hud);
        control.LevelLocation = Label("LevelLocation", hud);
        control.Skull = Obj("Skull", hud);
        control.Timer = Obj("Timer", hud, false);
        control.TimerBoss = Label("TimerBoss", control.Timer);
        // The scene's boss time, as the scripts set it everywhere else with no talent.
        control.timerBoss = 30;
        control.HP_Monster = Obj("HP_Monster", hud).AddComponent<UISlider>();
        gs.Text_Dps = Label("Text_Dps", hud);
        gs.Text_Damage_Click = Label("Text_Damage_Click", hud);
        gs.Text_Crystal = Label("Text_Crystal", hud);
        gs.RootUnusedBless = Label("RootUnusedBless", hud);
        gs.TextRewardForBoss = Label("TextRewardForBoss", hud);
        control.Sound = Obj("Sound", hud);
        control.Sound.AddComponent<AudioSource>();
        control.Audio_ClickPanel = Clip("ClickPanel", 0.2f);
        control.Audio_NextLevel = Clip("NextLevel", 1f);

        GameObject strip = Obj("Levels", hud);
        // Five level slots; each Location button calls its own ChangeLocation and gets a
        // Text_Level label, and gs keeps the slot objects in order.
        gs.Loc_Scene = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            Location location = Button<Location>("slot" + (i + 1), strip, l => l.ChangeLocation);
            location.Text_Level = Label("Text_Level_" + (i + 1), location.gameObject);
            gs.Loc_Scene[i] = location.gameObject;
        }
        gs.BLock_LocScroll = Obj("BLock_LocScroll", strip);
        gs.CurrentLoc_Light = Obj("CurrentLoc_Light", strip);
        Button("arrow_left", hud, gs.ArrowLeft);
        Button("arrow_right", hud, gs.ArrowRight);
        // The farm button's Wire has no click. The same UISprite instance is given to both
        // Farm.FarmSprite and gs.FarmSprite.
        GameObject farm = Button("farm", hud, null);
        farm.AddComponent<Farm>().FarmSprite = gs.FarmSprite = farm.AddComponent<UISprite>();

        // The fight: the tap target, enemies, coins and effect pools.
        GameObject battle = Obj("Battle", null);
        control.Button = Obj("Button", battle);
        control.Button.AddComponent<BoxCollider>();
        // Session's tap command touches this object's position, and there a world point is a
        // screen point, so the tap lands at x 0, y 200.
        control.Button.transform.localPosition = new Vector3(0, 200, 0);
        control.Respawn = Obj("Respawn", battle);
        control.Explosion = Obj("Explosion", battle);
        control.Explosion.AddComponent<ParticleEmitter>();
        // Three enemy objects built by EnemyObject, all inactive, with numbered names in both
        // languages.
        control.AllEnemy = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            control.AllEnemy[i] = EnemyObject("Enemy_" + (i + 1), battle, control, gs);
            Enemy enemy = control.AllEnemy[i].GetComponent<Enemy>();
            enemy.name_eng = "Tank " + (i + 1);
            enemy.name_rus = "Танк " + (i + 1);
        }
        // The chest is built like an enemy but flagged as Treasure.
        control.TreasureChest = EnemyObject("TreasureChest", battle, control, gs);
        control.TreasureChest.GetComponent<Enemy>().Treasure = true;
        // One set of 16 clips, MoneyFall_0 to MoneyFall_15, shared by all nine coin groups.
        AnimationClip[] fall = new AnimationClip[16];
        for (int i = 0; i < fall.Length; i++) fall[i] = new AnimationClip { name = "MoneyFall_" + i };
        control.AllMoney = new GameObject[9];
        for (int i = 0; i < 9; i++)
        {
            GameObject coins = Obj("Money_" + (i + 1), battle, false);
            // Groups 1 to 8 hold as many coins as their number; the ninth (i = 8) holds 10.
            int count = i < 8 ? i + 1 : 10;
            for (int c = 0; c < count; c++)
            {
                GameObject coin = Obj("Coin", coins);
                coin.tag = "Money";
                coin.AddComponent<Animation>();
                // Each coin's renderer draws at sorting order 5 and carries the Money tag.
                coin.AddComponent<Renderer>().sortingOrder = 5;
            }
            MoneyFall moneyFall = coins.AddComponent<MoneyFall>();
            moneyFall.Number = count;
            moneyFall.MoneyFallAnim = fall;
            moneyFall.Respawn = control.Respawn.transform;
            control.AllMoney[i] = coins;
        }
        // Effect pools: 10 hits, 5 crits and 10 purchase effects, each object with the listed
        // components.
        control.Hit = Pool("Hit", 10, battle, typeof(Animation), typeof(AudioSource));
        control.CritPref = Pool("CritPref", 5, battle, typeof(ParticleEmitter), typeof(AudioSource));
        control.BuyPref = Pool("BuyPref", 10, battle, typeof(ParticleEmitter), typeof(AudioSource));
        // Sixteen money-text roots under Respawn; the loop below gives each root one TextMoney
        // label with its own Animation.
        control.Text_MoneyRoot = Pool("Text_MoneyRoot", 16, control.Respawn);
        control.TextMoney = new GameObject[16];
        for (int i = 0; i < 16; i++)
        {
            control.TextMoney[i] = Label("TextMoney_" + (i + 1), control.Text_MoneyRoot[i]).gameObject;
            control.TextMoney[i].AddComponent<Animation>();
        }
        control.Background = new GameObject[8];
        GameObject backgrounds = Obj("Backgrounds", null);
        // Eight backgrounds; only the first starts active and is the current one.
        for (int i = 0; i < 8; i++) control.Background[i] = Obj("Background_" + (i + 1), backgrounds, i == 0);
        control.CurrentBackground = control.Background[0];

        // Panels; a closed panel is inactive.
        ControlPanel blessInfo = Panel("Panel_Info_Bless");
        // blessInfo was created before blessPanel was assigned, so Panel gave it the old value;
        // the field is set again just below.
        blessPanel = blessInfo.gameObject;
        gs.Panel_after_resetBless = blessPanel;
        blessInfo.Panel_after_resetBless = blessPanel;
        ControlPanel info = Panel("Panel_Info_Unit");
        ControlPanel talantPanel = Panel("Panel_Talant");
        ControlPanel achPanel = Panel("Panel_Achievement");
        ControlPanel exit = Panel("Panel_Exit");
        ControlPanel restart = Panel("Panel_Info_Restart");
        ControlPanel about = Panel("Panel_Info_About");
        ControlPanel blessReset = Panel("Panel_Info_Bless_Reset");
        ControlPanel buyCrystal = Panel("Panel_BuyCrystal");
        ControlPanel buyBless = Panel("Panel_BuyBless");
        // The exit button carries its own ControlPanel, which the back key opens through Control.
        ControlPanel exitButton = Button<ControlPanel>("open_Panel_Exit", hud, p => p.OpenPanel);
        exitButton.Panel = exit.gameObject;
        exitButton.ParticleCamera = particleCamera;
        exitButton.BlessCamera = blessCamera;
        control.ExitButton = exitButton.gameObject;
        control.InfoPanel = info.gameObject;
        control.AchPanel = achPanel.gameObject;
        Button("exit", exit.gameObject, gs.Exit);
        // Both restart texts get fixed text; the other restart labels start empty, and Session's
        // show skips them until a script writes them.
        restart.Info_Restart_Text = Label("Info_Restart_Text", restart.gameObject, "Restart for stars").gameObject;
        restart.Cannot_Restart_Text = Label("Cannot_Restart_Text", restart.gameObject, "Restart not open yet").gameObject;
        restart.Text_CrystalSoul = Label("Text_CrystalSoul", restart.gameObject);
        restart.Text_Accept_Restart = Label("Text_Accept_Restart", restart.gameObject);
        gs.Restart_text_crystal = Label("Restart_text_crystal", restart.gameObject);
        Button("restart", restart.gameObject, gs.Restart);
        about.Text_id = Label("Text_id", about.gameObject);
        // The reset cost label starts at "2".
        gs.Text_Cost_Reset_Bless = Label("Text_Cost_Reset_Bless", blessReset.gameObject, "2");
        Button("back_bless", blessReset.gameObject, gs.BackBless);
        gs.Text_Crystal_Buy_1 = Label("Text_Crystal_Buy_1", buyCrystal.gameObject);
        gs.Text_Crystal_Buy_2 = Label("Text_Crystal_Buy_2", buyCrystal.gameObject);
        gs.Text_Crystal_Buy_3 = Label("Text_Crystal_Buy_3", buyCrystal.gameObject);
        gs.Text_Crystal_Buy_4 = Label("Text_Crystal_Buy_4", buyCrystal.gameObject);
        gs.Text_Crystal_Buy_5 = Label("Text_Crystal_Buy_5", buyCrystal.gameObject);
        // Five crystal packs and five bless packs; pack k carries count k.
        for (int k = 1; k <= 5; k++)
        {
            Button<CrystalBuy_ID>("crystal_pack" + k, buyCrystal.gameObject, b => b.Buy).buy_crystal_count = k;
            Button<BlesslBuy_ID>("bless_pack" + k, buyBless.gameObject, b => b.Buy).buy_bless_count = k;
        }
        // The open button's name uses the panel object's name, for example
        // "open_Panel_Info_Restart".
        foreach (ControlPanel panel in new[] { restart, about, blessInfo, buyCrystal })
        {
            Button("open_" + panel.name, hud, panel.OpenPanel);
        }
        // This open button is a child of the bless panel, so it only counts as shown while that
        // panel is active.
        Button("open_" + buyBless.name, blessPanel, buyBless.OpenPanel);

        // The rating popup starts inactive, and its three answers have their colliders off.
        // Session refuses to press them until something turns the collider back on.
        gs.Panel_info_otziv = Obj("Panel_Otziv", null, false);
        gs.Text_otziv = Label("Text_otziv", gs.Panel_info_otziv);
        GameObject links = Obj("Links", null);
        Link link = links.AddComponent<Link>();
        gs.Otziv_Now = Button("rate_now", gs.Panel_info_otziv, link.Otziv_now);
        gs.Otziv_Later = Button("rate_later", gs.Panel_info_otziv, link.Otziv_not_now);
        gs.Otziv_Never = Button("rate_never", gs.Panel_info_otziv, link.Otziv_never);
        foreach (GameObject answer in new[] { gs.Otziv_Now, gs.Otziv_Later, gs.Otziv_Never }) answer.collider.enabled = false;

        // The shared turret info panel: 7 upgrade icons, their locks and the buy button.
        GameObject infoGo = info.gameObject;
        info.Check = Obj("Check", infoGo);
        info.BuyInfo = Obj("BuyInfo", infoGo);
        // The shared buy button calls Upgrade_ClickDamage on its own Upgrade_Buy. The Check and
        // BuyInfo objects are shared with the info panel.
        Upgrade_Buy upgradeBuy = Button<Upgrade_Buy>("upgrade_buy", infoGo, u => u.Upgrade_ClickDamage);
        GameObject upgradeButton = upgradeBuy.gameObject;
        upgradeButton.AddComponent<AudioSource>();
        upgradeBuy.Check = info.Check;
        upgradeBuy.BuyInfo = info.BuyInfo;
        GameObject[] icons = new GameObject[7];
        GameObject[] locks = new GameObject[7];
        GameObject light = Obj("Light", infoGo);
        UILabel textInfo = Label("Text_info", infoGo);
        UILabel buyText = Label("BuyButton_Text", upgradeButton, "Buy");
        UILabel upgradeCost = Label("Upgrade_Cost", infoGo);
        // All seven Upgrade icons share one light, one info label, one buy label and one cost
        // label. Each icon keeps its own number, required level and sprite.
        for (int k = 0; k < 7; k++)
        {
            Upgrade upgrade = Button<Upgrade>("upgrade" + (k + 1), infoGo, u => u.clickUpgrade);
            icons[k] = upgrade.gameObject;
            upgrade.Light = light;
            upgrade.Panel_Info = infoGo;
            upgrade.Button_Buy = upgradeButton;
            upgrade.Text_info = textInfo;
            upgrade.BuyButton_Text = buyText;
            upgrade.Upgrade_Cost = upgradeCost;
            upgrade.number = k + 1;
            upgrade.needlvl = NeedLevel[k];
            upgrade.UB = upgradeBuy;
            upgrade.Image = icons[k].AddComponent<UISprite>();
            upgrade.Upgrade_Color = upgrade.Image;
            // The suffix keeps blank names unique per icon, for example "_3" for the third.
            Fill(upgrade, "_" + (k + 1));
            locks[k] = Obj("Upgrade_Block_" + (k + 1), infoGo);
        }

        // The tabs: turrets and talents, skills, statistics and settings.
        GameObject turrets = Obj("Turrets", null);
        GameObject skills = Obj("Skills", null);
        GameObject stats = Obj("Stats", null);
        Tab[] tabs = new Tab[3];
        GameObject[] tabObjects = new GameObject[3];
        GameObject[] insides = { turrets, skills, stats };
        // Three tabs, each with an Open marker (inactive), a Close marker (active), a scroll view
        // on its content and a ScrollBar child.
        for (int t = 0; t < 3; t++)
        {
            Tab tab = tabs[t] = Button<Tab>("Tab_" + (t + 1), null, b => b.PressTab);
            tabObjects[t] = tab.gameObject;
            tab.Open = Obj("Open", tabObjects[t], false);
            tab.Close = Obj("Close", tabObjects[t]);
            tab.Inside = insides[t];
            insides[t].AddComponent<UIScrollView>();
            insides[t].AddComponent<UIPanel>();
            tab.Inside_2 = Obj("ScrollBar", tabObjects[t]);
            tab.Inside_2.AddComponent<UIScrollBar>();
        }
        // Each tab lists the two others: tab 0 gets 1 and 2, tab 1 gets 2 and 0, tab 2 gets 0 and
        // 1.
        for (int t = 0; t < 3; t++) tabs[t].OtherTab = new[] { tabObjects[(t + 1) % 3], tabObjects[(t + 2) % 3] };
        gs.Tab_1 = tabObjects[0];
        gs.TabSkillPanel = tabs[1];
        gs.TabStatPanel = tabs[2];

        SkillUse[] skillUse = new SkillUse[9];
        for (int k = 1; k <= 9; k++)
        {
            string method = "UseSkill_" + k;
            // The click is bound by name to UseSkill_k on this instance. CreateDelegate throws if
            // SkillUse has no such method, and method is declared inside the loop, so each button
            // keeps its own name.
            SkillUse use = skillUse[k - 1] = Button<SkillUse>("skill" + k, skills, u => (Action)Delegate.CreateDelegate(typeof(Action), u, method));
            GameObject button = use.gameObject;
            // Skill buttons start with their collider off, so a press is refused until a script
            // enables it.
            button.collider.enabled = false;
            use.BackIcon = button.AddComponent<UISprite>();
            use.TextTime = Label("TextTime_" + k, button);
            use.Gold = control.Text_Gold;
            use.GS = gs;
            if (k == 1)
            {
                // Only the first skill gets a hit object, inactive, in the battle tree.
                use.Skill_1_Hit = Obj("Skill_1_Hit", battle, false);
                use.Skill_1_Hit.AddComponent<Animation>();
            }
            // The lock object is named per skill so that the turret owning skill k can find it by
            // name further down.
            Obj("SkillBlock_" + k, button);
        }
        // Every SkillUse gets the same reference, the eighth one.
        foreach (SkillUse use in skillUse) use.SU_8 = skillUse[7];
        gs.SU_1 = skillUse[0]; gs.SU_2 = skillUse[1]; gs.SU_3 = skillUse[2];
        gs.SU_4 = skillUse[3]; gs.SU_5 = skillUse[4]; gs.SU_6 = skillUse[5];
        gs.SU_7 = skillUse[6]; gs.SU_8 = skillUse[7]; gs.SU_9 = skillUse[8];

        // 26 turrets, each with its info, buy and bless icon buttons.
        GameObject[] units = new GameObject[26];
        // All 26 turrets are created before any is wired, so NextUnit can point to the following
        // turret.
        for (int n = 1; n <= 26; n++)
        {
            units[n - 1] = Obj("Unit_" + n, turrets);
            units[n - 1].tag = "Units";
            units[n - 1].AddComponent<Units>();
        }
        // Nine labels on the info panel, given to every turret by field name. The names must match
        // Units fields exactly as spelled, because GetField returns null for a mismatch and
        // SetValue then fails.
        UILabel[] shared = new UILabel[9];
        string[] sharedNames = { "Panel_UnitLevel", "Panel_Unit_Name", "Panel_Uniy_Damage_Current", "Panel_Unity_Damage_Next",
            "Text_Info_Upgrade", "Text_Buy_Upgrade", "Text_Cost_Upgrade", "DPS_Restart_X_Numberm", "DPS_Restart_Level_Number" };
        for (int i = 0; i < shared.Length; i++) shared[i] = Label(sharedNames[i], infoGo);
        UISprite panelIcon = Obj("Panel_Icon", infoGo).AddComponent<UISprite>();
        for (int n = 1; n <= 26; n++)
        {
            GameObject u = units[n - 1];
            Units unit = u.GetComponent<Units>();
            unit.Number = n;
            unit.InfoPanel = infoGo;
            unit.Upgrade_Buy = upgradeButton;
            unit.UpgradeIcon = icons;
            unit.Upgrade_Block = locks;
            // The last turret has no next one.
            unit.NextUnit = n < 26 ? units[n] : null;
            SetLabels(unit, shared);
            unit.Panel_Icon = panelIcon;
            unit.Name = unit.NameUnit = Label("Name_" + n, u, "Turret " + n);
            unit.Text_Buy = Label("Text_Buy_" + n, u, "Buy");
            unit.BlessIcon = Obj("BlessIcon_" + n, u).AddComponent<UISprite>();
            unit.BlessIcon.enabled = false;
            Button("unit" + n, u, unit.ShowInfoPanel);
            GameObject buy = Button("buy" + n, u, null);
            buy.AddComponent<BuyUnitClick>().unit = unit;
            unit.Button_Buy = buy;
            // The bless icon's ControlPanel opens the bless reset panel, and its BlessIcon points
            // back to the turret.
            ControlPanel reset = Button<ControlPanel>("bless_icon" + n, u, p => p.OpenPanel);
            GameObject blessIcon = reset.gameObject;
            blessIcon.AddComponent<BlessIcon>().Father = u;
            reset.Panel = blessReset.gameObject;
            reset.ParticleCamera = particleCamera;
            reset.BlessCamera = blessCamera;
            reset.Panel_after_resetBless = blessPanel;
            // This is the BoxCollider that Button added; it starts off.
            unit.Bles_Coll = blessIcon.GetComponent<BoxCollider>();
            unit.Bles_Coll.enabled = false;
            unit.typeUpdate = new CodeStage.AntiCheat.ObscuredTypes.ObscuredInt[7];
            unit.value_update = new double[7];
            unit.UpgradeCost = new string[7];
            unit.Upgrade_Text = new string[7];
            unit.Uprgade_Text_eng = new string[7];
            // 0 when the turret is not in SkillUnits, because IndexOf gives -1.
            int skill = Array.IndexOf(SkillUnits, n) + 1;
            for (int k = 0; k < 7; k++)
            {
                // Turret 1 uses the first type table and every other turret the second. Turret 20
                // overrides the fifth upgrade to type 8, and a skill turret sets its sixth to 8
                // plus its skill, so turret 10 gets 11.
                int type = n == 1 ? new[] { 1, 3, 1, 4, 7, 1, 6 }[k] : new[] { 2, 2, 5, 6, 2, 0, 0 }[k];
                if (n == 20 && k == 4) type = 8;
                if (skill > 0 && k == 5) type = 8 + skill;
                double[] values = { 0, 1, 1, 2, 5, 0.1, 0.1, 0.01 };
                unit.typeUpdate[k] = type;
                // Only types 1 to 7 read the table, so type 4 gives 5 and type 6 gives 0.1; types
                // 0 and 8 and above give 0.
                unit.value_update[k] = type >= 1 && type <= 7 ? values[type] : 0;
                // The cost is 5 times 10 to the power n+k, written with "R": turret 1, upgrade 1
                // gives "50", and turret 2, upgrade 4 gives "500000".
                unit.UpgradeCost[k] = (5 * Math.Pow(10, n + k)).ToString("R");
                unit.Upgrade_Text[k] = "Улучшение " + (k + 1);
                unit.Uprgade_Text_eng[k] = "Upgrade " + (k + 1);
            }
            // A skill turret links to its SkillUse and to the block found by name. Find returns
            // null if no object with that name has been created.
            if (skill > 0)
            {
                unit.haveSkill = true;
                unit.SU = skillUse[skill - 1];
                unit.SkillBlock = Find("SkillBlock_" + skill);
            }
            // Fills only the references still empty after the wiring above, each blank named with
            // the turret number.
            Fill(unit, "_" + n);
        }
        gs.AllUnits = units;
        gs.Unit_1 = units[0].GetComponent<Units>();

        // 24 talents and the reset, in the turrets tab; the shared talent panel.
        GameObject talantList = Obj("Talants", turrets);
        GameObject talantGo = talantPanel.gameObject;
        // One buy button serves all talents. It also carries Talant_MassBuy, and it has a pool of
        // seven crystal sounds.
        TalantBuy talantBuy = Button<TalantBuy>("talent_buy", talantGo, b => b.BuyTalant);
        GameObject buyTalant = talantBuy.gameObject;
        buyTalant.AddComponent<Talant_MassBuy>();
        talantBuy.CrystalValue = gs.Text_Crystal;
        talantBuy.sound_crystal = Pool("Sound_Crystal", 7, talantGo, typeof(AudioSource));
        UILabel textOpen = Label("Text_Open", buyTalant);
        string[] talantShared = { "Talant_Panel_Level", "Talant_Panel_Cost", "Talant_Panel_Info", "Text_Name", "Text_MaximumLevel",
            "Text_NextLevel", "Text_CurrentLevelPercent", "Text_NextLevelPercent" };
        UILabel[] talantLabels = new UILabel[talantShared.Length];
        // Eight labels on the talent panel, given by field name to every talent as with the
        // turrets.
        for (int i = 0; i < talantShared.Length; i++) talantLabels[i] = Label(talantShared[i], talantGo);
        UISprite talantIcon = Obj("Talant_Icon", talantGo).AddComponent<UISprite>();
        for (int n = 1; n <= 24; n++)
        {
            Talants talant = Button<Talants>("talent" + n, talantList, b => b.OpenPanel);
            GameObject t = talant.gameObject;
            t.tag = "Talant";
            talant.Number = n;
            // Talent caps: talent 12 has 0, talent 14 has 5, and every other talent has 20.
            talant.MaximumLevel = n == 12 ? 0 : n == 14 ? 5 : 20;
            talant.talant_name_eng = "Talent " + n;
            talant.talant_name_rus = "Талант " + n;
            talant.talant_info_eng = "Talent " + n + " effect";
            talant.talant_info_rus = "Эффект таланта " + n;
            talant.TalantPanel = talantGo;
            talant.ButtonBuy = buyTalant;
            SetLabels(talant, talantLabels);
            talant.Text_Open = textOpen;
            talant.Talant_Icon = talantIcon;
            talant.Text_Level = Label("Talant_Level_" + n, t);
            talant.Talant_Sprite = t.AddComponent<UISprite>();
            Fill(talant, "_" + n);
        }
        // The reset lives outside the turrets tab: it switches that tab's content on to find the
        // talents, then off again.
        ResetTalants resetTalants = Button<ResetTalants>("reset_talants", stats, r => r.Reset);
        gs.ResetTalantsButton = resetTalants.gameObject;
        resetTalants.CrystalValue = gs.Text_Crystal;
        gs.Text_Reset_Talants = Label("Text_Reset_Talants", gs.ResetTalantsButton, "Reset");
        Fill(resetTalants, "");

        // Statistics, settings, language, services, links and the 68 achievements.
        foreach (string name in new[] { "Stat_Clicks", "Stat_MonsterKills", "Stat_BossKilled", "Stat_TreasureChest", "Stat_BuyUnits",
            "Stat_CritDamage", "Stat_ChanceCrit", "Stat_MaxLevel", "Stat_Restart", "Stat_Time_in_Game", "Stat_Monster_Buy" })
        {
            // Each statistic label is given to the Game_Statistic field with the same name, so
            // every name must exist there.
            SetLabels(gs, Label(name, stats));
        }
        string[] switches = { "MonsterSwitch", "PurchaseSwitch", "CriticalSwitch", "GoldTextSwitch" };
        for (int k = 1; k <= 4; k++)
        {
            string method = switches[k - 1];
            // Each of the four settings rows is bound by name to its switch method, and its number
            // runs from 1 to 4.
            Settings row = Button<Settings>("setting" + k, stats, r => (Action)Delegate.CreateDelegate(typeof(Action), r, method));
            row.number = k;
            row.Text_switch = Label("Text_switch_" + k, row.gameObject);
            row.Text_switch.gameObject.AddComponent<UILocalize>();
        }
        Audio audio = Button<Audio>("sound", stats, a => a.AudioSwitch);
        audio.Text_switch = Label("Text_sound", audio.gameObject);
        audio.Text_switch.gameObject.AddComponent<UILocalize>();
        LanguageSelect language = Obj("Language", stats).AddComponent<LanguageSelect>();
        Button("lang_ru", stats, language.Rus_Language);
        Button("lang_en", stats, language.Eng_Language);
        Button("link_store", stats, link.OpenURL_SpeedClicker);
        Button("link_group", stats, link.VK_Group);
        Button("link_author", stats, link.VK_Author);
        Button<UIMailButton>("mail", stats, m => m.SendEmail);
        // The connect button calls ConnectGameCenter with 0 through a lambda, since the method
        // takes an argument.
        gs.ServiceConnect = Button("connect", stats, () => gs.ConnectGameCenter(0));
        gs.ServiceConnect.AddComponent<UISprite>();
        gs.Service_Text = Label("Service_Text", gs.ServiceConnect);
        Button("achievements", stats, gs.ShowAchievement);
        gs.ButtonLeader = Button("leaderboard", stats, gs.ShowLeader);
        GameObject achList = Obj("Achievements", stats);
        GameObject achGo = achPanel.gameObject;
        UISprite achIcon = Obj("Ach_Icon", achGo).AddComponent<UISprite>();
        UILabel quest = Label("Text_Quest", achGo);
        UILabel reward = Label("Text_Reward", achGo);
        // 68 achievements share one panel icon, quest label and reward label; each has numbered
        // texts and a reward of 0.05.
        checkAch.Achievements = new GameObject[68];
        for (int i = 0; i < 68; i++)
        {
            Achievements ach = Button<Achievements>("ach" + (i + 1), achList, b => b.OpenPanel);
            GameObject a = ach.gameObject;
            ach.AchPanel = achGo;
            ach.Ach_Icon = achIcon;
            ach.Icon = a.AddComponent<UISprite>();
            ach.Text_Quest = quest;
            ach.Text_Reward = reward;
            ach.CurrentTextQuest_eng = "Achievement " + (i + 1);
            ach.CurrentTextQuest_rus = "Достижение " + (i + 1);
            ach.CurrentTextReward_eng = "+5% damage";
            ach.CurrentTextReward_rus = "+5% урона";
            ach.Reward = 0.05;
            ach.ParticleCamera = particleCamera;
            checkAch.Achievements[i] = a;
        }

        // Blessings: the bless panel's button, the per-turret views and the effects.
        BlessUse blessUse = Button<BlessUse>("bless_use", blessPanel, b => b.UseBless);
        GameObject useBless = blessUse.gameObject;
        // One label fills three fields, and the text label below fills four, so a write through
        // any of them shows in all.
        blessUse.UnusedBless = blessInfo.UnusedBless = gs.UnusedBless = Label("UnusedBless", blessPanel);
        blessUse.RootUnusedBless = gs.RootUnusedBless;
        blessUse.Text_Buy = blessInfo.Text_Buy = gs.Text_Buy_Bless = crystal.Text_Buy_Bless = Label("Text_Buy_Bless", useBless, "Bless");
        blessUse.Units = units;
        // Twenty-six bless views, one per turret in the same order as units, each with a hidden
        // back sprite and a percent label.
        blessUse.BlessUnits = Pool("BlessUnit", 26, blessPanel);
        blessUse.BackBlessQuad = new UISprite[26];
        blessUse.TextBlessPercent = new UILabel[26];
        for (int i = 0; i < 26; i++)
        {
            blessUse.BackBlessQuad[i] = blessUse.BlessUnits[i].AddComponent<UISprite>();
            blessUse.BackBlessQuad[i].enabled = false;
            blessUse.TextBlessPercent[i] = Label("TextBlessPercent_" + (i + 1), blessUse.BlessUnits[i]);
        }
        blessUse.BuyBlessEffect = Pool("BuyBlessEffect", 3, blessPanel, typeof(ParticleEmitter));
        Fill(blessUse, "");

        // Music, the FPS overlays, the start popup and the install id.
        GameObject music = Obj("Music", null);
        music.AddComponent<AudioSource>();
        // Three tracks whose lengths are set to 150, 170 and 130 seconds.
        music.AddComponent<Music>().Music_ = new[] { Clip("Track_1", 150), Clip("Track_2", 170), Clip("Track_3", 130) };
        Obj("FPS", null).AddComponent<FPS>();
        Obj("FpsTest", null).AddComponent<FpsTest>();
        GameObject popup = Obj("Popup", null);
        popup.AddComponent<StartClose>();
        Label("Popup_Text", popup, "Tap the tanks!");
        Obj("Flurry", null).AddComponent<Flurry>();

        // These passes come last so that every reference wired above is kept. Each panel's blanks
        // carry the panel's name as their suffix.
        foreach (ControlPanel panel in new[] { blessInfo, info, talantPanel, achPanel, exit, restart, about, blessReset, buyCrystal, buyBless })
        {
            Fill(panel, "_" + panel.name);
        }
        Fill(control, "");
        Fill(gs, "");
        Fill(crystal, "");
    }

    /// <summary>
    /// An inactive enemy with an Animator, an explosion clip and an Enemy script wired to the
    /// shared name label and boss reward label.
    /// </summary>
    GameObject EnemyObject(string name, GameObject parent, Control control, Game_Statistic gs)
    {
        GameObject go = Obj(name, parent, false);
        Animator animator = go.AddComponent<Animator>();
        go.AddComponent<AudioSource>().clip = Clip("Explode", 1f);
        Enemy enemy = go.AddComponent<Enemy>();
        enemy.anim = animator;
        enemy.TextNameEnemy = control.Text_EnemyName;
        enemy.TextRewardForBoss = gs.TextRewardForBoss;
        return go;
    }

    /// <summary>
    /// An inactive panel tagged Panel that points to itself and to the current cameras and bless
    /// panel. Its close button is named "close_" plus the panel name.
    /// </summary>
    ControlPanel Panel(string name)
    {
        GameObject go = Obj(name, null, false);
        go.tag = "Panel";
        ControlPanel panel = go.AddComponent<ControlPanel>();
        panel.Panel = go;
        panel.ParticleCamera = particleCamera;
        panel.BlessCamera = blessCamera;
        panel.Panel_after_resetBless = blessPanel;
        Button("close_" + name, go, panel.ClosePanel);
        return panel;
    }

    /// <summary>
    /// Makes count objects named name_1 to name_count under the parent.
    /// </summary>
    static GameObject[] Pool(string name, int count, GameObject parent, params Type[] components)
    {
        GameObject[] pool = new GameObject[count];
        for (int i = 0; i < count; i++)
        {
            pool[i] = Obj(name + "_" + (i + 1), parent);
            foreach (Type type in components)
            {
                // The type is only known at run time, so the generic AddComponent is closed over
                // it by reflection.
                typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(pool[i], null);
            }
        }
        return pool;
    }

    static AudioClip Clip(string name, float length)
    {
        return new AudioClip { name = name, length = length };
    }

    /// <summary>
    /// The object is attached under the parent when one is given; active defaults to true.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// A child object with a UILabel whose text defaults to empty; Session's show lists only labels
    /// with text.
    /// </summary>
    static UILabel Label(string name, GameObject parent, string text = "")
    {
        UILabel label = Obj(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    /// <summary>A button: a collider that NGUI touches, and the method the scene wires to its click.</summary>
    GameObject Button(string name, GameObject parent, Action onClick)
    {
        // The collider makes the object pressable for Session, and the name is the key the press,
        // hold and drag commands use. A later button with the same name replaces this entry.
        GameObject go = Obj(name, parent);
        go.AddComponent<BoxCollider>();
        go.AddComponent<Wire>().onClick = onClick;
        session.Buttons[name] = go;
        return go;
    }

    /// <summary>Hands each label to the script's field of the same name, as a shared panel's labels are handed to every owner.</summary>
    static void SetLabels(MonoBehaviour script, params UILabel[] labels)
    {
        // GetField with a label name that the script lacks gives null, and the SetValue call then
        // throws.
        foreach (UILabel label in labels) script.GetType().GetField(label.name).SetValue(script, label);
    }

    /// <summary>A button with the script whose method its click calls.</summary>
    T Button<T>(string name, GameObject parent, Func<T, Action> click) where T : MonoBehaviour, new()
    {
        // The script must exist before click can pick its method, so the button starts with no
        // click and gets one after the script is added.
        GameObject go = Button(name, parent, null);
        T script = go.AddComponent<T>();
        go.GetComponent<Wire>().onClick = click(script);
        return script;
    }

    /// <summary>Gives each still-empty GameObject or NGUI widget reference a blank object of its own.</summary>
    static void Fill(MonoBehaviour script, string suffix)
    {
        // Scans public instance fields. GameObject fields get a blank child named field name plus
        // suffix, and widget-type fields get that child with a component of the field's exact
        // type.
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
        {
            Type type = field.FieldType;
            bool widget = type.IsSubclassOf(typeof(UIWidget)) || type == typeof(UIAtlas) || type == typeof(UIGrid) || type == typeof(UIButton);
            // Skips any field that is neither a GameObject nor a widget, and any field that
            // already holds an object.
            if (type != typeof(GameObject) && !widget || field.GetValue(script) as UnityEngine.Object != null) continue;
            // These four fields are left empty even when unset.
            if (Array.IndexOf(new[] { "DropMoney", "Unit", "SelectedUpgrade", "Father" }, field.Name) >= 0) continue;
            GameObject blank = Obj(field.Name + suffix, script.gameObject);
            field.SetValue(script, widget ? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(blank, null) : blank);
        }
    }

    /// <summary>The object with this name in the scene now loaded, shown or not.</summary>
    public static GameObject Find(string name)
    {
        // Returns the first match in scene order, whether active or not. The result is null when
        // no object has that name, and Session.Label then fails on it.
        foreach (GameObject go in PlayerLoop.SceneObjects)
        {
            if (go.name == name) return go;
        }
        return null;
    }
}
