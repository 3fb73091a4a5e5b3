/*
 * Drives the example's Scene with the same lines the example reads, then checks the text from
 * Screen, the GameData statics and PlayerPrefs. Started resets GameData's statics, builds a new
 * scene and sends Start, and OnWeaponsPage also opens the weapons page. PlayerPrefs saves into the
 * working directory. The last test therefore runs the example twice as a separate process in an
 * empty temporary folder, so the second run loads only what the first one saved.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// One class, so the tests never run in parallel over the static GameData and scene.
public class GameTests
{
	/// <summary>
	/// The example's scene, started, with these coins and weapons owned; slot 1 holds weapon 0, slot 2 is empty.
	/// </summary>
	static Scene Started(int coins, params bool[] owned)
	{
		// GameData loads its saved values only once per process, so each test sets them directly.
		// The owned array becomes gunBActivate itself and should hold one value per weapon name,
		// which is four.
		GameData.coinCount = coins;
		GameData.gunBActivate = owned;
		GameData.curSelectedJiQiang = 0;
		GameData.curSelectedAwp = -1;
		Scene scene = Scene.Build();
		scene.Menu.gameObject.SendMessage("Start");
		return scene;
	}

	static Scene OnWeaponsPage(int coins, params bool[] owned)
	{
		Scene scene = Started(coins, owned);
		scene.Run("OnSettingClick");
		return scene;
	}

	[Fact]
	public void StartSetsTheMainPageAndThePackageCheckRefuses()
	{
		Scene scene = Started(0, true, false, false, false);
		// currentSIndex is private and read by reflection, so renaming it breaks this test.
		FieldInfo page = typeof(WeaponSelect).GetField("currentSIndex", BindingFlags.NonPublic | BindingFlags.Instance);
		Assert.Equal(WeaponSelect.PAGE_MAIN, page.GetValue(scene.Menu));
		// The Android call answers default(bool), which is false.
		Assert.False(U3dCallAndroid.isValidPackage());
	}

	[Fact]
	public void OpeningTheWeaponsPageShowsWeaponZeroCoinsSlotsAndLocks()
	{
		Scene scene = OnWeaponsPage(1000, true, false, false, false);
		string screen = scene.Screen();
		Assert.Contains("pages: main off | weapons on | slot dialog off", screen);
		// No weapon has been clicked yet, so currentWeapon is WeaponPosition, the name and
		// description are empty, and the price is 0. Equip shows because weapon 0 is owned, and
		// slot 1 shows weapon 0's icon.
		Assert.Contains("weapon: WeaponPosition |  |  | price 0 | Equip\ncoins: 1000 | locks: [ -1000] [LOCKED -88] [LOCKED -88] [LOCKED -88] | slots: icon_AK47, empty\n", screen);
		// Get would add a listener if the item had none, so this checks that onClick was hooked on
		// the last item.
		Assert.NotNull(UIEventListener.Get(scene.Grid.transform.GetChild(3).gameObject).onClick);
	}

	[Fact]
	public void ClickingAGridItemShowsThatWeapon()
	{
		Scene scene = OnWeaponsPage(1000, true, false, false, false);
		WeaponSelect menu = scene.Menu;
		scene.Run("click 2");
		TypewriterEffect typewriter = menu.WeaponDesc.gameObject.GetComponent<TypewriterEffect>();
		// Clearing the flag between the clicks makes the later check prove that "click 3" set it
		// again.
		typewriter.mReset = false;
		scene.Run("click 3");
		GameObject shown = menu.WeaponModels[3];
		Assert.True(shown.activeSelf);
		Assert.False(menu.WeaponModels[2].activeSelf);
		Assert.False(menu.WeaponPosition.gameObject.activeSelf);
		Assert.Equal(5f, shown.transform.position.z);
		Assert.NotNull(shown.GetComponent<Spin>());
		Assert.True(typewriter.mReset);
		Assert.Contains("weapon: Awp model | Awp | " + GameData.WeaponDescs[3] + " | price 2000 | Buy\n", scene.Screen());
		// The test expects a FormatException for an object whose name is not an index, such as
		// "Icon".
		Assert.Throws<FormatException>(() => menu.onChangeWeapon(new GameObject("Icon")));
	}

	[Fact]
	public void BuyingWithEnoughCoinsUnlocksAndSaves()
	{
		Scene scene = OnWeaponsPage(1000, true, false, false, false);
		scene.Run("click 1");
		// Buying weapon 1 costs 800, so 1000 - 800 = 200 coins. Both the purchase and the coins
		// must reach PlayerPrefs.
		scene.Run("OnWeaponBuy");
		Assert.True(GameData.isWeaponPurchased(1));
		Assert.Equal(1, PlayerPrefs.GetInt("gunBActivate1", 0));
		Assert.Equal(200, PlayerPrefs.GetInt("coinCount", 0));
		Assert.Contains("| Equip\ncoins: 200 | locks: [ -1000] [ -1000] [LOCKED -88]", scene.Screen());
	}

	[Fact]
	public void WithoutCoinsOrOwnershipTheShopChangesNothing()
	{
		// 100 coins are fewer than weapon 1's price of 800, and weapon 1 is not owned. So buying
		// and equipping must leave every part of the screen as it was.
		Scene scene = OnWeaponsPage(100, true, false, false, false);
		scene.Run("click 1");
		string before = scene.Screen();
		scene.Run("OnWeaponBuy");
		scene.Run("OnWeaponEquip");
		Assert.False(GameData.isWeaponPurchased(1));
		Assert.Equal(100, GameData.coinCount);
		Assert.Equal(before, scene.Screen());
	}

	[Fact]
	public void EquippingFillsAndSavesBothSlots()
	{
		// Weapons 0 and 1 are owned. Slot 2 is saved as soon as it is clicked. After slot 1 is
		// clicked and Ok is pressed, both slots hold weapon 1 and the dialog closes.
		Scene scene = OnWeaponsPage(0, true, true, false, false);
		scene.Run("click 1");
		scene.Run("OnWeaponEquip");
		Assert.True(scene.Menu.SlotDialog.activeSelf);
		scene.Run("OnWeaponSlot2Click");
		Assert.Contains("slots: icon_AK47, icon_M4A1", scene.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("curSelectedAwp", -1));
		scene.Run("OnWeaponSlot1Click");
		scene.Run("OnSlotChooseDialogOk");
		Assert.Contains("slots: icon_M4A1, icon_M4A1", scene.Screen());
		Assert.Equal(1, PlayerPrefs.GetInt("curSelectedJiQiang", -1));
		Assert.False(scene.Menu.SlotDialog.activeSelf);
	}

	[Fact]
	public void BackToTheMainPageClosesTheWeaponsPageAndDialog()
	{
		Scene scene = OnWeaponsPage(0, true, false, false, false);
		// Whatever Equip opened, going back must close the slot dialog together with the weapons
		// page.
		scene.Run("OnWeaponEquip");
		scene.Run("OnBackToMainPage");
		Assert.Contains("pages: main on | weapons off | slot dialog off", scene.Screen());
	}

	[Fact]
	public void TheTutorialShowsItsStepsAndCloses()
	{
		Scene scene = Started(0, true, false, false, false);
		// Each step checks the tutorial pages and NextButton in turn: first tutor and next on,
		// then tutor2 on and next off, then both tutor pages off.
		scene.Run("OnTutorClick");
		Assert.Contains("tutor on | tutor2 off | next on", scene.Screen());
		scene.Run("OnNextTutorSelect");
		Assert.Contains("tutor on | tutor2 on | next off", scene.Screen());
		scene.Run("OnTutorialClose");
		Assert.Contains("tutor off | tutor2 off", scene.Screen());
	}

	[Fact]
	public void AFrameTurnsTheWeaponOnDisplay()
	{
		Scene scene = OnWeaponsPage(0, true, false, false, false);
		scene.Run("click 0");
		Transform weapon = scene.Menu.currentWeapon.transform;
		float before = weapon.localEulerAngles.y;
		scene.Run("frame");
		// Spin adds 2 degrees around y on each frame.
		Assert.NotEqual(before, weapon.localEulerAngles.y);
	}

	[Fact]
	public void TheMuzzleFlashFlickersAroundZ()
	{
		Scene scene = Started(0, true, false, false, false);
		Transform flash = scene.Flash.transform;
		// Known starting angles let the test show that x and y are kept and only z changes.
		flash.localEulerAngles = new Vector3(10f, 20f, 30f);
		scene.Run("frame");
		Vector3 scale = flash.localScale;
		Assert.InRange(scale.x, 0.8f, 1.2f);
		// The scale must be the same on all three axes.
		Assert.Equal(new Vector3(scale.x, scale.x, scale.x), scale);
		Assert.Equal(10f, flash.localEulerAngles.x);
		Assert.Equal(20f, flash.localEulerAngles.y);
		Assert.InRange(flash.localEulerAngles.z, 0f, 90f);
		Assert.NotEqual(30f, flash.localEulerAngles.z);
	}

	static string RunExample(string folder, string input)
	{
		// The example's own assembly runs in the given folder, so its PlayerPrefs.txt is written
		// there.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(Scene).Assembly.Location + "\"");
		start.WorkingDirectory = folder;
		start.RedirectStandardInput = start.RedirectStandardOutput = true;
		Process example = Process.Start(start);
		// Closing input makes ReadLine return null, which ends the example's loop and lets it
		// exit.
		example.StandardInput.Write(input);
		example.StandardInput.Close();
		string output = example.StandardOutput.ReadToEnd();
		example.WaitForExit();
		return output;
	}

	[Fact]
	public void SavedStateSurvivesARestart()
	{
		string folder = Directory.CreateTempSubdirectory().FullName;
		// The first run has no saved file, so it starts with the default 1000 coins. It buys
		// weapon 1 and puts it in slot 2, and the second run only opens the page to read back what
		// was saved.
		RunExample(folder, "OnSettingClick\nclick 1\nOnWeaponBuy\nOnWeaponEquip\nOnWeaponSlot2Click\n");
		string screen = RunExample(folder, "OnSettingClick\n");
		// The folder is deleted before the check, so it is removed even when the check fails.
		Directory.Delete(folder, true);
		Assert.Contains("coins: 200 | locks: [ -1000] [ -1000] [LOCKED -88] [LOCKED -88] | slots: icon_AK47, icon_M4A1", screen);
	}
}
