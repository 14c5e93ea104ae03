/*
 * Each frame, it mirrors the manager's expected left-stick direction on this UI Image: newSprite
 * for "CW", the Image's base sprite for "CCW"; any other value keeps the current display.
 */
using UnityEngine;
using UnityEngine.UI;

public class scr_UIRotation : MonoBehaviour {
    #region Variables
    GameObject objManager;
    scr_manager monManager;
    private Image monImage;
    public Sprite newSprite;
    #endregion

    #region UnityMethod
    // Use this for initialization
    void Start () {
        objManager = GameObject.FindGameObjectWithTag("manager");
        monManager = objManager.GetComponent<scr_manager>();
        monImage = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
        if (monManager.LStickHorraire == "CCW") {
            // Clearing the override restores the Image's own sprite.
            monImage.overrideSprite = null;
        }
        if (monManager.LStickHorraire == "CW") {
            monImage.overrideSprite = newSprite;
        }
    }
    #endregion

}
