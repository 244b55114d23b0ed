using System.Collections.Generic;
using UnityEngine;

public class smlRobo : MonoBehaviour
{

    public GameObject Owner;

    public GameObject FireLocator; //弾を放つポジション

    List<Vector3> ownerMoveVector = new List<Vector3>(); //Ownerの位置座標を記録

    int destnce = 30; //燕にとって必要な距離を座標数で記述する



    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Records the owner's position every frame and trails 30 samples behind. The follower does
        // not move until 31 samples exist, and the lag follows the frame rate.
        ownerMoveVector.Add(Owner.transform.position);

        //どこでもいいから始めから記録されているならOK
        if (ownerMoveVector.Count > destnce)
        {
            ownerMoveVector.RemoveAt(0);
            transform.position = ownerMoveVector[0];
        }

    }
}
