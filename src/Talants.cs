/*
 * Drives one talent slot and the shared talent panel. Awake reads the saved level from
 * ObscuredPrefs under a key built from Number and sets the slot's badge and tint. OpenPanel fills
 * the panel with localized texts, registers this slot as TalantBuy.Father and calls CheckCost.
 * CheckCost sets TotalCost from Number and Level and shows the current and next bonus taken from
 * Game_Statistic. The panel's ControlPanel gets this object as its Father, and Game_Statistic
 * records the open panel and the hidden money. Each text has a Russian branch, chosen when
 * Localization.language is "Russian", and an English one otherwise.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Talants : MonoBehaviour {
	
	public Camera ParticleCamera;

	public GameObject TalantPanel;
	public GameObject ButtonBuy;

	public UILabel 	Talant_Panel_Level;
	public UILabel Talant_Panel_Cost;
	public UILabel Talant_Panel_Info;



	public UILabel 	Text_Level;
	public UILabel 	Text_Name;
	public UILabel 	Text_Open;
	public UILabel 	Text_MaximumLevel;
	public UILabel  Text_NextLevel;
	public UILabel  Text_CurrentLevelPercent;
	public UILabel  Text_NextLevelPercent;
	public UISprite Talant_Icon;
	public UISprite Icon;
	public UISprite Talant_Sprite;
	/// <summary>
	/// Dark grey at half alpha, given to the slot sprite while the talent is still at level 0.
	/// </summary>
	private Color Unactive = new Color(0.2f, 0.2f, 0.2f, 0.5f);
	public ObscuredString talant_name_rus;
	public ObscuredString talant_name_eng;
	public ObscuredString talant_info_rus;
	public ObscuredString talant_info_eng;
	public ObscuredInt    Number;				// Номер таланта
	public ObscuredInt    Level;				// Уровень
	/// <summary>
	/// Set by CheckCost; OpenPanel's price colour test reads it only after that call.
	/// </summary>
	public ObscuredInt    TotalCost;			// Стоимость
	/// <summary>
	/// A value of 0 means no cap: Awake, OpenPanel and CheckCost all treat 0 as unlimited.
	/// </summary>
	public ObscuredInt    MaximumLevel;			// Максимальный уровень
	void Awake () {
		// The key is "Talant_Lvl_" followed by Number, so each slot needs its own Number; a slot
		// with no saved value starts at level 0.
		Level = ObscuredPrefs.GetInt ("Talant_Lvl_" + Number, 0);
		if (Level == 0) {
			Text_Level.text = string.Empty;
			Talant_Sprite.color = Unactive;
		} else  if (MaximumLevel != 0 && Level == MaximumLevel){
			if (Localization.language == "Russian") {
				Text_Level.text = "Макс.";
			} else {
				Text_Level.text = "Max.";	
			}
		} else {
			Text_Level.text = string.Empty + Level;
		}
	}

	void Start () {
		// OpenPanel writes this camera's depth, so this lookup of the object tagged CameraParticle
		// must have run first.
		ParticleCamera = GameObject.FindGameObjectWithTag ("CameraParticle").camera;
	}

	public void OpenPanel () {
		// Lower depth draws earlier in Unity's camera order, so at -1 the particle camera renders
		// before cameras of higher depth.
		ParticleCamera.depth = -1;
		NGUITools.SetActive (TalantPanel, true);

		if (MaximumLevel != 0) {
			if (Localization.language == "Russian") {
				Text_MaximumLevel.text = "Максимальный уровень: " + MaximumLevel;
			} else {	
				Text_MaximumLevel.text = "Maximum level: " + MaximumLevel;
			}
		} else {
			if (Localization.language == "Russian") {
				Text_MaximumLevel.text = "Максимальный уровень: нет";
			} else {	
				Text_MaximumLevel.text = "Maximum level: none";
			}
		}

		// Publishes this slot as the one the panel acts on; Talant_MassBuy reads it to check the
		// talent's Number.
		TalantBuy.Father = GetComponent<Talants>();
		// Must run before the colour test below, because it sets TotalCost for the current level.
		CheckCost ();

		if (Level >= 1){
			if (Localization.language == "Russian") {
				Text_Open.text = "Улучшить";
			} else {	
				Text_Open.text = "Upgrade";

			}
			// Green when the crystals cover the upgrade price, red otherwise; e.g. 4 crystals
			// against a TotalCost of 5 gives red.
			if (Game_Statistic.Crystal >= TotalCost) {
				Text_Open.color = Color.green;
			} else {
				Text_Open.color = Color.red;
			}
		} else {
			// An unlearned talent is priced by the shared Game_Statistic.Talant_Cost_Slot instead
			// of TotalCost.
			if (Game_Statistic.Crystal >= Game_Statistic.Talant_Cost_Slot){
				Text_Open.color = Color.green;
			} else {
				Text_Open.color = Color.red;
			}
			// This local hides the TotalCost field inside the block, so only the cost label shows
			// the slot price; the field keeps what CheckCost set.
			int TotalCost = Game_Statistic.Talant_Cost_Slot;
			// "#,###0" adds group separators and always keeps one digit, e.g. 12345 shows as
			// 12,345 under an English culture and 0 shows as 0.
			Talant_Panel_Cost.text = string.Format("{0:#,###0}", TotalCost);
			if (Localization.language == "Russian") {
				Text_Open.text = "Изучить";
			} else {	
				Text_Open.text = "Explore";
			}
		}

		// Also sets sortingOrder to 0 on each renderer tagged Money.
		Game_Statistic.OpenPanel = TalantPanel;
		Game_Statistic.HideMoney = true;
		GameObject[] hideObject = GameObject.FindGameObjectsWithTag("Money");
		foreach (GameObject tempObj in hideObject){
			tempObj.renderer.sortingOrder = 0;
		}
		TalantPanel.transform.localPosition = new Vector3(0,0,0);
		// ControlPanel is told which slot opened it through its Father field.
		TalantPanel.GetComponent<ControlPanel>().Father = gameObject;
		// The panel icon copies this slot's sprite name, so one panel can serve every slot.
		Talant_Icon.spriteName = Talant_Sprite.spriteName;

		if (Localization.language == "Russian") {
			Text_Name.text = talant_name_rus;
			Talant_Panel_Info.text = talant_info_rus;
		} else {
			Text_Name.text = talant_name_eng;
			Talant_Panel_Info.text = talant_info_eng;
		}


	}

	/// <summary>
	/// The next-level value is the stored current value plus that talent's fixed step, worked out
	/// here rather than read from a table. After the switch the cost label is written and the buy
	/// button is shown or hidden by the cap.
	/// </summary>
	public void CheckCost () {


		int CurrentLevel = Level;
		// A Number outside 1–24 matches no case, so TotalCost and both bonus labels keep whatever
		// they held before.
		switch (Number){
		// Multiplier talents store a factor such as 1.35: (x - 1) * 100, rounded, gives +35%, and
		// adding the step (0.05 here) first gives +40% for the next level. Cost is Level + 1, so
		// level 1 to 2 costs 2.
		case 1 :	TotalCost = CurrentLevel + 1; // 5%
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_1_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_1_number+0.05f - 1)*100)) + "%";
		break;
		case 2 :	TotalCost = CurrentLevel + 1; // 20%
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_2_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_2_number+0.2f - 1)*100)) + "%";
		break;
		// Cost is Level * 5, e.g. level 3 costs 15. The step shrinks as the factor grows: +5%
		// below 2.0, +4% below 2.8 and +3% from there on, so 2.5 shows +150% now and +154% next.
		case 3 :	TotalCost = CurrentLevel * 5; // 5%, 4%, 3%
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_3_number - 1)*100)) + "%";
			if (Game_Statistic.Talant_3_number < 2){
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_3_number+0.05f - 1)*100)) + "%";
			} else if (Game_Statistic.Talant_3_number < 2.8) {
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_3_number+0.04f - 1)*100)) + "%";
			} else {
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_3_number+0.03f - 1)*100)) + "%";
			}
		break;
		case 4 :	TotalCost = CurrentLevel + 1;
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_4_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_4_number+0.2f - 1)*100)) + "%";
		break;
		case 5 :	TotalCost = CurrentLevel + 1; // 50%
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_5_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_5_number+0.5f - 1)*100)) + "%";
		break;
		case 6 :	TotalCost = CurrentLevel + 1; // 25%
			// Talent 6 stores the percentage itself, so the raw float is printed and 0.25 added
			// without rounding; e.g. 1.5 shows +1.5% and +1.75%.
			Text_CurrentLevelPercent.text = "+" + Game_Statistic.Talant_6_number + "%";
			Text_NextLevelPercent.text = "+" + (Game_Statistic.Talant_6_number+0.25f) + "%";
		break;
		// Talents 7 and 19–24 store seconds directly; the next level adds 5 seconds here and 2
		// seconds in 19–24.
		case 7 :	TotalCost = CurrentLevel * 5; //5 секунд
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_7_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_7_number+5) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_7_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_7_number+5) + " seconds.";
			}
		break;
		case 8 :	TotalCost = CurrentLevel + 1; // 2%
			// Stored as a whole percentage, so the next level just adds 2.
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_8_number) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_8_number+2) + "%";
		break;
		case 9 :	TotalCost = CurrentLevel + 1; // 2%
			// Talents 9, 15 and 18 hold factors below 1 that fall by a step, so the labels show a
			// negative percentage with no plus sign; e.g. 0.9 shows -10% and, after the 0.02 step,
			// -12%.
			Text_CurrentLevelPercent.text = System.Math.Round((Game_Statistic.Talant_9_number - 1)*100) + "%";
			Text_NextLevelPercent.text = System.Math.Round((Game_Statistic.Talant_9_number-0.02f - 1)*100) + "%";
		break;
		case 10 :	TotalCost = CurrentLevel + 1; // 0.2%
			// "#.#" keeps at most one decimal and no leading zero, e.g. 0.4 prints as .4 and 1.46
			// as 1.5.
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#.#}",(float)Game_Statistic.Talant_10_number) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#.#}",Game_Statistic.Talant_10_number+0.2f) + "%";
		break;
		case 11 :	TotalCost = CurrentLevel + 1;
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_11_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_11_number+0.2f - 1)*100)) + "%";
		break;
		// Talent 12 costs a flat 1 at every level; Talant_MassBuy repeats purchases only for this
		// Number. Its step is 0.1, i.e. +10%.
		case 12 :	TotalCost = 1;
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_12_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_12_number+0.1f - 1)*100)) + "%";
		break;
		case 13 :	TotalCost = CurrentLevel * 5; // 512 gold
			if (Localization.language == "Russian") {
				// Talent 13 stores a gold amount. The next level shows 512 while unlearned and
				// five times the current amount after that, e.g. 512 now shows 2,560 next. Cost is
				// Level * 5.
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",(int) Game_Statistic.Talant_13_number) + " золота.";
				if (Level == 0) {
					Text_NextLevelPercent.text = "+512" + " золота.";
				} else {
					Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",(int) Game_Statistic.Talant_13_number*5) + " золота.";
				}
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",(int) Game_Statistic.Talant_13_number) + " gold.";
				if (Level == 0) {
					Text_NextLevelPercent.text = "+512" + " gold.";
				} else {
					Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",(int) Game_Statistic.Talant_13_number*5) + " gold.";
				}
			}
		break;
		// Cost grows by 10 per level, e.g. level 2 costs 30. The stored count minus 10 is shown,
		// and the next level shows one fewer; e.g. 25 shows 15 now and 14 next.
		case 14 :	TotalCost = (CurrentLevel + 1) * 10;
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = (Game_Statistic.Talant_14_number - 10) + " монстров.";
				Text_NextLevelPercent.text = (Game_Statistic.Talant_14_number-1 - 10) + " монстров.";
			} else {
				Text_CurrentLevelPercent.text = (Game_Statistic.Talant_14_number - 10) + " monsters.";
				Text_NextLevelPercent.text = (Game_Statistic.Talant_14_number-1 - 10) + " monsters.";
			}
		break;
		case 15 :	TotalCost = CurrentLevel + 1;
			Text_CurrentLevelPercent.text = System.Math.Round((Game_Statistic.Talant_15_number - 1)*100) + "%";
			Text_NextLevelPercent.text = System.Math.Round((Game_Statistic.Talant_15_number-0.02f - 1)*100) + "%";
		break;
		case 16 :	TotalCost = CurrentLevel + 1;
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_16_number - 1)*100)) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",System.Math.Round((Game_Statistic.Talant_16_number+0.15f - 1)*100)) + "%";
		break;
		case 17 :	TotalCost = CurrentLevel * 5;
			Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_17_number) + "%";
			Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_17_number+1) + "%";
		break;
		case 18 :	TotalCost = CurrentLevel + 1;
			Text_CurrentLevelPercent.text = System.Math.Round((Game_Statistic.Talant_18_number - 1)*100) + "%";
			Text_NextLevelPercent.text = System.Math.Round((Game_Statistic.Talant_18_number-0.05f - 1)*100) + "%";
		break;
		case 19 :	TotalCost = CurrentLevel + 1; // 2 сек.
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_19_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_19_number + 2) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_19_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_19_number + 2) + " seconds.";
			}
		break;
		case 20 :	TotalCost = CurrentLevel + 1; // 2 сек.
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_20_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_20_number + 2) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_20_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_20_number + 2) + " seconds.";
			}
		break;
		case 21 :	TotalCost = CurrentLevel + 1; // 2 сек.
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_21_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_21_number + 2) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_21_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_21_number + 2) + " seconds.";
			}
		break;
		case 22 :	TotalCost = CurrentLevel + 1; // 2 сек.
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_22_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_22_number + 2) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_22_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_22_number + 2) + " seconds.";
			}
		break;
		case 23 :	TotalCost = CurrentLevel + 1; // 2 сек.
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_23_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_23_number + 2) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_23_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_23_number + 2) + " seconds.";
			}
		break;
		case 24 :	TotalCost = CurrentLevel + 1; // 2 сек.
			if (Localization.language == "Russian") {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_24_number) + " секунд.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_24_number + 2) + " секунд.";
			} else {
				Text_CurrentLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_24_number) + " seconds.";
				Text_NextLevelPercent.text = "+" + string.Format("{0:#,###0}",Game_Statistic.Talant_24_number + 2) + " seconds.";
			}
		break;
		}

		// Shared by every case; for an unlearned slot OpenPanel then replaces this text with the
		// slot price.
		Talant_Panel_Cost.text = string.Format("{0:#,###0}", TotalCost);
		// With no cap the buy button always stays visible.
		if (MaximumLevel == 0) {
			NGUITools.SetActive (ButtonBuy, true);
			if (Localization.language == "Russian") {
				Text_NextLevel.text = "Следующий уровень:";
			} else {
				Text_NextLevel.text = "Next level:";			
			}
		} else if (Level == MaximumLevel){
			NGUITools.SetActive (ButtonBuy, false);
			if (Localization.language == "Russian") {
				Text_Level.text = "Макс.";
				Text_NextLevel.text = "Следующий уровень:";
				Text_NextLevelPercent.text = "Максимум.";
			} else {
				Text_Level.text = "Max.";
				Text_NextLevel.text = "Next level:";			
				Text_NextLevelPercent.text = "Maximum.";			
			}
		} else {
			NGUITools.SetActive (ButtonBuy, true);
			if (Localization.language == "Russian") {
				Text_NextLevel.text = "Следующий уровень:";
			} else {
				Text_NextLevel.text = "Next level:";			
			}
		}
	}

}
