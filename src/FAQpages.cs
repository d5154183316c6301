/*
 * Shows one of two help pages. Start flips page2 so that, if both start visible, only page1 is
 * shown, and every click then swaps both.
 */
using UnityEngine;

public class FAQpages : MonoBehaviour {

    private GameObject page1;
    private GameObject page2;
    // Use this for initialization
    void Start () {
        page1 = GameObject.Find("page1");
        page2 = GameObject.Find("page2");
        page2.SetActive(!page2.activeSelf);
    }
	
	// Update is called once per frame
	void Update () {
        // If either page was not found, clicks do nothing.
        if (Input.GetMouseButtonDown(0) && page1 != null && page2 != null)
        {
            page1.SetActive(!page1.activeSelf);
            page2.SetActive(!page2.activeSelf);
        }
	}
}
