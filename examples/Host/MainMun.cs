// The MainMun scene: UI_Contorler on the canvas, with the settings panel and the loading panel under it (hidden).
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public static partial class Scenes
{
    static void MainMun()
    {
        MainCamera();
        var canvas = New("Canvas");
        var ui = canvas.AddComponent<UI_Contorler>();
        var panel = New("pnlSystemSetting", canvas);
        // The panel is hidden before its controller is added, so the stub's AddComponent does not
        // run the controller's Awake yet; that happens when the panel is first activated.
        panel.SetActive(false);
        var s = panel.AddComponent<SystmSettingContorl>();
        s.sldMaster = Slider("sldMaster", panel, -80, 0);
        s.sldMusic = Slider("sldMusic", panel, -80, 0);
        s.sldSFX = Slider("sldSFX", panel, -80, 0);
        // The slider's new value is thrown away, and each handler is called with no argument.
        s.sldMaster.onValueChanged += _ => s.MasterAudioChanage();
        s.sldMusic.onValueChanged += _ => s.MusicAudioChanage();
        s.sldSFX.onValueChanged += _ => s.SfxAudioChanage();
        s.txtMasterValuem = Text("txtMasterValue", panel, "100.0%");
        s.txtMusicValuem = Text("txtMusicValue", panel, "100.0%");
        s.txtSFXValuem = Text("txtSFXValue", panel, "100.0%");
        // This mixer starts with no exposed values, so in the stub GetFloat on it returns false
        // until SetFloat has stored that name.
        s.TheAudioMixter = new AudioMixer { name = "MainMixer" };
        s.lblDiffecality = Text("lblDiffecality", panel, "normal");
        s.lblControllerType = Text("lblControllerType", panel, "Keyboard");
        s.pnlKeyboardControl = New("pnlKeyboardControl", panel);
        Text("txtKeyboardControl", s.pnlKeyboardControl, "keyboard keys");
        s.pnlJoisticControl = New("pnlJoisticControl", panel);
        Text("txtJoisticControl", s.pnlJoisticControl, "joystick buttons");
        // Only the keyboard panel stays visible, matching the "Keyboard" label set above.
        s.pnlJoisticControl.SetActive(false);
        ui.pnlSystemSetting = panel;
        ui.theLoadingScreen = Loading(canvas).gameObject;
    }
}
