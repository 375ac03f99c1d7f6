/// <summary>
/// A button's text and its tooltip.
/// </summary>
public class ButtonInfo
{
    public string Text;
    public string ToolTip;

    public ButtonInfo(string text, string toolTip)
    {
        Text = text;
        ToolTip = toolTip;
    }
}
