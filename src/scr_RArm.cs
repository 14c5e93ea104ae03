using UnityEngine;

/// <summary>
/// This class drives the right arm from the right stick; unlike the left arm, it does not count
/// turns.
/// </summary>
public class scr_RArm : MonoBehaviour {
    #region Variables
    Animation monAnimation;
    scr_RotationDetection maRot;

    // Angle des joysticks droits et gauche
    float angleJoy;
    // Pourcentage représentant la vitesse de l'animation
    float percentAngle;

    // Variable ref pour faire le fail
    bool canMove = true;
    #endregion

    #region UnityMethod
    // Start is called once first
    void Start() {
        monAnimation = GetComponent<Animation>();
        maRot = GetComponent<scr_RotationDetection>();
    }

    // FixedUpdate is called at a fixed time step
    void FixedUpdate() {
        // While canMove is false after a fail, the stick is ignored so the fail clip is not
        // overwritten.
        if (canMove) {
            RotAnimR();
        }
    }
    #endregion

    #region Methods


    void RotAnimR() {
        maRot.DetectRotation("R");
        // The angle maps to a normalized clip time; for example 180 degrees gives 0.5.
        percentAngle = maRot.AngleRotation * 100 / 360 / 100;
        monAnimation["arms_R_ThumbsTurn"].normalizedTime = percentAngle;

        if (Input.GetAxis("RJHori") == 0 && Input.GetAxis("RJVerti") == 0) {
            monAnimation["arms_R_ThumbsTurn"].normalizedTime = 0;
        }
    }

    /// <summary>
    /// The fail and turn clips have different name prefixes here, so a rename must keep both
    /// strings in step with the assets.
    /// </summary>
    public void Fail() {
        canMove = false;

        //je crossfade l'anim de fail
        monAnimation.CrossFade("ArmR_ThumbsFail");
        //je met le speed a 2
        monAnimation["ArmR_ThumbsFail"].speed = 2;
        //je reset l'anim des thumbs
        monAnimation["arms_R_ThumbsTurn"].normalizedTime = 0;
        // j'appelle le reset aprés 1seconde
        Invoke("ResetCanMove", 1.0f);
    }

    public void ResetCanMove() {
        //la rotation est true
        canMove = true;
        // je crossfade l'anim du turn
        monAnimation.CrossFade("arms_R_ThumbsTurn");
    }
    #endregion
}
