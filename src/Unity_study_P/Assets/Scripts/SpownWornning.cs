using UnityEngine;

public class SpownWornning : EnamyContorl
{

    // Start is called before the first frame update
    void Start() { base.Start(); }

    /// <summary>
    /// Awake starts the warning animation before the first frame.
    /// </summary>
    private void Awake()
    {
        WorningBeforeSponning();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void WorningBeforeSponning()
    {
        GetComponent<Animator>().SetBool("Worning", true);
    }
    public void StartWorning()
    {
        // While the warning plays, the enemy cannot be hit. EndWorning restores hits and stops the
        // warning.
        Hitable = false;
    }
    public void EndWorning()
    {
        Hitable = true;
        GetComponent<Animator>().SetBool("Worning", false);
    }
}
