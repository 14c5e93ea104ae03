using UnityEngine;

/// <summary>
/// This is the right-trigger mirror of scr_LLeg, with the same 0.5 threshold and half-second
/// lockout.
/// </summary>
public class scr_RLeg : MonoBehaviour {
    #region Variables
    Animation monAnimation;
    bool canKick = true;
    #endregion
    // Use this for initialization
    void Start() {
        monAnimation = GetComponent<Animation>();
        monAnimation.Stop();
    }

    // FixedUpdate is called at a fixed time step
    void FixedUpdate() {
        //Si je clique sur la trigger droite
        if (Input.GetAxis("RT") >= 0.5f && canKick == true) {
            // je joue la bonne animation
            monAnimation.Play("FeetR_Kick");
            // le speed est a 2
            monAnimation["FeetR_Kick"].speed = 2;
            // je peux plus kicker
            canKick = false;
            // j'invoke le reset canKick
            Invoke("ResetCanKick", 0.5f);
        }
    }

    private void ResetCanKick() {
        canKick = true;
        // Stopping the clip returns the foot to its rest pose ready for the next kick.
        monAnimation.Stop();
    }
}
