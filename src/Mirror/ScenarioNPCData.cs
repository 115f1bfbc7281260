/*
 * Serializable ScenarioSpriteData subtype with one ScenarioActionType field, shaped like
 * ScenarioMCData.
 */
using UnityEngine;

namespace Mirror
{
	[System.Serializable]
	public class ScenarioNPCData : ScenarioSpriteData
	{
		public EnumDict.ScenarioActionType type;
	}
}
