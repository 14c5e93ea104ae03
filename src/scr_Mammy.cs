using UnityEngine;

/// <summary>
/// This class flips the sprite randomly and then steps through its frames in a loop, with one frame
/// per timer period.
/// </summary>
public class scr_Mammy : MonoBehaviour {
    #region Variables
    SpriteRenderer sprRender;
    //variable qui sera récuperé par le gestionnaire de mammy
    public Sprite[] sprites;
    int nSpritesNumber;
    int nX;
    float fTimeChange;
    float fTimer;
    bool bIsStopped = true;
    #endregion

    #region UnityMethod
    // Start is called once first
    void Start () {
        //récuperer le sprite render
        sprRender = GetComponent<SpriteRenderer>();

        // je stocke le nombre maximum de sprite possible de cette gameObject
        nSpritesNumber = sprites.Length;

        // le sprite de cette gameObject est choisi au hasard
        nSpritesNumber = Random.Range(0, nSpritesNumber);
        sprRender.sprite = sprites[nSpritesNumber];

        // je met une variable temporaire a un nombre random entre 0 et 1
        int tmpRandom = Random.Range(0, 2);

        // si cette variable = 0 alors x est a -1
        // sinon ( si cette variable = autre chose que 0 ) alors x est a 1
        nX = (tmpRandom == 0) ? -1 : 1;

        // je met le scale actuel de cette gameObject dans une variable vector3 temporaire
        Vector3 tmpVector3 = transform.localScale;

        // je multiplie le scale x de cette gameObject par la variable x qui dépend au dessus
        tmpVector3.x = tmpVector3.x * nX;

        // le scale de l'objet devient celui de la variable temporaire
        transform.localScale = tmpVector3;

        // je met le temps du timer a entre 0 et 0.5 secondes (défini les animations, entre 0 et 0.5 secondes)
        fTimeChange = Random.Range(0f, 0.5f);
    }
	
	void FixedUpdate () {
        // Je mets a jour le compteur di désirer, ca deltaTime.
        fTimer += Time.deltaTime;

        // Si le compteur est plus grand que le temps declare au départ
        if (fTimer > fTimeChange) {
            // je peux faire les truc suivant
            bIsStopped = false;
        }

        // Je ne suis plus en stop
        if (!bIsStopped) {
            // S'il ne reste plus de sprites a changer
            if (nSpritesNumber + 1 >= sprites.Length) {
                // alors je recommence au premier
                nSpritesNumber = 0;
            }
            else {
                // je met a jour le sprite en cours
                nSpritesNumber++;
            }
           

            // je met le bon sprite
            sprRender.sprite = sprites[nSpritesNumber];

            // je reset mon compteur
            fTimer = 0;

            // Je suis en stop
            bIsStopped = true;
        }
	}
    #endregion
}
