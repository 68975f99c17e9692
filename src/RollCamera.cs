/*
 * When Move is set, eases this camera toward a point 2 up and 1 back from the die and stops once
 * it is within 0.04. While the camera component is enabled, it also draws the Square frame over
 * the central 51% of the screen.
 */
using UnityEngine;

public class RollCamera : MonoBehaviour {
    public Vector3 InitPosition;
    public bool Move;
    public Texture Square;
	// Use this for initialization
	void Start () {
        InitPosition = transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
        if (Move)
        {
            // Lerping by 6 * deltaTime closes that share of the remaining gap each frame, about
            // 10% per frame at 60 fps.
            transform.localPosition = Vector3.Lerp(transform.localPosition, GameControl.CurrentGameControl.Dice.transform.localPosition + new Vector3(0, 2, -1), 6 * Time.deltaTime);
            if ((Vector3.Distance(transform.localPosition, GameControl.CurrentGameControl.Dice.transform.localPosition + new Vector3(0, 2, -1)) <= 0.04f))
            {
                Move = false;
            }
        }
	}
    void OnGUI()
    {
        GUI.depth = 10;
        if (camera.enabled)
        {
            GUI.DrawTexture(new Rect(0.245f * Screen.width,
                              0.245f * Screen.height,
                              0.51f * Screen.width,
                              0.51f * Screen.height), Square);
        }
    }
}
