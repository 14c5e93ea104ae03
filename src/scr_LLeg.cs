using UnityEngine;

/// <summary>
/// The left trigger plays a kick at most once every half second; canKick blocks repeats until
/// ResetCanKick runs.
/// </summary>
public class scr_LLeg : MonoBehaviour {
    #region Variables
    Animation monAnimation;
    bool canKick = true;
    #endregion

    #region UnityMethod
    // Use this for initialization
    void Start () {
        monAnimation = GetComponent<Animation>();
        // The clip is stopped at start so the leg does not play its kick until a trigger press.
        monAnimation.Stop();
    }
	
	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
        //Si je clique sur la trigger gauche
        if (Input.GetAxis("LT") >= 0.5f && canKick == true) {
            // je joue la bonne animation
            monAnimation.Play("FeetL_Kick");
            // le speed est a 2
            monAnimation["FeetL_Kick"].speed = 2;
            // je peux plus kicker
            canKick = false;
            // j'invoke le reset canKick
            Invoke("ResetCanKick", 0.5f);
        }
	}

    private void ResetCanKick() {
        canKick = true;
        // Stopping the clip after half a second ends the kick even if the clip itself is longer.
        monAnimation.Stop();
    }

    #endregion
}
