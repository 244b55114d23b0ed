/*
 * Handles the main menu. While the settings panel is hidden, each input button starts a menu
 * action. PauseGame opens settings and returns right away, so no other button is handled on that
 * frame. Changing scenes goes through the pnlLoadingController on theLoadingScreen.
 * pnlSettingIsShown is only ever set to true in this class, so once settings open, Update ignores
 * menu input.
 */
using UnityEngine;

public class UI_Contorler : MonoBehaviour
{
    public GameObject theLoadingScreen;
    public GameObject pnlSystemSetting;
    public bool pnlSettingIsShown;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (!pnlSettingIsShown)
        {
            if (Input.GetButtonDown("PauseGame"))
            {
                cmdSettingOpen();
                return;
            }
            if (Input.GetButtonDown("ScondrayFire"))
            {
                cmdStoryModeStart();
            }
            if (Input.GetButtonDown("GunControl"))
            {
                cmdUpgradesPage();
            }
            if (Input.GetButtonDown("Submit"))
            {
                cmdLoveOpen();
            }
            if (Input.GetButtonDown("PassaiveON"))
            {
                cmdInfoOpen();
            }
        }
    }
    //アーケードモードを始める時
    public void cmdArcadeModeStart()
    {
        LoadingScreenStart("Level1");
    }
    //物語モードを始める時
    public void cmdStoryModeStart()
    {
        LoadingScreenStart("Story");
    }

    public void cmdUpgradesPage()
    {
        LoadingScreenStart("Upgrade");
    }

    //ローディングスクリーンを開きます
    public void LoadingScreenStart(string SceneName)
    {

        // theLoadingScreen has to carry a pnlLoadingController. It is looked up again on every
        // call.
        theLoadingScreen.GetComponent<pnlLoadingController>().LoadingNewScene(SceneName);
    }

    public void cmdSettingOpen()
    {

        pnlSystemSetting.SetActive(true);
        pnlSettingIsShown = true;
    }

    public void cmdInfoOpen()
    {

    }

    public void cmdLoveOpen()
    {

    }
    public void cmdUpgradeTreeOpen()
    {

    }
}
