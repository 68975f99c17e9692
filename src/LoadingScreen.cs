using UnityEngine;

/// <summary>
/// Shows a random background and a fill bar for a fixed five seconds, then loads the game scene.
/// </summary>
public class LoadingScreen : MonoBehaviour {
	public Texture Squares;
	public Texture[] Imagess;
	int ImageNum;
	float Progress;
	int  stadiumid;
	// Use this for initialization
	void Start () {
		// The ad unit id is a placeholder string passed straight to the ads SDK.
		TaplighInterface.Instance.ShowAd("YOUR_TAPLIGH_AD_UNIT_ID"); //For ads
		ImageNum=Random.Range(0,Imagess.Length);
	}
	
	// Update is called once per frame
	void Update () {
		// 0.2 per second fills the bar from 0 to 1 in five seconds.
		Progress+=0.2f*Time.deltaTime;
		
		if(Progress>=1)
		{
			Progress=1;
			// Scene names are case-sensitive lookups; this one must match the build's scene name.
			Application.LoadLevel("GamePlay");
		}
		
	}
	void OnGUI()
	{
		GUI.DrawTexture(new Rect(0*Screen.width,0*Screen.height,1*Screen.width,1*Screen.height),Imagess[ImageNum]);
		
		// The black full-width bar is the track; the white bar over it grows with Progress.
		GUI.color=Color.black;
		GUI.DrawTexture(new Rect(0.3f*Screen.width,0.8f*Screen.height,0.4f*Screen.width,0.02f*Screen.height),Squares);
		
		GUI.color =Color.white;
		GUI.DrawTexture(new Rect(0.3f*Screen.width,0.8f*Screen.height,Progress*0.4f*Screen.width,0.02f*Screen.height),Squares);
	}
}
