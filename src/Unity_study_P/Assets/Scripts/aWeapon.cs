/*
 * Limits the fire rate with a countdown. The counter starts at FireCoolDownRate. Each call either
 * spawns a copy of BultType when the counter is 0 and resets it, or takes 1 off. With a rate of 5,
 * the first shot comes on the sixth call.
 */
using UnityEngine;

public class aWeapon : MonoBehaviour
{

    public int FireCoolDownRate = 5;
    private int CoolDown; //元々ある値に引いていく方法
    public classBult BultType;


    // Start is called before the first frame update
    void Start()
    {
        CoolDown = FireCoolDownRate;
    }

    public void FireWeapon(Vector2 BultLoc, Quaternion GunRotation, int weopenID = 0)
    {

        if (CoolDown == 0)
        {
            Instantiate(BultType, BultLoc, GunRotation);
            CoolDown = FireCoolDownRate;
        }
        else
        {
            CoolDown--;
        }
    }
}
