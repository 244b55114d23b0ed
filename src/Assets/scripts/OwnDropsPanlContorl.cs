/*
 * Fills a paged panel with one row for each of the 12 drop templates. Each row gets the drop's
 * sprite, and its name, description and owned count from PlayerPrefs under the drop's name. Drops
 * the player has never collected are blacked out, labeled "Unknown", and their selection toggle is
 * disabled. The rows are added to the inherited AllItems list, and then the base class's
 * ArrangeItems and displayPage are called. UpdateDrosCounts reloads the counts later.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class OwnDropsPanlContorl : PageChanger
{
    public GameObject[] DropPictures;
    public GameObject oneItemDetiles;
    public TMP_Text theButtonTitle;
    public bool OpenForSelection;

    void Start()
    {
        LoadAllItems();
        displayPage();
    }
    void Update()
    {
    }

    void LoadAllItems()
    {

        // The count is fixed at 12, so DropPictures needs at least 12 entries. Each row uses this
        // child layout: image at 0/0, name, description and count texts at 1/0 to 1/2, and the
        // toggle at 2.
        for (int i = 0; i < 12; i++)
        {
            GameObject theRef = Instantiate(oneItemDetiles,Vector3.zero,Quaternion.identity,this.transform);
            
            theRef.transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite = 
                DropPictures[i].GetComponent<SpriteRenderer>().sprite;

            aDrop tpRef = DropPictures[i].GetComponent<aDrop>();
            theRef.GetComponent<aDrop>().dropName = DropPictures[i].GetComponent<aDrop>().dropName;

            if (PlayerPrefs.HasKey(tpRef.dropName))
            {
                //セットする対象は3種類
                theRef.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = tpRef.dropName;
                theRef.transform.GetChild(1).GetChild(1).GetComponent<TMP_Text>().text = tpRef.DescriptionEng;
                theRef.transform.GetChild(1).GetChild(2).GetComponent<TMP_Text>().text = PlayerPrefs.GetInt(tpRef.dropName).ToString();

                // The count is written to the template's aDrop and to the row's own aDrop. The row
                // also gets the template's PlayerPref_ID, which code reading the rows can then
                // use.
                tpRef.count = PlayerPrefs.GetInt(tpRef.dropName);

                //drop拒否ABILITYのためにcountを変更
                theRef.GetComponent<aDrop>().count = PlayerPrefs.GetInt(tpRef.dropName);
                theRef.GetComponent<aDrop>().PlayerPref_ID = DropPictures[i].GetComponent<aDrop>().PlayerPref_ID;

                theRef.transform.GetChild(2).GetComponent<Toggle>().interactable = true;
            }
            else
            {
                // With no PlayerPrefs key, the drop counts as never collected.
                theRef.transform.GetChild(1).GetChild(2).GetComponent<TMP_Text>().text = "0";

                theRef.transform.GetChild(0).GetChild(0).GetComponent<Image>().color = new Color(0,0,0);
                theRef.transform.GetChild(1).GetChild(0).GetComponent<TMP_Text>().text = "Unknown";
                theRef.transform.GetChild(1).GetChild(1).GetComponent<TMP_Text>().text = "Unknown";
                theRef.transform.GetChild(2).GetComponent<Toggle>().interactable = false;
            }


            AllItems.Add(theRef);

            


        }

        ArrangeItems();
    }

    public void TogggleShow()
    {        

        // Each row's selection toggle is shown or hidden to match OpenForSelection.
        for(int i = 0; i < AllItems.Count; i++)
        {
            AllItems[i].transform.GetChild(2).gameObject.SetActive(OpenForSelection);
        }
    }

    public void UpdateDrosCounts()
    {
        // Counts are updated only for names that have a saved key. Rows whose key is missing keep
        // their old count and text. This code expects AllItems to hold at least 12 rows.
        for (int i = 0; i < 12; i++)
        {
            if (PlayerPrefs.HasKey(AllItems[i].GetComponent<aDrop>().dropName))
            {
                AllItems[i].GetComponent<aDrop>().count = PlayerPrefs.GetInt(AllItems[i].GetComponent<aDrop>().dropName);
                AllItems[i].transform.GetChild(1).GetChild(2).GetComponent<TMP_Text>().text = AllItems[i].GetComponent<aDrop>().count.ToString();
            }
        }

    }
}
