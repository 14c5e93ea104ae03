using UnityEngine;

public class scr_CompteurClient : MonoBehaviour {
    #region Variables
    // Les deux variable qui serviront à gérer le compteur de temps
    float fTimeBeforeChange;
    float fTimeCounter;

    // Variable bool permettant de savoir si on es entrain de clignoter ou non
    bool bIsFlicker;

    // Les sprites disponibles
    public Sprite[] sprSprites;

    // permet de gérer le numéro du sprite envoyé
    int nSprite;

    /// <summary>
    /// Index 2 of sprSprites is used as the "off" frame while flickering, so the array needs at
    /// least three sprites.
    /// </summary>
    int nSpriteOFF = 2;

    SpriteRenderer sprRender;
    #endregion

    #region UnityMethod
    // Start is called once first
    void Start () {
        // Le temps avant le premier changement de sprite devient égal au delay plus un temps aléatoire entre 5 et 10 secondes
        fTimeBeforeChange = 5f + Random.Range(5f, 10f);

        // Le sprite Renderer devient celui de la gameObject
        sprRender = GetComponent<SpriteRenderer>();

        // La variable de sprite prend une valeur aléatoire entre 0 et 8, hors nSpriteOFF (sinon le clignotement ne se verrait pas)
        nSprite = (nSpriteOFF + Random.Range(1, 8)) % 8;
        // le sprite Renderer prend le sprite correspondant au numero stocké précedemment
        sprRender.sprite = sprSprites[nSprite];
	}
	
    // Update is called once per frame
	void Update () {
        // Si on ne clignote pas
        if (!bIsFlicker) {
            // le compteur de temps se met à jour
            fTimeCounter += Time.deltaTime;
            // Si le compteur de temps est plus grand que le temps avant le changement
            if (fTimeCounter > fTimeBeforeChange) {
                // Je lance la méthode "flicker
                Flicker();
            }
        }
        
        // Si je clignote
        if (bIsFlicker) {
            // Le sprite renderer change entre le sprite choisit précèdement et le sprite se trouvant dans la variable nSpriteOFF
            sprRender.sprite = (sprRender.sprite == sprSprites[nSpriteOFF]) ? sprSprites[nSprite] : sprSprites[nSpriteOFF];
            // Je met à jour mon compteur de temps
            fTimeCounter += Time.deltaTime;
            // Si mon compteur de temps est plus grand que le temps avant changement (qui est de 2 secondes)
            if (fTimeCounter > fTimeBeforeChange) {
                // Je lance la méthode ChangeSprite
                ChangeSprite();
            }
        }
	}
    #endregion

    #region Methods
    // Méthode flicker
    private void Flicker() {
        // RAZ du compteur de temps
        fTimeCounter = 0;
        // Le temps avant changement devient égal à 2 secondes
        fTimeBeforeChange = 2;
        // Je clignote = true
        bIsFlicker = true;
    }

    // Méthode Change Sprite
    private void ChangeSprite() {
        // La variable de sprite prend une valeur aléatoire entre 0 et 8, hors nSpriteOFF (sinon le clignotement ne se verrait pas)
        nSprite = (nSpriteOFF + Random.Range(1, 8)) % 8;
        // le sprite Renderer prend le sprite correspondant au numero stocké précedemment
        sprRender.sprite = sprSprites[nSprite];

        // je ne clignote plus
        bIsFlicker = false;
        // Le temps avant le changement devient égal au delay plus un temps aléatoire entre 5 et 10 secondes
        fTimeBeforeChange = 5f + Random.Range(5f, 10f);
        // RAZ du compteur de temps
        fTimeCounter = 0;
    }
    #endregion
}
