/*
 * Serializable ScenarioSpriteData subtype that adds one ScenarioActionType field.
 */
using UnityEngine;

namespace Mirror
{
	[System.Serializable]
	public class ScenarioMCData : ScenarioSpriteData
	{
		public EnumDict.ScenarioActionType type;
	}
}
