/*
 * Controls the player ship. Update reads input for movement, sprite direction, gun angle, the
 * pause menu, pressing fire and secondary fire, and it also refreshes the HUD text. FixedUpdate
 * keeps the main weapon firing while the button is held and runs a timer for the passive weapon.
 * LateUpdate keeps the ship inside the screen bounds. Damage comes in through TakeHit: the shield
 * takes it first, then health, and Die follows when health runs out. Both stage completion and
 * game over write the drops collected in this run to PlayerPrefs. Only stage completion also adds
 * AP based on the score.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MainChara : MonoBehaviour
{
    //画像情報
    public GameObject Robo;
    public GameObject Chara;
    public GameObject theHugeGun;
    public GameObject SheildRef;
    //テキスト系
    public TMP_Text lblGameOver;
    public TMP_Text lblStageCompleted;
    public TMP_Text txtCollectedAP;
    //エフェクト
    public ParticleSystem DamageSmoke;
    //音系
    private AudioSource FireSounder;
    public AudioSource MyMousthSounder;
    public AudioClip CollectDrop;
    public AudioClip TakingHit;

    //移動
    private Rigidbody2D rb;
    public float MoveSpeed;
    private Vector2 moveVelocity;

    //銃の角度調整パラメータ
    private Vector3 currentEulerAngles;
    private Quaternion currentRotation;


    //Sprite制御用Flagたち
    public const int StopWORD = 0;
    public const int UpWORD = 1;
    public const int ForWORD = 2;
    public const int DownWORD = 3;
    public const int BackWORD = 4;

    //弾の発射体制御
    public GameObject MainFire;
    private int MainFireCoolDown;
    private bool OpenFire;
    private float GunRotateSpeed = 100;

    public GameObject SecondryFire;
    public GameObject SecondryWeopnPart;
    private int SecondryFireCoolDown;
    private int SecondryFireCoolDownLimt = 200;

    public GameObject PassiveFire;
    public GameObject PassiveFireingPart;
    private int PassiveFiringRate = 50;
    private int PassiveFiringPeriodCount;

    //体力ステータス
    public int FireCoolDownLimt = 5;
    private int WeponBost;
     public bool Hitable = true;
    public int CurrentHealthPoints = 10;
    public int MaxHealthPoints = 10;

    //得点
    public long PlayerScore;


    //補給ステータス
    public int Item0Type = -1;
    public int Item1Type = -1;
    public int Item2Type = -1;
    public int Item0Count = 0;
    public int Item1Count = 0;
    public int Item2Count = 0;

    //UIパート
    public TMP_Text txtHealthPoint;
    public TMP_Text txtBultDamage;
    public TMP_Text txtPlayerScore;
    public TMP_Text txtBultSpeed;
    public GameObject BunsHander01;
    public GameObject BunsHander02;
    public GameObject BunsHander03;
    public TMP_Text Item0CountText;
    public TMP_Text Item1CountText;
    public TMP_Text Item2CountText;
    public Image Item0Image;
    public Image Item1Image;
    public Image Item2Image;
    public Image Weopon1;
    public Image Weopon2;
    public Image Weopon3;
    public Image LifeBar;
    public Image PowerBar;

    public GameObject pnlPuseMenu;
    public pnlLoadingController LoadingScreen;

    bool pnlPauseIsOn;

    public GameObject MyPet1;
    public GameObject MyPet2;

    //境界線制御

    private Vector2 screenBoundry;
    /// <summary>
    /// Drop names are pushed here during play and only become persistent when registerDrops drains
    /// the stack.
    /// </summary>
    public Stack<string> CollectedDropsNames = new Stack<string>();

    // Start is called before the first frame update
    void Start()
    {
        //移動
        rb = GetComponent<Rigidbody2D>();
        // This is the world-space position of the top-right screen corner. LateUpdate uses its
        // negative for the left and bottom limits, so the allowed area is symmetric about the
        // world origin.
        screenBoundry = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, Camera.main.transform.position.z));
        FireSounder = GetComponent<AudioSource>();

        Hitable = true;
        //イメージ変更コマンド
        UpdateEquipedImage();
        // MainFire is used with no null check here and in UpdateEquipedImage, so it has to be
        // assigned. The secondary and passive weapons are optional.
        ChangeMainWeopen(MainFire);
        if (SecondryFire != null)
        {
            ChangeSecondryWeopen(SecondryFire, SecondryWeopnPart);
        }
        if (PassiveFire != null)
        {
            ChangePassiveWeopen(PassiveFire, PassiveFireingPart);
        }
    }

    // Update is called once per frame
    void Update()
    {
        float X_Axis = Input.GetAxis("Horizontal");//-1~1
        float Y_Axis = Input.GetAxis("Vertical");// - 1~1
        

        Vector2 theMoveVector = new Vector2(X_Axis, Y_Axis);
        //連続した移動値で動かす
        float moveMagntude = Mathf.Clamp01(theMoveVector.magnitude);
        theMoveVector.Normalize();

        //システムボタン制御
        if (Input.GetButtonDown("PauseGame"))
        {
            cmdPuseGame();
        }
        //ポーズ画面用のコントロール
        if (Input.GetButtonDown("PassaiveON") && pnlPauseIsOn)
        {
            // Restart and exit to the main menu only respond while the pause panel is open.
            cmdRestartLevel();
        }
        if(Input.GetButtonDown("Cancel") && pnlPauseIsOn)
        {
            cmdExitToMainMun();
        }

        // Chara is destroyed in Die. After that, movement and firing stop here, but the pause
        // controls above still work.
        if (Chara == null)
        {
            OpenFire = false;
            return;
        }


        transform.Translate(theMoveVector * MoveSpeed * moveMagntude * Time.deltaTime);


        //X方向の動きに対応した画像の切り替え
        if (X_Axis == 1)
        {
            Chara.GetComponent<Animator>().SetInteger("Direction", ForWORD);
            Robo.GetComponent<Animator>().SetInteger("Direction", ForWORD);
        }
        else if (X_Axis == -1)
        {
            Chara.GetComponent<Animator>().SetInteger("Direction", BackWORD);
            Robo.GetComponent<Animator>().SetInteger("Direction", BackWORD);
        }
        else
        {
            Chara.GetComponent<Animator>().SetInteger("Direction", StopWORD);
            Robo.GetComponent<Animator>().SetInteger("Direction", StopWORD);
        }

        //Y方向の動きに対応した画像の切り替え
        if (Y_Axis == 1)
        {
            Robo.GetComponent<Animator>().SetInteger("Direction", UpWORD);
        }
        else if (Y_Axis == -1)
        {
            Robo.GetComponent<Animator>().SetInteger("Direction", DownWORD);
        }

        //銃口の回転を移動方向に合わせる
        if (Input.GetButton("GunControl"))
        {
            // While GunControl is held, vertical input turns the gun around z at GunRotateSpeed
            // degrees per second. At 100, holding up for half a second adds 50 degrees. Holding
            // right instead steps the angle back toward 0.
            if (Y_Axis != 0)
            {
                currentEulerAngles += new Vector3(0,0, Y_Axis) * Time.deltaTime * GunRotateSpeed;
                currentRotation.eulerAngles = currentEulerAngles;
                theHugeGun.transform.localRotation = currentRotation;
            }
            if (X_Axis == 1)
            {
                if (currentEulerAngles.z > 0)
                {
                    currentEulerAngles += new Vector3(0, 0, -1) * Time.deltaTime * GunRotateSpeed;
                }
                else if (currentEulerAngles.z < 0)
                {
                    currentEulerAngles += new Vector3(0, 0, 1) * Time.deltaTime * GunRotateSpeed;
                }
                currentRotation.eulerAngles = currentEulerAngles;
                theHugeGun.transform.localRotation = currentRotation;
            }
        }

        // A held button lets FixedUpdate keep firing. A new press resets the cooldown, so the
        // first shot goes out immediately.
        OpenFire = Input.GetButton("MainFire");

        if (Input.GetButtonDown("MainFire"))
        {
            MainFireCoolDown = 0;
            FireMainWeapon();
        }

        if (Input.GetButton("ScondrayFire"))
        {
            // This is called on every frame the button is held, so the secondary cooldown counts
            // rendered frames, not fixed steps.
            SeconderyWeopnFire();
        }


        UpdateUI();
    }


    private void FixedUpdate()
    {

        if (OpenFire)
        {
            FireMainWeapon();
        }

        //Passiveな攻撃はFixedUpdateで実行する
        if (PassiveFire != null)
        {
            // The passive weapon fires once every PassiveFiringRate (50) fixed steps. The counter
            // returns to 0 after each shot, so the == test keeps matching.
            PassiveFiringPeriodCount++;
            if (PassiveFiringPeriodCount == PassiveFiringRate)
            {
                FirePasswiveWeopn();
                PassiveFiringPeriodCount = 0;
            }
        }
    }

    //移動制御１ 境界線の制御
    void LateUpdate()
    {
        Vector3 viewPosition = transform.position;
        viewPosition.x = Mathf.Clamp(viewPosition.x, screenBoundry.x * (-1), screenBoundry.x);
        // The lower y limit is the negated top edge plus 10. With a top edge of 20, y is kept
        // between -10 and 20.
        viewPosition.y = Mathf.Clamp(viewPosition.y, (screenBoundry.y - 10) * (-1), screenBoundry.y);
        transform.position = viewPosition;
    }


    //武器制御パート////////////////////////////
    void FireMainWeapon()
    {

        // The cooldown works as a countdown. A shot goes out only at 0, the counter is then set to
        // FireCoolDownLimt, and each call in between takes 1 off. With a limit of 5 and the button
        // held, a shot goes out on every 6th fixed step.
        if (MainFireCoolDown < 0)
        {
            MainFireCoolDown = 0;
        }

        if (MainFireCoolDown == 0)
        {
            // The bullet starts at the gun's third child and takes the gun's rotation, so
            // theHugeGun needs at least three children.
            GameObject aRef = Instantiate(MainFire, theHugeGun.transform.GetChild(2).position, theHugeGun.transform.rotation);
            FireingCommonFuncion(aRef.GetComponent<classBult>());


            MainFireCoolDown = FireCoolDownLimt;

            FireSounder.Play();

            // Pets fire copies of the main bullet from their FireLocator, with no rotation. These
            // copies skip FireingCommonFuncion, so they get neither the damage boost nor the tint.
            if (MyPet1 != null)
            {
                GameObject petRef1 = Instantiate(MainFire, MyPet1.GetComponent<smlRobo>().FireLocator.transform.position, Quaternion.identity); ;
                petRef1.GetComponent<classBult>().GunnerRef = gameObject;
            }
            if (MyPet2 != null)
            {
                GameObject petRef2 = Instantiate(MainFire, MyPet2.GetComponent<smlRobo>().FireLocator.transform.position, Quaternion.identity); ;
                petRef2.GetComponent<classBult>().GunnerRef = gameObject;
            }


        }
        else
        {
            MainFireCoolDown--;
        }


        

    }

    void SeconderyWeopnFire()
    {


        // SecondryFireCoolDown starts at 0, so the first press fires at once. The next shot needs
        // 200 more held frames.
        if (SecondryFireCoolDown == 0)
        {
            GameObject aRef = Instantiate(SecondryFire, SecondryWeopnPart.transform.position, Quaternion.identity);
            FireingCommonFuncion(aRef.GetComponent<classBult>());

            SecondryFireCoolDown = SecondryFireCoolDownLimt;
        }
        else
        {
            SecondryFireCoolDown--;
        }

    }

    void FirePasswiveWeopn()
    {

        GameObject aRef = Instantiate(PassiveFire, PassiveFireingPart.transform.position, Quaternion.identity);
        FireingCommonFuncion(aRef.GetComponent<classBult>());
    }

    /// <summary>
    /// Sets the bullet instance's owner and adds the current boost to its damage. The tint comes
    /// from the highest threshold reached, because each later if overwrites the one before: a boost
    /// of 1 gives green, 2 or 3 gives purple, and 4 or more gives red.
    /// </summary>
    void FireingCommonFuncion(classBult theBult)
    {
        theBult.GunnerRef = gameObject;
        //パワーアップコリジョンを追加
        theBult.DamageDoing += WeponBost;

        //硬化されているかどうかを判定
        if (WeponBost > 0)
        {

            theBult.GetComponent<SpriteRenderer>().color = new Color(0, 1f, 0.215816f);
        }
        if (WeponBost > 1)
        {

            theBult.GetComponent<SpriteRenderer>().color = new Color(0.515f, 0, 1f);
        }

        if (WeponBost > 3)
        {

            theBult.GetComponent<SpriteRenderer>().color = new Color(1f, 0f, 0f);
        }

    }


    //武器をプレゼントされるとき


    public void ChangeMainWeopen(GameObject NewBultClass)
    {
        MainFire = NewBultClass;
        EquipCommon(NewBultClass);
    }

    public void ChangeSecondryWeopen(GameObject NewBultClass, GameObject FiringPart)
    {
        SecondryFire = NewBultClass;
        SecondryWeopnPart = FiringPart;
        EquipCommon(NewBultClass);
    }
    public void ChangePassiveWeopen(GameObject NewBultClass, GameObject FiringPart)
    {
        PassiveFire = NewBultClass;
        PassiveFireingPart = FiringPart;
        EquipCommon(NewBultClass);
    }

    /// <summary>
    /// This changes the GameObject that was passed in, which is the same object later used as the
    /// Instantiate template. Bullets spawned from it therefore start with GunnerRef already set.
    /// </summary>
    void EquipCommon(GameObject NewBultClass)
    {
        NewBultClass.GetComponent<classBult>().GunnerRef = this.gameObject;
        NewBultClass.GetComponent<classBult>().WeopenEquipRequirment();

        //装備した弾の画像に変更
        UpdateEquipedImage();
    }


    /// <summary>
    /// The boost can't go below 0. The power bar has six children, and the first min(WeponBost, 6)
    /// of them are shown. When the boost goes up, more are lit. Otherwise all six are cleared and
    /// then relit. For example, going from 3 to 1 clears all six and lights one.
    /// </summary>
    public void BostWeponFireBy(int BostAmount)
    {
        int oldBost = WeponBost;
        WeponBost += BostAmount;


        // Clamping here matters because deActiveWeopn subtracts the same amount that was added
        // earlier.
        if (WeponBost < 0)
        {
            WeponBost = 0;
        }

        if(oldBost < WeponBost)
        {
            for(int i = 0; i < WeponBost && i < 6; i++)
            {
                PowerBar.transform.GetChild(i).GetComponent<Image>().color = new Color(1,1,1,1);
            }
        }
        else
        {
            for (int i = 0; i < 6; i++)
            {
                PowerBar.transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1,0);
            }
            for (int i = 0; i < WeponBost && i < 6; i++)
            {
                PowerBar.transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1,1);
            }
        }
    }

     /// <summary>
     /// While this is above 0, TakeHit sends all damage to the shield. StartShild sets it to 10.
     /// </summary>
     public int ShildHitPoints = 0;

    //補給アイテム使うとき
    public void StartShild()
    {
        
            SheildRef.SetActive(true);
            SheildRef.GetComponent<Animator>().SetTrigger("Start");
            ShildHitPoints = 10;
        
    }

    public void ShildHit(int DamageTaken)
    {
        // Extra damage doesn't carry over to health. A shield with 3 points hit for 5 drops to -2
        // and plays "Die", and health stays the same.
        ShildHitPoints -= DamageTaken;
        SheildRef.GetComponent<Animator>().SetTrigger("Hit");
        if(ShildHitPoints <= 0)
        {
            SheildRef.GetComponent<Animator>().SetTrigger("Die");
        }
    }

    /// <summary>
    /// Order of checks: invulnerability comes first, then the shield, then health. The smoke starts
    /// at any health below 4. The life bar is updated only when the hit doesn't kill.
    /// </summary>
    public void TakeHit(int DamageTaken)
    {
        if (!Hitable)
        {
            return;
        }

        if(ShildHitPoints > 0)
        {
            ShildHit(DamageTaken);
            return;
        }

        CurrentHealthPoints -= DamageTaken;

        Chara.GetComponent<Animator>().SetTrigger("Hit");
        Robo.GetComponent<Animator>().SetTrigger("Hit");

        MyMousthSounder.clip = TakingHit;
        MyMousthSounder.Play();

        if (CurrentHealthPoints < 4)
        {
            DamageSmoke.Play();
        }

        if (CurrentHealthPoints <= 0)
        {
            Die();
        }
        else
        {
            UpdateLifeBar();
        }
    }

    /// <summary>
    /// Die sets Hitable to false after GameOver, which blocks any more hits. Destroying Chara also
    /// stops the movement and firing code in Update.
    /// </summary>
    public void Die()
    {
        GameOver();
        Hitable = false;

        Destroy(Chara);
        Destroy(Robo);

    }

    public void StageCompletedTrigger()
    {
        lblStageCompleted.gameObject.SetActive(true);
        // The score is read back from the HUD text. UpdateUI writes PlayerScore into that text
        // every frame.
        PlayerScore = long.Parse(txtPlayerScore.text);

        if(PlayerScore > 2500)
        {
            int HardnessLevel = PlayerPrefs.GetInt("HardnessLevel");
            // AP equals floor(score × 0.05) plus three times the hardness level. A score of 3000
            // at hardness 2 gives 150 + 6 = 156. Only this earned part is shown, because the
            // stored total is added after the label is set.
            int AdditionalAP = (int)Mathf.Floor(PlayerScore * 0.05f) + (HardnessLevel * 3);

            txtCollectedAP.text = AdditionalAP.ToString();

            if (PlayerPrefs.HasKey("AP"))
            {
                AdditionalAP += PlayerPrefs.GetInt("AP");
            }

            PlayerPrefs.SetInt("AP", AdditionalAP);
        }
        else
        {
            txtCollectedAP.text = "0";
        }

        registerDrops();
        

    }

    /// <summary>
    /// Game over saves collected drops, but it gives no AP.
    /// </summary>
    public void GameOver()
    {
        lblGameOver.gameObject.SetActive(true);
        //得たアイテムの登録
        registerDrops();
        
    }

    public void DropCollected(aDrop theDrop)
    {
        CollectedDropsNames.Push(theDrop.dropName);
        MyMousthSounder.clip = CollectDrop;
        MyMousthSounder.Play();
    }

    /// <summary>
    /// Pops every collected name and adds one to a PlayerPrefs counter under that name, creating
    /// the counter at 1 if it doesn't exist. Duplicate names each add 1. The stack is left empty,
    /// so a second call saves nothing twice.
    /// </summary>
    void registerDrops()
    {
        Debug.LogWarning("registerDrops: CollectedDrops.Count=" + CollectedDropsNames.Count);
        
        while (CollectedDropsNames.Count > 0)
        {
            string ItemName = CollectedDropsNames.Pop();
            
            if (PlayerPrefs.HasKey(ItemName))
            {
                PlayerPrefs.SetInt(ItemName, PlayerPrefs.GetInt(ItemName) + 1);
            }
            else
            {
                PlayerPrefs.SetInt(ItemName, 1);
            }
        }
    }


    //UIコントロールパート////////////////////////////////////////
    public void UpdateUI()
    {

        txtHealthPoint.text = CurrentHealthPoints.ToString();
        txtPlayerScore.text = PlayerScore.ToString();

        Item0CountText.text = Item0Count.ToString();
        Item1CountText.text = Item1Count.ToString();
        Item2CountText.text = Item2Count.ToString();

        txtBultDamage.text = WeponBost.ToString();
        txtBultSpeed.text = FireCoolDownLimt.ToString();

    }

    /// <summary>
    /// The life bar has 9 segments. The number hidden is ceil((Max − Current) × 9 / Max). With Max
    /// 10 and Current 7, 3 × 0.9 = 2.7, so 3 are hidden and 6 stay visible. At full health none are
    /// hidden.
    /// </summary>
    public void UpdateLifeBar()
    {

        float healthPrct = 9f / MaxHealthPoints;

        int hideBarNum = Mathf.CeilToInt((MaxHealthPoints - CurrentHealthPoints) * healthPrct);


        for (int i = 0; i < hideBarNum; i++)
        {
            LifeBar.transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1,0);
        }
        for (int i = hideBarNum; i < 9; i++)
        {
            LifeBar.transform.GetChild(i).GetComponent<Image>().color = new Color(1, 1, 1,1);
        }
    }

    /// <summary>
    /// The icons for the secondary and passive weapons keep their previous sprite when those
    /// weapons are null.
    /// </summary>
    void UpdateEquipedImage()
    {

        Weopon1.sprite = MainFire.GetComponent<SpriteRenderer>().sprite;

        if (SecondryFire != null)
        {
            Weopon2.sprite = SecondryFire.GetComponent<SpriteRenderer>().sprite;
        }
        if (PassiveFire != null)
        {
            Weopon3.sprite = PassiveFire.GetComponent<SpriteRenderer>().sprite;
        }

    }


    public void cmdRestartLevel()
    {
        // Time.timeScale keeps its value across scene loads. Resuming first sets it back to 1
        // before the next scene loads, so that scene doesn't start frozen.
        cmdResumePlaying();
        LoadingScreen.LoadingNewScene(SceneManager.GetActiveScene().name);
    }
    public void cmdExitToMainMun()
    {
        cmdResumePlaying();
        LoadingScreen.LoadingNewScene("MainMun");
    }

    public void cmdUpgradeScreen()
    {
        cmdResumePlaying();
        LoadingScreen.LoadingNewScene("Upgrade");
    }

    public void cmdNextLevel()
    {
        cmdResumePlaying();
    }

    public void cmdResumePlaying()
    {
        pnlPuseMenu.SetActive(false);
        Time.timeScale = 1;
        pnlPauseIsOn = false;
    }

    public void cmdPuseGame()
    {
        Debug.LogError("asdfasdfasdfasdfsadfdsafasdfsdafsdaf");
        // A timeScale of 0 stops FixedUpdate and scaled movement, but Update keeps running, so the
        // pause-menu buttons above still respond.
        Time.timeScale = 0;
        pnlPuseMenu.SetActive(true);
        pnlPauseIsOn = true;
    }
}
