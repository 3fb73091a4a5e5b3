// The start: does Unity's part for the weapon menu. Builds the menu's objects as its scene would,
// calls Start, then takes one click or frame a line from standard input and prints the screen.
using System;
using UnityEngine;

/// <summary>
/// Holds the objects that Build makes; Run and Screen read Menu, Flash, S1, S2 and Grid, so Build
/// must fill them before either is called.
/// </summary>
public class Scene
{
	public WeaponSelect Menu;
	public MuzzleFlashAnimate Flash;
	public GameObject S1, S2, Grid;

	/// <summary>
	/// Makes a named object, hangs it under the parent when one is given, and sets whether it is
	/// shown. Setting the parent adds the object to the parent's child list, and that list is what
	/// FindChild searches in Run and Screen.
	/// </summary>
	static GameObject Make(string name, GameObject parent, bool active)
	{
		GameObject made = new GameObject(name);
		if (parent != null)
		{
			made.transform.parent = parent.transform;
		}
		made.SetActive(active);
		return made;
	}

	/// <summary>
	/// The weapon menu's scene: the pages, one grid item per GameData weapon, the models, labels,
	/// buttons, dialogs and tutorial, the menu with its fields set, and a muzzle flash.
	/// </summary>
	public static Scene Build()
	{
		Scene scene = new Scene();
		GameObject ui = Make("2D UI", null, true);
		scene.S1 = Make("S1", ui, true);
		scene.S2 = Make("S2", ui, false);
		// Grid sits under S2 three levels down: "Container - Left", then "Left Scroll View", then
		// "Grid".
		scene.Grid = Make("Grid", Make("Left Scroll View", Make("Container - Left", scene.S2, true), true), true);
		WeaponSelect menu = scene.Menu = Make("Menu", null, true).AddComponent<WeaponSelect>();
		// Every array is sized from GameData.WeaponNames, so index i means the same weapon
		// everywhere. That covers grid item "i", with its Icon, Status and Lock, as well as
		// WeaponLockStatus[i] and WeaponModels[i].
		int count = GameData.WeaponNames.Length;
		menu.WeaponModels = new GameObject[count];
		menu.WeaponLockStatus = new UILabel[count];
		GameObject models = Make("WeaponModels", null, true);
		for (int i = 0; i < count; i++)
		{
			GameObject item = Make(i.ToString(), scene.Grid, true);
			// The sprite name joins "icon_" and the weapon name, for example "icon_AK47". The
			// tests expect the slot sprites to show these same names.
			Make("Icon", item, true).AddComponent<UISprite>().spriteName = "icon_" + GameData.WeaponNames[i];
			menu.WeaponLockStatus[i] = Make("Status", item, true).AddComponent<UILabel>();
			Make("Lock", item, true);
			// Models start hidden under their own root, and a frame updates only the shown ones.
			menu.WeaponModels[i] = Make(GameData.WeaponNames[i] + " model", models, false);
		}
		menu.WeaponPosition = Make("WeaponPosition", scene.S2, true).transform;
		menu.WeaponPosition.position = new Vector3(0f, 1f, 5f);
		menu.WeaponName = Make("WeaponName", scene.S2, true).AddComponent<UILabel>();
		menu.WeaponDesc = Make("WeaponDesc", scene.S2, true).AddComponent<UILabel>();
		menu.WeaponDesc.gameObject.AddComponent<TypewriterEffect>();
		menu.WeaponPriceLabel = Make("Price", scene.S2, true).AddComponent<UILabel>();
		menu.TotalCoins = Make("TotalCoins", scene.S2, true).AddComponent<UILabel>();
		menu.BuyButton = Make("Buy", scene.S2, true).transform;
		menu.EquipButton = Make("Equip", scene.S2, true).transform;
		menu.SlotDialog = Make("SlotDialog", scene.S2, false);
		menu.Slot1 = Make("Slot1", menu.SlotDialog, true).AddComponent<UISprite>();
		menu.Slot2 = Make("Slot2", menu.SlotDialog, true).AddComponent<UISprite>();
		menu.Slot1.spriteName = menu.Slot2.spriteName = "empty";
		// The tutorial pages and NextButton start hidden, so Screen reports them as off until a
		// tutorial handler shows them.
		menu.Tutor = Make("Tutor", scene.S1, false);
		menu.Tutor2 = Make("Tutor2", scene.S1, false);
		menu.NextButton = Make("NextButton", menu.Tutor, false);
		menu.S1Objects = new GameObject[] { scene.S1 };
		menu.S2Objects = new GameObject[] { scene.S2 };
		scene.Flash = Make("MuzzleFlash", null, true).AddComponent<MuzzleFlashAnimate>();
		// The tests expect the flash scale to stay within this range of 0.8 to 1.2.
		scene.Flash.Min = 0.8f;
		scene.Flash.Max = 1.2f;
		return scene;
	}

