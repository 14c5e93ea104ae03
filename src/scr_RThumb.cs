/*
 * On any trigger entry, it records the run's end in the shared manager, which may raise the
 * highscore and resets the lap count. It then puts both assigned arms into their fail state and
 * plays a random sigh.
 */
using UnityEngine;

public class scr_RThumb : MonoBehaviour {
    #region Variables

    GameObject objManager;
    scr_manager monManager;

    public scr_RArm rightArm;
    public scr_LArm leftArm;

    public AudioClip[] soupirs;
    AudioSource maSource;
    #endregion

    #region UnityMethod

    // Use this for initialization
    void Start () {
        objManager = GameObject.FindGameObjectWithTag("manager");
        monManager = objManager.GetComponent<scr_manager>();
        maSource = GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    private void OnTriggerEnter() {
        monManager.Dead();
        rightArm.Fail();
        leftArm.Fail();
       PlaySound();
    }
    #endregion

    private void PlaySound() {
        // Integer Random.Range excludes its upper bound, which keeps the index valid.
        int tmpRandom = Random.Range(0, soupirs.Length);
        maSource.clip = soupirs[tmpRandom];
        maSource.Play();
    }

}
