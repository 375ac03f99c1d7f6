using UnityEngine;

[RequireComponent(typeof(BlockMoveController))]

public class PlayerController: MonoBehaviour 
{
    UserAction m_nextAction;
    BlockMoveController m_mover;
    TurnManager m_turnManager;


    void Start() 
    {
        // Get the References to managers
        m_turnManager = GameObject.Find("AdventureManager").GetComponent<TurnManager>();

        m_mover = GetComponent<BlockMoveController>();
    }

    // Player's Actions
    public void ActIdle()
    {
        m_nextAction = new UserAction(UserActions.Idle);
    }

    public void ActMove(GridDirection dir)
    {
        m_nextAction = new UserAction(UserActions.Move);
        m_nextAction.direction = dir;
    }

    public void ActTurn(int rot)
    {
        m_nextAction = new UserAction(UserActions.Turn);
        m_nextAction.rotation = rot;
    }

    #region Private Methods
    // Update is called once per frame
    void Update ()
    {
        // If we are paused, dont do anything
        if (m_turnManager.Paused)
            return;

        // We only update when it is player's turn
        if (m_turnManager.Mode != TurnManager.TurnModes.Adventure)
        {
            // Discarding the stored action outside the player's turn stops input given during
            // another phase from carrying over into the next player turn.
            m_nextAction = null;
        }
        else
        {
            // check if player has any move
            if (m_nextAction != null)
            {
                // Fires on every unpaused frame while an action is held on the player's turn, so
                // UserActed can be called repeatedly until UpdatePlayerTurn clears the action.
                m_turnManager.UserActed();      // Only reports that an action was chosen;
                                                // the action itself is carried out later.
            }
        }

    }

    /// <summary>
    /// TurnManager calls this through SendMessage after UserActed; it runs the stored action once,
    /// then clears it so a second call does nothing.
    /// </summary>
    void UpdatePlayerTurn () // Trigger when the AdventureManager tells you to
    {
        //check which input we have, then call some functions to do the thing
        if (m_nextAction != null)
        {
            switch (m_nextAction.action)
            {
                // Idle consumes the turn without moving or turning.
                case UserActions.Idle:
                    break;
                case UserActions.Move:
                    m_mover.MoveTo(m_nextAction.direction);
                    break;
                case UserActions.Turn:
                    m_mover.Turn(m_nextAction.rotation);
                    break;
                default:
                    break;
            }

            // Set the next action to be empty again
            m_nextAction = null;
        }
    }

    #endregion

    #region Private Data Structure/Type

    enum UserActions {Move, Turn, Idle};

    /// <summary>
    /// Only the field matching the action type is set; the others keep their defaults.
    /// </summary>
    class UserAction
    {
        public UserActions action;
        public GridDirection direction;
        public int rotation;

        public UserAction(UserActions actionType)
        {
            action = actionType;
        }
    }
    #endregion
}
