/*
 * Exposes fields for the scenario screen: a hall background object, its Spine animation, an
 * opening audio clip and a callback taking an int. Each method has an empty body, so calling it
 * changes nothing.
 */
using System;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// The scenario screen: its texts, background animations and treasure box.
    /// </summary>
    public class UIManager : MonoBehaviour
    {
        public GameObject bgHallAnim;
        public Spine.Unity.SkeletonAnimation hallAnim;
        public AudioClip audio_clip_open_scenario;
        public Action<int> LoadScenarioCondition;

        public void IsActiveBGAction(bool active)
        {
        }

        public void ActiveScenarioText(int id)
        {
        }

        public void StopCounterBlink()
        {
        }

        public void ActiceStopped()
        {
        }

        public void SetActiveBGAnimation()
        {
        }

        public void UpdateTreasureBox()
        {
        }
    }
}
