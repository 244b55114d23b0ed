/*
 * Tests the Upgrade scene's panels through saved PlayerPrefs and messages sent to its objects.
 * They cover paging through owned drops, ticking them, finding and combining a recipe, clearing
 * it, listing created weapons by slot, and opening and closing each panel. Drop counts are stored
 * under the names in Scenes.DropNames, and weapon counts under the weapon name. Each test seeds
 * PlayerPrefs before Start loads the scene, and then reads back the shown texts and the saved
 * counts.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UpgradeTests : Play
{
    /// <summary>
    /// Finds components by object name across the loaded scene. The tests compare the results as
    /// ordered arrays, so they depend on the order FindObjectsOfType returns them in.
    /// </summary>
    static T[] All<T>(string name) where T : Component => Object.FindObjectsOfType<T>().Where(c => c.name == name).ToArray();

    static string[] Texts(string name) => All<TMP_Text>(name).Select(t => t.text).ToArray();

    /// <summary>
    /// Writes each drop's count under its name from Scenes.DropNames, the same keys the combine
    /// test reads back with GetInt.
    /// </summary>
    static void Save(params (int drop, int count)[] drops)
    {
        foreach (var (drop, count) in drops) PlayerPrefs.SetInt(Scenes.DropNames[drop], count);
    }

    // The Upgrade scene with the owned-drops panel open for selection.
    static void OpenForSelection()
    {
        Start("Upgrade");
        Run("");
        Run("send Canvas cmdSelectItem");
        Run("");
    }

    /// <summary>
    /// The numbers are tile positions on the page now shown, not drop numbers, so the same index
    /// picks a different drop after cmdButtonNext.
    /// </summary>
    static void Tick(params int[] shown)
    {
        foreach (var i in shown) Run("send tglDrop#" + i + " OnPointerClick");
    }

    [Fact]
    public void OwnedDropsShowTheSavedOnesOnTwoPages()
    {
        Save((1, 3), (8, 5));
        OpenForSelection();
        var u = "Unknown";
        Assert.Equal(new[] { u, Scenes.DropNames[1], u, u, u, u }, Texts("txtDropName"));
        Assert.Equal(new[] { u, "A " + Scenes.DropNames[1] + " left by an enemy.", u, u, u, u }, Texts("txtDropDesc"));
        Assert.Equal(new[] { "0", "3", "0", "0", "0", "0" }, Texts("txtDropCount"));
        // The red channel of each tile image is 0 for the unknown drops and 1 for the owned one.
        Assert.Equal(new[] { 0f, 1, 0, 0, 0, 0 }, All<Image>("imgDrop").Select(i => i.color.r));
        Tick(0, 1);
        // Clicking tile 0, an unowned drop, leaves its toggle off, while the owned drop on tile 1
        // turns on.
        Assert.Equal(new[] { false, true, false, false, false, false }, All<Toggle>("tglDrop").Select(t => t.isOn));

        Run("send pnlHaveItems cmdButtonNext");
        Run("send pnlHaveItems cmdButtonNext");
        Assert.Equal(new[] { u, u, Scenes.DropNames[8], u, u, u }, Texts("txtDropName"));
        Assert.Equal(new[] { "0", "0", "5", "0", "0", "0" }, Texts("txtDropCount"));
        Run("send pnlHaveItems cmdButtonPrevious");
        Run("send pnlHaveItems cmdButtonPrevious");
        Assert.Equal(Scenes.DropNames[1], Texts("txtDropName")[1]);
    }

    [Fact]
    public void SelectedDropsFindTheRecipeCombineAndClear()
    {
        Save((5, 5), (6, 3), (7, 1), (10, 2));
        OpenForSelection();
        Tick(5);
        Run("send pnlHaveItems cmdButtonNext");
        Tick(0, 1, 4);
        Run("send Canvas CloseHaveItem");
        Run("send Canvas cmdCombinDrops");
        Assert.Equal("Laser Beam", Text("txtResultName"));
        // Needed counts are for drops 5, 6, 7 and 10 in tick order. With 5, 3, 1 and 2 saved, one
        // combine leaves 1, 1, 0 and 0, which is too few for a second.
        Assert.Equal(new[] { "4", "2", "1", "2" }, Texts("txtNeeded"));
        Assert.True(PlayerPrefs.HasKey("Laser Beam"));
        // Finding the recipe creates the weapon key at 0 before anything is combined, and this key
        // is what later marks the weapon as known.
        Assert.Equal(0, PlayerPrefs.GetInt("Laser Beam"));

        // Enough drops for one: the second Combine has too few and makes nothing.
        for (var i = 0; i < 2; i++)
        {
            Run("send Canvas cmdCombinDrops");
            Assert.Equal(1, PlayerPrefs.GetInt("Laser Beam"));
            Assert.Equal(new[] { "1", "1", "0", "0" }, Texts("txtOwned"));
            Assert.Equal(new[] { 1, 1, 0, 0 }, new[] { 5, 6, 7, 10 }.Select(d => PlayerPrefs.GetInt(Scenes.DropNames[d])));
        }
        Run("send Canvas showHaveItem");
        Assert.Equal(new[] { "1", "0", "0", "0", "0", "0" }, Texts("txtDropCount"));
        Run("send Canvas CloseHaveItem");

        // Clearing the recipe empties the owned list and resets the result to Unknown, and
        // butSelectItem can be found again.
        Run("send Canvas cmdNewRecipy");
        Run("");
        Assert.Empty(Texts("txtOwned"));
        Assert.Equal("Unknown", Text("txtResultName"));
        Assert.NotNull(Find("butSelectItem"));

        // The same drops again show what is left, and too few make nothing.
        Run("send Canvas cmdSelectItem");
        Run("send Canvas CloseHaveItem");
        Run("");
        Assert.Equal(new[] { "1", "1", "0", "0" }, Texts("txtOwned"));
        Run("send Canvas cmdCombinDrops");
        Run("send Canvas cmdCombinDrops");
        Assert.Equal(1, PlayerPrefs.GetInt("Laser Beam"));

        // Drops 5 and 6 stay ticked: they make nothing.
        Run("send Canvas cmdSelectItem");
        Tick(1, 4);
        Run("send Canvas CloseHaveItem");
        Run("");
        Run("send Canvas cmdCombinDrops");
        Assert.Equal("NOTHING", Text("txtResultName"));
        Assert.Equal(2, Texts("txtOwned").Length);
    }

    [Fact]
    public void CreatedWeaponsListTheKnownOnesBySlot()
    {
        PlayerPrefs.SetInt("Laser Beam", 1);
        PlayerPrefs.SetInt("Sidekick", 2);
        PlayerPrefs.SetInt("AP", 120);
        Start("Upgrade");
        Run("");
        Assert.Equal("120", Text("txtAvilableAP"));
        Run("send Canvas ShowCreatedWeapons");
        // Basic Bullet is listed with a count of 0 even though no key was saved for it.
        Assert.Equal(new[] { "Laser Beam", "Sidekick", "Basic Bullet" }, Texts("txtWeaponName"));
        Assert.Equal(new[] { "1", "2", "0" }, Texts("txtWeaponCount"));
        // Each slot filter keeps only the known weapons of that slot, so Secondry shows Basic
        // Bullet alone.
        foreach (var (slot, shown) in new[] {
            ("Main", new[] { "Laser Beam", "Basic Bullet" }),
            ("Secondry", new[] { "Basic Bullet" }),
            ("Passavie", new[] { "Sidekick", "Basic Bullet" }) })
        {
            Run("send Canvas cmdSelect" + slot);
            Assert.Equal(shown, Texts("txtWeaponName"));
        }

        // Each pair must create its panel and then remove it again, and pnlDisable must also be
        // gone after every close.
        foreach (var (open, close, panel) in new[] {
            ("ShowCreatedWeapons", "CloseCreatedWeapons", "pnlCreatedWeapons"),
            ("ShowNeededMats", "CloseNeedMats", "pnlNeedMats"),
            ("showHaveItem", "CloseHaveItem", "pnlHaveItems"),
            ("butShowRecipeDetiles 1", "butCloseViewRecipePanl", "pnlViewRecipe") })
        {
            Run("send Canvas " + open);
            Assert.NotNull(Find(panel));
            Run("send Canvas " + close);
            Assert.Null(Find(panel));
            Assert.Null(Find("pnlDisable"));
        }

        // All sixteen known: three pages, the third with four tiles in their own places.
        foreach (var r in Find<UpgraeUI_Contorler>("Canvas").AllRecipies) PlayerPrefs.SetInt(r.wName, 0);
        Start("Upgrade");
        Run("");
        Run("send Canvas ShowCreatedWeapons");
        Run("send pnlCreatedWeapons cmdButtonNext");
        Run("send pnlCreatedWeapons cmdButtonNext");
        Assert.Equal(new[] { "Improve Brain", "Improve Engine", "Big Boom", "Basic Bullet" }, Texts("txtWeaponName"));
        // Four distinct positions show that the third page's tiles do not overlap.
        Assert.Equal(4, All<Transform>("OneItem(Clone)").Select(t => t.position).Distinct().Count());

        // Closing the upgrade screen lands in MainMun after a few more steps.
        Run("send Canvas CloseUpgrade");
        Run("5");
        Assert.Equal("MainMun", Scene);
    }
}
