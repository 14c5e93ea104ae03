using UnityEngine;

/// <summary>
/// The speaker plays a random clip 5 seconds after start and then again every 30 seconds.
/// </summary>
public class scr_Speaker : MonoBehaviour {
    #region Variables
    // Les sons que le haut parleur peut jouer au hasard
    public AudioClip[] intercom;
    // l'audio source necessaire pour jouer les sons ci dessus
    AudioSource maSource;
    #endregion
    #region UnityMethod
    // Use this for initialization
    void Start () {
        // Audio ssource devient celui de la gameObject
        maSource = GetComponent<AudioSource>();
        // Appel de la methode PlaySound au lancement de la scéne
        Invoke("PlaySound", 5);
	}
	
	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
		
	}
    #endregion

    #region Methods

    // Méthode Play Sounds
    void PlaySound() {
        // je récupère un chiffre au hasard aprés mon tableau de sons
        int tmpRandom = Random.Range(0, intercom.Length);
        // Le clip a jouer est un clip recuperé au hasard dans le tableau de sons
        maSource.clip = intercom[tmpRandom];
        // j'appelle maSource pour jouer un son
        maSource.Play();

        // Et j'invoque la methode playSound dans 30 secondes
        Invoke("PlaySound", 30);
    }

    #endregion
}
