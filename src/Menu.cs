using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Base for full-screen menus. Show and Disable toggle the whole GameObject, and subclasses chain
/// them as click handlers.
/// </summary>
public class Menu : MonoBehaviour
{
    public Button[] Buttons;
    public Texture GameLogo;
    public Texture MenuBack;
    public AudioClip MenuWoosh1;
    public List<GameObject> items = new List<GameObject>();

	// Use this for initialization
    void Start()
    {

	}
	
	// Update is called once per frame
    void Update()
    {
	}
	 public virtual void Show()
	{
		gameObject.SetActive(true);
	}
	 public virtual void Disable()
	{
		gameObject.SetActive(false);
	}
}
