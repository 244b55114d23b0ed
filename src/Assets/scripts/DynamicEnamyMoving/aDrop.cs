/*
 * A collectible drop: it destroys itself after ten seconds if ShouldDie is set, attaches to any
 * Ground it lands on, and passes itself to MainChara.DropCollected when the character touches it.
 */
using UnityEngine;

public class aDrop : MonoBehaviour {
    public string dropName;
    public string DescriptionEng;
    public string ArabicDesc;
    /// <summary>
    /// EnamyContorl.Die draws a number from 0 to 5 and drops the item if the draw is below this, so
    /// a value of 1 gives about one chance in five.
    /// </summary>
    public float RarityPers;
    public int PlayerPref_ID;
    public int count = 1;
    public bool ShouldDie = true;
    
    public aDrop (string TheName, string theDescriptionEN, float Rarity = 0.5f) {
        dropName = TheName;
        DescriptionEng = theDescriptionEN;
    }
    void Start () {
        if(ShouldDie) {
            Destroy(gameObject, 10);
        }
    }

    void Update () {

    }

    public void OnCollisionEnter2D(Collision2D collision) {

        if(collision.transform.tag == "Ground") {
            gameObject.transform.SetParent(collision.transform);
        }
        if(collision.gameObject.tag == "Chara") {
            collision.gameObject.GetComponentInParent<MainChara>().DropCollected(this);
            Destroy(gameObject);
        }
    }
}
