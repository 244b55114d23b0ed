/*
 * Inventory page of known weapons, built on PageChanger. LoadData destroys the previous tiles and
 * adds a tile for each recipe in the main controller whose count is 0 or more. It then lays the
 * tiles out and shows the current page. showByWeopenEqupmed afterwards filters what each tile
 * shows by equip slot.
 */
using System.Collections.Generic;
using UnityEngine;

public class WeopenInventory : PageChanger
{
    public UpgraeUI_Contorler theMainCanvaceContorler;
    public List<WeaponInfo> theWeaponsInventory = new List<WeaponInfo>();
    // Start is called before the first frame update
    void Start()
    {
 
    }
    public void LoadData()
    {
        foreach (Transform ActivateItem in transform)
        {
            // Only children whose name contains "OneItem" are removed, so other children of this
            // object stay.
            if (ActivateItem.gameObject.name.Contains("OneItem"))
            {
                foreach(Transform t in ActivateItem)
                {
                    Destroy(t.gameObject);
                }
                Destroy(ActivateItem.gameObject);
            }
        }
        theWeaponsInventory.Clear();
        AllItems.Clear();
        for(int i=0;i< theMainCanvaceContorler.AllRecipies.Count; i++)
        {
            if (theMainCanvaceContorler.AllRecipies[i].getCount() >= 0)
            {
                theMainCanvaceContorler.AllRecipies[i].ShowTheHandler(transform);
                theWeaponsInventory.Add(theMainCanvaceContorler.AllRecipies[i]);
                AllItems.Add(theMainCanvaceContorler.AllRecipies[i].InfoHoderReal);
            }
        }
        
        //arrange the tile in a line
        ArrangeItems();
        displayPage();
    }
    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// -1 shows children 0 and 1 and hides child 2 on every tile. A slot ID shows all three
    /// children only on tiles whose weapon canEqupedTo that slot. theWeaponsInventory is indexed in
    /// parallel with AllItems, so LoadData must have filled both first.
    /// </summary>
    public void showByWeopenEqupmed(int WeaponID)
    {
        for (int i = 0; i < AllItems.Count; i++)
        {
           if (WeaponID == -1)
            {
                AllItems[i].transform.GetChild(0).gameObject.SetActive(true);
                AllItems[i].transform.GetChild(1).gameObject.SetActive(true);
                AllItems[i].transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                AllItems[i].transform.GetChild(0).gameObject.SetActive(theWeaponsInventory[i].canEqupedTo(WeaponID));
                AllItems[i].transform.GetChild(1).gameObject.SetActive(theWeaponsInventory[i].canEqupedTo(WeaponID));
                AllItems[i].transform.GetChild(2).gameObject.SetActive(theWeaponsInventory[i].canEqupedTo(WeaponID));
            }
        }
    }
}
