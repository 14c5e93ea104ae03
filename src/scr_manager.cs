using UnityEngine;

/// <summary>
/// This holds the turn count, the high score and the direction the left stick is expected to turn.
/// </summary>
public class scr_manager : MonoBehaviour {
    #region Variables

    //compteur du nombre de tours effectué
    private int compteurTour;
    //le nombre de tours max effectué
    private int highscore;

    //booleen servant a debug
    bool bDebug = true;

    // le sens qui est attendu par le script rotation du joystick gauche
    string lStickHorraire = "CW";
    


    #endregion

    #region UnityMethod
    // Use this for initialization
    void Start () {
		
	}
	
	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
        //la touche = Echap
		if (Input.GetKey(KeyCode.Escape)) {
            // quitter le jeu
            Application.Quit();
        }
	}

    void Update() {
        
    }


    private void myDebug(string aString) {
        if (bDebug) {
            Debug.Log(aString);
        }
    }
    #endregion

    #region Methods
    // le tour est additionné de 1
    public void PlusUnTour() {
        compteurTour++;
    }

    // le rat est mort, nous stockons le tour actuel dans compteur des tours si celui ci est supérieur au highscore.
    // nous remettons le tour a 0.
    public void Dead() {
        // A strict comparison means an equal score leaves the high score unchanged.
        if (compteurTour > highscore) {
            highscore = compteurTour;
        }
        compteurTour = 0;
    }
    #endregion

    #region encapsulation
    //encapsulation du compteur de tours
    public int CompteurTour {
        get {
            return compteurTour;
        }
        set {
            compteurTour = value;
        }
    }

    //encapsulation du highscore
    public int Highscore {
        get {
            return highscore;
        }
        set {
            highscore = value;
        }
    }

    /// <summary>
    /// scr_LArm writes this setter whenever the start point nears 0 or 360 degrees.
    /// </summary>
    public string LStickHorraire {
        get {
            return lStickHorraire;
        }
        set {
            lStickHorraire = value;
        }
    }

    #endregion
}
