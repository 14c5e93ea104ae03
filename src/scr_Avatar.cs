using UnityEngine;

public class scr_Avatar : MonoBehaviour {
    #region Variables
    Animation monAnimation;
    GameObject objManager;
    scr_RotationDetection maRot;

    // Angle des joysticks droits et gauche
    float angleJoy;
    // Pourcentage représentant la vitesse de l'animation
    float percentAngle;
    #endregion

    #region UnityMethod
    // Start is called once first
    void Start() {
        monAnimation = GetComponent<Animation>();
        objManager = GameObject.FindGameObjectWithTag("manager");
        maRot = objManager.GetComponent<scr_RotationDetection>();
    }

    // FixedUpdate is called at a fixed time step
	void FixedUpdate () {
        RotAnimR();
    }
    #endregion

    #region Methods
    /// <summary>
    /// This object reads the right stick through the rotation detector found on the object tagged
    /// "manager".
    /// </summary>
    void RotAnimR() {
        maRot.DetectRotation("R");
        // The angle is mapped from 0..360 to 0..1 for normalizedTime; for example 90 degrees gives
        // 90 * 100 / 360 / 100 = 0.25.
        percentAngle = maRot.AngleRotation * 100 / 360 / 100;
        monAnimation["Take 001"].normalizedTime = percentAngle;

        // An exact zero on both axes snaps the pose back to the start of the clip, so a released
        // stick does not hold the last angle.
        if (Input.GetAxis("RJHori") == 0 && Input.GetAxis("RJVerti") == 0) {
            monAnimation["Take 001"].normalizedTime = 0;
        }
    }
    #endregion
}
