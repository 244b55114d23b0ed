// Stand-in for the Unity engine: the UI and TextMeshPro components. They hold what the screen would show.
using System;

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        float current;
        public float minValue, maxValue = 1f;

        // What the scene wires to the slider's change.
        public event Action<float> onValueChanged;

        public float value
        {
            get => current;
            set
            {
                var v = Mathf.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged?.Invoke(v);
            }
        }
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
        public bool interactable = true;

        // A click on the toggle.
        void OnPointerClick()
        {
            if (interactable) isOn = !isOn;
        }
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.MonoBehaviour
    {
        public string text = "";
    }
}
