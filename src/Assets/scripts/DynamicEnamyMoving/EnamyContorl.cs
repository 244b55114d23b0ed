using UnityEngine;
using UnityEngine.UI;

public class EnamyContorl : MonoBehaviour {
    public int HelthPoints = 5;
    public int lifeSpan = 20;
    public int HittingDamage = 2;
    public int KillScore = 10;
    public int BoomCloudSize = 4;
    public bool DieOnHit = true;
    protected bool Hitable = true;

    public GameObject DieEffect;
    protected AudioSource MyMouth;
    public AudioClip TakeDamge;
    public AudioClip SponeSound;
    public AudioClip MoveingSound;
    public AudioClip DieingSound;
    public aDrop[] DropsList;
    protected void Start() {
        MyMouth = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update() {
        
    }

    public void OnParticleCollision(GameObject other) {
        // Particle bullets count only with tag Bult on layer 6, the same rule as colliders.
        if(other.tag == "Bult" && other.layer == 6) {
            BultHitMe(other.GetComponent<classBult>());
        }
    }

    protected void OnCollisionEnter2D(Collision2D col) {
        if(!Hitable) return;
        if(col.gameObject.layer == 6) { //layer used = Enamy Bullt: We need the bult to help identify the damage(KIll or not) and score
            if(col.gameObject.tag == "Bult") {
                BultHitMe(col.gameObject.GetComponent<classBult>());
            }
            // A Chara part counts only on layer 6, and MainChara is found on a parent.
            if(col.gameObject.tag == "Chara") {
                col.gameObject.GetComponentInParent<MainChara>().TakeHit(HittingDamage);
                if(DieOnHit) Die();
            }
        }
    }

    protected virtual void BultHitMe(classBult theBult) {
        // The bullet loses the health the enemy had before this hit.
        theBult.reduceLifeBy(HelthPoints);
        HelthPoints -= theBult.DamageDoing;
        if(HelthPoints <= 0) {
            // GunnerRef must carry MainChara, or this throws before Die.
            theBult.GunnerRef.GetComponent<MainChara>().PlayerScore += KillScore;
            Die();
        } else {
            if(MyMouth != null) {
                MyMouth.clip = TakeDamge;
                MyMouth.Play();
            }
            if(GetComponent<Animator>() != null)
                GetComponent<Animator>().SetTrigger("Hit");
        }
    }

    public virtual void Die() {
        GameObject DieEff = Instantiate(DieEffect, transform.position, transform.rotation);
        // E.g. a scale of 1 with BoomCloudSize 4 gives a cloud of scale 4.
        DieEff.transform.localScale = transform.localScale * BoomCloudSize;
        if(DropsList.Length == 0) {
            //----No Drops for the anamy, it just dies
            //--- it just dies and no drop ro item will left behind
        } else {
            int randomDropInlist = Random.Range(0, DropsList.Length);
            if(randomDropInlist < DropsList.Length) {
                // A drop happens when a draw from 0 to 5 is below RarityPers; a RarityPers of 2.5
                // drops about half the time.
                float onePerChance = Mathf.Abs(Random.Range(0f, 5f));
                Debug.LogWarning("chance = " + onePerChance + " % " + DropsList[randomDropInlist].RarityPers);
                if(onePerChance < DropsList[randomDropInlist].RarityPers) {
                    //--- The anamy will drop an item
                    Instantiate(DropsList[randomDropInlist], transform.position, transform.rotation);
                }
            }
        }
        // Needs a LevelContorl in the scene.
        FindObjectOfType<LevelContorl>().PlaySFX_Sound(DieingSound);

        Destroy(gameObject);
    }

    void FixedUpdate() {
        if(lifeSpan > 0) { // the anamy is not to be on the game for ever
            // With lifeSpan 0 or less, nothing is scheduled. Otherwise destruction lifeSpan
            // seconds out is requested again on every step.
            Destroy(gameObject, lifeSpan);
        }
    }

}
