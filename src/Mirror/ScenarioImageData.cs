/*
 * Serializable ScenarioSpriteData subtype that adds one ScenarioImageType field.
 */
using UnityEngine;

namespace Mirror
{
	[System.Serializable]
	public class ScenarioImageData : ScenarioSpriteData
	{
		public EnumDict.ScenarioImageType type; //MC, NPC
	}
}
