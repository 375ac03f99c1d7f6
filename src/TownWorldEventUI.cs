/*
 * Adds town-specific text and alliance results to a world event dialog. FixString rewrites
 * placeholders in the title, the text and the choice labels. After the base cost and reward are
 * applied, the chosen option also shifts the alliances of the listed towns.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

public class TownWorldEventUI : WorldEventUI
{
	public List<Town> Towns;

	protected override void Start()
	{
		base.Start();

		// Replace strings
		Text = FixString(Text);
		Title = FixString(Title);
	}

	/// <summary>
	/// Replaces {Town} with the world's first town and {TownN} with Towns[N-1]. With two towns,
	/// {Town2} becomes Towns[1].Name.
	/// </summary>
	string FixString(string text)
	{
		text = text.Replace("{Town}", Game.World.Towns.First().Name);
        for (int i = 0; i < Towns.Count; ++i)
		{
            text = text.Replace("{Town" + (i + 1) + "}", Towns[i].Name);
		}

		return text;
	}

	protected override string Formatter(HeaderColumn header, WorldEventChoice choice)
	{
		return FixString(base.Formatter(header, choice));
	}

	protected override void ChoiceMade(WorldEventChoice choice)
	{
		base.ChoiceMade(choice);

		// Replace town names in the response
        Text = FixString(Text);
	}

	protected override void ApplyChoice(WorldEventChoice choice)
	{
		base.ApplyChoice(choice);

		// Apply alliance change
		int choiceIndex = System.Array.IndexOf(EventType.Choices, choice);
		// TownChoices is indexed in step with EventType.Choices.
		TownWorldEventType townEvent = EventType as TownWorldEventType;
		TownEventChoice townChoice = townEvent.TownChoices[choiceIndex];

		// Check for winning town
        if (townChoice.Town != -1 && Towns[townChoice.Town] is CapturableTown)
		{
            CapturableTown town = Towns[townChoice.Town] as CapturableTown;
			town.AdjustAllianceDirect(townChoice.WinnerAlliance);
		}
        // Check for losing towns
        for (int i = 0; i < Towns.Count; ++i)
		{
			if (townChoice.Town != i && Towns[i] is CapturableTown)
			{
			    CapturableTown town = Towns[i] as CapturableTown;
			    town.AdjustAllianceDirect(townChoice.LoserAlliance);
			}
		}
	}
}
