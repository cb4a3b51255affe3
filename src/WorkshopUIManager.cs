/*
 * Runs the helicopter workshop screen: choosing a weapon category, viewing, buying and upgrading
 * cannons, rocket packs and bombs, assigning the extra slots, and rebuilding a 3D preview of the
 * current loadout. Fixed stats come from the private tables below, while ownership, stored attack,
 * gold, cash, lock strings and equipped choices are read and written through
 * PlayerPreferenceManager, which is the state the methods share. The usual path is SelectOption:
 * it enables or disables category buttons, opens one item through SetCannon, SetRocket or SetBomb,
 * then runs SetLocks and SetEquip. Opening an item fills its text through a Set*Attributes method,
 * then calls a per-item method that toggles the highlight and the buy or upgrade panel, and equips
 * the item if it is owned and unlocked. Buy and upgrade methods check currency, send shortfalls to
 * InAppHandler, update saved state and reopen the item; bomb and rocket equips and slot changes
 * call HeliView to redraw the preview.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorkshopUIManager : UIManagerComponent {
	/// <summary>
	/// Each pair is the idle and highlighted look of one category button: the Select* methods turn
	/// on the "1" object when selected and the "0" object otherwise.
	/// </summary>
	public GameObject Cannon0,Cannon1;
	public GameObject RocketPods0,RocketPods1;
	public GameObject Bombs0,Bombs1;
	/// <summary>
	/// SelectBomb, EnableBombs and DisableBombs keep exactly one of these two active; the disabled
	/// one is shown when AreBombsEnabled returns false.
	/// </summary>
	public GameObject BombButton, BombButtonDisabled;

	public GameObject ExtraSlots0, ExtraSlots1;
	/// <summary>
	/// EnableExtraSlot and DisableExtraSlot swap these, driven by whether the saved helicopter has
	/// any extra slots.
	/// </summary>
	public GameObject ExtraSlotsButton, ExtraSlotsButtonDisabled;
	
	public GameObject WeaponPanel;
	
	/// <summary>
	/// Each Show*InfoPanel or Show*SelectionPanel call with true hides the other three panels of
	/// its group, so one category's panels are visible at a time.
	/// </summary>
	public GameObject BombInfoPanel,BombSelectionPanel;
	public GameObject RocketInfoPanel,RocketSelectionPanel;
	public GameObject CannonInfoPanel,CannonSelectionPanel;
	public GameObject ExtraSlotInfoPanel,ExtraSlotSelectionPanel;
	//helicopter objects
	public GameObject[] Apache_MissleExtraSlot;
	/// <summary>
	/// Mount markers for the preview: HeliView copies position, rotation and local scale from an
	/// entry onto each spawned prefab. Extra-slot arrays are indexed by slot (0 to 3 on Apache, 0
	/// to 1 on Kawasaki and Hind), and each slot has both a missile and a bomb mount so either kind
	/// can be drawn there.
	/// </summary>
	public GameObject[] Kawasaki_MissleExtraSlot;
	public GameObject[] Hind_MissleExtraSlot;
	public GameObject[] Apache_BombExtraSlot;
	public GameObject[] Kawasaki_BombExtraSlot;
	public GameObject[] Hind_BombExtraSlot;
	public GameObject[] Apache_RegularSlot;
	public GameObject[] Kawasaki_RegularSlot;
	public GameObject[] Hind_RegularSlot;
	public GameObject[] LittleBird_RegularSlot;


	/// <summary>
	/// Indexed by the enum's integer value, so entries must follow enum order: STARTER 0 to EXPERT
	/// 3 and SMALL 0 to GIANT 3. HeliView checks for NONE before indexing, so value 4 is not used
	/// as an index.
	/// </summary>
	public GameObject[] RocketPrefabs;
	public GameObject[] BombPrefabs;

	/// <summary>
	/// Holds every object HeliView spawned; the next HeliView call destroys them first, so the
	/// preview shows just the current loadout.
	/// </summary>
	public List<GameObject> DynamicWeapons;
	/// <summary>
	/// HeliView parents spawned weapons by helicopter: index 0 LittleBird, 1 Kawasaki, 2 Hind, 3
	/// Apache.
	/// </summary>
	public Transform[] HeliParent;
	// Reference to the play button. This should be disabled in some sequences.
	public tk2dButton PlayButton;

	public int LevelBarScale = 33;


	private UIManager _UIManager;

	/// <summary>
	/// SetcannonAttributes fills both sets with the name and the stored attack; the first set shows
	/// the buy Price and the second the UpgradePrice.
	/// </summary>
	public TextMesh CannonName1, CannonAttack1, CannonPrice1;
	public TextMesh CannonName2, CannonAttack2, CannonPrice2;
	public GameObject CannonBuyButton, CannonUpgradeButton;
	/// <summary>
	/// Its x scale is tweened to the value from GetPercentageCannonAttack whenever cannon text is
	/// refreshed.
	/// </summary>
	public GameObject CannonUpgradeLevelBar;
	public GameObject CannonBuyPanel,CannonupgradePanel;
	/// <summary>
	/// These arrays are addressed with indices 0 to 3 directly and by (int)CannonType, so each
	/// needs four entries in YELLOW, ORANGE, RED, BLUE order.
	/// </summary>
	public GameObject[] CannonObjects;
	public GameObject[] CannonLocks;
	public GameObject[] CannonEquipTexts;
	public GameObject[]CannonSelected, CannonUnSelected;
	/// <summary>
	/// Message slots: BuyProblem shows "LOCKED!" or a helicopter requirement, UpgradeProblem shows
	/// "No Further Upgrades!" at the attack cap.
	/// </summary>
	public TextMesh BuyProblem, UpgradeProblem;

	
	/// <summary>
	/// Bomb text shows the table's Attack, not a stored value, and there is no upgrade price field.
	/// </summary>
	public TextMesh BombName1, BombAttack1, BombPrice1;
	public TextMesh BombName2, BombAttack2;
	public GameObject BombBuyButton;
	public GameObject BombBuyPanel,BombupgradePanel;
	public GameObject[] BombObjects;
	public GameObject[] BombLocks;
	public GameObject[] BombEquipTexts;
	public GameObject[]BombSelected, BombUnSelected;
	public TextMesh BombBuyProblem;

	public TextMesh RocketName1, RocketAttack1, RocketPrice1;
	public TextMesh RocketName2, RocketAttack2, RocketPrice2;
	/// <summary>
	/// Both show the selected pack's PodSize.
	/// </summary>
	public TextMesh RocketPod1,RocketPod2;
	public GameObject RocketBuyButton, RocketUpgradeButton;
	public GameObject RocketUpgradeLevelBar;
	public GameObject RocketBuyPanel,RocketupgradePanel;
	public GameObject[] RocketObjects;
	public GameObject[] RocketLocks;
	public GameObject[] RocketEquipTexts;
	public GameObject[]RocketSelected, RocketUnSelected;
	public TextMesh RocketBuyProblem, RocketUpgradeProblem;

	/// <summary>
	/// Shown by ShowSlotSelectionTab and moved vertically by HighlightSelectedSlot so they sit
	/// beside the chosen slot row.
	/// </summary>
	public GameObject RocketTab;
	public GameObject BombTab;

	public GameObject RocketTabSelected, RocketTabunSelected;
	public GameObject BombTabSelected, BombTabunSelected;

	/// <summary>
	/// One object per extra slot; ShowExtraSlotSelectionPanel activates the first EXTRA_SLOTS
	/// entries. SlotSelected and SlotUnSelected are indexed by (int)SlotType, 0 to 3.
	/// </summary>
	public GameObject[] SlotObjects;
	public GameObject[] SlotSelected,SlotUnSelected;

	/// <summary>
	/// These mark which kind of weapon the currently selected extra slot holds; both are hidden
	/// when it holds none.
	/// </summary>
	public GameObject BombEquipText,RocketEquipText;

	/// <summary>
	/// NONE until SelectSlot runs; HighlightSelectedSlot returns early on NONE, and
	/// SelectRocketBomb writes to whatever slot is stored here.
	/// </summary>
	public SlotType SelectedSlot =  SlotType.NONE;
	/// <summary>
	/// Set by SelectOption and read afterwards by SetLocks and SetEquip to choose which arrays and
	/// lock string to use.
	/// </summary>
	public WorkshopOption SelectedOption = WorkshopOption.NONE;

	/// <summary>
	/// Filled with the cap as "{UpgradeLevel} ATTACK", for example "160 ATTACK" for the red cannon.
	/// </summary>
	public TextMesh CannonAttackLimitStatement;
	public TextMesh RocketAttackLimitSttaement;

	/// <summary>
	/// The integer value of each member doubles as an index into UI arrays, prefab arrays and lock
	/// strings, so the order of members matters. NONE is 4 for rockets, bombs and slots, past the
	/// four-entry arrays.
	/// </summary>
	public enum CannonType{YELLOW ,ORANGE,RED,BLUE}
	public enum RocketType{STARTER ,INTERMEDIATE,ADVANCED, EXPERT, NONE}
	public enum BombType{SMALL, MEDIUM, LARGE, GIANT, NONE}
	
	public enum WorkshopOption{ROCKET, BOMB, CANNON, EXTRA_SLOT, NONE}
	/// <summary>
	/// Saved per slot; NONE on SLOT1 is what the code treats as "extra slots not set up yet",
	/// because buying the first bomb or rocket fills all four slots together.
	/// </summary>
	public enum ExtraSlot{ROCKET, BOMB, NONE}
	public enum SlotType {SLOT1,SLOT2, SLOT3, SLOT4,NONE}

	/// <summary>
	/// The item currently opened on screen, separate from the saved equipped item. Until SetCannon,
	/// SetBomb or SetRocket assigns one, each holds its enum's first member: YELLOW, SMALL,
	/// STARTER.
	/// </summary>
	private CannonType SelectedCannon;
	private BombType SelectedBomb;
	private RocketType SelectedRocket;

	/// <summary>
	/// OnAppear activates just the entry whose index equals the saved helicopter type's integer
	/// value.
	/// </summary>
	public GameObject[] Helis;


	/// <summary>
	/// Fixed per-helicopter stats. EXTRA_SLOTS drives the slot UI: Apache 4, Kawasaki and Hind 2,
	/// LittleBird 0, which disables the extra-slot option entirely. Lookups use the indexer, so a
	/// helicopter type missing from this table would throw.
	/// </summary>
	private IDictionary <StoreUIManager.StoreHeliType,HeliAttributes> HeliAttributeDictionary = 
		new Dictionary<StoreUIManager.StoreHeliType, HeliAttributes>

	{
		
		{StoreUIManager.StoreHeliType.APACHE, new HeliAttributes{
				HEALTH = 7000, 
				STRAFING = 100,
				CANNON = 1,
				ROCKET_PODS = 2,
				EXTRA_SLOTS = 4,
				PRICE = 750,
				LEVEL = 15
			}
		},

		{StoreUIManager.StoreHeliType.HIND, new HeliAttributes{
				HEALTH = 5000, 
				STRAFING = 100,
				CANNON = 1,
				ROCKET_PODS = 4,
				EXTRA_SLOTS = 2,
				PRICE = 500,
				LEVEL = 10
			}
		},

		{StoreUIManager.StoreHeliType.KAWASAKI, new HeliAttributes{
				HEALTH = 2000, 
				STRAFING = 100,
				CANNON = 1,
				ROCKET_PODS = 2,
				EXTRA_SLOTS = 2,
				PRICE = 100,
				LEVEL = 5
			}
		},

		{StoreUIManager.StoreHeliType.LITTLEBIRD, new HeliAttributes{
				HEALTH = 1000, 
				STRAFING = 100,
				CANNON = 1,
				ROCKET_PODS = 2,
				EXTRA_SLOTS = 0,
				PRICE = 0,
				LEVEL = 0
			}
		}
	};

	
	private class HeliAttributes
	{
		public int HEALTH {get; set;}
		public int STRAFING {get; set;}
		public int CANNON {get; set;}
		public int ROCKET_PODS {get; set;}
		public int EXTRA_SLOTS {get; set;}
		public int PRICE {get; set;}
		public int LEVEL {get; set;}
	}
	
	/// <summary>
	/// Price is paid in gold to buy, UpgradePrice in cash for each upgrade, and UpgradeLevel is the
	/// attack cap. Example: orange costs 50 gold, then 60 cash per upgrade until its stored attack
	/// reaches 90.
	/// </summary>
	private IDictionary<CannonType,CannonAttributes> CannonAttributeInfo =  
		new Dictionary<CannonType, CannonAttributes>()
	{
		{CannonType.YELLOW, new CannonAttributes{
				Attack = 30,
				Name = "Yellow Cannon",
				Price = 10,
				UpgradeLevel = 45,
				UpgradePrice = 30
			}
		}
		,
		{CannonType.ORANGE, new CannonAttributes{
				Attack = 60,
				Name = "Orange Cannon",
				Price = 50,
				UpgradeLevel = 90,
				UpgradePrice = 60
			}
		}
		,
		{CannonType.RED, new CannonAttributes{
				Attack = 100,
				Name = "Red Cannon",
				Price = 100,
				UpgradeLevel = 160,
				UpgradePrice = 120
			}
		}
		,
		{CannonType.BLUE, new CannonAttributes{
				Attack = 180,
				Name = "Blue Cannon",
				Price = 250,
				UpgradeLevel = 300,
				UpgradePrice = 240
			}
		}
		
	};
	
	public class CannonAttributes
	{
		public int Attack {get; set;}
		public string Name{get; set;}
		public int Price{get; set;}
		public int UpgradeLevel{get; set;}
		public int UpgradePrice{get; set;}
	}

	/// <summary>
	/// These limits equal each weapon's UpgradeLevel, the highest attack an upgrade reaches. So the
	/// "fully upgraded" checks at the bottom pass once every weapon is upgraded to its cap.
	/// </summary>
	public static int YELLOW_CANNON_ATTACK_LIMIT = 45;
	public static int ORANGE_CANNON_ATTACK_LIMIT = 90;
	public static int RED_CANNON_ATTACK_LIMIT = 160;
	public static int BLUE_CANNON_ATTACK_LIMIT = 300;
	public static int STARTER_ROCKET_ATTACK_LIMIT = 90;
	public static int INTERMEDIATE_ROCKET_ATTACK_LIMIT = 180;
	public static int ADVANCED_ROCKET_ATTACK_LIMIT = 360;
	public static int EXPERT_ROCKET_ATTACK_LIMIT = 570;
	

	/// <summary>
	/// Bombs are bought with gold; the screen shows Attack straight from this table.
	/// </summary>
	private IDictionary<BombType,BombAttributes> BombAttributeInfo =  
		new Dictionary<BombType, BombAttributes>()
	{
		{BombType.SMALL, new BombAttributes{
				Attack = 3000,
				Name = "Small Bomb",
				Price = 60,
				UpgradeLevel = 35
			}
		}
		,
		{BombType.MEDIUM, new BombAttributes{
				Attack = 4000,
				Name = "Medium Bomb",
				Price = 90,
				UpgradeLevel = 35
			}
		}
		,
		{BombType.LARGE, new BombAttributes{
				Attack = 5000,
				Name = "Large Bomb",
				Price = 100,
				UpgradeLevel = 75
			}
		}
		,
		{BombType.GIANT, new BombAttributes{
				Attack = 6000,
				Name = "Giant Bomb",
				Price = 120,
				UpgradeLevel = 35
			}
		}
		
	};

	public class BombAttributes
	{
		public int Attack {get; set;}
		public string Name{get; set;}
		public int Price{get; set;}
		public int UpgradeLevel{get; set;}
	}
	
	
	/// <summary>
	/// Example: the Starter Pack costs 25 gold, each upgrade 150 cash, its attack is capped at 90,
	/// and 25 is shown as its pod size.
	/// </summary>
	private IDictionary<RocketType,RocketAttributes> RocketAttributeInfo =  
		new Dictionary<RocketType, RocketAttributes>()
	{
		{RocketType.STARTER, new RocketAttributes{
				Attack = 75,
				Name = "Starter Pack",
				Price = 25,
				UpgradeLevel = 90,
				PodSize = 25,
				UpgradePrice = 150
			}
		}
		,
		{RocketType.INTERMEDIATE, new RocketAttributes{
				Attack = 150,
				Name = "Intermediate Pack",
				Price = 75,
				UpgradeLevel = 180,
				PodSize = 30,
				UpgradePrice = 300
			}
		}
		,
		{RocketType.ADVANCED, new RocketAttributes{
				Attack = 300,
				Name = "Advanced Pack",
				Price = 130,
				UpgradeLevel = 360,
				PodSize = 35,
				UpgradePrice = 600
			}
		}
		,
		{RocketType.EXPERT, new RocketAttributes{
				Attack = 450,
				Name = "Expert Pack",
				Price = 190,
				UpgradeLevel = 570,
				PodSize = 40,
				UpgradePrice = 1200
			}
		}
		
	};
	
	public class RocketAttributes
	{
		public int Attack {get; set;}
		public string Name{get; set;}
		public int Price{get; set;}
		public int UpgradeLevel{get; set;}
		public int PodSize{get; set;}
		public int UpgradePrice{get; set;}
	}
	// Use this for initialization
	void Start () 
	{
		// Runs the preview once at scene start so the helicopter shows the saved loadout before
		// any menu action.
		_UIManager = FindObjectOfType<UIManager>();
		HeliView ();
	}



	public void HeliView()
	{

		// Rebuilding the preview starts by destroying every weapon spawned last time, then
		// clearing the list.
		if(DynamicWeapons==null)DynamicWeapons = new List<GameObject>();
		else foreach(GameObject go in DynamicWeapons)Destroy(go);
		DynamicWeapons.Clear();

		// This overload reads the saved helicopter; the overload taking a type uses the caller's
		// type instead.
		StoreUIManager.StoreHeliType type = PlayerPreferenceManager.GetSelectedHelicopter();
		GameObject bomb=null, rocket=null;
		// Prefabs are looked up only when a weapon of that kind is saved; otherwise the variable
		// stays null.
		if(PlayerPreferenceManager.GetSelectedBomb()!= BombType.NONE)
			bomb = BombPrefabs[(int)PlayerPreferenceManager.GetSelectedBomb()];
		if(PlayerPreferenceManager.GetSelectedRocket()!=RocketType.NONE)
			rocket = RocketPrefabs[(int)PlayerPreferenceManager.GetSelectedRocket()];
		switch(type){
		case StoreUIManager.StoreHeliType.APACHE:
			for(int i=0;i<Apache_RegularSlot.Length;i++){
				// When no rocket is saved this breaks on the first pass, so no regular pods are
				// drawn.
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, Apache_RegularSlot[i].transform.position, Apache_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_RegularSlot[i].transform.localScale;
				// Rocket previews switch off the child named "Fire Spray" so the parked pod does
				// not show that effect; bomb previews skip this lookup.
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//extra slots
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.NONE)break;


			// For each slot, BOMB draws the bomb prefab at bomb mount j and anything else draws
			// the rocket prefab at missile mount j; j is fixed per block, 0 to 3 on Apache.
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.BOMB)
			{
				int j = 0;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 0;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}


			//2
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT2)==ExtraSlot.BOMB)
			{
				int j = 1;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 1;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//3
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT3)==ExtraSlot.BOMB)
			{
				int j = 2;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 2;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//4
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT4)==ExtraSlot.BOMB)
			{
				int j = 3;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 3;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			// Apache fills all four extra mounts, matching its EXTRA_SLOTS of 4.
			break;
		// Kawasaki uses parent index 1 and draws just SLOT1 and SLOT2, matching its two extra
		// slots; saved values for SLOT3 and SLOT4 are ignored here.
		case StoreUIManager.StoreHeliType.KAWASAKI:
			for(int i=0;i<Kawasaki_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, Kawasaki_RegularSlot[i].transform.position, Kawasaki_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//extra slots
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.NONE)break;

			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.BOMB)
			{
				int j = 0;
				GameObject go = Instantiate(bomb, Kawasaki_BombExtraSlot[j].transform.position, Kawasaki_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 0;
				GameObject go = Instantiate(rocket, Kawasaki_MissleExtraSlot[j].transform.position, Kawasaki_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}

			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT2)==ExtraSlot.BOMB)
			{
				int j = 1;
				GameObject go = Instantiate(bomb, Kawasaki_BombExtraSlot[j].transform.position, Kawasaki_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 1;
				GameObject go = Instantiate(rocket, Kawasaki_MissleExtraSlot[j].transform.position, Kawasaki_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		// Hind uses parent index 2 and, like Kawasaki, draws two extra slots.
		case StoreUIManager.StoreHeliType.HIND:
			for(int i=0;i<Hind_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, Hind_RegularSlot[i].transform.position, Hind_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//extra slots
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.NONE)break;

			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.BOMB)
			{
				int j = 0;
				GameObject go = Instantiate(bomb, Hind_BombExtraSlot[j].transform.position, Hind_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 0;
				GameObject go = Instantiate(rocket, Hind_MissleExtraSlot[j].transform.position, Hind_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT2)==ExtraSlot.BOMB)
			{
				int j = 1;
				GameObject go = Instantiate(bomb, Hind_BombExtraSlot[j].transform.position, Hind_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 1;
				GameObject go = Instantiate(rocket, Hind_MissleExtraSlot[j].transform.position, Hind_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		// LittleBird has no extra slots (EXTRA_SLOTS = 0), so only regular pods are drawn.
		case StoreUIManager.StoreHeliType.LITTLEBIRD:
			for(int i=0;i<LittleBird_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, LittleBird_RegularSlot[i].transform.position, LittleBird_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent= HeliParent[0];
				go.transform.localScale = LittleBird_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		}
	}

	/// <summary>
	/// Sets cannon lock overlays by helicopter: Kawasaki and LittleBird lock red and blue (indices
	/// 2 and 3), Hind locks blue only, and any other type locks none. This matches the requirement
	/// checks in SetRedCannonSelected and SetBlueCannonSelected.
	/// </summary>
	public void ResolveCannons()
	{
		StoreUIManager.StoreHeliType type = PlayerPreferenceManager.GetSelectedHelicopter();
		if(type==StoreUIManager.StoreHeliType.KAWASAKI || type ==StoreUIManager.StoreHeliType.LITTLEBIRD)
		{
			CannonLocks[0].SetActive(false);
			CannonLocks[1].SetActive(false);
			CannonLocks[2].SetActive(true);
			CannonLocks[3].SetActive(true);
		}
		else if(type == StoreUIManager.StoreHeliType.HIND)
		{
			CannonLocks[0].SetActive(false);
			CannonLocks[1].SetActive(false);
			CannonLocks[2].SetActive(false);
			CannonLocks[3].SetActive(true);
		}
		else
		{
			CannonLocks[0].SetActive(false);
			CannonLocks[1].SetActive(false);
			CannonLocks[2].SetActive(false);
			CannonLocks[3].SetActive(false);
		}
	}
	/// <summary>
	/// Same rebuild as the parameterless HeliView, but the helicopter comes from the argument while
	/// weapons and slot contents still come from saved preferences.
	/// </summary>
	public void HeliView(StoreUIManager.StoreHeliType type)
	{
		if(DynamicWeapons==null)DynamicWeapons = new List<GameObject>();
		else foreach(GameObject go in DynamicWeapons)Destroy(go);
		DynamicWeapons.Clear();

		GameObject bomb=null, rocket=null;
		if(PlayerPreferenceManager.GetSelectedBomb()!= BombType.NONE)
			bomb = BombPrefabs[(int)PlayerPreferenceManager.GetSelectedBomb()];
		if(PlayerPreferenceManager.GetSelectedRocket()!=RocketType.NONE)
			rocket = RocketPrefabs[(int)PlayerPreferenceManager.GetSelectedRocket()];
		switch(type){
		case StoreUIManager.StoreHeliType.APACHE:
			for(int i=0;i<Apache_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, Apache_RegularSlot[i].transform.position, Apache_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//extra slots
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.NONE)break;
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.BOMB)
			{
				int j = 0;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}
			
			else
			{
				int j = 0;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT2)==ExtraSlot.BOMB)
			{
				int j = 1;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 1;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//3
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT3)==ExtraSlot.BOMB)
			{
				int j = 2;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 2;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//4
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT4)==ExtraSlot.BOMB)
			{
				int j = 3;
				GameObject go = Instantiate(bomb, Apache_BombExtraSlot[j].transform.position, Apache_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 3;
				GameObject go = Instantiate(rocket, Apache_MissleExtraSlot[j].transform.position, Apache_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[3];
				go.transform.localScale = Apache_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		case StoreUIManager.StoreHeliType.KAWASAKI:
			for(int i=0;i<Kawasaki_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, Kawasaki_RegularSlot[i].transform.position, Kawasaki_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//extra slots
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.NONE)break;

			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.BOMB)
			{
				int j = 0;
				GameObject go = Instantiate(bomb, Kawasaki_BombExtraSlot[j].transform.position, Kawasaki_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 0;
				GameObject go = Instantiate(rocket, Kawasaki_MissleExtraSlot[j].transform.position, Kawasaki_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT2)==ExtraSlot.BOMB)
			{
				int j = 1;
				GameObject go = Instantiate(bomb, Kawasaki_BombExtraSlot[j].transform.position, Kawasaki_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 1;
				GameObject go = Instantiate(rocket, Kawasaki_MissleExtraSlot[j].transform.position, Kawasaki_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[1];
				go.transform.localScale = Kawasaki_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		case StoreUIManager.StoreHeliType.HIND:
			for(int i=0;i<Hind_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, Hind_RegularSlot[i].transform.position, Hind_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			//extra slots
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.NONE)break;
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1)==ExtraSlot.BOMB)
			{
				int j = 0;
				GameObject go = Instantiate(bomb, Hind_BombExtraSlot[j].transform.position, Hind_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 0;
				GameObject go = Instantiate(rocket, Hind_MissleExtraSlot[j].transform.position, Hind_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT2)==ExtraSlot.BOMB)
			{
				int j = 1;
				GameObject go = Instantiate(bomb, Hind_BombExtraSlot[j].transform.position, Hind_BombExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_BombExtraSlot[j].transform.localScale;
				DynamicWeapons.Add(go);
			}	
			else
			{
				int j = 1;
				GameObject go = Instantiate(rocket, Hind_MissleExtraSlot[j].transform.position, Hind_MissleExtraSlot[j].transform.rotation) as GameObject;
				go.transform.parent = HeliParent[2];
				go.transform.localScale = Hind_MissleExtraSlot[j].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		case StoreUIManager.StoreHeliType.LITTLEBIRD:
			for(int i=0;i<LittleBird_RegularSlot.Length;i++){
				if(PlayerPreferenceManager.GetSelectedRocket()==RocketType.NONE)break;
				GameObject go = Instantiate(rocket, LittleBird_RegularSlot[i].transform.position, LittleBird_RegularSlot[i].transform.rotation) as GameObject;
				go.transform.parent= HeliParent[0];
				go.transform.localScale = LittleBird_RegularSlot[i].transform.localScale;
				go.transform.FindChild("Fire Spray").gameObject.SetActive(false);
				DynamicWeapons.Add(go);
			}
			break;
		}
	}

	public void SelectSlot (SlotType type)
	{
		// Stored first because HighlightSelectedSlot and ShowSlotSelectionTab both read
		// SelectedSlot.
		SelectedSlot = type;
		HighlightSelectedSlot ();
		ShowSlotSelectionTab (true);
	}

	public void ShowSlotSelectionTab(bool show)
	{
		RocketTab.SetActive (show);
		BombTab.SetActive (show);
		if (show) {
			// The equip marker mirrors the slot's saved content: ROCKET or BOMB shows one marker,
			// NONE hides both.
			ExtraSlot slot = PlayerPreferenceManager.GetExtraSlot (SelectedSlot);
			if (slot == ExtraSlot.ROCKET) {
				RocketEquipText.SetActive (true);
				BombEquipText.SetActive (false);
			} else if (slot == ExtraSlot.BOMB) { 
				RocketEquipText.SetActive (false);
				BombEquipText.SetActive (true);
			} else {
				RocketEquipText.SetActive (false);
				BombEquipText.SetActive (false);
			}
		} 
	}

	/// <summary>
	/// Saves the chosen kind into SelectedSlot only when extra slots are set up (SLOT1 not NONE)
	/// and a weapon of that kind is equipped; otherwise nothing is saved, but the preview still
	/// rebuilds. Example: SelectedSlot SLOT3, MEDIUM bomb equipped, SLOT1 holding ROCKET: SLOT3
	/// becomes BOMB and HeliView draws a bomb at mount 2.
	/// </summary>
	public void SelectRocketBomb(ExtraSlot slot)
	{
		if (slot == ExtraSlot.BOMB) {
			if (PlayerPreferenceManager.GetExtraSlot (SlotType.SLOT1) != ExtraSlot.NONE) {
				if (PlayerPreferenceManager.GetSelectedBomb () != WorkshopUIManager.BombType.NONE) {
					RocketEquipText.SetActive (false);
					PlayerPreferenceManager.SetExtraSlot (SelectedSlot, ExtraSlot.BOMB);
					BombEquipText.SetActive (true);
				}
			}
		} else if (slot == ExtraSlot.ROCKET) {
			if (PlayerPreferenceManager.GetExtraSlot (SlotType.SLOT1) != ExtraSlot.NONE) {
				if (PlayerPreferenceManager.GetSelectedRocket () != WorkshopUIManager.RocketType.NONE) {
					BombEquipText.SetActive (false);
					RocketEquipText.SetActive (true);
					PlayerPreferenceManager.SetExtraSlot (SelectedSlot, ExtraSlot.ROCKET);	
				}
			}
		}
		HeliView ();
	}

	public void HighlightSelectedSlot()
	{
		// slotInt indexes SlotSelected, SlotUnSelected and SlotObjects, so NONE (4) must not get
		// past this guard.
		if (SelectedSlot == SlotType.NONE)
				return;
			int slotInt = (int)SelectedSlot;
		// Resets every slot to its unselected look, then flips the chosen one, so exactly one is
		// highlighted.
		foreach (GameObject go in SlotUnSelected) {
						go.SetActive (true);
				}
		foreach (GameObject go in SlotSelected) {
						go.SetActive (false);
				}
			SlotSelected [slotInt].SetActive (true);
			SlotUnSelected [slotInt].SetActive (false);


		// Only y is taken from the slot, so the tabs line up with the chosen row while keeping
		// their own x and z.
		BombTab.transform.position = new Vector3(BombTab.transform.position.x,SlotObjects[slotInt].transform.position.y, BombTab.transform.position.z);
		RocketTab.transform.position = new Vector3(RocketTab.transform.position.x,SlotObjects[slotInt].transform.position.y, RocketTab.transform.position.z);
	}
	
	/// <summary>
	/// Shows the equip marker at (int)type and saves the choice; unlike the bomb and rocket
	/// overloads it does not rebuild the preview. Example: RED shows marker 2 and hides 0, 1 and 3.
	/// </summary>
	public void moveEquipTo(CannonType type)
	{
		for(int i=0;i<4;i++)
		{
			if(i == (int)type)
			{	
				CannonEquipTexts[i].SetActive(true);
				PlayerPreferenceManager.SetSelectedCannon(type);
			}
			else
			{
				CannonEquipTexts[i].SetActive(false);
			}
		}
	}

	
	public void BuyCannon()
	{
		// Cannons are bought with gold. On a shortfall the missing amount is requested and nothing
		// is bought: red costs 100, so with 40 gold InAppHandler is asked for 60 gold.
		if(PlayerPreferenceManager.GetGold() < CannonAttributeInfo[SelectedCannon].Price)
		{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			InAppHandler.PurchaseCurrency(CannonAttributeInfo[SelectedCannon].Price - PlayerPreferenceManager.GetGold(), InAppHandler.Currency.GOLD);
			return;
		}
		// The gold is deducted and ownership saved before the achievement check, so that check
		// counts this purchase.
		PlayerPreferenceManager.AddGold (-1 * CannonAttributeInfo [SelectedCannon].Price);
		PlayerPreferenceManager.SetCannonBought (SelectedCannon);
		
		if(PlayerPreferenceManager.IsCannonBought(CannonType.YELLOW) && PlayerPreferenceManager.IsCannonBought(CannonType.ORANGE)&& PlayerPreferenceManager.IsCannonBought(CannonType.RED)&& PlayerPreferenceManager.IsCannonBought(CannonType.BLUE))
		{
			// Once all four cannons are owned, this unlock call repeats on every later cannon
			// purchase.
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_CANNONS");
		}

		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.MainGameFlow,"Success");
		// Reopening swaps the buy panel for the upgrade panel and, through the per-cannon method,
		// equips the new cannon if it is unlocked.
		OpenSelectedCannon();
		
	}
	
	/// <summary>
	/// The cap is checked before the cash, and the first-upgrade and heroic achievements are
	/// unlocked only once the upgrade has succeeded.
	/// </summary>
	public void Upgradecannon()
	{
		CannonAttributes attributes = CannonAttributeInfo [SelectedCannon];

		// Uses >= so a stored attack at or above the cap returns before any cash is touched; a red
		// cannon at 160 stops here.
		if (PlayerPreferenceManager.GetCannonAttack (SelectedCannon) >= CannonAttributeInfo [SelectedCannon].UpgradeLevel)
			return;
		if (PlayerPreferenceManager.GetCash () < attributes.UpgradePrice) {
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			// Example: orange upgrade costs 60 cash, so with 25 cash the request is for 35 cash
			// and the upgrade does not happen.
			InAppHandler.PurchaseCurrency(CannonAttributeInfo[SelectedCannon].UpgradePrice - PlayerPreferenceManager.GetCash(), InAppHandler.Currency.CASH);
			return;
		}
		else {
			PlayerPreferenceManager.AddCash (-1 * attributes.UpgradePrice);
		}

		PlayerPreferenceManager.IncreaseCannonAttack (SelectedCannon);
		// This unlock call runs on every successful upgrade, not just the first; the heroic test
		// is decided by PreferenceManager.
		PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_FIRST_UPGRADE");
		if (PreferenceManager.AllBoughtAndUpgraded())
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEROIC");
		}
		// Refreshing shows the new attack and bar, and switches to "No Further Upgrades!" once the
		// cap is reached.
		SetcannonAttributes ();
		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.MainGameFlow,"Success");
				
	}

	public void SetCannon(CannonType type)
	{
		SelectedCannon = type;
		OpenSelectedCannon ();
	}
	
	/// <summary>
	/// Attributes are set first because they reset the buy button and message to defaults that the
	/// per-cannon method then overrides.
	/// </summary>
	public void OpenSelectedCannon()
	{
		
		SetcannonAttributes ();
		switch (SelectedCannon) {
		case CannonType.YELLOW:
			SetYellowCannonSelected (true);
			break;
		case CannonType.ORANGE:
			SetOrangeCannonSelected (true);
			break;
		case CannonType.RED:
			SetRedCannonSelected (true);
			break;
		case CannonType.BLUE:
			SetBlueCannonSelected (true);
			break;
		default:
			break;
		}
	}
	
	private void SetcannonAttributes()
	{
		CannonAttributes attributes = CannonAttributeInfo [SelectedCannon];
		CannonName1.text = attributes.Name;
		CannonAttack1.text = PlayerPreferenceManager.GetCannonAttack(SelectedCannon).ToString();
		CannonPrice1.text = attributes.Price.ToString();
		CannonName2.text = attributes.Name;
		CannonAttack2.text = PlayerPreferenceManager.GetCannonAttack(SelectedCannon).ToString();
		CannonPrice2.text = attributes.UpgradePrice.ToString();
		// The bar animates over 0.2 seconds to the percentage PlayerPreferenceManager reports for
		// the selected cannon.
		LeanTween.scaleX(CannonUpgradeLevelBar,
						 PlayerPreferenceManager.GetPercentageCannonAttack(SelectedCannon),
						 0.2f);

		CannonAttackLimitStatement.text = string.Format("{0} ATTACK", attributes.UpgradeLevel);
		BuyProblem.gameObject.SetActive(false);
		CannonBuyButton.SetActive(true);

		// Exact equality with the cap hides the upgrade button; the LEGENDARY unlock call repeats
		// every time a capped cannon is displayed.
		if(PlayerPreferenceManager.GetCannonAttack(SelectedCannon)== CannonAttributeInfo[SelectedCannon].UpgradeLevel)
		{
			
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_LEGENDARY");
			UpgradeProblem.text = "No Further Upgrades!";
			UpgradeProblem.gameObject.SetActive(true);
			CannonUpgradeButton.SetActive(false);
		}
		else 
		{
			UpgradeProblem.gameObject.SetActive(false);
			CannonUpgradeButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Pattern shared by all per-item methods: reset highlights, decide the buy button from the
	/// lock, decide buy versus upgrade panel from ownership, and equip if owned and unlocked.
	/// </summary>
	private void SetYellowCannonSelected(bool set)
	{
		foreach(GameObject go in CannonUnSelected)go.SetActive(true);
		foreach(GameObject go in CannonSelected)go.SetActive(false);
		CannonSelected [0].SetActive (true);
		CannonUnSelected [0].SetActive (false);

		if(PlayerPreferenceManager.IsCannonLocked(CannonType.YELLOW))
		{
			CannonBuyButton.SetActive(false);
			BuyProblem.text = "LOCKED!";
			BuyProblem.gameObject.SetActive(true);
		}
		else
		{
			CannonBuyButton.SetActive(true);
			BuyProblem.gameObject.SetActive(false);
		}
		
		// Ownership picks the panel regardless of lock, so an owned but locked cannon shows its
		// upgrade panel without being equipped.
		if(PlayerPreferenceManager.IsCannonBought(CannonType.YELLOW))
		{
			CannonBuyPanel.SetActive(false);
			CannonupgradePanel.SetActive(true);
		}
		else 
		{
			CannonBuyPanel.SetActive(true);
			CannonupgradePanel.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsCannonBought(CannonType.YELLOW)&& !PlayerPreferenceManager.IsCannonLocked(CannonType.YELLOW))
		{
			moveEquipTo(CannonType.YELLOW);
		}
	}

	
	/// <summary>
	/// Red is gated by helicopter rather than by its lock: with anything but HIND or APACHE the buy
	/// panel is forced, the buy button hidden, and the cannon not equipped even if owned.
	/// </summary>
	private void SetRedCannonSelected(bool set)
	{
		StoreUIManager.StoreHeliType t = PlayerPreferenceManager.GetSelectedHelicopter();

		foreach(GameObject go in CannonUnSelected)go.SetActive(true);
		foreach(GameObject go in CannonSelected)go.SetActive(false);
		CannonSelected [2].SetActive (true);
		CannonUnSelected [2].SetActive (false);

				if (t != StoreUIManager.StoreHeliType.HIND && t != StoreUIManager.StoreHeliType.APACHE) 
		{
			CannonBuyPanel.SetActive(true);
			CannonupgradePanel.SetActive(false);
			CannonBuyButton.SetActive(false);
			// The embedded line break splits the requirement over two lines of the text mesh.
			BuyProblem.text = "Requires APACHE/\nHIND";
			BuyProblem.gameObject.SetActive(true);
		}
		else
		{
			CannonBuyButton.SetActive(true);
			BuyProblem.gameObject.SetActive(false);
			if(PlayerPreferenceManager.IsCannonBought(CannonType.RED))
			{
				CannonBuyPanel.SetActive(false);
				CannonupgradePanel.SetActive(true);
			}
			else 
			{
				CannonBuyPanel.SetActive(true);
				CannonupgradePanel.SetActive(false);
			}


			if(PlayerPreferenceManager.IsCannonBought(CannonType.RED) && !PlayerPreferenceManager.IsCannonLocked(CannonType.RED))
			{
				moveEquipTo(CannonType.RED);
			}
		}
	}
	
	/// <summary>
	/// Blue follows the same pattern as red but requires APACHE alone.
	/// </summary>
	private void SetBlueCannonSelected(bool set)
	{
		StoreUIManager.StoreHeliType t = PlayerPreferenceManager.GetSelectedHelicopter();

		foreach(GameObject go in CannonUnSelected)go.SetActive(true);
		foreach(GameObject go in CannonSelected)go.SetActive(false);
		CannonSelected [3].SetActive (true);
		CannonUnSelected [3].SetActive (false);

		if(t != StoreUIManager.StoreHeliType.APACHE)
		{
			CannonBuyPanel.SetActive(true);
			CannonupgradePanel.SetActive(false);
			CannonBuyButton.SetActive(false);
			BuyProblem.text = "Requires APACHE";
			BuyProblem.gameObject.SetActive(true);
		}
		else
		{
			CannonBuyButton.SetActive(true);
			BuyProblem.gameObject.SetActive(false);

			if(PlayerPreferenceManager.IsCannonBought(CannonType.BLUE))
			{
				CannonBuyPanel.SetActive(false);
				CannonupgradePanel.SetActive(true);
			}
			else 
			{
				CannonBuyPanel.SetActive(true);
				CannonupgradePanel.SetActive(false);
			}

			if(PlayerPreferenceManager.IsCannonBought(CannonType.BLUE) && !PlayerPreferenceManager.IsCannonLocked(CannonType.BLUE))
			{
				moveEquipTo(CannonType.BLUE);
			}
		}
	}
	
	/// <summary>
	/// Same steps as yellow, except ownership is resolved before the lock check; the two checks set
	/// different objects, so the result is the same.
	/// </summary>
	private void SetOrangeCannonSelected(bool set)
	{
		foreach(GameObject go in CannonUnSelected)go.SetActive(true);
		foreach(GameObject go in CannonSelected)go.SetActive(false);
		CannonSelected [1].SetActive (true);
		CannonUnSelected [1].SetActive (false);


		if(PlayerPreferenceManager.IsCannonBought(CannonType.ORANGE))
		{
			CannonBuyPanel.SetActive(false);
			CannonupgradePanel.SetActive(true);
		}
		else 
		{
			CannonBuyPanel.SetActive(true);
			CannonupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsCannonLocked(CannonType.ORANGE))
		{
			CannonBuyButton.SetActive(false);
			BuyProblem.text = "LOCKED!";
			BuyProblem.gameObject.SetActive(true);
		}
		else
		{
			CannonBuyButton.SetActive(true);
			BuyProblem.gameObject.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsCannonBought(CannonType.ORANGE) && !PlayerPreferenceManager.IsCannonLocked(CannonType.ORANGE))
		{
			moveEquipTo(CannonType.ORANGE);
		}

	}
	
	/// <summary>
	/// Same marker logic as the cannon overload, then saves the bomb and calls HeliView, because
	/// bombs are drawn on extra-slot mounts. Example: GIANT shows marker 3.
	/// </summary>
	public void moveEquipTo(BombType type)
	{
		for(int i=0;i<4;i++)
		{
			if(i == (int)type)
			{
				
				BombEquipTexts[i].SetActive(true);
				PlayerPreferenceManager.SetSelectedBomb(type);
				
			}
			else
			{
				BombEquipTexts[i].SetActive(false);
			}
		}
		HeliView ();
	}

	
	/// <summary>
	/// The heroic check runs after the purchase, so it counts this buy.
	/// </summary>
	public void BuyBomb()
	{
		// Bombs are bought with gold; a shortfall requests the difference, for example 120 minus
		// 100 gold is 20 for the Giant Bomb, and returns.
		if(PlayerPreferenceManager.GetGold() < BombAttributeInfo[SelectedBomb].Price)
		{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			InAppHandler.PurchaseCurrency(BombAttributeInfo[SelectedBomb].Price - PlayerPreferenceManager.GetGold(), InAppHandler.Currency.GOLD);
			return;
		}


		//if extra slots are not bought, they are all bought on the same time
		if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1) == ExtraSlot.NONE)
		{
			// All four slots are filled even when the helicopter has fewer; Hind saves four BOMB
			// slots while HeliView draws two. This runs only after the gold check has passed.
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT1, ExtraSlot.BOMB);
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT2, ExtraSlot.BOMB);
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT3, ExtraSlot.BOMB);
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT4, ExtraSlot.BOMB);
		}
		PlayerPreferenceManager.AddGold (-1 * BombAttributeInfo [SelectedBomb].Price);
		PlayerPreferenceManager.SetBombBought (SelectedBomb);
		if (PreferenceManager.AllBoughtAndUpgraded())
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEROIC");
		}

		// Once all four bombs are owned, this unlock call repeats on every later bomb purchase.
		if(PlayerPreferenceManager.IsBombBought(BombType.SMALL) && PlayerPreferenceManager.IsBombBought(BombType.MEDIUM)&& PlayerPreferenceManager.IsBombBought(BombType.LARGE)&& PlayerPreferenceManager.IsBombBought(BombType.GIANT))
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_BOMBS");
		}		

		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.MainGameFlow,"Success");
		OpenSelectedBomb();
		
	}
	
	/// <summary>
	/// Unlike the cannon and rocket upgrades, this forwards straight to IncreaseBombAttack; no
	/// price, cap or refresh step runs here.
	/// </summary>
	public void UpgradeBomb()
	{
		PlayerPreferenceManager.IncreaseBombAttack (SelectedBomb);
	}

	public void SetBomb(BombType type)
	{
		// NONE is ignored, so SelectedBomb keeps its previous value; SelectOption(BOMB) with no
		// bomb saved shows no item change.
		if(type != BombType.NONE)
		{
			SelectedBomb = type;
			OpenSelectedBomb();
			
		}
	}
	
	public void OpenSelectedBomb()
	{
		
		// As with cannons, attributes come first and the per-bomb method then overrides the buy
		// button and message.
		SetBombAttributes ();
		
		
		switch (SelectedBomb) {
		case BombType.SMALL:
			SetSmallBombSelected(true);
			break;
		case BombType.MEDIUM:
			SetMediumBombSelected(true);
			break;
		case BombType.LARGE:
			SetLargeBombSelected(true);
			break;
		case BombType.GIANT:
			SetGiantBombSelected(true);
			break;
		default:
			break;
		}
	}
	
	
	
	private void SetBombAttributes()
	{
		
		BombAttributes attributes = BombAttributeInfo [SelectedBomb];
		BombName1.text = attributes.Name;
		// The table's Attack is shown on both lines; no stored bomb attack is read here.
		BombAttack1.text = attributes.Attack.ToString();
		BombPrice1.text = attributes.Price.ToString();
		BombName2.text = attributes.Name;
		BombAttack2.text = attributes.Attack.ToString();
		// Example: Giant Bomb at 120 with 100 gold shows "Not Enough Gold!". The per-bomb method
		// that follows sets the same button and message from the lock state, so in
		// OpenSelectedBomb the lock result is what stays on screen.
		if(attributes.Price > PlayerPreferenceManager.GetGold())
		{
			BombBuyProblem.text = "Not Enough Gold!";
			BombBuyProblem.gameObject.SetActive(true);
			BombBuyButton.SetActive(false);
		}
		else
		{
			BombBuyProblem.gameObject.SetActive(false);
			BombBuyButton.SetActive(true);
		}
	}
	
	private void SetSmallBombSelected(bool set)
	{
		foreach(GameObject go in BombUnSelected)go.SetActive(true);
		foreach(GameObject go in BombSelected)go.SetActive(false);
		BombSelected [0].SetActive (true);
		BombUnSelected [0].SetActive (false);



		if(PlayerPreferenceManager.IsBombBought(BombType.SMALL))
		{
			BombBuyPanel.SetActive(false);
			BombupgradePanel.SetActive(true);
		}
		else 
		{
			BombBuyPanel.SetActive(true);
			BombupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsBombLocked(BombType.SMALL))
		{
			BombBuyButton.SetActive(false);
			BombBuyProblem.text = "LOCKED!";
			BombBuyProblem.gameObject.SetActive(true);
		}
		else
		{
			BombBuyButton.SetActive(true);
			BombBuyProblem.gameObject.SetActive(false);
		}
		
		// Opening an owned, unlocked bomb equips it: moveEquipTo saves it and redraws the preview.
		if(PlayerPreferenceManager.IsBombBought(BombType.SMALL) && !PlayerPreferenceManager.IsBombLocked(BombType.SMALL))
		{
			moveEquipTo(BombType.SMALL);
		}
	}
	
	/// <summary>
	/// Same steps as the small bomb, using index 1 and MEDIUM.
	/// </summary>
	private void SetMediumBombSelected(bool set)
	{
		foreach(GameObject go in BombUnSelected)go.SetActive(true);
		foreach(GameObject go in BombSelected)go.SetActive(false);
		BombSelected [1].SetActive (true);
		BombUnSelected [1].SetActive (false);

		if(PlayerPreferenceManager.IsBombBought(BombType.MEDIUM))
		{
			BombBuyPanel.SetActive(false);
			BombupgradePanel.SetActive(true);
		}
		else 
		{
			BombBuyPanel.SetActive(true);
			BombupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsBombLocked(BombType.MEDIUM))
		{
			BombBuyButton.SetActive(false);
			BombBuyProblem.text = "LOCKED!";
			BombBuyProblem.gameObject.SetActive(true);
		}
		else
		{
			BombBuyButton.SetActive(true);
			BombBuyProblem.gameObject.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsBombBought(BombType.MEDIUM) && !PlayerPreferenceManager.IsBombLocked(BombType.MEDIUM))
		{
			moveEquipTo(BombType.MEDIUM);
		}
	}
	
	/// <summary>
	/// Same steps as the small bomb, using index 2 and LARGE.
	/// </summary>
	private void SetLargeBombSelected(bool set)
	{
		foreach(GameObject go in BombUnSelected)go.SetActive(true);
		foreach(GameObject go in BombSelected)go.SetActive(false);
		BombSelected [2].SetActive (true);
		BombUnSelected [2].SetActive (false);

		if(PlayerPreferenceManager.IsBombBought(BombType.LARGE))
		{
			BombBuyPanel.SetActive(false);
			BombupgradePanel.SetActive(true);
		}
		else 
		{
			BombBuyPanel.SetActive(true);
			BombupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsBombLocked(BombType.LARGE))
		{
			BombBuyButton.SetActive(false);
			BombBuyProblem.text = "LOCKED!";
			BombBuyProblem.gameObject.SetActive(true);
		}
		else
		{
			BombBuyButton.SetActive(true);
			BombBuyProblem.gameObject.SetActive(false);
		}
		if(PlayerPreferenceManager.IsBombBought(BombType.LARGE) && !PlayerPreferenceManager.IsBombLocked(BombType.LARGE))
		{
			moveEquipTo(BombType.LARGE);
		}
	}
	
	/// <summary>
	/// Same steps as the small bomb, using index 3 and GIANT.
	/// </summary>
	private void SetGiantBombSelected(bool set)
	{
		foreach(GameObject go in BombUnSelected)go.SetActive(true);
		foreach(GameObject go in BombSelected)go.SetActive(false);
		BombSelected [3].SetActive (true);
		BombUnSelected [3].SetActive (false);

		if(PlayerPreferenceManager.IsBombBought(BombType.GIANT))
		{
			BombBuyPanel.SetActive(false);
			BombupgradePanel.SetActive(true);
		}
		else 
		{
			BombBuyPanel.SetActive(true);
			BombupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsBombLocked(BombType.GIANT))
		{
			BombBuyButton.SetActive(false);
			BombBuyProblem.text = "LOCKED!";
			BombBuyProblem.gameObject.SetActive(true);
		}
		else
		{
			BombBuyButton.SetActive(true);
			BombBuyProblem.gameObject.SetActive(false);
		}
		if(PlayerPreferenceManager.IsBombBought(BombType.GIANT) && !PlayerPreferenceManager.IsBombLocked(BombType.GIANT))
		{
			moveEquipTo(BombType.GIANT);
		}
		
	}
	
	/// <summary>
	/// Same as the bomb overload: marker, save, preview rebuild. The loop covers 0 to 3, so NONE
	/// (4) would hide every marker and save nothing.
	/// </summary>
	public void moveEquipTo(RocketType type)
	{
		for(int i=0;i<4;i++)
		{
			if(i == (int)type)
			{
				
				RocketEquipTexts[i].SetActive(true);
				PlayerPreferenceManager.SetSelectedRocket(type);
				
			}
			else
			{
				RocketEquipTexts[i].SetActive(false);
			}
		}
		HeliView ();
	}
	
	public void BuyRocket()
	{
		// Rockets are bought with gold; the shortfall is requested, for example 75 minus 30 is 45
		// gold for the Intermediate Pack.
		if(PlayerPreferenceManager.GetGold() < RocketAttributeInfo[SelectedRocket].Price)
		{
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			InAppHandler.PurchaseCurrency(RocketAttributeInfo[SelectedRocket].Price - PlayerPreferenceManager.GetGold(), InAppHandler.Currency.GOLD);
			return;
		}
	//if extra slots are not bought, they are all bought on the same time
		if(PlayerPreferenceManager.GetExtraSlot(SlotType.SLOT1) == ExtraSlot.NONE)
		{
			// As with bombs, the first purchase with unset extra slots fills all four slots, here
			// with rockets.
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT1, ExtraSlot.ROCKET);
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT2, ExtraSlot.ROCKET);
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT3, ExtraSlot.ROCKET);
			PlayerPreferenceManager.SetExtraSlot(SlotType.SLOT4, ExtraSlot.ROCKET);
		}
		// Before the workshop tutorial is marked done, the rocket is granted without charge;
		// afterwards the table price is deducted, for example 25 gold for the Starter Pack.
		if(PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial())
			PlayerPreferenceManager.AddGold (-1 * RocketAttributeInfo [SelectedRocket].Price);
		else
			PlayerPreferenceManager.AddGold (0);
		PlayerPreferenceManager.SetRocketBought (SelectedRocket);
		

		if(PlayerPreferenceManager.IsRocketBought(RocketType.STARTER) && PlayerPreferenceManager.IsRocketBought(RocketType.INTERMEDIATE)&& PlayerPreferenceManager.IsRocketBought(RocketType.ADVANCED)&& PlayerPreferenceManager.IsRocketBought(RocketType.EXPERT))
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_ROCKETS_GALORE");
		}

		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.MainGameFlow,"Success");
		OpenSelectedRocket();
		// Nothing here marks the tutorial done, so this second check still matches the branch
		// taken above and moves the tutorial on to the upgrade step.
		if(!PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
			FindObjectOfType<MenusTutorialManager>().EnforceUpgradeStarterPack();
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "TapBuyButton", "Splash");
		}
	}

	public void UpgradeRocket()
	{
		// Same flow as Upgradecannon: cap check, then cash check with a shortfall request, then
		// deduction and increase. There is no first-upgrade unlock here. Example: Starter upgrade
		// costs 150 cash, so with 100 cash 50 is requested.
		RocketAttributes attributes = RocketAttributeInfo [SelectedRocket];

		if (PlayerPreferenceManager.GetRocketAttack (SelectedRocket) >= RocketAttributeInfo [SelectedRocket].UpgradeLevel)
			return;
		if (PlayerPreferenceManager.GetCash () < attributes.UpgradePrice) {
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Fail");
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"IAPStore");
			InAppHandler.PurchaseCurrency (RocketAttributeInfo [SelectedRocket].UpgradePrice - PlayerPreferenceManager.GetCash (), InAppHandler.Currency.CASH);
			return;
		} else {
			PlayerPreferenceManager.AddCash (-1 * attributes.UpgradePrice);
		}

		PlayerPreferenceManager.IncreaseRocketAttack (SelectedRocket);
		if (PreferenceManager.AllBoughtAndUpgraded())
		{
			PlayServicesManager.UnlockAchievement("ACHIEVEMENT_ID_HEROIC");
		}
		SetRocketAttributes ();
		GAEventLogger.AppendAndLogEvent (ref GAEventLogger.MainGameFlow,"Success");
		// During the tutorial a successful upgrade advances it to the level-one selection step.
		if(!PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
			FindObjectOfType<MenusTutorialManager>().EnforceLevelOneSelection();
			GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "UpgradeWeapon", "Splash");
		}
	}
	
	public void SetRocket(RocketType type)
	{
		if(type != RocketType.NONE)
		{
			// During the tutorial this fires on every rocket opened, including the call
			// SelectOption(ROCKET) makes with the saved rocket.
			if(!PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
				FindObjectOfType<MenusTutorialManager>().EnforceGoldIncrement();
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "SelectRockect", "Splash");
			}

			SelectedRocket = type;
			OpenSelectedRocket();
		}
	}

	public void OpenSelectedRocket()
	{
		// Attributes first, then the per-pack method overrides the buy button and message, as with
		// cannons.
		SetRocketAttributes ();
		switch (SelectedRocket) {
		case RocketType.STARTER:
			SetStarterRocketSelected(true);
			break;
		case RocketType.INTERMEDIATE:
			SetIntermediateRocketSelected(true);
			break;
		case RocketType.ADVANCED:
			SetAdvancedRocketSelected(true);
			break;
		case RocketType.EXPERT:
			SetExpertRocketSelected(true);
			break;
		default:
			break;
		}
	}
	
	private void SetRocketAttributes()
	{
		RocketAttributes attributes = RocketAttributeInfo [SelectedRocket];
		RocketName1.text = attributes.Name;
		RocketAttack1.text = PlayerPreferenceManager.GetRocketAttack(SelectedRocket).ToString();
		RocketPrice1.text = attributes.Price.ToString();
		RocketName2.text = attributes.Name;
		RocketAttack2.text = PlayerPreferenceManager.GetRocketAttack(SelectedRocket).ToString();
		RocketPrice2.text = attributes.UpgradePrice.ToString();
		// Pod size is fixed per pack and does not change with upgrades.
		RocketPod1.text = attributes.PodSize.ToString();
		RocketPod2.text = attributes.PodSize.ToString();
		Debug.Log ("Percentage:" + PlayerPreferenceManager.GetPercentageRocketAttack (SelectedRocket));
		// Same bar as cannons, animated over 0.5 seconds to GetPercentageRocketAttack.
		LeanTween.scaleX(RocketUpgradeLevelBar ,PlayerPreferenceManager.GetPercentageRocketAttack (SelectedRocket)   ,0.5f);


		RocketAttackLimitSttaement.text = string.Format("{0} ATTACK", attributes.UpgradeLevel);
		RocketBuyProblem.gameObject.SetActive(false);
		RocketBuyButton.SetActive(true);

		
		// Exact equality with the cap hides the upgrade button; rockets have no achievement here.
		if(PlayerPreferenceManager.GetRocketAttack(SelectedRocket) == RocketAttributeInfo[SelectedRocket].UpgradeLevel)
		{
			RocketUpgradeProblem.text = "No Further Upgrades!";
			RocketUpgradeProblem.gameObject.SetActive(true);
			RocketUpgradeButton.SetActive(false);
		}
		else 
		{
			RocketUpgradeProblem.gameObject.SetActive(false);
			RocketUpgradeButton.SetActive(true);
		}
	}
	
	private void SetStarterRocketSelected(bool set)
	{
		foreach(GameObject go in RocketUnSelected)go.SetActive(true);
		foreach(GameObject go in RocketSelected)go.SetActive(false);
		RocketSelected [0].SetActive (true);
		RocketUnSelected [0].SetActive (false);



		// Same steps as the per-cannon and per-bomb methods: panel from ownership, buy button from
		// lock, equip if owned and unlocked.
		if(PlayerPreferenceManager.IsRocketBought(RocketType.STARTER))
		{
			RocketBuyPanel.SetActive(false);
			RocketupgradePanel.SetActive(true);
		}
		else 
		{
			RocketBuyPanel.SetActive(true);
			RocketupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsRocketLocked(RocketType.STARTER))
		{
			RocketBuyButton.SetActive(false);
			RocketBuyProblem.text = "LOCKED!";
			RocketBuyProblem.gameObject.SetActive(true);
		}
		else
		{
			RocketBuyButton.SetActive(true);
			RocketBuyProblem.gameObject.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsRocketBought(RocketType.STARTER) && !PlayerPreferenceManager.IsRocketLocked(RocketType.STARTER))
		{
			moveEquipTo(RocketType.STARTER);
		}
	}
	
	/// <summary>
	/// Same steps as the starter method, using index 1 and INTERMEDIATE.
	/// </summary>
	private void SetIntermediateRocketSelected(bool set)
	{
		foreach(GameObject go in RocketUnSelected)go.SetActive(true);
		foreach(GameObject go in RocketSelected)go.SetActive(false);
		RocketSelected [1].SetActive (true);
		RocketUnSelected [1].SetActive (false);

		if(PlayerPreferenceManager.IsRocketBought(RocketType.INTERMEDIATE))
		{
			RocketBuyPanel.SetActive(false);
			RocketupgradePanel.SetActive(true);
		}
		else 
		{
			RocketBuyPanel.SetActive(true);
			RocketupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsRocketLocked(RocketType.INTERMEDIATE))
		{
			RocketBuyButton.SetActive(false);
			RocketBuyProblem.text = "LOCKED!";
			RocketBuyProblem.gameObject.SetActive(true);
		}
		else 
		{
			RocketBuyButton.SetActive(true);
			RocketBuyProblem.gameObject.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsRocketBought(RocketType.INTERMEDIATE) && !PlayerPreferenceManager.IsRocketLocked(RocketType.INTERMEDIATE))
		{
			moveEquipTo(RocketType.INTERMEDIATE);
		}
	}
	
	/// <summary>
	/// Same steps as the starter method, using index 2 and ADVANCED.
	/// </summary>
	private void SetAdvancedRocketSelected(bool set)
	{
		foreach(GameObject go in RocketUnSelected)go.SetActive(true);
		foreach(GameObject go in RocketSelected)go.SetActive(false);
		RocketSelected [2].SetActive (true);
		RocketUnSelected [2].SetActive (false);

		if(PlayerPreferenceManager.IsRocketBought(RocketType.ADVANCED))
		{
			RocketBuyPanel.SetActive(false);
			RocketupgradePanel.SetActive(true);
		}
		else 
		{
			RocketBuyPanel.SetActive(true);
			RocketupgradePanel.SetActive(false);
		}

		if(PlayerPreferenceManager.IsRocketLocked(RocketType.ADVANCED))
		{
			RocketBuyButton.SetActive(false);
			RocketBuyProblem.text = "LOCKED!";
			RocketBuyProblem.gameObject.SetActive(true);
		}
		else 
		{
			RocketBuyButton.SetActive(true);
			RocketBuyProblem.gameObject.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsRocketBought(RocketType.ADVANCED) && !PlayerPreferenceManager.IsRocketLocked(RocketType.ADVANCED))
		{
			moveEquipTo(RocketType.ADVANCED);
		}
	}
	
	/// <summary>
	/// Same steps as the starter method, using index 3 and EXPERT, plus a debug log of the lock
	/// state.
	/// </summary>
	private void SetExpertRocketSelected(bool set)
	{
		foreach(GameObject go in RocketUnSelected)go.SetActive(true);
		foreach(GameObject go in RocketSelected)go.SetActive(false);
		RocketSelected [3].SetActive (true);
		RocketUnSelected [3].SetActive (false);

		if(PlayerPreferenceManager.IsRocketBought(RocketType.EXPERT))
		{
			RocketBuyPanel.SetActive(false);
			RocketupgradePanel.SetActive(true);
		}
		else 
		{
			RocketBuyPanel.SetActive(true);
			RocketupgradePanel.SetActive(false);
		}

		Debug.Log ("Is Expert Locked:" + PlayerPreferenceManager.IsRocketLocked(RocketType.EXPERT));
		if(PlayerPreferenceManager.IsRocketLocked(RocketType.EXPERT))
		{
			RocketBuyButton.SetActive(false);
			RocketBuyProblem.text = "LOCKED!";
			RocketBuyProblem.gameObject.SetActive(true);
		}
		else
		{
			RocketBuyButton.SetActive(true);
			RocketBuyProblem.gameObject.SetActive(false);
		}
		
		if(PlayerPreferenceManager.IsRocketBought(RocketType.EXPERT) && !PlayerPreferenceManager.IsRocketLocked(RocketType.EXPERT))
		{
			moveEquipTo(RocketType.EXPERT);
		}

	}


	public void EnableDisableButtons()
	{
		// This covers just the extra-slot button; SelectBomb handles the bomb button itself.
		if (AreExtraSlotsEnabled ()) {
			EnableExtraSlot ();		
		} else {
			DisableExtraSlot ();
		}


	}

	/// <summary>
	/// Returns false when EXTRA_SLOTS is below 1: LittleBird (0) gives false, while Apache, Hind
	/// and Kawasaki give true.
	/// </summary>
	public bool AreExtraSlotsEnabled()
	{
		HeliAttributes attr = HeliAttributeDictionary[PlayerPreferenceManager.GetSelectedHelicopter()];
		if(attr.EXTRA_SLOTS < 1)
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Bombs are blocked by helicopter type, LittleBird alone, not by the attribute table.
	/// </summary>
	public bool AreBombsEnabled()
	{
		if(PlayerPreferenceManager.GetSelectedHelicopter()==StoreUIManager.StoreHeliType.LITTLEBIRD)
		{
			Debug.Log ("Bombs not allowed");
			return false;
		}
		return true;
	}
	public void DisableExtraSlot()
	{
		ExtraSlots0.SetActive (false);
		ExtraSlots1.SetActive (false);
		ExtraSlotsButton.SetActive (false);
		ExtraSlotsButtonDisabled.SetActive (true);
	}
	
	/// <summary>
	/// Shows the idle variant; SelectExtraSlot, called afterwards by SelectOption, decides the
	/// highlighted look.
	/// </summary>
	public void EnableExtraSlot()
	{
		ExtraSlots0.SetActive (true);
		ExtraSlots1.SetActive (false);
		ExtraSlotsButton.SetActive (true);
		ExtraSlotsButtonDisabled.SetActive (false);
	}

	public void DisableBombs()
	{
		Bombs0.SetActive (false);
		Bombs1.SetActive (false);
		BombButton.SetActive (false);
		BombButtonDisabled.SetActive (true);
	}
	
	public void EnableBombs()
	{
		Bombs0.SetActive (true);
		Bombs1.SetActive (false);
		BombButton.SetActive (true);
		BombButtonDisabled.SetActive (false);
	}
	public void SelectCannon(bool selected)
	{
		Cannon0.SetActive (!selected);
		Cannon1.SetActive (selected);
	}
	
	public void SelectRocket(bool selected)
	{
		RocketPods0.SetActive (!selected);
		RocketPods1.SetActive (selected);
	}
	
	public void SelectBomb(bool selected)
	{
		// When bombs are disallowed the disabled button is forced and the method returns before
		// Bombs0 and Bombs1 are touched, so DisableBombs-style hiding of them must come from
		// elsewhere.
		if (!AreBombsEnabled ()) {
			BombButton.SetActive (false);
			BombButtonDisabled.SetActive (true);			
			return;		
		} else {
			BombButton.SetActive (true);
			BombButtonDisabled.SetActive (false);
		}
		Bombs0.SetActive (!selected);
		Bombs1.SetActive (selected);
	}

	public void SelectExtraSlot(bool selected)
	{
		// With no extra slots this changes nothing; DisableExtraSlot, called earlier in
		// SelectOption, has already hidden both variants.
		if (!AreExtraSlotsEnabled()) {
			return;
		}
		ExtraSlots0.SetActive (!selected);
		ExtraSlots1.SetActive (selected);
	}
	
	public void SelectOption(WorkshopUIManager.WorkshopOption option)
	{
		// The short form logs the category event.
		SelectOption (option, true);
	}

	public void SelectOption(WorkshopUIManager.WorkshopOption option,bool shouldLog)
	{
		// Buttons are enabled or disabled first, and SelectedOption is set before the switch
		// because SetLocks and SetEquip read it afterwards.
		EnableDisableButtons ();
		SelectedOption = option;
		switch (SelectedOption) {
			case WorkshopUIManager.WorkshopOption.BOMB:
				// SetBomb runs before SelectBomb's LittleBird check, so the bomb panels are filled
				// and shown even when the bomb button appears disabled.
				SetBomb(PlayerPreferenceManager.GetSelectedBomb()); 
				SelectBomb (true);
				SelectCannon (false);
				SelectRocket (false);
				SelectExtraSlot (false);
				ShowBombInfoPanel (true);
				ShowBombSelectionPanel (true);
				PlayButton.GetComponent<PositionPlay> ().PositionOtherwise ();
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Bombs");
				break;
			case WorkshopUIManager.WorkshopOption.ROCKET:
				// During the tutorial SetRocket fires its gold-increment step before the
				// starter-pack step below.
				SetRocket(PlayerPreferenceManager.GetSelectedRocket()); 
				SelectBomb (false);
				SelectCannon (false);
				SelectRocket (true);
				SelectExtraSlot (false);
				ShowRocketInfoPanel (true);
				ShowRocketSelectionPanel (true);

			if(!PlayerPreferenceManager.GetHasBeenThroughWorkshopTutorial()){
				FindObjectOfType<MenusTutorialManager>().EnforceStarterPack();
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.TutorialFlow, "RocketPodButton", "Splash");
			}
				PlayButton.GetComponent<PositionPlay> ().PositionOtherwise ();
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"RocketPods");
				break;
			case WorkshopUIManager.WorkshopOption.CANNON:
				SetCannon(PlayerPreferenceManager.GetSelectedCannon()); 
				SelectBomb (false);
				SelectCannon (true);
				SelectRocket (false);
				SelectExtraSlot (false);
				ShowCannonInfoPanel (true);
				ShowCannonSelectionPanel (true);
				PlayButton.GetComponent<PositionPlay> ().PositionOtherwise ();
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Cannon");
				break;
			// No item is opened for extra slots: the selection panel lists slot buttons, and the
			// play button is placed by PositionOnExtraSlots instead of PositionOtherwise.
			case WorkshopUIManager.WorkshopOption.EXTRA_SLOT:
				SelectBomb (false);
				SelectCannon (false);
				SelectRocket (false);
				SelectExtraSlot (true);
				ShowExtraSlotInfoPanel (true);
				ShowExtraSlotSelectionPanel (true);
				PlayButton.GetComponent<PositionPlay> ().PositionOnExtraSlots ();
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"Extra");
				break;
			default:
				break;
		}
		// Locks are applied after the category opens, and SetEquip then re-marks the saved
		// equipped item, passing shouldLog so OnAppear can skip the event.
		SetLocks ();
		SetEquip (shouldLog);
	}

	/// <summary>
	/// Calling with true hides the other info panels by calling their methods with false; the false
	/// branch calls nothing else, so the calls do not recurse.
	/// </summary>
	public void ShowCannonInfoPanel(bool show)
	{
		CannonInfoPanel.SetActive (show);
		if (show) {
			ShowBombInfoPanel (false);
			ShowRocketInfoPanel (false);
			ShowExtraSlotInfoPanel (false);
		}
	}
	
	public void ShowCannonSelectionPanel(bool show)
	{
		// Selection panels are hidden directly through SetActive rather than through each other's
		// methods.
		CannonSelectionPanel.SetActive (show);
		if (show) {
			BombSelectionPanel.SetActive (false);
			RocketSelectionPanel.SetActive (false);
			ExtraSlotSelectionPanel.SetActive (false);
		}
	}
	
	public void ShowBombInfoPanel(bool show)
	{
		BombInfoPanel.SetActive (show);
		if (show) {
			ShowCannonInfoPanel (false);
			ShowRocketInfoPanel (false);
			ShowExtraSlotInfoPanel (false);
		}
	}
	
	public void ShowBombSelectionPanel(bool show)
	{
		BombSelectionPanel.SetActive (show);
		if (show) {
			RocketSelectionPanel.SetActive (false);
			ExtraSlotSelectionPanel.SetActive (false);
			CannonSelectionPanel.SetActive (false);
		}
	}

	public void ShowRocketInfoPanel(bool show)
	{
		RocketInfoPanel.SetActive (show);
		if (show) {
			ShowCannonInfoPanel (false);
			ShowBombInfoPanel (false);
			ShowExtraSlotInfoPanel (false);
		}
	}
	
	public void ShowRocketSelectionPanel(bool show)
	{
		RocketSelectionPanel.SetActive (show);
		if (show) {
			BombSelectionPanel.SetActive (false);
			ExtraSlotSelectionPanel.SetActive (false);
			CannonSelectionPanel.SetActive (false);
		}
	}

	/// <summary>
	/// With true this hides the other three info panels; with false it does nothing.
	/// </summary>
	public void ShowExtraSlotInfoPanel(bool show)
	{
		if (show) {
			ShowBombInfoPanel (false);
			ShowRocketInfoPanel (false);
			ShowCannonInfoPanel (false);
		}
	}

	public void ShowExtraSlotSelectionPanel(bool show)
	{
		ExtraSlotSelectionPanel.SetActive (show);
		// Slot tabs are hidden each time the panel is shown, so they appear only after SelectSlot
		// picks a slot.
		ShowSlotSelectionTab (false);
		if (show) {
			BombSelectionPanel.SetActive (false);
			RocketSelectionPanel.SetActive (false);
			CannonSelectionPanel.SetActive (false);
		}
		// All slot buttons are hidden, then the first EXTRA_SLOTS shown: Kawasaki's 2 shows slots
		// 0 and 1. SlotObjects needs at least four entries for Apache.
		foreach(GameObject go in SlotObjects)go.SetActive(false);
		HeliAttributes attr = HeliAttributeDictionary[PlayerPreferenceManager.GetSelectedHelicopter()];

		for(int i=0;i<attr.EXTRA_SLOTS; i++)
		{
			SlotObjects[i].SetActive(true);
		}
	}
	
	public void SetEquip()
	{
		// The short form logs the equip event.
		SetEquip (true);
	}
	
	/// <summary>
	/// Marks the saved equipped item without saving anything. The event name uses the index plus
	/// one: ORANGE gives "SelectCannon2", and a saved NONE rocket (4) hides every marker and logs
	/// "SelectRocketPod5".
	/// </summary>
	public void SetEquip(bool shouldLog)
	{
		switch (SelectedOption) {
			case WorkshopUIManager.WorkshopOption.CANNON:	
				CannonType cType = PlayerPreferenceManager.GetSelectedCannon();
				for(int i=0;i<4;i++)
				{
					if(i == (int)cType)
					{
						CannonEquipTexts[i].SetActive(true);
					}
					else
					{
						CannonEquipTexts[i].SetActive(false);
					}
				}
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"SelectCannon" + ((int)cType+1).ToString());
				break;
			case WorkshopUIManager.WorkshopOption.BOMB:	
				BombType bType = PlayerPreferenceManager.GetSelectedBomb();
				for(int i=0;i<4;i++)
				{
					if(i == (int)bType)
					{
						
						BombEquipTexts[i].SetActive(true);
						
					}
					else
					{
						BombEquipTexts[i].SetActive(false);
					}
				}
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"SelectBomb" + ((int)bType+1).ToString());
				break;
			case WorkshopUIManager.WorkshopOption.ROCKET:	
				RocketType rType = PlayerPreferenceManager.GetSelectedRocket();
				for(int i=0;i<4;i++)
				{
					if(i == (int)rType)
					{
						
						RocketEquipTexts[i].SetActive(true);
						
					}
					else
					{
						RocketEquipTexts[i].SetActive(false);
					}
				}
				if(shouldLog)
				GAEventLogger.AppendAndLogEvent(ref GAEventLogger.MainGameFlow,"SelectRocketPod" + ((int)rType+1).ToString());
				break;
			default:
				break;
		}


	}
	
	public void SetLocks()
	{
		// A '0' at position i shows lock i and any other character hides it: "1100" locks indices
		// 2 and 3. The string's length drives each loop, so the lock arrays need at least that
		// many entries. For EXTRA_SLOT or NONE the string is fetched and logged but nothing
		// changes.
		string Locks = PlayerPreferenceManager.GetLockString (SelectedOption);
		Debug.Log ("LockString" + Locks);
		switch (SelectedOption) {
			case WorkshopUIManager.WorkshopOption.CANNON:	
				for(int i=0;i<Locks.Length;i++)
				{
					if(Locks[i]=='0')
					{
						CannonLocks[i].SetActive(true);
					}
					else
					{
						CannonLocks[i].SetActive(false);
					}
				}
				break;
			case WorkshopUIManager.WorkshopOption.BOMB:	
				for(int i=0;i<Locks.Length;i++)
				{
					if(Locks[i]=='0')
					{
						BombLocks[i].SetActive(true);
					}
					else
					{
						BombLocks[i].SetActive(false);
					}
				}
				break;
			case WorkshopUIManager.WorkshopOption.ROCKET:	
				for(int i=0;i<Locks.Length;i++)
				{
					if(Locks[i]=='0')
					{
						RocketLocks[i].SetActive(true);
					}
					else
					{
						RocketLocks[i].SetActive(false);
					}
				}
				break;
			default:
				break;
		}

	}




	public override void OnAppear()
	{
		base.OnAppear ();
		// Each time the screen appears it opens the cannon category without logging, shows the
		// model for the saved helicopter, and redraws the preview.
		SelectOption (WorkshopUIManager.WorkshopOption.CANNON,false);
		for(int i=0;i<Helis.Length;i++){
			if(i==(int)(PlayerPreferenceManager.GetSelectedHelicopter())){
				Helis[i].SetActive(true);
			}
			else{
				Helis[i].SetActive(false);
			}
		}
		HeliView ();
	}
	
	public override void OnDisappear()
	{
		base.OnDisappear ();
	}



	/// <summary>
	/// The comparisons use the *_ATTACK_LIMIT constants, which equal UpgradeLevel. So this is true
	/// once each cannon's stored attack reaches its cap.
	/// </summary>
	public static bool AllGunsFullyUpgraded()
	{
		// True when all four stored cannon attacks are at or above their limits; the && chain
		// stops at the first one below its limit.
		if(PlayerPreferenceManager.GetCannonAttack(CannonType.YELLOW) >= YELLOW_CANNON_ATTACK_LIMIT && 
		   PlayerPreferenceManager.GetCannonAttack(CannonType.ORANGE) >= ORANGE_CANNON_ATTACK_LIMIT && 
		   PlayerPreferenceManager.GetCannonAttack(CannonType.RED) >= RED_CANNON_ATTACK_LIMIT && 
		   PlayerPreferenceManager.GetCannonAttack(CannonType.BLUE) >= BLUE_CANNON_ATTACK_LIMIT){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Same comparison as above for rockets: it tests against UpgradeLevel.
	/// </summary>
	public static bool AllRocketsFullyUpgraded()
	{
		if(PlayerPreferenceManager.GetRocketAttack(RocketType.STARTER) >= STARTER_ROCKET_ATTACK_LIMIT && 
		   PlayerPreferenceManager.GetRocketAttack(RocketType.INTERMEDIATE) >= INTERMEDIATE_ROCKET_ATTACK_LIMIT && 
		   PlayerPreferenceManager.GetRocketAttack(RocketType.ADVANCED) >= ADVANCED_ROCKET_ATTACK_LIMIT && 
		   PlayerPreferenceManager.GetRocketAttack(RocketType.EXPERT) >= EXPERT_ROCKET_ATTACK_LIMIT)
		{
			return true;
		}
		return false;
	}
	
	public static bool AllBombsBought()
	{
		// Bombs are judged on ownership alone, since no upgrade level is checked for them here.
		if(PlayerPreferenceManager.IsBombBought(BombType.SMALL) && 
		   PlayerPreferenceManager.IsBombBought(BombType.MEDIUM) && 
		   PlayerPreferenceManager.IsBombBought(BombType.LARGE) && 
		   PlayerPreferenceManager.IsBombBought(BombType.GIANT))
		{
			return true;
		}
		return false;
	}

	public void ShowPlayButton(bool isVisible)
	{
		// Toggles the whole play button object, hiding or showing it together with its children.
		PlayButton.gameObject.SetActive(isVisible);
	}
}
