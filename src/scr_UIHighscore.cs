using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// This displays the best count, which the manager updates only when a run ends in Dead.
/// </summary>
public class scr_UIHighscore : MonoBehaviour {
    #region Variables
    GameObject objManager;
    scr_manager monManager;
    Text highscore;
    #endregion


    #region UnityMethod
    // Use this for initialization
    void Start () {
        objManager = GameObject.FindGameObjectWithTag("manager");
        monManager = objManager.GetComponent<scr_manager>();
        highscore = GetComponent<Text>();
    }
	
	// FixedUpdate is called at a fixed time step
	void FixedUpdate () {
        // The line break keeps the label above the number.
        highscore.text = "Highscore:\n" + monManager.Highscore.ToString();
    }
    #endregion

}
