// The Upgrade scene: the canvas with UpgraeUI_Contorler (texts, result image, sound, selected drops, panels, loading
// panel, weapon sprites); pnlHaveItems (OwnDropsPanlContorl) with the twelve drop prefabs and its item tile;
// pnlNeedMats; pnlCreatedWeapons (WeopenInventory) with the weapon tile "OneItem"; the drop-for-combine prefab.
// The drops saved in PlayerPrefs (by Level1) are what the panel shows.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // The twelve drops' names, the PlayerPrefs keys that Level1 saves; its drop prefabs use the same names.
    public static readonly string[] DropNames = { "Gear", "Bolt", "Spring", "Wire", "Chip", "Lens", "Crystal", "Coil", "Battery", "Magnet", "Prism", "Core" };

    static void Upgrade()
    {
        MainCamera();
        var canvas = New("Canvas");
        var ui = canvas.AddComponent<UpgraeUI_Contorler>();
        ui.txtStartButton = Text("txtStartButton", canvas, "Start");
        ui.txtResultName = Text("txtResultName", canvas, "Unknown");
        ui.txtResultDescripation = Typed("txtResultDescripation", canvas, "Unknown");
        ui.txtProfessorHelp = Typed("txtProfessorHelp", canvas, "Welcome to the upgrade machine. Select your drops and I will check what they make.");
        ui.txtAvilableAP = Text("txtAvilableAP", canvas, "0");
        ui.imgComingImage = Add<Image>("imgResult", Add<Animator>("ResultAnimator", canvas).gameObject).gameObject;
        ui.SFX_SoundPlayer = Add<AudioSource>("SFX", canvas);
        ui.openPanl = Clip("openPanl");
        ui.UpgradeDone = Clip("UpgradeDone");
        ui.SelectedDropsContianer = New("SelectedDrops", canvas).transform;
        ui.butSelectItemButton = New("butSelectItem", canvas);
        ui.ViewRecipeDrops = New("pnlViewRecipe", canvas);
        ui.ViewRecipeDrops.SetActive(false);
        ui.pnlDisable = New("pnlDisable", canvas);
        ui.LoadingScreen = Loading(canvas);
        ui.theWeaponSprites = Enumerable.Range(0, 16).Select(i => Art("weapon" + i)).ToList();
        ui.nullImage = Art("null");

        ui.pnlHaveItems = Panel("pnlHaveItems", canvas);
        var own = ui.pnlHaveItems.AddComponent<OwnDropsPanlContorl>();
        own.theLocator = ui.pnlHaveItems.transform.GetChild(0).gameObject;
        own.DropPictures = DropNames.Select((name, i) =>
        {
            var d = Prefab(name);
            d.AddComponent<SpriteRenderer>().sprite = Art(name);
            var drop = d.AddComponent<aDrop>();
            drop.dropName = name;
            drop.DescriptionEng = "A " + name + " left by an enemy.";
            drop.PlayerPref_ID = 1 << i; // distinct bits keep the sixteen recipes' hashes apart
            return d;
        }).ToArray();
        own.oneItemDetiles = Item("OneDrop", "Drop");
        var tile = own.oneItemDetiles.AddComponent<aDrop>();
        tile.ShouldDie = false;
        tile.dropName = ""; // an unset string, as the serializer leaves it

        ui.pnlNeedMats = New("pnlNeedMats", canvas);
        New("imgNeedMats", ui.pnlNeedMats);
        New("butCloseNeedMats", ui.pnlNeedMats);
        Text("txtNeedMats", ui.pnlNeedMats, "unknown");

        ui.pnlCreatedWeapons = Panel("pnlCreatedWeapons", canvas);
        var inventory = ui.pnlCreatedWeapons.AddComponent<WeopenInventory>();
        inventory.theLocator = ui.pnlCreatedWeapons.transform.GetChild(0).gameObject;
        inventory.theMainCanvaceContorler = ui;
        ui.aHandlerRef = Item("OneItem", "Weapon");

        ui.aDropObjectForCombine = Prefab("aDropForCombine");
        Add<Image>("imgSelected", ui.aDropObjectForCombine);
        Text("txtNeeded", ui.aDropObjectForCombine, "?");
        Text("txtOwned", ui.aDropObjectForCombine, "0");
    }

    // A hidden panel with the six fixed children (the first is the locator) that come before its items.
    static GameObject Panel(string name, GameObject parent)
    {
        var panel = New(name, parent);
        panel.SetActive(false);
        foreach (var n in new[] { "Locator", "butClose", "butNext", "butPrevious", "imgFrame", "imgTitle" }) New(n, panel);
        return panel;
    }

    // An item tile: child 0 holds the picture, child 1 the name, description and count, child 2 the toggle.
    static GameObject Item(string name, string kind)
    {
        var item = Prefab(name);
        Add<Image>("img" + kind, New("Picture", item));
        var info = New("Info", item);
        Text("txt" + kind + "Name", info);
        Text("txt" + kind + "Desc", info);
        Text("txt" + kind + "Count", info, "0");
        Add<Toggle>("tgl" + kind, item);
        return item;
    }
}
