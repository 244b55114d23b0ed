/*
 * Settings panel that holds three volume sliders, a difficulty level and a controller type. Start
 * and cmdSystemSettingCancel load the sliders from PlayerPrefs. The slider handlers send each
 * value to the AudioMixer and show it as a percentage. The hardness and controller methods step an
 * index up or down, and their display switch clamps it. cmdSystemSettingOK saves the sliders and
 * hardness, then runs the cancel path, which reloads the saved values, hides this panel and clears
 * pnlSettingIsShown on the parent UI_Contorler.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SystmSettingContorl : MonoBehaviour
{
    public Slider sldMaster, sldMusic, sldSFX;
    public TMP_Text txtMasterValuem, txtMusicValuem, txtSFXValuem;
    public AudioMixer TheAudioMixter;
    public TMP_Text lblDiffecality,lblControllerType;
    private int HardnessLevel=1;
    private int ControlerTypeID = 0;
    public GameObject pnlJoisticControl,pnlKeyboardControl;
    void Start()
    {

        // Only the master key is checked, but the music and SFX values are read under the same
        // condition. PlayerPrefs.GetFloat gives 0 for a key that isn't there.
        if (PlayerPrefs.HasKey("AudioMasterVol"))
        {
            sldMaster.value = PlayerPrefs.GetFloat("AudioMasterVol");
            sldMusic.value = PlayerPrefs.GetFloat("AudioMusicVol");
            sldSFX.value = PlayerPrefs.GetFloat("AudioSFXVol");
            
        }
        // Without a saved level, HardnessLevel stays 1 and DisplayHardness isn't called, so the
        // label keeps the text it already has.
        if (PlayerPrefs.HasKey("HardnessLevel"))
        {
            HardnessLevel = PlayerPrefs.GetInt("HardnessLevel");
            DisplayHardness();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Submit saves and closes, PauseGame closes without saving, Cancel resets to defaults, and
        // PassaiveON and ScondrayFire step difficulty up and down.
        if (Input.GetButtonDown("Submit"))
        {
            cmdSystemSettingOK();
        }
        if (Input.GetButtonDown("PauseGame"))
        {
            cmdSystemSettingCancel();
        }
        if (Input.GetButtonDown("Cancel"))
        {
            cmdSystemSettingReset();
        }
        if (Input.GetButtonDown("PassaiveON"))
        {
            cmdRiseHardness();
        }
        if (Input.GetButtonDown("ScondrayFire"))
        {
            cmdReudceHardeness();
        }
    }
    public void MasterAudioChanage()
    {
        // Maps the slider value to a percent where 0 reads 100% and -80 reads 0%: for -40,
        // (-40/80)*100+100 = 50.0%. The mixer's exposed parameter gets the raw slider value, not
        // the percent.
        float percent = ((sldMaster.value / 80) * 100) + 100;
        txtMasterValuem.text = percent.ToString("0.0")+"%";
        TheAudioMixter.SetFloat("MasterValume", sldMaster.value);
    }
    public void MusicAudioChanage()
    {
        float percent = ((sldMusic.value / 80) * 100) + 100;
        txtMusicValuem.text = percent.ToString("0.0") + "%";
        TheAudioMixter.SetFloat("MusicValume", sldMusic.value);
    }
    public void SfxAudioChanage()
    {
        float percent = ((sldSFX.value / 80) * 100) + 100;
        txtSFXValuem.text = percent.ToString("0.0") + "%";
        TheAudioMixter.SetFloat("SFXValume", sldSFX.value);
    }
    //--------------------Hardness---------------------//
    public void cmdRiseHardness()
    {
       
        HardnessLevel++;
        DisplayHardness();
    }
    public void cmdReudceHardeness()
    {
        HardnessLevel--;
        DisplayHardness();
    }
    /// <summary>
    /// The default branch clamps out-of-range values, then the method calls itself once more to
    /// show the clamped level: 4 becomes 3 and shows "extrem", and -1 becomes 0 and shows "easy".
    /// </summary>
    private void DisplayHardness()
    {
        switch (HardnessLevel)
        {
            case 0:
                lblDiffecality.text = "easy";
                break;
            case 1:
                lblDiffecality.text = "normal";
                break;
            case 2:
                lblDiffecality.text = "hard";
                break;
             case 3:
                lblDiffecality.text = "extrem";
                break;
            default:
                if (HardnessLevel > 3)
                {
                    HardnessLevel = 3;
                }
                else
                {
                    HardnessLevel = 0;
                }
                DisplayHardness();
                break;
        }
    }
    //----------------Control--------------------//
    public void cmdControllerTypeSelectUp()
    {
        ControlerTypeID++;
        ChangeControlSetting();
    }
    public void cmdControllerTypeSelectDown()
    {
        ControlerTypeID--;
        ChangeControlSetting();
    }
    public void ChangeControlSetting()
    {
        // Both panels are hidden first so that only the one for the chosen type ends up active.
        // IDs outside 0 to 1 are clamped and shown again, the same way as hardness.
        ControllersPnalOFF();
        switch (ControlerTypeID)
        {
            case 0:
                lblControllerType.text = "Keyboard";
                pnlKeyboardControl.SetActive(true);
                break;
            case 1:
                lblControllerType.text = "Joystick";
                pnlJoisticControl.SetActive(true);
                break;
            default:
                if (ControlerTypeID < 0)
                {
                    ControlerTypeID = 0;
                }
                else
                {
                    ControlerTypeID = 1;
                }
                ChangeControlSetting();
                    break;
        }
    }
    private void ControllersPnalOFF()
    {
        pnlKeyboardControl.SetActive(false);
        pnlJoisticControl.SetActive(false);
    }
    //OK and Resets------------------------
    public void cmdSystemSettingOK()
    {
        //We need to store all changes
        PlayerPrefs.SetFloat("AudioMasterVol", sldMaster.value);
        PlayerPrefs.SetFloat("AudioMusicVol", sldMusic.value);
        PlayerPrefs.SetFloat("AudioSFXVol", sldSFX.value);
        PlayerPrefs.SetInt("HardnessLevel", HardnessLevel);

        // Going through the cancel path reloads the values just saved, so the sliders match
        // PlayerPrefs, and then closes the panel.
        cmdSystemSettingCancel();
    }
    public void cmdSystemSettingCancel()
    {
        //We have to restore the prev value and turn the canvace off
        if (PlayerPrefs.HasKey("AudioMasterVol"))
        {
            sldMaster.value = PlayerPrefs.GetFloat("AudioMasterVol");
            sldMusic.value = PlayerPrefs.GetFloat("AudioMusicVol");
            sldSFX.value = PlayerPrefs.GetFloat("AudioSFXVol");
            
        }else
        {
            sldMaster.value =0;
            sldMusic.value =0;
            sldSFX.value =0;
        }
        gameObject.SetActive(false);
        GetComponentInParent<UI_Contorler>().pnlSettingIsShown = false;
    }
    /// <summary>
    /// Nothing is written to PlayerPrefs here. The defaults are kept only if cmdSystemSettingOK
    /// runs afterwards; cmdSystemSettingCancel would put the saved slider values back.
    /// </summary>
    public void cmdSystemSettingReset()
    {
            sldMaster.value = 0;
            sldMusic.value = 0;
            sldSFX.value = 0;
        HardnessLevel=1;
        DisplayHardness();
    }
}
