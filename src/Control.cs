/*
 * Runs the battle loop of a tap-to-damage game. Taps on a button collider and a steady
 * damage-per-second drain lower the current enemy's health, and reaching zero runs a death path
 * that pays gold, counts kills and schedules a respawn. Most state is shared through static fields
 * on Game_Statistic, plus the static Enemy, animEnemy and Ressurect fields here. Update reads
 * touches and Escape, ClickButton applies one tap, and FixedUpdate applies idle damage, the boss
 * countdown and the respawn delay. Dead hands progress to CheckNeedKill, while CheckLevel and
 * BuyTalant14 rebuild the progress display, boss timer and background when the location or kill
 * target changes.
 */
using System;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Control : MonoBehaviour {

	/// <summary>
	/// CheckLevel picks one entry per block of ten locations.
	/// </summary>
	public GameObject[] Background;
	public UISlider HP_Monster;
	public UIGrid GridUnitScroll;
	private Camera MainCamera;
	public GameObject Button;
	public GameObject Skull;
	public GameObject Timer;
	public GameObject InfoPanel;
	public GameObject AchPanel;
	public GameObject ShopPanel;
	public GameObject ExitButton;
	public GameObject Sound;
	public GameObject CurrentBackground;
	public GameObject Explosion;
	public UILabel Text_Gold;
	public UILabel Text_DamageClick;
	public UILabel Text_EnemyHp;
	public UILabel Text_EnemyName;
	public UILabel NeedKill;
	public UILabel LevelLocation;
	public UILabel TimerBoss;
	/// <summary>
	/// Enemy object currently shown; NewEnemy replaces it, and FixedUpdate and ClickButton do
	/// nothing while it is null.
	/// </summary>
	public static GameObject Enemy;
	public GameObject Respawn;
	public Enemy En;
	/// <summary>
	/// Set by Dead and cleared by FixedUpdate after the respawn delay; while it is true, Dead
	/// returns at once, so one kill is paid and counted only once.
	/// </summary>
	public static ObscuredBool Ressurect;
	public GameObject[] Money;
	/// <summary>
	/// Hit is used as a ring of ten effects through HitNumber, so it needs at least ten entries.
	/// </summary>
	public GameObject[] Hit;
	public GameObject[] AllEnemy;
	public GameObject[] AllMoney;
	public GameObject[] CritPref;
	public GameObject[] BuyPref;
	public GameObject[] TextMoney;
	public GameObject[] Text_MoneyRoot;
	private ObscuredInt HitNumber;
	/// <summary>
	/// Wraps after 4, so CritPref needs at least five entries.
	/// </summary>
	private ObscuredInt CritChanceNumber;
	/// <summary>
	/// Wraps after 9, so BuyPref needs at least ten entries.
	/// </summary>
	private ObscuredInt BuyNumber;
	public static ObscuredInt TextMoneyNumber;
	public GameObject DropMoney;
	/// <summary>
	/// Computed in Dead but only added to Gold when AddGoldForKill is called.
	/// </summary>
	public double giveMoney;
	public double giveMoneySkill;
	/// <summary>
	/// Seconds left on the boss countdown, shown in TimerBoss.
	/// </summary>
	public float timerBoss;
	/// <summary>
	/// Counts down one second; when it runs out, FixedUpdate refills checkClick.
	/// </summary>
	public float timer_checkClick;
	public static Animator animEnemy;
	public GameObject TreasureChest;
	public static ObscuredString MoneyFall;
	public UIButton test;
	public AudioClip Audio_ClickPanel;
	public AudioClip Audio_NextLevel;
	/// <summary>
	/// Last raycast from Update; ClickButton and EffectBuy place effects at its point, so they
	/// follow the most recent counted tap.
	/// </summary>
	private RaycastHit hit;
	private Game_Statistic GS;

	[HideInInspector]
	public ObscuredFloat TimeRessurectMonster = 0.6f;
	/// <summary>
	/// Tap budget: each counted tap spends one and FixedUpdate resets it to 15 about once a second,
	/// so roughly 15 taps per second are counted.
	/// </summary>
	public ObscuredInt checkClick = 15;

	void Awake()
	{
		// Both components are read from this GameObject, so it must carry a Camera and a
		// Game_Statistic.
		MainCamera = GetComponent<Camera>();
		GS = GetComponent<Game_Statistic>();
	}

	// Use this for initialization
	void Start () {
		// Spawns the first enemy before the location and kill labels are filled.
		NewEnemy();
		if(Localization.language == "Russian")
			LevelLocation.text =  Game_Statistic.CurrentLocation + " ур.";
		else LevelLocation.text =  Game_Statistic.CurrentLocation + " lvl.";
		NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
	}

	// Update is called once per frame
	void Update () {
		// Escape opens the exit panel when no panel is open and closes an open panel tagged
		// "Panel"; the click sound plays whenever sound is on.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if(Game_Statistic.OpenPanel == null)
				ExitButton.GetComponent<ControlPanel>().OpenPanel();
			else if(Game_Statistic.OpenPanel.tag == "Panel")
				Game_Statistic.OpenPanel.GetComponent<ControlPanel>().ClosePanel();
			if(Audio.Sound)
			{
				Sound.audio.volume = 0.5f;
				Sound.audio.pitch = 1.05f;
				Sound.audio.clip = Audio_ClickPanel;
				Sound.audio.Play();
			}
		}

		// Only touches that begin this frame count, and a touch whose index is at or above
		// fingerTouch is ignored, which caps simultaneous fingers.
		for(int i = 0; i < Input.touchCount; i++)
		{
			if(Input.GetTouch(i).phase.Equals(TouchPhase.Began))
			{
				Ray ray = MainCamera.camera.ScreenPointToRay(Input.GetTouch(i).position);
				if(i < Game_Statistic.fingerTouch)
				{
					if(Physics.Raycast (ray,out hit))
					{
						// A tap counts only if the ray hits exactly Button, no panel is open and
						// the budget is above zero.
						if(hit.collider.gameObject == Button)
						{
							if(Game_Statistic.OpenPanel == null)
							{
								if(checkClick > 0)
								{
									checkClick--;
									ClickButton(true);
								}
							}
						}
					}
				}
			}
		}
	}

	void FixedUpdate()
	{
		// Idle damage is scaled by the step time, so Dps is a per-second rate; Dps 100 with bonus
		// 1 and a 0.02 s step removes 2 HP per step.
		if(Enemy != null)
		{
			if(En.CurrentHP > 0)
			{
				En.CurrentHP -= (ObscuredDouble)Game_Statistic.Dps * (float)Game_Statistic.Talant_11_BonusDPSIdle * Time.deltaTime;
				if(Localization.language == "Russian")
					Text_EnemyHp.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(En.CurrentHP))) + " ОЖ";
				else Text_EnemyHp.text = "" + string.Format("{0:#,###0}", DoubleToText.CheckNumber(Math.Ceiling(En.CurrentHP))) + " HP";
				// Bar fill is the remaining fraction of MaxHP.
				HP_Monster.value = (float)(En.CurrentHP / En.MaxHP);
				
				if(En.CurrentHP <= 0)
				{
					Dead();
				}
			}
		}

		// Reaching below zero resets the window to one second and the budget to 15.
		if(timer_checkClick >= 0)
		{
			timer_checkClick -= Time.deltaTime;
		}
		else
		{
			timer_checkClick = 1f;
			checkClick = 15;
		}

		// When the boss countdown ends, farm mode on an uncompleted location calls
		// FarmStopBossKillYou; otherwise the timer restarts and the boss heals to full.
		if(Game_Statistic.timerBossActive)
		{
			if(timerBoss > 0)
			{
				timerBoss -= Time.deltaTime;
				if(Localization.language == "Russian")
					TimerBoss.text = "" + string.Format("{0:#0.0}",timerBoss) + " сек";
				else TimerBoss.text = "" + string.Format("{0:#0.0}",timerBoss) + " sec";
			}
			else
			{
				if(Game_Statistic.FarmMode && Game_Statistic.CurrentLocation > Game_Statistic.LocationComplete)
				{
					GS.FarmStopBossKillYou();
				}
				else
				{
					// Base 30 seconds plus Talant_7_number; a value of 5 gives 35 seconds.
					timerBoss = 30f + (float)Game_Statistic.Talant_7_number;
					En.CurrentHP = (ObscuredDouble)En.MaxHP;
				}
			}
		}

		// Respawn waits until TimeRessurectMonster drops below zero, about 0.6 s after the kill.
		if(Ressurect)
		{
			if(TimeRessurectMonster >= 0)
			{
				TimeRessurectMonster -= Time.deltaTime;
			}
			else
			{
				// Every fifth location is a boss location, so the timer starts before the boss
				// spawns.
				if(Game_Statistic.CurrentLocation % 5 == 0)
				{
					timerBoss = 30f + (float)Game_Statistic.Talant_7_number;
					NGUITools.SetActive(Timer, true);
					Game_Statistic.timerBossActive = true;
				}
				NewEnemy();
				HP_Monster.value = 1;
				TimeRessurectMonster = 0.6f;
				Ressurect = false;
			}
		}
	}

	/// <summary>
	/// Hides the previous enemy, then either summons the treasure chest or picks a random monster.
	/// </summary>
	public void NewEnemy() {
		if(Enemy != null)
			NGUITools.SetActive(Enemy, false);
		Enemy = null;
		En = null;
		float RandomTreasure = UnityEngine.Random.Range(0f,100f);
		// A chest needs permission, a non-boss location and a roll under Chanse_treasure percent;
		// a value of 3 gives about 3% of spawns.
		if(Game_Statistic.CanCreateTreasure && Game_Statistic.CurrentLocation % 5 != 0 && RandomTreasure < Game_Statistic.Chanse_treasure)
		{
			Enemy = TreasureChest;
			En = Enemy.GetComponent<Enemy>();
			En.TreasureSummon();
		}
		else
		{
			// The integer Range excludes its upper bound, so every entry of AllEnemy can be
			// picked.
			Enemy = AllEnemy[UnityEngine.Random.Range(0,AllEnemy.Length)];
			En = Enemy.GetComponent<Enemy>();
			En.SelectMonster();
		}
		NGUITools.SetActive(Enemy, true);
		// Re-enabled after every spawn, so clearing it elsewhere blocks a chest for one spawn
		// only.
		Game_Statistic.CanCreateTreasure = true;
	}

	/// <summary>
	/// click is true for a real tap, placing effects at hit.point; false places them on the enemy.
	/// </summary>
	public void ClickButton(bool click) {

		if(Enemy != null)
		{
			if(En.CurrentHP > 0)
			{
				// Any tap resets both idle-talent timers to 60 and both idle multipliers to 1; an
				// active idle DPS bonus is recomputed through DpsCheck.
				Game_Statistic.TimerTalantGold = 60;
				Game_Statistic.TimerTalantDPS = 60;
				Game_Statistic.Talant4_BonusGoldIdle = Game_Statistic.Talant_11_BonusDPSIdle = 1;
				Game_Statistic.Talant_idle_gold = false;
				if(Game_Statistic.Talant_idle_dps == true)
				{
					GS.DpsCheck(GS.AllUnits[1]);
					Game_Statistic.Talant_idle_dps = false;
				}
				Game_Statistic.Clicks++;

				float randomCrit = UnityEngine.Random.Range(0f, 100f);
				// Crit chance is ChanceCrit plus Skill_3_Effect in percent; 5 and 10 crit on rolls
				// under 15, dealing TotalClickDamage × CritDamage × Talant_16_number.
				if(randomCrit < Game_Statistic.ChanceCrit + (int)Game_Statistic.Skill_3_Effect)
				{
					En.CurrentHP -= (ObscuredDouble)Game_Statistic.TotalClickDamage * ((ObscuredDouble)Game_Statistic.CritDamage * (float)Game_Statistic.Talant_16_number);

					if(click)
						CritPref[CritChanceNumber].transform.position = hit.point;
					else
						CritPref[CritChanceNumber].transform.position = En.transform.position;
					
					if(Audio.Sound)
						CritPref[CritChanceNumber].audio.Play();

					// With Switch_Critical on, the particle crit plays; otherwise the ordinary hit
					// animation stands in, and the crit index advances either way.
					if(Settings.Switch_Critical)
						CritPref[CritChanceNumber].particleEmitter.Emit();
					else
					{
						if(click)
							Hit[HitNumber].transform.position = hit.point;
						else
							Hit[HitNumber].transform.position = En.transform.position;
						
						Hit[HitNumber].animation.Play();
						if(HitNumber < 9)
							HitNumber++;
						else
							HitNumber = 0;
					}
					if(CritChanceNumber < 4)
						CritChanceNumber++;
					else
						CritChanceNumber = 0;
				}
				else
				{
					if(click)
						Hit[HitNumber].transform.position = hit.point;
					else
						Hit[HitNumber].transform.position = En.transform.position;
						
					Hit[HitNumber].animation.Play();
					if(Audio.Sound)
					{
						// Random pitch between 0.85 and 1.15, starting 0.1 s into the clip, varies
						// repeated hits.
						Hit[HitNumber].audio.pitch = UnityEngine.Random.Range(0.85f, 1.15f);
						Hit[HitNumber].audio.time = 0.1f;
						Hit[HitNumber].audio.Play();
					}
					if(HitNumber < 9)
						HitNumber++;
					else
						HitNumber = 0;
					En.CurrentHP -= (ObscuredDouble)Game_Statistic.TotalClickDamage;
				}
				if(Localization.language == "Russian")
					Text_EnemyHp.text = string.Empty + string.Format("{0:#,###0}", 
				                     DoubleToText.CheckNumber(Math.Ceiling(En.CurrentHP))) + " ОЖ";
				else Text_EnemyHp.text = string.Empty + string.Format("{0:#,###0}", 
				                                                   DoubleToText.CheckNumber(Math.Ceiling(En.CurrentHP))) + " HP";
				HP_Monster.value = (float)(En.CurrentHP / En.MaxHP);
				
				// The hit animation plays only on surviving monsters, not chests, and only with
				// Switch_Monster on.
				if(En.CurrentHP <= 0)
				{
					Dead ();
				}
				else if(!En.Treasure && Settings.Switch_Monster)
					animEnemy.Play("Tank_Hit");
				
				// While skill 5 is active, each tap pays part of the kill reward: 0.1% on bosses
				// and 1% otherwise, doubled when Skill_8_Effect is 5. With Money 1000 and all
				// multipliers 1, a normal tap gives 10 gold.
				if(Game_Statistic.Skill_Active_5 == true) {
					
					if(!En.Treasure)
					{
						if(En.Boss)
						{
							if(Game_Statistic.Skill_8_Effect == 5)
								giveMoneySkill = ((ObscuredDouble)En.Money * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
								                  (int)Game_Statistic.Skill_4_Effect * 0.002f);
							else
								giveMoneySkill = ((ObscuredDouble)En.Money * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
								                  (int)Game_Statistic.Skill_4_Effect * 0.001f);
						}
						else
						{
							if(Game_Statistic.Skill_8_Effect == 5)
								giveMoneySkill = ((ObscuredDouble)En.Money * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
								                  (int)Game_Statistic.Skill_4_Effect * 0.02f);
							else
								giveMoneySkill = ((ObscuredDouble)En.Money * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
								                  (int)Game_Statistic.Skill_4_Effect * 0.01f);
						}
						
					}
					else
					{
						// Chest taps add the chest factor 9.5 × Talant_5_number.
						if(Game_Statistic.Skill_8_Effect == 5)
							giveMoneySkill = ((ObscuredDouble)En.Money * (ObscuredDouble)(9.5f * (float)Game_Statistic.Talant_5_number) * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
							                  (int)Game_Statistic.Skill_4_Effect * 0.02f);
						else
							giveMoneySkill = ((ObscuredDouble)En.Money * (ObscuredDouble)(9.5f * (float)Game_Statistic.Talant_5_number) * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
							                  (int)Game_Statistic.Skill_4_Effect * 0.01f);
					}
					
					Game_Statistic.Gold += giveMoneySkill;
					Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);
				}
			}
		}

	}

	/// <summary>
	/// Monsters get the DEAD trigger, but a chest is hidden at once.
	/// </summary>
	private void Dead() {
		if(!Ressurect)
		{
			if(Audio.Sound)
				En.audio.Play();
		
			if(!En.Treasure)
				animEnemy.SetTrigger("DEAD");
			else
			{
				NGUITools.SetActive(Enemy, false);
			}
			int critRandom;
			float randomCritGold = UnityEngine.Random.Range(0f, 100f);
			// Gold crit: a roll under Talant_6_number percent multiplies the reward by 10.
			if(randomCritGold < (float)Game_Statistic.Talant_6_number)
				critRandom = 10;
			else critRandom = 1;


			// With Money 50, multipliers 1 and a gold crit, giveMoney is 500.
			if(!En.Treasure)
				giveMoney = ((ObscuredDouble)En.Money * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
				             critRandom * (int)Game_Statistic.Skill_4_Effect);
			else
				giveMoney = ((ObscuredDouble)En.Money * (ObscuredDouble)(9.5f * (float)Game_Statistic.Talant_5_number) * (ObscuredDouble)Game_Statistic.UpgradeMoney * (float)Game_Statistic.Talant_1_number * (float)Game_Statistic.Talant4_BonusGoldIdle * 
				             critRandom * (int)Game_Statistic.Skill_4_Effect);

			// Coin prefab by location: 1 uses entry 0, 2 uses 0–1, 3 uses 0–3, 4 uses 0–4, boss
			// locations and chests use 8, and others 0–7; AllMoney needs nine entries.
			if(Game_Statistic.CurrentLocation == 1)
				DropMoney = AllMoney[0];
			else if(Game_Statistic.CurrentLocation == 2)
				DropMoney = AllMoney[UnityEngine.Random.Range(0,2)];
			else if(Game_Statistic.CurrentLocation == 3)
				DropMoney = AllMoney[UnityEngine.Random.Range(0,4)];
			else if(Game_Statistic.CurrentLocation == 4)
				DropMoney = AllMoney[UnityEngine.Random.Range(0,5)];
			else if(Game_Statistic.CurrentLocation % 5 == 0 || En.Treasure)
				DropMoney = AllMoney[8];
			else
				DropMoney = AllMoney[UnityEngine.Random.Range(0,8)];
			
			// A coin still active is cleared through DestroyMoney before MoneyAgain restarts it.
			if(DropMoney != null && DropMoney.activeSelf == true)
				DropMoney.GetComponent<MoneyFall>().DestroyMoney();
			NGUITools.SetActive(DropMoney, true);
			DropMoney.GetComponent<MoneyFall>().MoneyAgain();


			if(Localization.language == "Russian")
				Text_EnemyHp.text = "Уничтожен";
			else Text_EnemyHp.text = "Destroyed";
			// A boss kill stops the countdown; from location 100, crystals are granted once per
			// location through a saved flag.
			if(En.Boss)
			{
				Game_Statistic.BossKilled += 1;
				NGUITools.SetActive(Timer, false);
				Game_Statistic.timerBossActive = false;

				if(Game_Statistic.CurrentLocation >= 100 )
				{//ТУТ ВЫВОД ДОПОЛНИТЕЛЬНОГО ДЕНЕГ, КОГОРЫЕ ВЫПАДАЮТ С БОССОВ
					if(!ObscuredPrefs.GetBool("Boss_Kill_lvl_" + Game_Statistic.CurrentLocation,false))
					{
						Game_Statistic.Earned_Crystal += (int)(double)En.RewardBoss;
						Game_Statistic.NumberOfBoss += 1;
					
						ObscuredPrefs.SetInt("NumberOfBoss",Game_Statistic.NumberOfBoss);
						ObscuredPrefs.SetInt("Earned_Crystal",Game_Statistic.Earned_Crystal);
						ObscuredPrefs.SetBool("Boss_Kill_lvl_" + Game_Statistic.CurrentLocation, true);
						int CalcCrystals = Game_Statistic.Earned_Crystal;
						if(Localization.language == "Russian")
							GS.Restart_text_crystal.text = "" + string.Format("{0:#,###0}", CalcCrystals) + " кристаллов";
						else GS.Restart_text_crystal.text = "" + string.Format("{0:#,###0}", CalcCrystals) + " crystals";
					}
					// Every tenth location from 100 also grants one free bless, once per location.
					if(Game_Statistic.CurrentLocation % 10 == 0 && !ObscuredPrefs.GetBool("Bless_Gift_lvl_" + Game_Statistic.CurrentLocation,false))
					{
						Game_Statistic.Free_Bless += 1;
						ObscuredPrefs.SetInt("Free_Bless",Game_Statistic.Free_Bless);
						ObscuredPrefs.SetBool("Bless_Gift_lvl_" + Game_Statistic.CurrentLocation, true);
						int Bless = Game_Statistic.Free_Bless;
						GS.UnusedBless.text = "" + string.Format("{0:#,###0}", Bless);
						GS.RootUnusedBless.text = "" + string.Format("{0:#,###0}", Bless);
					}
				}
			}
			else if(En.Treasure)
			{
				Game_Statistic.TreasureChestKills += 1;
			}
			else Game_Statistic.MonsterKills += 1;
			
			if(Settings.Switch_Monster)
				Explosion.particleEmitter.Emit();
			
			// Progress is counted before Ressurect is set, so the respawn sees the updated state.
			CheckNeedKill();
			Ressurect = true;
		}
	}

	/// <summary>
	/// Adds the reward stored by the last Dead call.
	/// </summary>
	public void AddGoldForKill() {
		Game_Statistic.Gold += giveMoney;
		Text_Gold.text = DoubleToText.CheckNumber(Game_Statistic.Gold);
	}

	//-------------------------
	public void EffectBuy() {

		// Placed at the last tap position; BuyNumber wraps after 9.
		BuyPref[BuyNumber].transform.position = hit.point;
		BuyPref[BuyNumber].particleEmitter.Emit();
		if(Audio.Sound)
			BuyPref[BuyNumber].audio.Play();
		
		if(BuyNumber < 9)
			BuyNumber++;
		else
			BuyNumber = 0;
	}

	public void CheckNeedKill() {
		// Kills count only below the target and on a location not yet completed.
		if (Game_Statistic.CurrentMonsterKill < Game_Statistic.NeedMonsterKill
		    && Game_Statistic.CurrentLocation > Game_Statistic.LocationComplete) {
			Game_Statistic.CurrentMonsterKill++;
			NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
			// On reaching the target, an active scroll block keeps the block, advances farm mode
			// and plays the level sound; otherwise the block is removed. Both paths call
			// LevelCheck.
			if (Game_Statistic.CurrentMonsterKill >= Game_Statistic.NeedMonsterKill) {
				NGUITools.SetActive (Skull, false);
				Game_Statistic.timerBossActive = false;
				if (Game_Statistic.BlockScrollActive) {
					if(Game_Statistic.FarmMode)
					{
						GS.FarmNewLevel();
					}
					if (Audio.Sound) {
						Sound.audio.volume = 1;
						Sound.audio.clip = Audio_NextLevel;
						Sound.audio.Play ();
					}
				} else {
					Game_Statistic.ReadyToNextLoc = true;
					NGUITools.SetActive (GS.BLock_LocScroll, false);
					Game_Statistic.BlockScrollActive = false;
				}
				GS.LevelCheck (false,true);
			}
			// The saved count is written after every counted kill.
			ObscuredPrefs.SetInt ("CurrentMonsterKill", Game_Statistic.CurrentMonsterKill);
		}
	}

	public void BuyTalant14() {
		// Boss locations need one kill; others take Talant_14_number.
		if (Game_Statistic.CurrentLocation % 5 == 0) {
			Game_Statistic.NeedMonsterKill = 1;
		} else {
			Game_Statistic.NeedMonsterKill = (int)(float)Game_Statistic.Talant_14_number;
		}
		NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
		
		// If the lower target is already met on a non-boss location, the location is unlocked at
		// once.
		if (Game_Statistic.CurrentMonsterKill >= Game_Statistic.NeedMonsterKill && Game_Statistic.CurrentLocation % 5 != 0) {
			NGUITools.SetActive (Skull, false);
			Game_Statistic.timerBossActive = false;
			Game_Statistic.ReadyToNextLoc = true;
			if (Game_Statistic.BlockScrollActive) 
				if (Audio.Sound) {
					Sound.audio.volume = 1;

					Sound.audio.clip = Audio_NextLevel;
					Sound.audio.Play ();
				}
			NGUITools.SetActive (GS.BLock_LocScroll, false);
			Game_Statistic.BlockScrollActive = false;
			GS.LevelCheck (false,true);
			ObscuredPrefs.SetInt ("CurrentMonsterKill", Game_Statistic.CurrentMonsterKill);
		}
	}
	public void CheckLevel() {
		// Uncompleted locations show the skull and the kill count, unless the target is already
		// met; boss locations always show the timer instead.
		if (Game_Statistic.CurrentLocation > Game_Statistic.LocationComplete) {
			NGUITools.SetActive (Skull, true);
			NeedKill.text = Game_Statistic.CurrentMonsterKill + " / " + Game_Statistic.NeedMonsterKill;
			if (Game_Statistic.CurrentMonsterKill >= Game_Statistic.NeedMonsterKill) {
				NGUITools.SetActive (Skull, false);
				NGUITools.SetActive (GS.BLock_LocScroll, false);
				Game_Statistic.BlockScrollActive = false;
				Game_Statistic.ReadyToNextLoc = true;
				if (Game_Statistic.CurrentLocation % 5 == 0) {
					NGUITools.SetActive (Timer, true);
					NGUITools.SetActive (Skull, false);
					Game_Statistic.timerBossActive = true;
				} else {
					NGUITools.SetActive (Timer, false);
				}
			} else {
				if (Game_Statistic.CurrentLocation % 5 == 0) {
					NGUITools.SetActive (Timer, true);
					NGUITools.SetActive (Skull, false);
					Game_Statistic.timerBossActive = true;
				} else {
					NGUITools.SetActive (Timer, false);
					Game_Statistic.timerBossActive = false;
				}
			}
		} else {
			NGUITools.SetActive (Skull, false);
			if (Game_Statistic.CurrentLocation % 5 == 0) {
				NGUITools.SetActive (Timer, true);
				NGUITools.SetActive (Skull, false);
				Game_Statistic.timerBossActive = true;
			} else {
				NGUITools.SetActive (Timer, false);
				Game_Statistic.timerBossActive = false;
			}
			NGUITools.SetActive (GS.BLock_LocScroll, false);
			Game_Statistic.BlockScrollActive = false;
		}
		// One background per ten locations, with exact multiples kept in the lower block: 1–10
		// give 0, 11–20 give 1, and 30 gives 2.
		int NumberBack = (Game_Statistic.CurrentLocation / 10);
		
		if (Game_Statistic.CurrentLocation % 10 == 0) {
			NumberBack--;
		}
		int i = NumberBack;
			// Larger indices are reduced by Background.Length, and values outside 0–7 fall back to
			// 0; with eight backgrounds, location 95 gives 9, then 1.
			while(i > Background.Length)
			{
				NumberBack = i = i - Background.Length;
			}
		
		if (NumberBack < 0 || NumberBack > 7) {
			NumberBack = 0;
		}
		// The background is swapped only when the chosen one differs from the current one.
		if (CurrentBackground.gameObject != Background[NumberBack].gameObject) {
			NGUITools.SetActive (CurrentBackground, false);
			NGUITools.SetActive (Background [NumberBack], true);
			CurrentBackground = Background [NumberBack];
		}
	}

	void OnGUI()
	{
	}
}
