using UnityEngine;

/// <summary>
/// Holds only scene references to the main canvas and an items panel.
/// </summary>
public class pnlCraftWeopens : MonoBehaviour
{
    public GameObject theMainCanvaes;
    public GameObject pnlAbilableItems;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
