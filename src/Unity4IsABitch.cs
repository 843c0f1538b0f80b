/*
 * Shows RewardsBtn on start only when MenuVariables.AdventureComplete equals 1, and hides it
 * otherwise.
 */
using UnityEngine;

public class Unity4IsABitch : MonoBehaviour {
    public GameObject RewardsBtn;
	// Use this for initialization
	void Start () {
        if (MenuVariables.AdventureComplete == 1)
        {
            RewardsBtn.gameObject.SetActive(true);
        }
        else
        {
            RewardsBtn.gameObject.SetActive(false);
        }
	}
}