	/// <summary>
	/// One line of input: "frame", "click N" for grid item N, or a menu handler's name, sent as a button sends it.
	/// </summary>
	public void Run(string line)
	{
		// Update goes only to models that are shown, so a hidden model never turns, and then to
		// the muzzle flash.
		if (line == "frame")
		{
			foreach (GameObject model in Menu.WeaponModels)
			{
				if (model.activeSelf)
				{
					model.SendMessage("Update");
				}
			}
			Flash.gameObject.SendMessage("Update");
		}
		else if (line.StartsWith("click "))
		{
			// Substring(6) drops "click ", so "click 3" looks for the child named "3". A name with
			// no child gives null.
			Transform item = Grid.transform.FindChild(line.Substring(6));
			// Get adds a listener when the item has none, so listener is null only for a missing
			// item. When onClick is null, the menu never hooked that item and the click does
			// nothing.
			UIEventListener listener = item == null ? null : UIEventListener.Get(item.gameObject);
			if (listener == null)
			{
				Console.WriteLine("no grid item " + line.Substring(6));
			}
			else if (listener.onClick != null)
			{
				listener.onClick(item.gameObject);
			}
		}
		else
		{
			// Any other line becomes a message name for the menu's components. A name that no
			// component has is only logged.
			Menu.gameObject.SendMessage(line);
		}
	}

	/// <summary>
	/// Reports the object's own flag, even when its parent is hidden.
	/// </summary>
	static string Shown(GameObject go)
	{
		return go.activeSelf ? "on" : "off";
	}

	public string Screen()
	{
		WeaponSelect m = Menu;
		// The tests match substrings of this text, so changing its order or separators breaks
		// them.
		string screen = "pages: main " + Shown(S1) + " | weapons " + Shown(S2) + " | slot dialog " + Shown(m.SlotDialog)
			+ " | tutor " + Shown(m.Tutor) + " | tutor2 " + Shown(m.Tutor2) + " | next " + Shown(m.NextButton)
			+ "\nweapon: " + (m.currentWeapon == null ? "none" : m.currentWeapon.name) + " | " + m.WeaponName.text
			+ " | " + m.WeaponDesc.text + " | price " + m.WeaponPriceLabel.text
			+ (m.BuyButton.gameObject.activeSelf ? " | Buy" : "") + (m.EquipButton.gameObject.activeSelf ? " | Equip" : "")
			+ "\ncoins: " + m.TotalCoins.text + " | locks:";
		foreach (UILabel status in m.WeaponLockStatus)
		{
			// Each item adds its status text and the x of its sibling "Lock". The tests expect
			// -1000 for owned items and -88 for locked ones.
			screen += " [" + status.text + " " + status.transform.parent.FindChild("Lock").localPosition.x + "]";
		}
		screen += " | slots: " + m.Slot1.spriteName + ", " + m.Slot2.spriteName;
		if (m.currentWeapon != null)
		{
			screen += "\nweapon turn " + m.currentWeapon.transform.localEulerAngles;
		}
		Transform flash = Flash.transform;
		return screen + "\nflash scale " + flash.localScale + " angles " + flash.localEulerAngles;
	}

	static void Main()
	{
		Scene scene = Build();
		// Start is sent once, before the first screen and before any input.
		scene.Menu.gameObject.SendMessage("Start");
		Console.WriteLine(scene.Screen());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			try
			{
				// Trim removes spaces and a trailing '\r', so the lines match "frame", "click " or
				// a handler name.
				scene.Run(line.Trim());
			}
			catch (Exception e)
			{
				// SendMessage calls handlers through reflection, which wraps their exceptions.
				// GetBaseException unwraps them, so the handler's own type is printed, such as
				// FormatException. The loop then goes on with the next line.
				Exception cause = e.GetBaseException();
				Console.WriteLine(cause.GetType().Name + ": " + cause.Message);
			}
			// The screen is printed after every line, including one that failed.
			Console.WriteLine(scene.Screen());
		}
	}
}
