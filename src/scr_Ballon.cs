/*
 * Attaches a behaviour whose Start and FixedUpdate do nothing.
 */
using UnityEngine;

public class scr_Ballon : MonoBehaviour {
    #region UnityMethod
    void Start () {
		
	}
	
	void FixedUpdate () {
		
	}
    #endregion
}
