/*
 * Runs a skill trainer inside a tabbed dialog: first a list of skills to buy, then a party picker
 * for who learns the chosen one. Each OnGUI frame re-sorts Skills by the current column and mode,
 * then draws either the picker or the description and list. The list's callbacks record the sort
 * column, the selected row and a learn request. LearnSkill switches to picker mode, and
 * PlayerSelected teaches the skill at m_selectedItem, pays its cost in gold and goes back to the
 * list.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrainerTab : BuildingTab
{
    public HeaderColumn[] SkillColumns;
    public List<TrainerSkill> Skills;
    public string Description;
    public Rect IconRect;
    public Rect DialogRect;
    public Rect InventoryRect;

    /// <summary>
    /// True while the party picker replaces the skill list.
    /// </summary>
    bool m_selectingCharacter;

    HeaderColumn m_sortColumn;
    int m_firstItem;
    /// <summary>
    /// Index into Skills of the highlighted row, or -1 when none; the picker and PlayerSelected
    /// both read it.
    /// </summary>
    int m_selectedItem;

    enum SortMode
    {
        Descending,
        Ascending,
    }
    SortMode m_sortMode = SortMode.Ascending;

    void Start()
    {
        m_firstItem = 0;
        m_selectedItem = -1;
        m_selectingCharacter = false;
        // SkillColumns must have at least one entry; the list starts sorted ascending by it.
        m_sortColumn = SkillColumns[0];
    }

    void OnGUI()
    {
        GameUI.Setup();

        if (m_sortColumn != null)
        {
            SortItems(Skills, m_sortColumn, m_sortMode);
        }

        if (m_selectingCharacter)
        {
            GameUI.BeginGroup(TabRegion);
            GameUI.CenteredLabel(TabRegion.width / 2, 16, "Who will learn?");
            // Places the two picker columns either side of the region's centre and centres three
            // rows vertically.
            float x = TabRegion.width / 2 - GameUI.ProfileWidth - GameUI.ProfilePadding / 2;
            float y = (TabRegion.height - 3 * (GameUI.ProfileHeight + GameUI.ProfilePadding)) / 2;
            var character = SelectPartyMember(x, y);
            if (character != null)
            {
                PlayerSelected(character);
            }
            GameUI.EndGroup();
            return;
        }

        GUI.TextArea(DialogRect, Description);

        GameUIEx.DrawList(GameUIEx.ListOptions.Default, InventoryRect, SkillColumns,
            (column, skill) => ColumnFormatter(column, skill),
            null,
            Skills,
            ref m_firstItem,
            m_selectedItem,
            (column) =>
            {
                // Sort by this column
                if (m_sortColumn == column)
                {
                    // Clicking the current column flips the direction; clicking another column
                    // keeps the direction and changes the column.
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

    Character SelectPartyMember(float partyX, float partyY)
    {
        // Draw party members
        for (int index = 0; index < InteractingParty.NumMembers; ++index)
        {
            // Slots past the member count are drawn with no character and stay disabled.
            var character = index < InteractingParty.Members.Count ? InteractingParty.Members[index] as Character : null;
            // Lays members out two per row: index 3 goes to row 1 (3 / 2) and column 1 (3 % 2).
            float y = partyY + index / 2 * (GameUI.ProfileHeight + GameUI.ProfilePadding);
            float x = partyX + index % 2 * (GameUI.ProfileWidth + GameUI.ProfilePadding);
            GameUI.ProfileButtonMode buttonMode = GameUI.ProfileButtonMode.Both;
            bool enabled = character != null && CanLearn(character, Skills[m_selectedItem].Skill);
            if (GameUI.DrawProfile(character, x, y, buttonMode, enabled))
            {
                return character;
            }
            x += GameUI.ProfileWidth + GameUI.ProfilePadding;
        }
        return null;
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
                // Descending swaps the operands instead of negating the result.
                return column.Name == "Cost" ? y.Cost.CompareTo(x.Cost) : string.Compare(ColumnFormatter(column, y), ColumnFormatter(column, x));
            }
        });
    }

    void LearnSkill(TrainerSkill skill)
    {
        m_selectingCharacter = true;
    }

    void PlayerSelected(Creature c)
    {
        // Uses the row selected when learning began, so m_selectedItem must still be valid here.
        TrainerSkill skill = Skills[m_selectedItem];
        c.TeachSkill(skill.Skill, false);
        Game.World.Resources.Gold -= skill.Cost;
        m_selectedItem = -1;
        m_selectingCharacter = false;
    }

    bool PlayerSelector(Creature c)
    {
        TrainerSkill skill = Skills[m_selectedItem];
        return c.CanTeachSkill(skill.Skill);
    }

    void PlayerSelectCanceled()
    {
        m_selectingCharacter = false;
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
        // A skill is offered only if the party can afford it and at least one active member can
        // learn it.
        if (skill.Cost <= Game.World.Resources.Gold)
        {
            // See if we can learn this spell
            foreach (Character c in InteractingParty.ActiveMembers)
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
