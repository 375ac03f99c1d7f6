using UnityEngine;

/// <summary>
/// Runs the dungeon's turns, on the "AdventureManager" object. Once the player has acted, it has
/// the "Player" object carry the action out.
/// </summary>
public class TurnManager : MonoBehaviour
{
    public enum TurnModes
    {
        Adventure,
        InteractUI,
        Battle,
    }

    public bool Paused;
    public TurnModes Mode;
    bool m_userActed;

    public void UserActed()
    {
        m_userActed = true;
    }

    void Update()
    {
        if (m_userActed && !Paused)
        {
            m_userActed = false;
            GameObject.Find("Player").SendMessage("UpdatePlayerTurn");
        }
    }
}
