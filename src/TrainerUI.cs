/*
 * Runs a skill trainer as a standalone dialog and hands the choice of character to the PlayerHud
 * on the same object. OnGUI re-sorts TrainerType.Skills each frame. It then draws the description,
 * the trainer's icon and the skill list, or only a prompt while the HUD is in Target mode.
 * Choosing to learn a skill puts the HUD into Target mode with this dialog's callbacks. Picking a
 * member teaches the selected skill and pays for it; picking or cancelling both set the HUD to
 * Disable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TrainerUI : MonoBehaviour
{
	public Action OnDone;
    public WorldObject WorldObject;
    public AnimatedTextureAtlas WorldObjectTexture;
    public WorldTrainerType TrainerType;
    public HeaderColumn[] SkillColumns;
    public Rect IconRect;
    public Rect DialogRect;
    public Rect InventoryRect;

    PlayerHud m_hud;

    HeaderColumn m_sortColumn;
    int m_firstItem;
    int m_selectedItem;

    enum SortMode
    {
        Descending,
        Ascending,
    }

    SortMode m_sortMode = SortMode.Ascending;

    void Start()
    {
        // The HUD must be on this same GameObject, because LearnSkill and CanSelect both depend on
        // it.
        m_hud = GetComponent<PlayerHud>();
        m_firstItem = 0;
        m_selectedItem = -1;
        m_sortColumn = SkillColumns[0];
    }

    void OnGUI()
    {
        GameUI.Setup();

        if (m_sortColumn != null)
        {
            SortItems(TrainerType.Skills, m_sortColumn, m_sortMode);
        }

        // While the HUD picks a target the list is not drawn, so the selection cannot change
        // mid-pick.
        if (m_hud.Mode == PlayerHudMode.Target)
        {
            GameUI.CenteredLabel(160, 120, "Who will learn?");
            return;
        }

        GUI.TextArea(DialogRect, TrainerType.InteractiveDescription);

        // Draw Icon
        GameUI.DrawTextureScale(WorldObjectTexture, WorldObjectTexture.Animations[WorldObject.Type.IconAnimations[0]].Frames[0],
            IconRect.x, IconRect.y, 2);

        GameUIEx.DrawList(GameUIEx.ListOptions.Default, InventoryRect, SkillColumns,
            (column, skill) => ColumnFormatter(column, skill),
            null,
            TrainerType.Skills,
            ref m_firstItem,
            m_selectedItem,
            (column) =>
            {
                // Sort by this column
                if (m_sortColumn == column)
                {
                    // Clicking the same column flips the direction; clicking a different column
                    // keeps it.
                    m_sortMode = m_sortMode == SortMode.Ascending ? SortMode.Descending : SortMode.Ascending;
                }
                m_sortColumn = column;
            },
            (item) =>
            {
                // Selected item
                m_selectedItem = item;
            }, skill => CanSelect(skill), skill => LearnSkill(skill));
    }

    /// <summary>
    /// Costs compare as numbers, other columns by their displayed text.
    /// </summary>
    void SortItems(List<TrainerSkill> items, HeaderColumn column, SortMode mode)
    {
        items.Sort((x, y) =>
        {
            if (mode == SortMode.Ascending)
            {
                return column.Name == "Cost" ? x.Cost.CompareTo(y.Cost) : string.Compare(ColumnFormatter(column, x), ColumnFormatter(column, y));
            }
            else
            {
                return column.Name == "Cost" ? y.Cost.CompareTo(x.Cost) : string.Compare(ColumnFormatter(column, y), ColumnFormatter(column, x));
            }
        });
    }

    void LearnSkill(TrainerSkill skill)
    {
        // Hands selection to the HUD, which reports back through the three callbacks set here.
        m_hud.Mode = PlayerHudMode.Target;
        m_hud.OnPlayerSelected = PlayerSelected;
        m_hud.CanPlayerSelect = PlayerSelector;
        m_hud.OnSelectionCancel = PlayerSelectCanceled;
    }

    void PlayerSelected(Creature c)
    {
        // Relies on m_selectedItem still pointing at the row chosen before Target mode began.
        TrainerSkill skill = TrainerType.Skills[m_selectedItem];
        c.TeachSkill(skill.Skill, false);
        Game.World.Resources.Gold -= skill.Cost;
        // Disable ends Target mode, so the next OnGUI frame shows the list again.
        m_hud.Mode = PlayerHudMode.Disable;
        m_selectedItem = -1;
    }

    bool PlayerSelector(Creature c)
    {
        TrainerSkill skill = TrainerType.Skills[m_selectedItem];
        return c.CanTeachSkill(skill.Skill);
    }

    void PlayerSelectCanceled()
    {
        m_hud.Mode = PlayerHudMode.Disable;
    }

    string ColumnFormatter(HeaderColumn column, TrainerSkill skill)
    {
        if (column.Name == "Cost")
        {
            return skill.Cost.ToString();
        }
        // Every column other than Cost shows the skill name.
        return skill.Skill.Name;
    }

    bool CanLearn(Creature c, Skill skill)
    {
        return c.CanTeachSkill(skill);
    }

    bool CanSelect(TrainerSkill skill)
    {
        if (skill.Cost <= Game.World.Resources.Gold)
        {
            // See if we can learn this spell
            foreach (Character c in m_hud.Party.ActiveMembers)
            {
                if (CanLearn(c, skill.Skill))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
