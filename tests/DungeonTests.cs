/*
 * Drives the dungeon scene a frame at a time, acting through the PlayerController and reading the
 * BlockMoveController's position and facing, which start at (1,1) here. It checks that TurnManager
 * hands each action to the player once, only while unpaused, and that dialogs switch the turn
 * mode.
 */
using UnityEngine;
using Xunit;

public class DungeonTests : GameTest
{
    readonly PlayerController m_player;
    readonly BlockMoveController m_mover;
    readonly TurnManager m_turns;

    public DungeonTests()
        : base(true)
    {
        m_player = GameObject.Find("Player").GetComponent<PlayerController>();
        m_mover = m_player.GetComponent<BlockMoveController>();
        m_turns = GameObject.Find("AdventureManager").GetComponent<TurnManager>();
        Frame();
    }

    void Frames()
    {
        Frame();
        Frame();
    }

    [Fact]
    public void PlayerCarriesOutEachActionOnceOnItsTurn()
    {
        m_player.ActMove(GridDirection.East);
        Frames();
        // (1,1) plus one step east gives (2,1); the next frames must leave it there, as
        // TurnManager clears its flag before sending UpdatePlayerTurn.
        Assert.Equal(new Point(2, 1), m_mover.Position);
        Frames();
        Assert.Equal(new Point(2, 1), m_mover.Position);
        m_player.ActTurn(-1);
        Frames();
        Assert.Equal(GridDirection.West, m_mover.Facing);
        m_player.ActIdle();
        Frames();
        Assert.Equal(new Point(2, 1), m_mover.Position);
    }

    [Fact]
    public void NoActionIsTakenWhilePausedOrOutsideThePlayersTurn()
    {
        m_turns.Paused = true;
        m_player.ActMove(GridDirection.South);
        Frames();
        Assert.Equal(new Point(1, 1), m_mover.Position);
        m_turns.Paused = false;
        // Unpausing in Battle lets Update clear the pending flag and send the turn, so the later
        // Adventure frames have nothing left; the position holds only if that turn does nothing in
        // Battle.
        m_turns.Mode = TurnManager.TurnModes.Battle;
        Frames();
        m_turns.Mode = TurnManager.TurnModes.Adventure;
        Frames();
        Assert.Equal(new Point(1, 1), m_mover.Position);
    }

    [Fact]
    public void DialogsHoldTheTurnsExceptInBattle()
    {
        UIDialog dialog = UIManager.ShowDialog(Scene.Festival.Dialog);
        Assert.Equal(TurnManager.TurnModes.InteractUI, m_turns.Mode);
        Object.Destroy(dialog.gameObject);
        Assert.Equal(TurnManager.TurnModes.Adventure, m_turns.Mode);
        // A dialog opened in Battle must leave the mode at Battle when it closes.
        m_turns.Mode = TurnManager.TurnModes.Battle;
        dialog = UIManager.ShowDialog(Scene.Festival.Dialog);
        Object.Destroy(dialog.gameObject);
        Assert.Equal(TurnManager.TurnModes.Battle, m_turns.Mode);
    }
}
