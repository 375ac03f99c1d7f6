/*
 * Shows a world event as a dialog with a title, a text box and a list of choices, and applies the
 * chosen one to the world. Picking a choice stores it and replaces the text with its response and
 * reward. If the response is empty, the choice is applied at once and the dialog is destroyed;
 * otherwise an Ok button applies it on a later frame. Subclasses hook Formatter, ChoiceMade and
 * ApplyChoice, and listeners get the choice index through OnChoiceMade and OnChoiceApplied.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using Random = UnityEngine.Random;

public class WorldEventUI : UIDialog
{
	public WorldEventType EventType;

	public Rect TitleRect;
	public Rect TextRect;
    public Rect OptionsRect;
	public string Title;
	public string Text;
	public HeaderColumn[] OptionColumns;

	/// <summary>
	/// -1 until the player highlights a row in the choice list.
	/// </summary>
	int m_selectedItem = -1;
	int m_firstItem;
	/// <summary>
	/// Null while choices are offered; once it is set, OnGUI shows the Ok button instead of the
	/// list.
	/// </summary>
	WorldEventChoice m_choice;

	protected List<WorldEventChoice> m_choices;

    // Callback for when the player has chosen an action -- lets us know which one they chose
    public Action<WorldEventType, int> OnChoiceMade;

    // Callback for when the effects of an action have been executed
    public Action<WorldEventType, int> OnChoiceApplied;

	protected virtual void Start()
	{
		// The callbacks report positions in this list, which follows the order of
		// EventType.Choices.
		m_choices = new List<WorldEventChoice>(EventType.Choices);
		Text = EventType.Details;
		Title = EventType.Description;
	}

	protected virtual string Formatter(HeaderColumn header, WorldEventChoice choice)
	{
		string text = choice.Text;
		if (choice.Cost.Gold != 0 || choice.Cost.Crystal != 0)
		{
			text += "\n(" + GameUIEx.GetTreasureDescription(choice.Cost).Trim() + ")";
		}
		return text;
	}

	protected virtual void ChoiceMade(WorldEventChoice choice)
	{
		m_choice = choice;
		Text = m_choice.Response + "\n\n" + GameUIEx.GetTreasureDescription(choice.Reward).Trim();
	}

	protected virtual void ApplyChoice(WorldEventChoice choice)
	{
        // Apply the choice
        Game.World.Resources -= choice.Cost;
        Game.World.Resources += choice.Reward;
        Game.AddFame(choice.Fame);
        Game.Karma += choice.Karma;
	}

	void OnGUI()
    {
		GameUI.Setup();

        // Draw title
		GUI.Box(TitleRect, string.Empty);
        GameUI.Label(TitleRect.x + TitleRect.width * 0.5f, TitleRect.y + 2, Title, TextAlignment.Center);

        // Text box
        GUI.TextArea(TextRect, Text);

        // Draw choices
		if (m_choice == null)
		{
            // Choice box
            GUI.Box(OptionsRect, string.Empty);
			GameUIEx.DrawList(GameUIEx.ListOptions.Default, OptionsRect, OptionColumns,
				(header, choice) => Formatter(header, choice),
				null,
				m_choices,
				ref m_firstItem,
				m_selectedItem,
				null,
				(item) =>
				{
					// Selected item
					m_selectedItem = item;
				}, choice =>
				{
					// A choice can be selected only when its cost fits within the current
					// resources.
					return choice.Cost <= Game.World.Resources;
				}, (choice) =>
				{
					ChoiceMade(choice);
                    if (OnChoiceMade != null)
                    {
                        OnChoiceMade(EventType, m_choices.IndexOf(m_choice));
                    }
					// An empty response leaves nothing to read, so the Ok step is skipped.
					if (choice.Response == string.Empty)
					{
						ApplyChoice(m_choice);
						if (OnChoiceApplied != null)
						{
                            OnChoiceApplied(EventType, m_choices.IndexOf(m_choice));
						}
                        // Immediately transition back to normal state
                        Destroy(gameObject);
					}});
		}
        else
		{
            // Ok button
			if (GameUI.Button(OptionsRect.x + (OptionsRect.width - GameUI.ButtonWidth) * 0.5f, OptionsRect.y + GameUI.ButtonSpacing, GameUI.IconTypes.Ok))
			{
				ApplyChoice(m_choice);
                if (OnChoiceApplied != null)
                {
                    OnChoiceApplied(EventType, m_choices.IndexOf(m_choice));
                }
                // Immediately transition back to normal state
				Destroy(gameObject);
			}
		}
	}
}
