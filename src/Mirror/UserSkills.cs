/*
 * Keeps the player's skills as id and level entries, with no two entries sharing an id. Add
 * appends a new id and Change overwrites the entry at a list position. LevelUp raises a level by
 * one, and UpdateCoolTimeEnd stores a cool-down end string. Failures log a warning and leave the
 * list unchanged, but an unknown id in UpdateCoolTimeEnd is ignored without a warning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Mirror
{
    [Serializable]
    public class UserSkills
    {
        public List<UserSkill> userSkills = new List<UserSkill>();

        public void Add(int id, int level = 1)
        {
            if (userSkills.Find(o => o.id == id) != null)
            {
                Debug.LogWarning(string.Format("UserSkills Add Fail: duplicate id({0})", id));
                return;
            }

            userSkills.Add(new UserSkill(id, level));
        }

        public void Change(int targetIndex, int newId, int level = 1)
        {
            // The duplicate check runs before the index check. A repeated newId is reported even
            // when targetIndex is also out of range, and replacing a slot with its own id is
            // refused as a duplicate.
            UserSkill userSkill = userSkills.Find(o => o.id == newId);
            if (userSkill != null)
            {
                Debug.LogWarning(string.Format("UserSkills Change Fail: duplicate id({0})", newId));
                return;
            }

            // targetIndex가 userSkills 안에 존재하지 않는 값이라면
            if (targetIndex < 0 || targetIndex >= userSkills.Count)
            {
                Debug.LogWarning(string.Format("UserSkills Change Fail: target index({0}) is not active!", targetIndex));
                return;
            }
            // The slot gets a fresh entry at the given level, so the old skill's level and
            // cool-down are not carried over.
            userSkills[targetIndex] = new UserSkill(newId, level);
        }

        public void LevelUp(int id)
        {
            UserSkill userSkill = userSkills.Find(o => o.id == id);
            if (userSkill == null)
            {
                Debug.LogWarning(string.Format("UserSkills LevelUp Fail: not exist id({0})", id));
                return;
            }

            userSkill.level++;
        }

        /// <summary>
        /// 스킬 쿨타임을 업데이트합니다.
        /// </summary>
        public void UpdateCoolTimeEnd(int id, string coolTimeEnd)
        {
            UserSkill userSkill = userSkills.Find(o => o.id == id);
            if (userSkill != null)
                userSkill.coolTimeEnd = coolTimeEnd;
        }
    }
}
