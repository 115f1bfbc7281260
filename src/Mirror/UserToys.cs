/*
 * Holds a player's owned toys and which of them are equipped in which slot, as serializable save
 * data. Add, Equip, Unequip and LevelUp each recreate a null userToys list before use. Add creates
 * unknown ids, while the other three ignore ids the player does not own. Equipping keeps two
 * records in step: an EquippedToyInfo entry in euippedToyInfoList and the equiped flag on the
 * matching UserToy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Mirror;
using UnityEngine;

namespace Mirror {
[Serializable]
public class UserToys
{
  public List<UserToy> userToys = new List<UserToy>();

  public List<EquippedToyInfo> euippedToyInfoList = new List<EquippedToyInfo>();

  public void Add(int id, int level = 1)
  {
    if(userToys == null)
    {
      // A save without the list starts an empty one.
      userToys = new List<UserToy>();
    }

    // Adding an owned id stacks levels: a toy at level 2 that is added with level 1 ends at level
    // 3.
    if(!userToys.Exists(o => o.id == id))
    {
      userToys.Add(new UserToy(id, level));
    }
    else
    {
      foreach(UserToy userToy in userToys)
      {
        if(userToy.id == id)
        {
          userToy.level += level;
          break;
        }
      }
    }
  }

  public void Equip(int newId, int oldId, int targetIndex)
  {
    if(userToys == null)
    {
      userToys = new List<UserToy>();
    }

    if(!userToys.Exists(o => o.id == newId))
    {
      return;
    }
    EquippedToyInfo info = new EquippedToyInfo();
    info.id = newId;
    info.targetIndex = targetIndex;

    // An oldId of 0 or less skips removal, so a slot is filled without swapping; a newId already
    // listed gets another entry.
    if(oldId > 0)
    {
      EquippedToyInfo existInfo = euippedToyInfoList.Find(o => o.id == oldId);
      if(existInfo != null)
      {
        euippedToyInfoList.Remove(existInfo);
        userToys.Find(o => o.id == oldId).equiped = false;
      }
    }
    euippedToyInfoList.Add(info);
    userToys.Find(o => o.id == newId).equiped = true;

    SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_TOYS_EQUIP);
  }

  public void Unequip(int id)
  {
    if(userToys == null)
    {
      userToys = new List<UserToy>();
    }

    if(!userToys.Exists(o => o.id == id))
    {
      return;
    }

    EquippedToyInfo info = euippedToyInfoList.Find(o => o.id == id);
    if(info != null)
    {
      euippedToyInfoList.Remove(info);
      userToys.Find(o => o.id == id).equiped = false;
    }
  }

  /// <summary>
  /// The equipped toys' data in slot order: the battle's supports.
  /// </summary>
  public SupportData[] GetEquipedToysData()
  {
    // Ordering by targetIndex yields slot order regardless of the order in which toys were
    // equipped.
    return euippedToyInfoList.OrderBy(o => o.targetIndex).Select(o => MasterDataManager.GetSupportDataById(o.id)).ToArray();
  }

  public void LevelUp(int id)
  {
    if(userToys == null)
    {
      userToys = new List<UserToy>();
    }

    if(!userToys.Exists(o => o.id == id))
    {
      return;
    }


    foreach(UserToy userToy in userToys)
    {
      if(userToy.id == id)
      {
        userToy.level++;
        // Mission progress receives the toy's resulting level, not the increment.
        UserData.Instance.UpdateMissionProgress(EnumDict.MissionConditionType.ToysLevel, userToy.level);
        break;
      }
    }
  }
}
}
