/// <summary>
/// A town whose alliance to the player moves with events.
/// </summary>
public class CapturableTown : Town
{
    public int Alliance;

    public void AdjustAllianceDirect(int amount)
    {
        Alliance += amount;
    }
}
