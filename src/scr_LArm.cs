using UnityEngine;

/// <summary>
/// This class drives the left arm from the left stick and counts turns made in the direction the
/// manager expects.
/// </summary>
public class scr_LArm : MonoBehaviour {
    #region Variables
    Animation monAnimation;
    GameObject objManager;
    scr_RotationDetection maRot;

    // Angle des joysticks droits et gauche
    float angleJoy;
    // Pourcentage représentant la vitesse de l'animation
    float percentAngle;

    // Point de départ de la rotation
    float pointDepart;

    // Stocke le sens de rotation actuel
    string sensCourrant = string.Empty;

    scr_manager monManager;

    // Variable ref pour faire le fail
    bool canMove = true;
    #endregion

    #region UnityMethod
    void Start() {
        monAnimation = GetComponent<Animation>();
        objManager = GameObject.FindGameObjectWithTag("manager");
        maRot = GetComponent<scr_RotationDetection>();
        monManager = objManager.GetComponent<scr_manager>();
        // Starting from the detector's current direction avoids treating the first frame as a
        // change of direction.
        sensCourrant = maRot.SensRotation;
    }

    void FixedUpdate() {
        //si la rotation est true je peux faire les trucs
        if (canMove) {
            RotAnimL();
            // Si le sens est différent du sens courrant
            if (maRot.SensRotation != sensCourrant) {
                // Je sauvegarde le point de départ
                StockPointDepart();
                // le sens courrant est le sens actuel
                sensCourrant = maRot.SensRotation;
            }
            // Si le sens actuel est = a la valeur demandé par le manager
            if (monManager.LStickHorraire == sensCourrant) {
                // Si le sens = CCW
                if (monManager.LStickHorraire == "CCW") {
                    // Si le point de départ est inférieur a 25 degrès
                    if (pointDepart <= 25) {
                        // le sens attendu doit changer
                        monManager.LStickHorraire = "CW";
                    }
                    // Si l'angle est compris entre 25 et le point de départ
                    if (maRot.AngleRotation >= (pointDepart - 25) && maRot.AngleRotation < pointDepart) {
                        // j'ajoute un tour
                        monManager.PlusUnTour();
                        // je stock un nouveau point de départ
                        StockPointDepart();
                    }
                }
                // Si le sens = CW
                else if (monManager.LStickHorraire == "CW") {
                    // Si le point de départ est superieur a 335 degrès
                    if (pointDepart >= 335) {
                        // le sens attendu doit changer
                        monManager.LStickHorraire = "CCW";
                    }
                    // Si l'angle est compris entre le point de départ et 25
                    if (maRot.AngleRotation <= (pointDepart + 25) && maRot.AngleRotation > pointDepart) {
                        // j'ajoute un tour
                        monManager.PlusUnTour();
                        // je stock un nouveau point de départ
                        StockPointDepart();
                    }
                }
            }
        }
    }
    #endregion

    #region Methods
    void RotAnimL() {
        maRot.DetectRotation("L");
        percentAngle = maRot.AngleRotation * 100 / 360 / 100;
        monAnimation["ArmL_ThumbsTurn"].normalizedTime = percentAngle;

        if (Input.GetAxis("LJHori") == 0 && Input.GetAxis("LJVerti") == 0) {
            monAnimation["ArmL_ThumbsTurn"].normalizedTime = 0;
        }
    }

    void StockPointDepart() {
        pointDepart = maRot.AngleRotation;
    }

    /// <summary>
    /// Fail disables input for one second while the fail clip plays at double speed; ResetCanMove
    /// then restores the turn clip.
    /// </summary>
    public void Fail() {
        canMove = false;

        //je crossfade l'anim de fail
        monAnimation.CrossFade("ArmL_ThumbsFail");
        //je met le speed a 2
        monAnimation["ArmL_ThumbsFail"].speed = 2;
        //je reset l'anim des thumbs
        monAnimation["ArmL_ThumbsTurn"].normalizedTime = 0;
        // j'appelle le reset aprés 1seconde
        Invoke("ResetCanMove", 1.0f);
    }

    public void ResetCanMove() {
        //la rotation est true
        canMove = true;
        // je crossfade l'anim du turn
        monAnimation.CrossFade("ArmL_ThumbsTurn");
    }
    #endregion
}
