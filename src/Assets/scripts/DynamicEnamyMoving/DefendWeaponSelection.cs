/*
 * A bonus pickup that cycles through weapon icons and gives the one on show to the player who
 * touches it. ChangeWeponIcon advances currentWeoponID and lets bullets trigger the hit reaction
 * again. A bullet hit plays the UpperHit animation and hit sound once, and later hits only use up
 * bullets. When the character touches it, UpdatePlayerState puts the current ID into an item slot
 * of MainChara and the pickup destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class DefendWeaponSelection : MonoBehaviour {
    /// <summary>
    /// Indexed by weapon ID. ChangeWeponIcon wraps at IconList.Length, so the array length sets how
    /// many IDs there are.
    /// </summary>
    public Sprite[] IconList = new Sprite[6];
    public AudioClip onHitClip;
    public AudioClip onDieClip;

    private SpriteRenderer WeaponIcon;
    private int currentWeoponID;
    /// <summary>
    /// Cleared after the first bullet hit so the animation and sound do not restart. Only
    /// ChangeWeponIcon sets it back.
    /// </summary>
    private bool IsChangingWeopnAllowed = true;
    private BunsWeapon[] theListOfWepons;

    /// <summary>
    /// Weapon IDs that pick the tint of child 1 in ChangeWeponIcon. They match IconList indexes.
    /// </summary>
    private const int WEPON_SPEED_UP = 0;
    private const int SPEED_UP = 1;
    private const int SHIELD_ON = 2;
    private const int SPEED_DW = 3;
    private const int DAMAGE_UP = 4;
    private const int HEALTH_FULL = 5;
    // Start is called before the first frame update
    void Start () {
        WeaponIcon = transform.GetChild(0).GetComponent<SpriteRenderer>();
        theListOfWepons = new BunsWeapon[6];
        theListOfWepons[0] = new BunsWeapon(0, IconList[0]);
        theListOfWepons[1] = new BunsWeapon(1, IconList[1]);
        theListOfWepons[2] = new BunsWeapon(2, IconList[2]);
        theListOfWepons[3] = new BunsWeapon(3, IconList[3]);
        theListOfWepons[4] = new BunsWeapon(4, IconList[4]);
        theListOfWepons[5] = new BunsWeapon(5, IconList[5]);

    }

    // Update is called once per frame
    void Update () {
        Destroy(gameObject, 3600);
    }
    private void OnCollisionEnter2D(Collision2D collision) {
        // A bullet is spent by reducing its life by its full HP, whether or not the hit reaction
        // is allowed.
        if(collision.gameObject.tag == "Bult") {
            classBult Abult = collision.gameObject.GetComponent<classBult>();
            Abult.reduceLifeBy(Abult.HP);
            if(IsChangingWeopnAllowed) {
                transform.GetComponent<Animator>().SetTrigger("UpperHit");
                IsChangingWeopnAllowed = false;
                GetComponent<AudioSource>().clip = onHitClip;
                GetComponent<AudioSource>().Play();
            }
        }
        
        if(collision.gameObject.tag == "Chara") {
            MainChara theChara = collision.gameObject.GetComponentInParent<MainChara>();
            UpdatePlayerState(theChara);
            // The clip plays on the character's source because this object is destroyed on the
            // next line, and its own AudioSource goes with it.
            theChara.MyMousthSounder.clip = onDieClip;
            theChara.MyMousthSounder.Play();
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Slots are tried in order 0, 1, 2. A slot takes the weapon if it already holds the same ID,
    /// which raises its count, or if it is empty (-1). Example: slots {3, -1, 4} and ID 4 give slot
    /// 1, not slot 2. If all three hold other IDs, nothing is granted.
    /// </summary>
    private void UpdatePlayerState(MainChara thePlayer) {
        BunsWeapon toEqup = new BunsWeapon(currentWeoponID, IconList[currentWeoponID]);
        toEqup.PlayerClass = thePlayer;
        if(thePlayer.Item0Type == currentWeoponID || thePlayer.Item0Type == -1) {
            thePlayer.Item0Count++;
            thePlayer.Item0Image.GetComponent<Image>().sprite = IconList[currentWeoponID];
            thePlayer.BunsHander01.GetComponent<WeponActivetionTime>().StartWeopenEffect(toEqup);
            thePlayer.Item0Type = currentWeoponID;
        } else if(thePlayer.Item1Type == currentWeoponID || thePlayer.Item1Type == -1) {
            thePlayer.Item1Count++;
            thePlayer.Item1Image.GetComponent<Image>().sprite = IconList[currentWeoponID];
            thePlayer.BunsHander02.GetComponent<WeponActivetionTime>().StartWeopenEffect(toEqup);
            thePlayer.Item1Type = currentWeoponID;
        } else if(thePlayer.Item2Type == currentWeoponID || thePlayer.Item2Type == -1) {
            thePlayer.Item2Count++;
            thePlayer.Item2Image.GetComponent<Image>().sprite = IconList[currentWeoponID];
            thePlayer.BunsHander03.GetComponent<WeponActivetionTime>().StartWeopenEffect(toEqup);
            thePlayer.Item2Type = currentWeoponID;
        }
    }

    public void ChangeWeponIcon() {
        // Example with six icons: ID 5 becomes 6, which is not below 6, so it wraps to 0.
        currentWeoponID++;
        if(currentWeoponID >= IconList.Length) currentWeoponID = 0;
        WeaponIcon.sprite = IconList[currentWeoponID];
        switch(currentWeoponID) {
            case WEPON_SPEED_UP:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.white;break;
            case SPEED_UP:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.blue;break;
            case SHIELD_ON:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.red;break;
            case SPEED_DW:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.green;break;
            case DAMAGE_UP:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.yellow;break;
            case HEALTH_FULL:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.magenta;break;
            case 6:transform.GetChild(1).GetComponent<SpriteRenderer>().color = Color.gray;break;
        }
        IsChangingWeopnAllowed = true;
    }
}
