using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This displays the current turn count read from the manager.
/// </summary>
public class scr_UICompteur : MonoBehaviour {
    #region Variables
    GameObject objManager;
    scr_manager monManager;
    Text compteur;
    #endregion


    #region UnityMethod
    // Use this for initialization
    void Start () {
        objManager = GameObject.FindGameObjectWithTag("manager");
        monManager = objManager.GetComponent<scr_manager>();
        compteur = GetComponent<Text>();
    }
	
	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
        // The text is rewritten on every fixed step whether or not the count changed.
        compteur.text = monManager.CompteurTour.ToString();
    }
    #endregion

}
