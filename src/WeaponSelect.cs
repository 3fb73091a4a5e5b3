/*
 * Drives a menu with a main page and a weapons page, switching between them by toggling the
 * S1Objects and S2Objects groups. On the weapons page, clicking a grid entry shows that weapon's
 * model, name, description and price, and shows either the Buy or the Equip button. Buying spends
 * coins, and Equip opens a dialog where the weapon is put into one of two slots. Purchases, coins
 * and slot choices are saved through GameData. The weapon index is shared across WeaponModels, the
 * grid children, the GameData weapon arrays and WeaponLockStatus, so these must stay in the same
 * order.
 */
using UnityEngine;

public class WeaponSelect : MonoBehaviour {
	
	[HideInInspector]
	public static int PAGE_MAIN = 1;
	[HideInInspector]
	public static int PAGE_WEAPONS = 2;
	private int currentSIndex;
	
	public GameObject[] S1Objects;
	public GameObject[] S2Objects;


	public GameObject SettingPage;
	public GameObject MainPage;

	public GameObject Tutor;
	public GameObject Tutor2;
	public GameObject NextButton;

	//Weapon display on this page.
	public GameObject currentWeapon;
	private GameObject preWeapon;
	/// <summary>
	/// Set in initWeaponPage. Each shown weapon model is moved to this position, so initWeaponPage
	/// must run before onChangeWeapon.
	/// </summary>
	private Vector3 preWeaponPosition;
	public Transform WeaponPosition;
	public GameObject[] WeaponModels;
	public UILabel WeaponName;
	public UILabel WeaponDesc;
	public UILabel[] WeaponLockStatus;
	public Transform BuyButton;
	public Transform EquipButton;
	public UILabel WeaponPriceLabel;
	public UILabel TotalCoins;
	
