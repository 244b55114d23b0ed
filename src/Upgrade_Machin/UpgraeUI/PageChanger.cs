/*
 * Lays out a list of item objects in pages of six, as two columns of three, and shows one page at
 * a time by enabling the matching child objects. ArrangeItems sets pageCount, the last page index,
 * so it must run before paging.
 */
using System.Collections.Generic;
using UnityEngine;

public class PageChanger : MonoBehaviour
{
    public List<GameObject> AllItems = new List<GameObject>();
    private int CurrentPage,pageCount=1;
    public GameObject theLocator;
    
    // Start is called before the first frame update
    void Start()
    {
        


    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void cmdButtonNext()
    {
       
        CurrentPage++;
        if (CurrentPage > pageCount)
        {
            
            CurrentPage = pageCount;
        }
        displayPage();
    }
    public void ArrangeItems()
    {
        // For 13 items, ceil(13/6) = 3, so pageCount is 2 and the pages are 0 to 2.
        pageCount = Mathf.CeilToInt((float)AllItems.Count / 6) - 1;
        
        int ax = 0, ay = 0;
        for (int l = 0; l < AllItems.Count; l++)
        {
            // Every page reuses the same six positions, 720 units apart across and 220 down. ay
            // wraps into the second column after three items, and both counters reset after every
            // sixth item.
            AllItems[l].transform.position = new Vector3(theLocator.transform.position.x + ax * 720, theLocator.transform.position.y -220*ay, 0);
            ay++;
            if (ay == 3)
            {
                ay = 0;
                ax = 1;
            }
            if (l % 6 == 5)
            {
                ax = 0;
                ay = 0;
            }
        }
    }
    public void cmdButtonPrevious()
    {
        
        CurrentPage--;
        if (CurrentPage < 0)
        {
            CurrentPage = 0;
        }
        displayPage();
    }
    public void displayPage()
    {
       
       if(AllItems.Count < 6)
        {
            return;
        }
        // Children from index 6 on are treated as the items, in AllItems order. All of them are
        // hidden, then the six for CurrentPage are shown; page 1 shows children 12 to 17.
        for (int i = 6; i <AllItems.Count+6; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }
        for (int i =6+CurrentPage*6; i < 12+(CurrentPage*6) && i < AllItems.Count+6; i++)
        {
           
            transform.GetChild(i).gameObject.SetActive(true);
        }
    }
}
