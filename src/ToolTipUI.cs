/*
 * A single tooltip that OnGUI draws once the mouse has stayed over a registered region for longer
 * than TimeLimit seconds. Callers set the region and text through SetToolTip, and any change to
 * either one restarts the delay. When the mouse leaves the region, the message is cleared until it
 * is set again.
 */
using UnityEngine;

public class ToolTipUI : MonoBehaviour {

    public float TimeLimit;
    public Rect ToolRegion;
    public string Message;
    public float LastTime;
    public Vector2 Offset;
    public static ToolTipUI Instance;

    public static void SetToolTip(Rect area, string msg)
    {
        // The comparison uses the converted rect, because ToolRegion is stored in game
        // coordinates.
        if( !(Instance.Message == msg && Instance.ToolRegion == GameUI.ToGame(area) ) )
        {
            Instance.LastTime = Time.time;
        }
        Instance.ToolRegion = GameUI.ToGame(area);
        Instance.Message = msg;
    }

    void Awake()
    {
        // Only the first instance is kept; any later copy destroys its game object.
        if (null != Instance)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
        }
    }

	void OnGUI()
	{
        if (string.Empty != Message)
        {
            if(ToolRegion.Contains( GameUI.MousePosition ) )
            {
                float timeDiff = Time.time - LastTime;
                if (timeDiff > TimeLimit)
                {
                    GameUI.Setup();
                    Vector2 textSize = GameUI.MeasureText(Message);
                    // The label is clamped so its whole size stays inside 0 to 320 horizontally
                    // and 0 to 240 vertically.
                    float xPos = Mathf.Clamp(GameUI.MousePosition.x + Offset.x, 0, 320f - textSize.x);
                    float yPos = Mathf.Clamp(GameUI.MousePosition.y + Offset.y, 0, 240f - textSize.y);
                    GameUI.Label(xPos, yPos, Message);
                }
            }
            else
            {
                Message = string.Empty;
            }
        }
	}

}
