using UnityEngine;

/// <summary>
/// This class turns stick positions into an angle between 0 and 360 and a direction decided by a
/// majority vote of recent moves.
/// </summary>
public class scr_RotationDetection : MonoBehaviour {
    #region Variables
    // premier angle à détecter
    float fAngleAvant;
    // deuxième angle à détecter
    float fAngleApres;
    // Tolerance utilisé par le joystick avant de prendre des mesures
    float fJoystickDetection = 0.3f;
    // Tolerance utilisé sur les mesures d'angle (peut jouer sur la fluidité de la rotation)
    float fAngleTolerance = 2.5f;
    // variable servant au calcul pour le sens
    int nCompteur = 0;
    // servira a récupérer le sens ou sont en train de tourner les thumbs
    string sSensRotation = string.Empty;
    // Array servant a stocker les différents sens de rotation en attendant de les évaluer
    string[] sTurnsResults = {
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty,
            string.Empty
        };
    #endregion

    #region UnityMethod
    // Use this for Start or Awake or at the beginning
    void Start () {		
	}
	
	// utilisez cette méthode pour des opérations aillant un impacte sur les physiques.
	void FixedUpdate () {
		
	}
    #endregion

    #region Methods

    // CEtte methode sera la plus importante, c'est elle que l'on appelera pour detecter la rotation du joystick
    public void DetectRotation(string joystick) {
        // Vérification du joystick pour savoir si on a touché un des deux joysticks
        if (JoystickDetection(joystick + "JHori", joystick + "JVerti")) {
            // le premier angle prend la valeur du deuxième
            fAngleAvant = fAngleApres;
            // le second angle prend le calcul du calculAngle avec les valeur x et y du joystick passées en argument.
            fAngleApres = CalculAngle(Input.GetAxis(joystick + "JHori"), Input.GetAxis(joystick + "JVerti"));

            // vérification de la tolerance, par rapport a l'écart le plus court entre le premier angle et le second (même à travers 0/360), en absolu c'est pour otpimiser le fait que l'on n'ai pas de nombre negatif
            if (Mathf.Abs(Mathf.DeltaAngle(fAngleAvant, fAngleApres)) > fAngleTolerance) {
                //Appel de la methode SensRotation avec les differentes methodes. on envoie le résultat à la methode SetTurnsResults
                SetTurnsResults(SetSensRotation(fAngleAvant, fAngleApres, fAngleTolerance));
            }
        }
    }

    // methode de detection des joysticks, avec les noms des variables en arguments. ce qui permet de gérer aussi bien les joystick R que L
    bool JoystickDetection(string joystickHori, string joystickVerti) {
        // Vérifie si les valeurs Horizontales ou Verticales de chaque joysticks (donc quatre test à la suite) sont supérieur a la tolerance donnée (fJoystickDetection)
        // Si les valeurs sont supérieur , renvoi true sinon, renvoi false
        if (Mathf.Abs(Input.GetAxis(joystickHori)) > fJoystickDetection || Mathf.Abs(Input.GetAxis(joystickVerti)) > fJoystickDetection) {
            return true;
        }
        return false;
    }

    // méthode de calcule d'angle, avec le x et le y en argument
    float CalculAngle(float x, float y) {
        // la longueur du vecteur est = x² + y² au moins ( Somme des valeurs du joystick, mis d'abord au carrée, puis au total sous sa forme racine carrée 
        float longueurVecteur = Mathf.Sqrt(Mathf.Pow(x, 2) + Mathf.Pow(y, 2));

        // le premier calcul revient a créer un angle en valeur négative. C'est pour cela que en dessous je vérifie la valeur de angle ( le y du joystick en fait)
        // Si  la valeur du joystick est positive ( 0 y compris), je renvoi la valeur de l'angle
        // Sinon celle ci etant négative, j'ajoute 360 a l'angle pour le rendre positif et renvoi cet angle.
        float angleSigne = Mathf.Rad2Deg * Mathf.Acos(x / longueurVecteur);
        // Acos alone only gives 0..180, so a negative vertical value mirrors the angle into
        // 180..360; for example (0, -1) gives 270.
        return (y >= 0) ? angleSigne : 360 - angleSigne;
    }

