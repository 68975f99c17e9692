/*
 * Draws a screen-relative GUI button and turns a press inside it into a short shrink-and-grow
 * animation that fires ButtonClicked once. Position, Scale and Origin are fractions of the screen,
 * so the rect follows any resolution. Update does the hit test and steps the state machine, and
 * OnGUI redraws the button at its current animated size. Menus either subscribe to ButtonClicked
 * or poll the one-frame Clicked flag from their own Update.
 */
using UnityEngine;

public class Button : MonoBehaviour
{
    public delegate void ButtonEvent();
    public event ButtonEvent ButtonClicked;
    public Vector2 Origin = new Vector2(0.5f, 0.5f);
    public Vector2 Position;
    public Vector2 Scale;
    public Texture[] Backs;
    public Texture Image;
    public string Text;
    public float FontSize = 0.02f;
    public Vector2 ImageOffset;
    public Vector2 ImageSize;
    float OverallSize = 1;
    float Aspect;
    public bool Hover = false;
    public bool Clicked = false;
    public ButtonStates State = ButtonStates.Normal;
    public bool ClickOnGrow = false;
    public bool InActive = false;
    public AudioClip ClickSound;
    public Button()
    {
        // Subscribing the empty Test handler keeps the event non-null, so the unguarded
        // ButtonClicked() calls in Update do not throw when no menu has subscribed.
        ButtonClicked += Test;
    }
	// Use this for initialization
	void Start () {
        Aspect = Screen.width / Screen.height;
	}
    public int Depth = 10;
    public void Test()
    {

    }
	// Update is called once per frame
	void Update () {
        GUI.depth = 1;
        // Example with a 1000x500 screen, Position (0.5, 0.5), Origin (0.5, 0.5) and Scale (0.2,
        // 0.1): x1 = 500 - 100 = 400 and y1 = 250 - 25 = 225, which gives a 200x50 rect centred on
        // the screen.
        float x1 = (Position.x * Screen.width) - (Origin.x * Scale.x * Screen.width);
        float y1 = (Position.y * Screen.height) - (Origin.y * Scale.y * Screen.height);
        Rect r = new Rect(x1, y1, Scale.x * Screen.width, Scale.y * Screen.height);
        Clicked = false;
        Hover = false;
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.touchCount == 1)
            {
                Vector2 Ray = Input.touches[0].position;
                // Input positions start at the bottom-left while GUI rects start at the top-left,
                // so y is flipped before the hit test here and in the mouse branch.
                Ray.y = Screen.height - Ray.y;
                if (r.Contains(Ray))
                {
                    Hover = true;
                }
            }
        }
        else
        {
            Vector2 Ray = Input.mousePosition;
            Ray.y = Screen.height - Ray.y;
            // Away from Android, Hover is true only on the frame the left button goes down inside
            // the rect, so holding the button or dragging into the rect does not start a press.
            if (r.Contains(Ray) && Input.GetMouseButtonDown(0))
            {
                Hover = true;
            }
        }

        // A press runs Normal, then Shrink, then Grow, then Normal, and at one unit of scale per
        // second each leg takes about 0.15 s. Hover is read only in Normal, so pressing again
        // mid-animation does nothing.
        switch (State)
        {
            case ButtonStates.Normal:
                if (Hover)
                {
                    State = ButtonStates.Shrink;
                    if (!InActive)
                        audio.PlayOneShot(ClickSound);
                }
                break;
            case ButtonStates.Shrink:
                {
                    OverallSize -= Time.deltaTime;
                    if (OverallSize <= 0.85f)
                    {
                        OverallSize = 0.85f;
                        State = ButtonStates.Grow;
                        if (!InActive)
                        {
                            // Without ClickOnGrow the click fires at the bottom of the shrink;
                            // with it, the click fires at the end of the grow, about 0.15 s later.
                            if (!ClickOnGrow)
                            {
                                Clicked = true;
                                ButtonClicked();
                            }
                        }
                    }
                }
                break;
            case ButtonStates.Grow:
                {
                    OverallSize += Time.deltaTime;
                    if (OverallSize >= 1)
                    {
                        OverallSize = 1;
                        State = ButtonStates.Normal;
                        if (!InActive)
                        {
                            if (ClickOnGrow)
                            {
                                Clicked = true;
                                ButtonClicked();
                            }
                        }
                    }
                }
                break;
        }
	}
    void OnGUI()
    {
        GUI.depth = Depth;
        if (MenuControl.GeneralMenuControl != null)
            GUI.skin = MenuControl.GeneralMenuControl.skin;
        GUI.skin.label.fontSize = (int)(FontSize * Screen.width);
        // Uses the same placement maths as Update, with the scale multiplied by OverallSize. At
        // 0.85 the drawn rect is 15% smaller and stays anchored on the Origin point, while hit
        // testing keeps the full-size rect.
        Vector2 size = OverallSize * Scale;

        float x1 = (Position.x * Screen.width) - (Origin.x * size.x * Screen.width);
        float y1 = (Position.y * Screen.height) - (Origin.y * size.y * Screen.height);
        Rect r = new Rect(x1, y1, size.x * Screen.width, size.y * Screen.height);
        Vector2 ImageRes = new Vector2(r.width * ImageSize.x, r.height * ImageSize.y);

        if (InActive)
        {
            // Multiplying Color.white also scales alpha, so inactive buttons draw at 60%
            // brightness and 60% opacity.
            GUI.color = Color.white * 0.6f;
        }
        Texture GUIImage;
        if (!Hover)
        {
            GUIImage = Backs[0];
        }
        else
        {
            GUIImage = Backs[0];
        }

        if (GUIImage != null)
            GUI.DrawTexture(r, GUIImage);
        if (Image != null)
            GUI.DrawTexture(r, Image);
        if (Text != null && Text != string.Empty)
            GUI.Label(new Rect(x1, y1, size.x * Screen.width, size.y * Screen.height), Text);

        GUI.color = Color.white;
    }
    public void DestroyUIElement()
    {
        enabled = false;
        Destroy(gameObject);
    }
    public void Disable()
    {
        gameObject.SetActive(false);
    }
}