	//slot choose dialog
	public GameObject SlotDialog;
	private string WeaponLogo;
	public UISprite Slot1;
	public UISprite Slot2;

	
	void Awake()
	{	
	}
	// Use this for initialization
	void Start ()
	{
		currentSIndex = PAGE_MAIN;
		U3dCallAndroid.isValidPackage();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

	/// <summary>
	/// Hides the previous model and shows WeaponModels[index] in its place. The same index selects
	/// the name, the description, the price and the buy state.
	/// </summary>
	public void onChangeWeapon(int index)
	{
		if(WeaponModels != null && WeaponModels.Length > 0)
		{
			preWeapon = currentWeapon;
			currentWeapon = WeaponModels[index];

			preWeapon.SetActive(false);

			currentWeapon.SetActive(true);
			currentWeapon.transform.position = preWeaponPosition;
			currentWeapon.transform.localEulerAngles = new Vector3(-0.00428f, -90.5246f, 1.70438f);
			if(currentWeapon.GetComponent<Spin>() == null)
			{
				currentWeapon.gameObject.AddComponent("Spin");
			}	
			
			WeaponName.text = GameData.WeaponNames[index];
			
			WeaponDesc.text = GameData.WeaponDescs[index];
			TypewriterEffect type = WeaponDesc.gameObject.GetComponent<TypewriterEffect>();
			// Resets the typewriter component on the description label.
			type.mReset = true;
			
			RefreshBuyStatus(index);
		}
	}
	
	/// <summary>
	/// Grid children must be named with their weapon index, for example "3", because the name is
	/// parsed to choose the model.
	/// </summary>
	public void onChangeWeapon(GameObject weapon)
	{
		onChangeWeapon(int.Parse(weapon.name));
	}
	
	/// <summary>
	/// Runs on every OnSettingClick. Assigning onClick replaces any earlier handler, so repeated
	/// calls do not stack click listeners.
	/// </summary>
	private void initWeaponPage()
	{
		GameObject grid = GameObject.Find("2D UI/S2/Container - Left/Left Scroll View/Grid");
		
		GameObject[] WeaponItems = new GameObject[grid.transform.childCount];
		if(WeaponItems != null)
		{
			for(int i = 0; i < WeaponItems.Length; i++)
			{
				WeaponItems[i] = grid.transform.GetChild(i).gameObject;
				UIEventListener.Get(WeaponItems[i]).onClick = onChangeWeapon;
			}
		}
		
		preWeaponPosition = WeaponPosition.position;
		// On first entry there is no shown model yet, so the placeholder at WeaponPosition becomes
		// currentWeapon and is hidden by the first onChangeWeapon. The buttons show weapon 0's
		// state.
		if(currentWeapon == null)
		{
			currentWeapon = WeaponPosition.gameObject;
			RefreshBuyStatus(0);
		}
	
		RefreshTotalCoins();	
		
		RefreshSlot();
	}
	
	private void RefreshTotalCoins()
	{
		TotalCoins.text = GameData.coinCount + string.Empty;
	}
	
	
	private void RefreshSlot()
	{
		// A value of -1 means nothing is saved for that slot. Otherwise the slot copies the icon
		// sprite of the grid entry with that index.
		int selectId = GameData.curSelectedJiQiang;
		if(selectId != -1)
		{
			string name = "2D UI/S2/Container - Left/Left Scroll View/Grid/" + selectId + "/Icon";
			GameObject container = GameObject.Find (name);
			if(container != null)
			{
				Slot1.spriteName = container.GetComponent<UISprite>().spriteName;
				Slot1.color = new Color(Slot1.color.r, Slot1.color.g, Slot1.color.b, 255);
			}
		}
		
		selectId = GameData.curSelectedAwp;
		if(selectId != -1)
		{
			string name = "2D UI/S2/Container - Left/Left Scroll View/Grid/" + selectId + "/Icon";
			GameObject container = GameObject.Find (name);
			if(container != null)
			{
				Slot2.spriteName = container.GetComponent<UISprite>().spriteName;
				Slot2.color = new Color(Slot2.color.r, Slot2.color.g, Slot2.color.b, 255);
			}
		}
	}
	
	public void OnSettingClick()
	{
		closeScence(PAGE_MAIN);
		openScence(PAGE_WEAPONS);
		
		initWeaponPage();
		RefreshWeaponLockStatus();
	}
	
	public void OnBackToMainPage()
	{
		currentSIndex = PAGE_MAIN;
		closeScence(PAGE_WEAPONS);
		openScence(PAGE_MAIN);
	}
	
	
	/// <summary>
	/// PAGE_MAIN is the main page and any other index is the weapons page. Closing the weapons page
	/// also hides the slot dialog.
	/// </summary>
	private void closeScence(int index)
	{
		GameObject[] scencesInfo = null;
		if(index == PAGE_MAIN)
		{
			scencesInfo = S1Objects;
		}
		else
		{
			scencesInfo = S2Objects;
			SlotDialog.SetActive(false);
		}
		
		//close the objects.
		for(int i = 0; scencesInfo != null && i < scencesInfo.Length; i++)
		{
			scencesInfo[i].SetActive(false);
		}
	}
	
	private void openScence(int index)
	{
		GameObject[] scencesInfo = null;
		if(index == PAGE_MAIN)
		{
			scencesInfo = S1Objects;
		}
		else
		{
			scencesInfo = S2Objects;
		}
		
		//open the objects.
		for(int i = 0; scencesInfo != null && i < scencesInfo.Length; i++)
		{
			scencesInfo[i].SetActive(true);
		}
	}
	
	public void RefreshWeaponLockStatus()
	{
		if(WeaponLockStatus != null)
		{
			for(int i = 0; i < WeaponLockStatus.Length; i++)
			{
				UILabel lockStatus = WeaponLockStatus[i];
				// The Lock icon is a sibling of the label under the same parent.
				Transform lockIcon = lockStatus.gameObject.transform.parent.FindChild("Lock");
				if(GameData.isWeaponPurchased(i))
				{
					
					lockStatus.text = string.Empty;
					if(lockIcon != null)
					{
						// A purchased weapon's lock icon is moved to x = -1000, which takes it off
						// the visible entry. A locked weapon puts it back at x = -88.
						lockIcon.localPosition= new Vector3(-1000, lockIcon.localPosition.y, lockIcon.localPosition.z);	
					}
				}
				else
				{
					lockStatus.text ="LOCKED";
					if(lockIcon != null)
					{
						lockIcon.localPosition= new Vector3(-88, lockIcon.localPosition.y, lockIcon.localPosition.z);
					}
				}
			}
		}
	}

	private void RefreshBuyStatus(int index)
	{
		WeaponPriceLabel.text = GameData.WeaponPrices[index] + string.Empty;
		if(!GameData.isWeaponPurchased(index))
		{
			BuyButton.gameObject.SetActive(true);
			EquipButton.gameObject.SetActive(false);
		}
		else
		{
			BuyButton.gameObject.SetActive(false);
			EquipButton.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Finds the shown model's index by reference in WeaponModels. If there is no match, such as
	/// while the placeholder is shown, the index stays 0.
	/// </summary>
	public void OnWeaponBuy()
	{
		int index = 0;
		if(currentWeapon != null)
		{
			for(int i = 0; i < WeaponModels.Length; i++)
			{
				if(currentWeapon == WeaponModels[i])
				{
					index = i;
					break;
				}
			}
		}

		if(!GameData.isWeaponPurchased(index))
		{
			
			Debug.Log ("try to buy weapon " + index + ":" +  GameData.WeaponNames[index]);
			// With too few coins nothing happens. For example, 300 coins and a price of 500 leave
			// the purchase undone.
			if(GameData.coinCount >= GameData.WeaponPrices[index])
			{
				// The flag is changed in memory and also saved, and then the price label, coin
				// total and lock labels are redrawn.
				GameData.gunBActivate[index] = true;
				GameData.coinCount = GameData.coinCount - GameData.WeaponPrices[index];
				
				//save the changed status
				GameData.saveGunBActivate(index, true);
				GameData.saveCoinCount(GameData.coinCount);
				
				RefreshBuyStatus(index);
				RefreshTotalCoins();
				RefreshWeaponLockStatus();
				
			}
		}
	}
	
	public void OnSlotChooseDialogOk()
	{
		SlotDialog.SetActive(false);
	}
	
	public void OnWeaponEquip()
	{
		int index = 0;
		if(currentWeapon != null)
		{
			for(int i = 0; i < WeaponModels.Length; i++)
			{
				if(currentWeapon == WeaponModels[i])
				{
					index = i;
					break;
				}
			}
		}

		// Equipping only opens the slot dialog, and only for a purchased weapon. The choice is
		// made in insertWeapon.
		if(GameData.isWeaponPurchased(index))
		{
			
			Debug.Log ("##Equit weapon " + index + ":" +  GameData.WeaponNames[index]);
			
			//~~~~Show Slot choose dialog.
			SlotDialog.SetActive(true);
		}
	}
	
	
	public void OnWeaponSlot1Click()
	{
		insertWeapon (0);
	}
	
	public void OnWeaponSlot2Click()
	{
		insertWeapon (1);
	}
	
	private void insertWeapon(int slotIndex)
	{
		UISprite slot = null;
		// 0 selects Slot1, and any other value selects Slot2.
		if(slotIndex == 0)
		{
			slot = Slot1;
		}
		else
		{
			slot = Slot2;
		}
		
		int index = 0;
		if(currentWeapon != null)
		{
			for(int i = 0; i < WeaponModels.Length; i++)
			{
				if(currentWeapon == WeaponModels[i])
				{
					index = i;
					break;
				}
			}
		}
		
		Debug.Log ("##Select Slot " + index + ":" +  GameData.WeaponNames[index]);
		
		string name = "2D UI/S2/Container - Left/Left Scroll View/Grid/" + index + "/Icon";
		GameObject container = GameObject.Find (name);
		// The slot is updated and saved only when the grid entry's icon is found. Slot 0 is saved
		// as JiQiang, the other slot as Awp.
		if(container != null)
		{
			slot.spriteName = container.GetComponent<UISprite>().spriteName;
			slot.color = new Color(slot.color.r, slot.color.g, slot.color.b, 255);
			
			if(slotIndex == 0)
			{
				GameData.saveCurSelectedJiQiang(index);
			}
			else
			{
				GameData.saveCurSelectedAwp(index);
			}
			
		}
	}
	
	//Tutorial
	public void OnTutorClick()
	{
		if(Tutor != null)
		{
			Tutor.SetActive(true);	
		}
		// The tutorial runs in two steps: Tutor with the Next button, then Tutor2 after
		// OnNextTutorSelect. OnTutorialClose hides both.
		NextButton.SetActive(true);
	}
	
	public void OnTutorialClose()
	{
		if(Tutor != null)
		{
			Tutor.SetActive(false);	
		}
		if(Tutor2 != null)
		{
			Tutor2.SetActive(false);	
		}
	}
	
	public void OnNextTutorSelect()
	{
		NextButton.SetActive(false);
		if(Tutor2 != null)
		{
			Tutor2.SetActive(true);	
		}
	}
}
