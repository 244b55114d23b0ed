/*
 * Describes a temporary buff or debuff, chosen by a type code, that acts on a MainChara.
 * PlayerClass has to be set before use. ActiveWepon applies the effect and sets
 * StanderActivationPeriod for that type. deActiveWeopn undoes the additive changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class BunsWeapon
{
    public const int WEPON_SPEED_UP = 0;
    public const int SPEED_UP = 1;
    public const int SHIELD_ON = 2;
    public const int SPEED_DW = 3;
    public const int DAMAGE_UP = 4;
    public const int HEALTH_FULL = 5;

    public int Type;
    public MainChara PlayerClass;
    public int StanderActivationPeriod;
    public Sprite Icon;

    public BunsWeapon(int TypeID,Sprite theIcon)
    {
        Type = TypeID;
        Icon = theIcon;
    }

    public void ActiveWepon()
    {
        switch (Type)
        {
            case WEPON_SPEED_UP:
                //cool down rate decrese rate
                PlayerClass.FireCoolDownLimt -= 1;
                if (PlayerClass.FireCoolDownLimt < 0)
                {
                    PlayerClass.FireCoolDownLimt = 0;
                }
                StanderActivationPeriod = 40;
                break;
            case SPEED_UP:
                
                StanderActivationPeriod = 60;
                PlayerClass.MoveSpeed += 10;
                break;
            // The shield and the full heal have nothing in deActiveWeopn to undo them. HEALTH_FULL
            // leaves StanderActivationPeriod at whatever value it already had.
            case SHIELD_ON:
                StanderActivationPeriod = 120;
                PlayerClass.StartShild();
                break;
            //速度ダウンエフェクト
            case SPEED_DW:
                StanderActivationPeriod = 60;
                PlayerClass.MoveSpeed-= 10;
                break;
            case DAMAGE_UP:
                StanderActivationPeriod = 50;
                // Raises the bullet boost by 2, and BostWeponFireBy updates the power bar.
                // Deactivation takes the same 2 off again.
                PlayerClass.BostWeponFireBy(2);
                break;
            case HEALTH_FULL:
                PlayerClass.CurrentHealthPoints = PlayerClass.MaxHealthPoints;
                PlayerClass.DamageSmoke.Stop();
                PlayerClass.UpdateLifeBar();
                break;
        }
        

    }

    /// <summary>
    /// Each case undoes the amount its matching case in ActiveWepon added, so every activation has
    /// to be paired with exactly one deactivation.
    /// </summary>
    public void deActiveWeopn()
    {
        switch (Type)
        {
            //cool down rate decrese rate
            case WEPON_SPEED_UP:
                PlayerClass.FireCoolDownLimt += 1;
                break;
            case SPEED_UP:
                PlayerClass.MoveSpeed -= 10;
                break;
            case SHIELD_ON:
                //not happen
                break;
            //速度エフェクト
            case SPEED_DW:
                PlayerClass.MoveSpeed += 10;
                break;
            case DAMAGE_UP:
                PlayerClass.BostWeponFireBy(-2);
                break;
            case HEALTH_FULL:
                //not happen
                break;
        }
    }

}
