/*
 * Holds weapon and recipe data and fills prefab UI panels with it. WeaponInfo writes name,
 * description, image and count into an instantiated holder. WeoponRecipy adds required drops built
 * from aDrop components, a number derived from their IDs, and a panel showing up to four of those
 * drops. RecipySingleItem is one required drop with its ID, name, amount and sprite.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WeaponInfo : MonoBehaviour {
    public GameObject InfoHoderRef;
    public GameObject InfoHoderReal;
    public string wName;
    public string wDescription;
    public Sprite wImage;
    protected int wCount = -1;
    public bool[] EqupedWith = new bool[3];

    public WeaponInfo() {
    }

    /// <summary>
    /// Instantiates the holder at once, at the origin and with no parent. ShowTheHandler later
    /// makes a new copy under a given transform and points InfoHoderReal at it.
    /// </summary>
    public WeaponInfo(string theName, string theDesc, Sprite theImage, GameObject theHandller, int StartCount = -1) {
        wName = theName;
        wDescription = theDesc;
        wImage = theImage;
        InfoHoderRef = theHandller;
        InfoHoderReal = Instantiate(theHandller, Vector3.zero, Quaternion.identity);
        wCount = StartCount;
    }

    /// <summary>
    /// Expects this holder layout: child 0's first child holds an Image, child 1 holds three TMP
    /// texts (name, description, count), and child 2 is hidden. A count of -1 is shown as "-1".
    /// </summary>
    public void ShowInfo() {
        InfoHoderReal.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = wImage;
        InfoHoderReal.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = wName;
        InfoHoderReal.transform.GetChild(1).GetChild(1).GetComponent<TMP_Text>().text = wDescription;
        InfoHoderReal.transform.GetChild(1).GetChild(2).GetComponent<TMP_Text>().text = wCount.ToString();
        InfoHoderReal.transform.GetChild(2).gameObject.SetActive(false);
    }

    /// <summary>
    /// WeaponID must be 0 to 2, the length of EqupedWith, or the lookup throws.
    /// </summary>
    public bool canEqupedTo(int WeaponID) {
        return EqupedWith[WeaponID];
    }

    public void IncreseCount(int IncreseBy = 1) {
        wCount += IncreseBy;
    }

    public int getCount() {
        return wCount;
    }

    public void SetCount(int NewCount) {
        wCount = NewCount;
    }

    public void ShowTheHandler(Transform AttachedTo) {
        InfoHoderReal = Instantiate(InfoHoderRef, Vector3.zero, Quaternion.identity, AttachedTo);
        ShowInfo();
    }
}

public class WeoponRecipy : WeaponInfo {
    public int HashValue;
    public GameObject NeededDropShowHandler;
    public RecipySingleItem[] dropsNeeded = new RecipySingleItem[4];

    /// <summary>
    /// Unlike the base constructor, this does not instantiate the holder. Without neededDrops,
    /// dropsNeeded keeps its four null slots.
    /// </summary>
    public WeoponRecipy(string theName, string Description, aDrop[] neededDrops = null, Sprite theImage = null, GameObject theHandller = null, int StartCount = -1) {
        wName = theName;
        wDescription = Description;
        wImage = theImage;
        if(neededDrops != null) {
            dropsNeeded = new RecipySingleItem[neededDrops.Length];
            AddDropsNeeded(neededDrops);
        }
        InfoHoderRef = theHandller;
        wCount = StartCount;
    }

    /// <summary>
    /// dropsNeeded must already have at least neededDrops.Length slots, and each drop needs a
    /// SpriteRenderer for its image.
    /// </summary>
    public void AddDropsNeeded(aDrop[] neededDrops) {
        for(int i = 0; i < neededDrops.Length; i++) {
            dropsNeeded[i] = new RecipySingleItem(neededDrops[i].PlayerPref_ID, neededDrops[i].dropName, neededDrops[i].count);
            dropsNeeded[i].DropImage = neededDrops[i].GetComponent<SpriteRenderer>().sprite;
        }
        HashValue = createHashValue();
    }

    /// <summary>
    /// Needs at least one entry, since the result is multiplied by dropsNeeded[0]. Example with IDs
    /// 2 and 3: idSum and partSum are both 5, so the result is (5*6/2 + 5) * 2 % 538079 = 40.
    /// </summary>
    public int createHashValue() {
        int modValue = 538079;
        int idSum = 0;
        int partSum = 0;
        for(int i = 0; i < dropsNeeded.Length; i++) {
            idSum += dropsNeeded[i].DropPrefID;
            if(i < dropsNeeded.Length + 2) {
                partSum += dropsNeeded[i].DropPrefID;
            }
        }
        return (idSum * (idSum + 1) / 2 + partSum) * dropsNeeded[0].DropPrefID % modValue;
    }

    public int[] getNeedMatsQuntity() {
        int[] quantities = new int[dropsNeeded.Length];
        for(int i = 0; i < dropsNeeded.Length; i++) {
            quantities[i] = dropsNeeded[i].DropsCountNeeded;
        }
        return quantities;
    }

    public void ShowRecipecesNeededDrops(Transform PnalToShoOn) {
        GameObject theHandler = Instantiate(NeededDropShowHandler, PnalToShoOn);
        // The handler is assumed to have four child slots. Unused slots are hidden, and drops past
        // the fourth are not shown.
        for(int i = 0; i < 4; i++) {
            if(i < dropsNeeded.Length) {
                theHandler.transform.GetChild(i).GetChild(0).GetComponent<Image>().sprite = dropsNeeded[i].DropImage;
                theHandler.transform.GetChild(i).GetChild(1).GetComponent<TMP_Text>().text = dropsNeeded[i].DropsCountNeeded.ToString();
                theHandler.transform.GetChild(i).GetChild(2).gameObject.SetActive(false);
                theHandler.transform.GetChild(i).gameObject.SetActive(true);
            } else {
                theHandler.transform.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
}

public class RecipySingleItem {
    public int DropPrefID;
    public string DropName;
    public int DropsCountNeeded;
    public Sprite DropImage;

    public RecipySingleItem(int DID, string dName, int dCount) {
        DropName = dName;
        DropPrefID = DID;
        DropsCountNeeded = dCount;
    }
}