    // methode de stockage du sens de rotation en vue de faire une opération pour detecter le sens
    string SetSensRotation(float angleAvant, float angleApres, float tolerance) {
        // en fonction de comment sont tourné les thumbs, le premiers angle stocké sera supérieur ou inférieur au second

        // Si l'angle le plus récent est en dessous du plus ancien (par l'écart le plus court, même à travers 0/360), alors on tourne CW
        // Sinon on tourne CCW
        // i return le résultat de cette opération, que j'envoi à la methode SetTurnsResults
        return (Mathf.DeltaAngle(angleAvant, angleApres) < 0) ? "CW" : "CCW";
    }

    // Méthode servant a stocker les résultats envoyés par la méthode SetSensRotation
    void SetTurnsResults(string result) {
        // je je stocke le sens de rotation dans ce tableau
        sTurnsResults[nCompteur] = result;
        // le compteur passe +1
        nCompteur++;

        // si le compteur dépasse 8...
        if (nCompteur > 8) {
            // récupération de l'indice du dernier élément évalué
            int dernierIndice = 8;

            // ces variables serviront a stocker les resulat des tests ci dessous
            int horraire = 0;
            int antiHorraire = 0;
            int aucunSens = 0;

            // Je boucle le tableau pour gérer les informations y étant stockées.

            // je boucle le tableau, en allant de l'élément 0 a l'élément 8
            // je boucle de façon classique : je stocke le premier élément (0)
            // je vérifie si le tableau est bien à lel'élément 0
            // je break de la boucle en passant a l'élément suivant ( 0 + 1)
            // je vérifie si le tableau est bien à la valeur de l'élément que je viens de stocker

            // Pour ce script, on aurra donc 9 tours de boucle. sur ces 9 tour, on va vérifier le sens stocké
            //si le sens est "CW" alors on ajoute +1 a la variable horraire
            //si le sens est "CCW" , on passe + 1 a la variable antiHorraire
            // si rien ne ce passe, on passe + 1 a la variable aucunSens

            for (int i = 0; i <= dernierIndice; i++) {
                switch (sTurnsResults[i]) {
                    case "CW":
                        horraire++;
                        break;
                    case "CCW":
                        antiHorraire++;
                        break;
                    default:
                        aucunSens++;
                        break;
                }
                // je vide le numero de l'element avec une string vide
                sTurnsResults[i] = string.Empty;
                // le compteur est diminué de 1
                nCompteur--;
            }

            // apres le test, je vérifie les résultats de chacunes des variables, en fonction du resultats stockés dans le tableau, donc:

            //si la variable horraire est supérieur aux deux autres, alors j'attribue CW a la variable sSensRotation
            if (horraire > antiHorraire && horraire > aucunSens) {
                sSensRotation = "CW";
            }

            //si la variable antiHorraire est supérieur aux deux autres, alors j'attribue CCW a la variable sSensRotation
            if (antiHorraire > horraire && antiHorraire > aucunSens) {
                sSensRotation = "CCW";
            }

            //si la variable aucunSens (les cases sans sens) est supérieur aux deux autres, alors
            //je vérifie les valeurs des variables horraire et antiHorraire pour en fonction, mettre CW si l'une d'elle est supérieur a l'autre
            if (aucunSens > horraire && aucunSens > antiHorraire) {
                sSensRotation = (horraire < antiHorraire) ? "CCW" : "CW";
            }
        }
    }
    #endregion

    #region encapsulation
    // ENCAPSULATION PRINCIPALE ! 
    public float AngleRotation {
        // This is the latest angle, between 0 and 360; it is 0 until the stick first leaves the
        // dead zone.
        get {
            return fAngleApres;
        }
    }

    public string SensRotation {
        get {
            return sSensRotation;
        }
    }
    #endregion
}
