using UnityEngine;

/// <summary>
/// Main menu placeholder; Start does nothing.
/// </summary>
public class MainMenu : MonoBehaviour {

	// Use this for initialization
	void Start () {

    }
}
