using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Mirror;
using UnityEngine;

namespace Mirror {
[Serializable]
public class UserToys
{
  public List<UserToy> userToys;

  /// <summary>
  /// Adding an id already owned raises its level by the given amount instead of adding a second
  /// entry, so ids stay unique (level 3 plus Add(id, 2) gives 5).
  /// </summary>
  public void Add(int id, int level = 1)
  {
    if(userToys == null)
    {
      // The Exists call below runs right after this, so LoadUserToys is expected to fill userToys.
      BoxToysManager.Instance.LoadUserToys();
    }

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

  /// <summary>
  /// An unowned newId changes nothing. An oldId of zero or less means no toy is swapped out.
  /// </summary>
  public void Equip(int newId, int oldId, int targetIndex)
  {
    if(userToys == null)
    {
      BoxToysManager.Instance.LoadUserToys();
    }

    if(!userToys.Exists(o => o.id == newId))
    {
      return;
    }
    EquippedToyInfo info = new EquippedToyInfo();
    info.id = newId;
    info.targetIndex = targetIndex;

    if(oldId > 0)
    {
      EquippedToyInfo existInfo = WorldDataManager.Instance.euippedToyInfoList.Find(o => o.id == oldId);
      if(existInfo != null)
      {
        // Only the first equipped entry with oldId is removed.
        WorldDataManager.Instance.euippedToyInfoList.Remove(existInfo);
      }
    }
    WorldDataManager.Instance.euippedToyInfoList.Add(info);

    SoundManager.Instance.PlaySfx(Sounds.SFX_SLOT_CHANGE);

    // Quest and achievement progress counts only once owned-toy data has finished loading.
    if(BoxToysManager.Instance.OwnToysDataState == DataState.COMPLETE)
    {
      UserToy userToy = userToys.Find(o => o.id == newId);
      BoxToysManager.Instance.dicMissionQuestData[Quest.EQUIP_ANY_TOYS.ToString()].MissionClear(1);
      // Only toys at levels 1 to 9 count toward this quest.
      if(0 < userToy.level && userToy.level < 10)
      {
        BoxToysManager.Instance.dicMissionQuestData[Quest.EQUIP_LEVEL_TOYS.ToString()].MissionClear(1);
      }
      int attributeType = ToysHelper.GetToysAttribute(newId);

      if((int) EnumDict.ToysAttributeType.FASHION == attributeType)
      {
        ((AchieveData) BoxToysManager.Instance.dicAchieveData[Achieve.EQUIP_FASHION_TOYS.ToString()]).AchieveClear(1);
        BoxToysManager.Instance.dicMissionQuestData[Quest.EQUIP_FASHION_TOYS.ToString()].MissionClear(1);
      }
      else if((int) EnumDict.ToysAttributeType.DEVICE == attributeType)
      {
        ((AchieveData) BoxToysManager.Instance.dicAchieveData[Achieve.EQUIP_DEVICE_TOYS.ToString()]).AchieveClear(1);
        BoxToysManager.Instance.dicMissionQuestData[Quest.EQUIP_DEVICE_TOYS.ToString()].MissionClear(1);
      }
      else if((int) EnumDict.ToysAttributeType.FURNITURE == attributeType)
      {
        ((AchieveData) BoxToysManager.Instance.dicAchieveData[Achieve.EQUIP_FURNITURE_TOYS.ToString()]).AchieveClear(1);
        BoxToysManager.Instance.dicMissionQuestData[Quest.EQUIP_FURNITURE_TOYS.ToString()].MissionClear(1);
      }
    }
  }

  /// <summary>
  /// An unowned id is ignored. Only the first matching equipped entry is removed.
  /// </summary>
  public void Unequip(int id)
  {
    if(userToys == null)
    {
      BoxToysManager.Instance.LoadUserToys();
    }

    if(!userToys.Exists(o => o.id == id))
    {
      return;
    }

    EquippedToyInfo info = WorldDataManager.Instance.euippedToyInfoList.Find(o => o.id == id);
    if(info != null)
    {
      WorldDataManager.Instance.euippedToyInfoList.Remove(info);
    }
  }

  public void LevelUp(int id)
  {
    if(userToys == null)
    {
      BoxToysManager.Instance.LoadUserToys();
    }

    if(!userToys.Exists(o => o.id == id))
    {
      return;
    }


    // Ids are unique, so stopping at the first match raises exactly one toy by one level.
    foreach(UserToy userToy in userToys)
    {
      if(userToy.id == id)
      {
        userToy.level++;
        break;
      }
    }
  }
}
}
