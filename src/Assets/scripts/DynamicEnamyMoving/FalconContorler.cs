using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// FalconColor is also the name of an Animator bool. The collision code compares it against
/// "Purpule", so both must match that exact string.
/// </summary>
public class FalconContorler : EnamyContorl {
    //--- The falcons anamys are in differnce colors and behavers
    public string FalconColor = "Green";
    // Start is called before the first frame update
    private void Start() {
        // This Start hides the base one, so the base setup must be called explicitly.
        base.Start();
        GetComponent<Animator>().SetBool(FalconColor, true);
    }

    // Update is called once per frame
    void Update() {
        
    }
    private void OnCollisionEnter2D(Collision2D collision) {
        //--- ////////////////////////Start Of Purple Helper/////////////////////////
        /*
        We need this if statement for the PURPLE one when is in the Avoding trigger
        only bult can activate the avoid so we need the Tag; and the Bult could be
        so deep inside the falcon so we need the layer to be certain.
        */
        if(FalconColor == "Purpule") {
            Debug.Log(collision.gameObject.tag + "  " + collision.gameObject.layer);
            // Avoiding starts only for a bullet on layer 6 that touches the sensor collider. Any
            // other contact clears it.
            if(collision.gameObject.tag == "Bult" && collision.otherCollider.name == "TheSenser" && collision.gameObject.layer == 6) {
                GetComponent<Avoider>().inAvoiding = true;
            } else {
                GetComponent<Avoider>().inAvoiding = false;
                // Contacts on the sensor collider never count as hits on the falcon.
                if(collision.otherCollider.name != "TheSenser") {
                    base.OnCollisionEnter2D(collision);
                }
            }
            //--- ////////////////////////End Of Purple Helper/////////////////////////
        } else {
            if(collision.otherCollider.name != "TheSenser") {
                base.OnCollisionEnter2D(collision);
            }
        }
    }
}
