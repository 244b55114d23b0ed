/*
 * Drives the upgrade machine screen. Start builds the fixed recipe list from the drop components
 * in the owned-drops panel and restores each recipe's count from PlayerPrefs, keyed by weapon
 * name. CloseHaveItem turns the ticked toggles into selectedDrops and one slot object per drop.
 * cmdCombinDrops then works in two steps, chosen by the start button's text: "Check Recipe"
 * matches the selection to a recipe by HashValue and marks it known, and "Combine" spends the slot
 * counts to make one more. The other methods open and close panels.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class UpgraeUI_Contorler : MonoBehaviour
{

    /// <summary>
    /// Drops chosen for the machine, in the same order as the slot objects under
    /// SelectedDropsContianer. CloseHaveItem fills this list; it or cmdNewRecipy empties it.
    /// </summary>
    private List<aDrop> selectedDrops = new List<aDrop>();
    public List<WeoponRecipy> AllRecipies = new List<WeoponRecipy>();
    public List<Sprite> theWeaponSprites = new List<Sprite>();
    public GameObject pnlHaveItems, pnlNeedMats,pnlCreatedWeapons,pnlDisable;
    public pnlLoadingController LoadingScreen;
    public GameObject butSelectItemButton;
    public TMP_Text txtStartButton;
    public GameObject aDropObjectForCombine;
    public GameObject ViewRecipeDrops;
    public Transform SelectedDropsContianer;
    public AudioSource SFX_SoundPlayer;
    public AudioClip openPanl, UpgradeDone;
    public TMP_Text txtResultName, txtResultDescripation, txtProfessorHelp,txtAvilableAP;
    public GameObject imgComingImage;
    public Sprite nullImage;
    /// <summary>
    /// Index into AllRecipies of the recipe matched by the check step. The combine step reads it,
    /// so it only has meaning after a match.
    /// </summary>
    private int WantToCreateWeaponID;
    public GameObject aHandlerRef;
    void Start()
    {
        pnlHaveItems.SetActive(false);
        pnlNeedMats.SetActive(false);
        pnlDisable.SetActive(false);
        // The drop IDs used in the recipe lists below are positions in this DropPictures array.
        GameObject[] DropObjects = pnlHaveItems.GetComponent<OwnDropsPanlContorl>().DropPictures;
        aDrop[] AllDrops = new aDrop[DropObjects.Length];

        for ( int i=0;i< DropObjects.Length;i++)
        {
            AllDrops[i] = DropObjects[i].GetComponent<aDrop>();
        }
       
        // Each recipe is added, given its equip slots, and then gets its saved count through
        // AfterCreatingBasicRecipe(recid), so recid must equal the index of the recipe just added.
        // Sprite k goes to recipe k, and cmdCombinDrops looks up the sprite by recipe index, so
        // both lists must keep the same order.
        int recid = 0;
        AllRecipies.Add(new WeoponRecipy("Laser Beam", "Strong condensed light that can kill almost everything in its way. Equipped as main weapon only.", createListOfDrops(new int[] { 5, 6, 7, 10}, new int[] { 4,2,1,2 }, AllDrops),theWeaponSprites[0], aHandlerRef));
        // EqupedWith slots 0, 1 and 2 match the IDs that cmdSelectMain, cmdSelectSecondry and
        // cmdSelectPassavie pass on for filtering.
        AllRecipies[AllRecipies.Count-1].EqupedWith[0] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;
        AllRecipies.Add(new WeoponRecipy("Thunder shock", "Surrong the biogun with strong electricity for 1sec.Can be equipped as secondary or passive weapon.", createListOfDrops(new int[] { 4, 5, 7, 10 }, new int[] { 1, 4, 1, 2 }, AllDrops), theWeaponSprites[1], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[1] = true;
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;
        
        AllRecipies.Add(new WeoponRecipy("Collector Tongue", "Biogun will start to collect the drops automatically using a tongue!", createListOfDrops(new int[] { 3, 8, 9, 11 }, new int[] { 6, 1, 3, 1 }, AllDrops), theWeaponSprites[2], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[1] = true;
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Sidekick", "A small Robo that will follow you and fight with you. Equip as passive weapon only.", createListOfDrops(new int[] { 1, 2, 8, 10 }, new int[] { 4, 2, 3, 1 }, AllDrops), theWeaponSprites[3], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Shield", "Improve the health Point of the shield occurred from the bonus weapon selector.", createListOfDrops(new int[] { 0, 1, 5, 7 }, new int[] { 2, 2, 1, 1 }, AllDrops), theWeaponSprites[4], aHandlerRef));
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Spry Bullets", "Fire a bunch of spherical bullets which increase the vertical range of hitting. Only equipped as Main Weapon", createListOfDrops(new int[] { 4, 6, 9, 10 }, new int[] { 3, 1, 4, 2 }, AllDrops), theWeaponSprites[5], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[0] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Auto Aim", "The biogun gun will aim to the nearest enemy automatically", createListOfDrops(new int[] { 2, 3, 9, 11 }, new int[] { 1, 4, 4, 1 }, AllDrops), theWeaponSprites[6], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Front Shild", "A small shield that will stay in front of the biogun to protected from enemy bullets.", createListOfDrops(new int[] { 1, 7, 8 }, new int[] { 4, 2, 4 }, AllDrops), theWeaponSprites[7], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[1] = true;
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Backword Bullet", "The biogun head will fire small bullets toward the back.", createListOfDrops(new int[] { 4, 9, 11 }, new int[] { 2, 6, 2 }, AllDrops), theWeaponSprites[8], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[1] = true;
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Improve Barrel", "New Barrel that can increase the biogun firing rate.", createListOfDrops(new int[] { 0, 1, 3}, new int[] { 2, 1, 2}, AllDrops), theWeaponSprites[9], aHandlerRef));
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Improve Hart", "Improve the hart of the biogun gun to increse the bullets damage.", createListOfDrops(new int[] { 5, 6, 7}, new int[] { 2, 2, 2}, AllDrops), theWeaponSprites[10], aHandlerRef));
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Improve Base", "Improve the Biogun gun base so that it can move faster.", createListOfDrops(new int[] { 3, 9 }, new int[] { 4,4 }, AllDrops), theWeaponSprites[11], aHandlerRef));
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Improve Brain", "Improve the intelligence of the Biogun.", createListOfDrops(new int[] { 0, 2 }, new int[] { 4, 1 }, AllDrops), theWeaponSprites[12], aHandlerRef));
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Improve Engine", "Improve the Biogun jets so that it move faster in air.", createListOfDrops(new int[] { 3, 4, 9 }, new int[] { 2, 1, 2 }, AllDrops), theWeaponSprites[13], aHandlerRef));
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Big Boom", "Create a Bioboom that can destory everything in the screen.", createListOfDrops(new int[] { 0, 7, 10 }, new int[] { 1, 1,1 }, AllDrops), theWeaponSprites[14], aHandlerRef));
        AllRecipies[AllRecipies.Count - 1].EqupedWith[1] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;

        AllRecipies.Add(new WeoponRecipy("Basic Bullet", "The most simple bullet that your biogun can fire. Can be equipped as any weapon.", createListOfDrops(new int[] { 2,8  }, new int[] { 1,1 }, AllDrops), theWeaponSprites[15], aHandlerRef));
        // Basic Bullet's count is raised by one before the saved count is looked up. If a saved
        // value exists, SetCount in AfterCreatingBasicRecipe replaces it.
        AllRecipies[AllRecipies.Count - 1].IncreseCount(1);
        AllRecipies[AllRecipies.Count - 1].EqupedWith[0] = true;
        AllRecipies[AllRecipies.Count - 1].EqupedWith[1] = true;
        AllRecipies[AllRecipies.Count - 1].EqupedWith[2] = true;
        AfterCreatingBasicRecipe(recid);
        recid++;


        // Without a saved AP value, the label keeps its existing text.
        if (PlayerPrefs.HasKey("AP"))
        {
            txtAvilableAP.text = PlayerPrefs.GetInt("AP").ToString();
        }

    }
    /// <summary>
    /// Builds one recipe's drop list from two parallel arrays: for IDs {5, 6, 7, 10} and counts {4,
    /// 2, 1, 2}, FullList[5] gets count 4, FullList[6] gets count 2, and so on. The count is set on
    /// the component taken from FullList. Every recipe that lists the same ID receives that same
    /// component, and each call assigns its count again.
    /// </summary>
    private aDrop[] createListOfDrops(int[] dropsIDs, int[] dropsCount,aDrop[] FullList)
    {
        aDrop[] theDrops = new aDrop[dropsIDs.Length];
        for (int i=0;i<dropsIDs.Length;i++)
        {
            theDrops[i] = FullList[dropsIDs[i]];
            theDrops[i].count = dropsCount[i];
        }
        return theDrops;
    }
    /// <summary>
    /// Counts are saved under the weapon name, so two recipes with the same wName would share one
    /// entry.
    /// </summary>
    private void AfterCreatingBasicRecipe(int RecipeID)
    {
        if (PlayerPrefs.HasKey(AllRecipies[RecipeID].wName))
        {
            AllRecipies[RecipeID].SetCount(PlayerPrefs.GetInt(AllRecipies[RecipeID].wName));
        }
    }
    public void cmdCombinDrops()
    {
        if (txtStartButton.text == "Check Recipe")
        {
            // The temporary recipe carries only the selected drops and exists to compute a
            // HashValue. The first recipe in AllRecipies with an equal HashValue is taken as the
            // match.
            WeoponRecipy aRecipyFoundByUser = new WeoponRecipy("", "", selectedDrops.ToArray(), null,null);
            int HashValue = aRecipyFoundByUser.HashValue;
            bool wasNewRecipyFound = false;
            for(int i=0;i< AllRecipies.Count; i++)
            {
                if (AllRecipies[i].HashValue == HashValue)
                {
                    //New Recipy Found!!!!
                    txtStartButton.text = "Combine";

                    //lets repalace the OwnMatsProved by user with actual amont of each item
                    for(int j=0;j< AllRecipies[i].dropsNeeded.Length;j++)
                    {
                        for(int k=0;k<selectedDrops.Count;k++)
                        {
                            if (selectedDrops[k].dropName == AllRecipies[i].dropsNeeded[j].DropName)
                            {
                                SelectedDropsContianer.GetChild(k).GetChild(1).GetComponent<TMP_Text>().text =  AllRecipies[i].dropsNeeded[j].DropsCountNeeded.ToString();
                            }
                        }
                    }
                    txtResultName.text = AllRecipies[i].wName;
                    txtResultDescripation.text = AllRecipies[i].wDescription;
                    imgComingImage.GetComponent<Image>().sprite = theWeaponSprites[i];
                    imgComingImage.GetComponentInParent<Animator>().SetTrigger("Grate");
                    txtResultDescripation.GetComponent<AnimationText>().Start();
                    // -1 marks a recipe not found before. It is raised by one and saved under the
                    // weapon name, so Start restores it as known next time. Finding a recipe that
                    // is already known leaves its count unchanged.
                    if (AllRecipies[i].getCount() == -1)
                    {
                        //we know this recipy for the first time
                        AllRecipies[i].IncreseCount(1);//We can make 1 instance
                        PlayerPrefs.SetInt(AllRecipies[i].wName, AllRecipies[i].getCount());
                    }
                    txtProfessorHelp.text = "Great, We now know this recipe. I will add it to our known weapon recipes. You can create as many of them as you wish as long as you have enough of the required parts. Be careful, you must have enough AP to equip them. AP can be gathered from your score collected on each stage.";
                    txtProfessorHelp.GetComponent<AnimationText>().Start();
                    // The button now reads "Combine", so the next click takes the combine branch
                    // with this index.
                    WantToCreateWeaponID = i;
                    wasNewRecipyFound = true;
                    break;
                }
            }
            // With no match, the button text stays "Check Recipe" and the current selection is
            // kept.
            if (wasNewRecipyFound == false)
            {
                imgComingImage.GetComponentInParent<Animator>().SetTrigger("Notify");
                txtResultName.text = "NOTHING";
                txtResultDescripation.text = "Your drops generate nothing, try again.";
                txtProfessorHelp.text = "Hmmm, seems I can't produce anything from those parts combinations. Try something else.";
                txtProfessorHelp.GetComponent<AnimationText>().Start();
                return;
            }
        }else if (txtStartButton.text == "Combine")
        {
            //wee need to subtract the matsUsed
            int CurrentDropsQuantity = 0;
            bool CanContinue = true;
            // Pairs the i-th required drop with the i-th slot by position, not by name. It
            // therefore expects the slot order to follow dropsNeeded and at least as many slots as
            // required drops. Any single shortfall stops the whole combine.
            for (int i = 0; i < AllRecipies[WantToCreateWeaponID].dropsNeeded.Length; i++)
            {
                CurrentDropsQuantity = int.Parse(SelectedDropsContianer.GetChild(i).GetChild(2).GetComponent<TMP_Text>().text);
                if(CurrentDropsQuantity < AllRecipies[WantToCreateWeaponID].dropsNeeded[i].DropsCountNeeded)
                {
                    CanContinue = false;
                    break;
                }
            }
            if (CanContinue)
            {
                // The weapon count is raised and saved first. Then each used drop is reduced (5
                // owned minus 4 needed leaves 1), and the new amount goes to the slot text and to
                // PlayerPrefs under the drop name. The owned-drops panel refreshes its counts
                // after each drop.
                AllRecipies[WantToCreateWeaponID].IncreseCount(1);
                PlayerPrefs.SetInt(AllRecipies[WantToCreateWeaponID].wName, AllRecipies[WantToCreateWeaponID].getCount());
                for (int i=0; i < AllRecipies[WantToCreateWeaponID].dropsNeeded.Length; i++)
                {
                    
                    CurrentDropsQuantity = int.Parse(SelectedDropsContianer.GetChild(i).GetChild(2).GetComponent<TMP_Text>().text);
                    CurrentDropsQuantity -= AllRecipies[WantToCreateWeaponID].dropsNeeded[i].DropsCountNeeded;
                    SelectedDropsContianer.GetChild(i).GetChild(2).GetComponent<TMP_Text>().text = CurrentDropsQuantity.ToString();
                    PlayerPrefs.SetInt(AllRecipies[WantToCreateWeaponID].dropsNeeded[i].DropName, CurrentDropsQuantity);
                    pnlHaveItems.GetComponent<OwnDropsPanlContorl>().UpdateDrosCounts();
                }
            }
        }
    }
    /// <summary>
    /// When the panel was opened for selection, the previous slots and selectedDrops are discarded
    /// and rebuilt from the ticked toggles, which are child 2 of each item. In view-only mode the
    /// selection is left as it is and the panel just closes.
    /// </summary>
    public void CloseHaveItem()
    {
        OwnDropsPanlContorl theOwnDropsPanlContorl = pnlHaveItems.GetComponent<OwnDropsPanlContorl>();
        if (theOwnDropsPanlContorl.OpenForSelection)
        {
            if (SelectedDropsContianer.childCount > 0)
            {
                foreach (Transform RemovingObject in SelectedDropsContianer)
                {
                    GameObject.Destroy(RemovingObject.gameObject);
                }
                selectedDrops.Clear();
               
            }
            int SelectedIndex = 0;
            for(int i=0;i< theOwnDropsPanlContorl.AllItems.Count; i++)
            {
                // AllItems and DropPictures are indexed in parallel: the drop and its sprite come
                // from DropPictures[i], and the shown count comes from the aDrop on AllItems[i].
                if (theOwnDropsPanlContorl.AllItems[i].transform.GetChild(2).GetComponent<Toggle>().isOn == true)
                {
                    //Selected
                    selectedDrops.Add(theOwnDropsPanlContorl.DropPictures[i].GetComponent<aDrop>());
                    GameObject theSelection = GameObject.Instantiate(aDropObjectForCombine, SelectedDropsContianer);
                    theSelection.transform.GetChild(0).GetComponent<Image>().sprite=theOwnDropsPanlContorl.DropPictures[i].GetComponent<SpriteRenderer>().sprite;
                    theSelection.transform.GetChild(2).GetComponent<TMP_Text>().text = theOwnDropsPanlContorl.AllItems[i].GetComponent<aDrop>().count.ToString();
                    // Slots are placed 353 units apart starting at x = 123. After the fifth
                    // selection SelectedIndex is 5, so the loop stops and any later ticked items
                    // are ignored.
                    theSelection.transform.localPosition = new Vector3(123 + SelectedIndex * 353, -72, 0);
                    SelectedIndex++;
                    if (SelectedIndex > 4)
                    {
                        break;
                    }
                }
            }
            // The select button is hidden once anything is selected; cmdNewRecipy shows it again.
            if (SelectedIndex > 0)
            {
                butSelectItemButton.SetActive(false);
            }
        }
        pnlHaveItems.SetActive(false);
        pnlDisable.SetActive(false);
        SFX_SoundPlayer.clip = openPanl;
    }
    /// <summary>
    /// Starts a fresh check: the button goes back to "Check Recipe", and the panel opens in
    /// selection mode so that closing it rebuilds the selection.
    /// </summary>
    public void cmdSelectItem()
    {
        txtStartButton.text = "Check Recipe";
        pnlHaveItems.GetComponent<OwnDropsPanlContorl>().OpenForSelection =true;
        pnlHaveItems.GetComponent<OwnDropsPanlContorl>().TogggleShow();
        pnlHaveItems.SetActive(true);
        pnlDisable.SetActive(true);
        SFX_SoundPlayer.clip = openPanl;
    }
    /// <summary>
    /// Opens the same panel for viewing only. With OpenForSelection false, CloseHaveItem keeps the
    /// current selection.
    /// </summary>
    public void showHaveItem()
    {
        pnlHaveItems.GetComponent<OwnDropsPanlContorl>().OpenForSelection =false;
        pnlHaveItems.GetComponent<OwnDropsPanlContorl>().TogggleShow();
        pnlHaveItems.SetActive(true);
        pnlDisable.SetActive(true);
        SFX_SoundPlayer.clip = openPanl;
    }
    public void ShowNeededMats()
    {
        pnlNeedMats.SetActive(true);
        pnlDisable.SetActive(true);
        SFX_SoundPlayer.clip = openPanl;
    }
    public void CloseNeedMats()
    {
        pnlNeedMats.SetActive(false);
        pnlDisable.SetActive(false);
    }
    /// <summary>
    /// Puts the machine back in its empty state: the result texts and image are reset, the slots
    /// are destroyed, selectedDrops is cleared, the check step is restored and the select button is
    /// shown again.
    /// </summary>
    public void cmdNewRecipy()
    {
        pnlNeedMats.transform.GetChild(2).GetComponent<TMP_Text>().text = "unknown";
        txtStartButton.text = "Check Recipe";
        imgComingImage.GetComponentInParent<Image>().sprite = nullImage;
        txtResultDescripation.text = "Unknown";
        txtResultName.text = "Unknown";

        foreach (Transform RemovingObject in SelectedDropsContianer)
        {
            GameObject.Destroy(RemovingObject.gameObject);
        }
        selectedDrops.Clear();
        txtProfessorHelp.text = "Trying a new recipe? Good luck. Remember, the number of parts or their arrangement in the machine has no effect on finding new recipes.";
        txtProfessorHelp.GetComponent<AnimationText>().Start();
        butSelectItemButton.SetActive(true);
    }
    /// <summary>
    /// LoadData rebuilds the tiles from the current recipe counts, then the -1 filter shows every
    /// tile unfiltered.
    /// </summary>
    public void ShowCreatedWeapons()
    {
        pnlCreatedWeapons.GetComponent<WeopenInventory>().LoadData();
        pnlCreatedWeapons.GetComponent<WeopenInventory>().showByWeopenEqupmed(-1);
        pnlCreatedWeapons.SetActive(true);
        pnlDisable.SetActive(true);
        SFX_SoundPlayer.clip = openPanl;
    }
    public void CloseCreatedWeapons()
    {
        pnlCreatedWeapons.SetActive(false);
        pnlDisable.SetActive(false);
    }

    public void CloseUpgrade()
    {
       // "MainMun" is the scene name handed to the loading panel.
       LoadingScreen.LoadingNewScene("MainMun");
    }

    /// <summary>
    /// The three slot commands reuse the tiles built by the last LoadData and only change which
    /// parts of each tile are visible.
    /// </summary>
    public void cmdSelectMain()
    {
        ShowWeopnCanEquped(0);
    } 
    public void cmdSelectSecondry()
    {
        ShowWeopnCanEquped(1);
    }
    public void cmdSelectPassavie()
    {
        ShowWeopnCanEquped(2);
    }
    /// <summary>
    /// PartName is an index into AllRecipies; this method only logs whether that recipe's count is
    /// above 0.
    /// </summary>
    public void cmdUpdatePart(int PartName)
    {
        if (AllRecipies[PartName].getCount() > 0)
        {
            Debug.Log("UPGRADE POSSIBLE");
        }else
        {
            Debug.Log("UPGRADE NOT POSSIBLE");
        }
    }
    private void ShowWeopnCanEquped(int WeaponID)
    {
        pnlCreatedWeapons.GetComponent<WeopenInventory>().showByWeopenEqupmed(WeaponID);
        pnlCreatedWeapons.SetActive(true);
        pnlDisable.SetActive(true);
    }

    /// <summary>
    /// RecipeID is treated as 1-based, so 1 refers to AllRecipies[0].
    /// </summary>
    public void butShowRecipeDetiles(int RecipeID)
    {
       Debug.Log(AllRecipies+" ");
        Debug.Log(AllRecipies.Count);
        Debug.Log(AllRecipies[RecipeID-1].wName);
     
        ViewRecipeDrops.SetActive(true);
        Debug.Log(gameObject.name);
    }
    public void butCloseViewRecipePanl()
    {
        ViewRecipeDrops.SetActive(false);
    }
}
