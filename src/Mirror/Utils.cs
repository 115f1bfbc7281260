using System;
using System.Numerics;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Google.MiniJSON;
using Security;

using Firebase.Analytics;

using TMPro;
using Stores;
using DG.Tweening;
using Vector3 = UnityEngine.Vector3;

namespace Mirror {
public static class Utils
{
    #region extension functions
    // 이 타입의 게임오브젝트가 unity component를 갖고 있는 지 확인합니다.
    public static bool HasUnityComponent<T>(this GameObject gameObject) where T : UnityEngine.Component
    {
        return gameObject.GetComponent<T>() != null;
    }
    #endregion

    #region initialize functions
    private static readonly string LEFT_TIME_HOUR_MINUTE_FORMAT = "{0:D1}hr {1:D2}m {2:D2}s";
    private static readonly string LEFT_TIME_MINUTE_SECOND_FORMAT = "{0:D1}m {1:D2}s";
    private static readonly string LEFT_TIME_SECOND_FORMAT = "{0:D1}s";

    private static readonly string SKILL_EFFECT_FORMAT = "Effect {0}\nCooltime {1}";
    private static readonly string SKILL_COOLTIME_FORMAT = "{0}sec";

    private static readonly string MIN_FORMAT = "{0:D1}m";
    private static readonly string SEC_FORMAT = "{0:D1}s";
    private static readonly string MIN_SEC_FORMAT = "{0:D1}m{1:D1}s";

    private static bool showMissionMenuBadge = false;
    private static bool pausedByAd = false;

    private static float fadeSpeedFast = 2f;
    private static float fadeSpeedSlow = 8f;

    /// <summary>
    /// Returns whether it's a testing build
    /// </summary>
    /// <returns></returns>
    public static bool IsTestBuild()
    {
		return false;
    }

    /// <summary>
    /// Returns whether app is being run on ios device.
    /// </summary>
    /// <returns></returns>
    public static bool IsIOSDevice()
    {
        return Application.platform == RuntimePlatform.IPhonePlayer;
    }

    /// <summary>
    /// Returns whether app is being run on android device.
    /// </summary>
    /// <returns></returns>
    public static bool IsAndroidDevice()
    {
        return Application.platform == RuntimePlatform.Android;
    }

    public static bool IsUnityEditor()
    {
#if UNITY_EDITOR
        return true;
#endif

        return false;
    }
    #endregion

    #region pooling
    public static Transform CallInPool(string fx, string pool, Transform container, Vector3 position, float timer = 0f)
    {
        Transform result = PoolManager.Pools[pool].Spawn(fx, container);
        result.localPosition = position;

        if (timer > 0f)
        {
            PoolManager.Pools[pool].Despawn(result, timer);
        }

        return result;
    }

    public static void DespawnInPool(string pool, Transform target, float timer = 0f)
    {
        if (target.gameObject.activeInHierarchy)
        {
            PoolManager.Pools[pool].Despawn(target, timer);
        }
    }
    #endregion

    public static string GetBuffTypeString(EnumDict.StatusBuffType buffType)
    {
        if (EnumDict.StatusBuffType.NormalAttack == buffType)
        {
            return TextManager.Instance.GetText("TXT_CHARPOINT");
        }
        else if (EnumDict.StatusBuffType.CriticalAttack == buffType)
        {
            return TextManager.Instance.GetText("TXT_CRITICAL");
        }
        else if (EnumDict.StatusBuffType.ToysDPS == buffType)
        {
            return TextManager.Instance.GetText("TXT_TOYSDPS");
        }

        return TextManager.Instance.GetText("TXT_CHARPOINT");
    }

    public static void SetLevelTextValueAndColor(ref TextMeshProUGUI text, int level, int maxLevel)
    {
        text.text = $"+{level}";
        ColorUtility.TryParseHtmlString(level < maxLevel ?  Constants.HEX_WHITE : Constants.HEX_ORANGE, out Color color);
        text.color = color;
    }

    public static void SetLevelTextValueAndColorWithSlash(ref TextMeshProUGUI text, int level, int maxLevel)
    {
        text.text = $"+{level}/{maxLevel}";
        ColorUtility.TryParseHtmlString(level < maxLevel ?  Constants.WHITE : Constants.ORANGE, out Color color);
        text.color = color;
    }

    public static string GetLeftTimeString(TimeSpan leftTime, [Optional] string hexColor)
    {
        string spaceWidth = "0.05";
        string template = string.Empty;

        if (0 < leftTime.Hours)
        {
            template = LEFT_TIME_HOUR_MINUTE_FORMAT.Insert(6, $"<space={spaceWidth}>") + " left";

            if (string.IsNullOrEmpty(hexColor))
            {
                return string.Format(template, leftTime.Hours, leftTime.Minutes, leftTime.Seconds);
            }
            else
            {
                return string.Format("<color={0}>{1}</color>", hexColor, string.Format(template, leftTime.Hours, leftTime.Minutes, leftTime.Seconds));
            }
        }

        if (1 <= leftTime.Minutes)
        {
            template = LEFT_TIME_MINUTE_SECOND_FORMAT.Insert(6, $"<space={spaceWidth}>") + " left";

            if (string.IsNullOrEmpty(hexColor))
            {
                return string.Format(template, leftTime.Minutes, leftTime.Seconds);
            }
            else
            {
                return string.Format("<color={0}>{1}</color>", hexColor, string.Format(template, leftTime.Minutes, leftTime.Seconds));
            }
        }

        template = LEFT_TIME_SECOND_FORMAT + " left";
        if (string.IsNullOrEmpty(hexColor))
        {
            return string.Format(template, leftTime.Seconds);
        }
        else
        {
            return string.Format("<color={0}>{1}</color>", hexColor, string.Format(template, leftTime.Seconds));
        }
    }

    public static string GetToysNameString(int id)
    {
        return TextManager.Instance.GetText("TXT_TOYSINFO_" + id + "_NAME");
    }

    public static string GetToysDescString(int id)
    {
        return TextManager.Instance.GetText("TXT_TOYSINFO_" + id + "_DESC");
    }

    public static string GetAttributeName(EnumDict.ToysAttributeType type)
    {
        if (EnumDict.ToysAttributeType.Princess == type)
        {
            return TextManager.Instance.GetText("TXT_ATTRIBUTE_TYPE_1");
        }
        else if (EnumDict.ToysAttributeType.Instrument == type)
        {
            return TextManager.Instance.GetText("TXT_ATTRIBUTE_TYPE_2");
        }
        else if (EnumDict.ToysAttributeType.Vehicle == type)
        {
            return TextManager.Instance.GetText("TXT_ATTRIBUTE_TYPE_3");
        }

        return string.Empty;
    }

    public static string GetMemoryNameString(int id)
    {
        return TextManager.Instance.GetText("TXT_JURNALINFO_" + id + "_JOBNAME");
    }

    public static string GetMemoryDescString(int id)
    {
        return TextManager.Instance.GetText("TXT_JURNALINFO_" + id + "_DESC");
    }

    public static string GetSKillNameString(int id)
    {
        return TextManager.Instance.GetText("TXT_SKILLINFO_" + id + "_NAME");
    }

    // 11[value:5, name:E, cool:3] -> (n(effect), cool:3) E+5 / 3s
    public static string GetSkillEffectString(int id, string effectValue, float coolTime)
    {
        return string.Format(SKILL_EFFECT_FORMAT, GetSkillEffectString(effectValue), GetSkillCoolTimeString(coolTime))
            .Replace("$", GetSkillExplainString(id));
    }

    private static string GetSkillExplainString(int id)
    {
        return TextManager.Instance.GetText("TXT_SKILLINFO_" + id + "_SKILLEXPLAIN");
    }

    private static string GetSkillEffectString(string effectValue)
    {
        string[] arrEffectInfo = effectValue.Split(',');
        string effect = arrEffectInfo[1].Substring(2);
        effect = effect.Replace("]", string.Empty);
        effect = effect.Replace("}", string.Empty);

        return effect;
    }

    private static string GetSkillCoolTimeString(float coolTime)
    {
        return string.Format(SKILL_COOLTIME_FORMAT, coolTime);
    }

    public static void GetTotalDamageBuff(ref float normalBuff, ref float criticalBuff, ref float toysDPSBuff)
    {
        normalBuff = WorldDataManager.Instance.GetBuffValue((int)EnumDict.StatusBuffType.NormalAttack)
            + WorldDataManager.Instance.GetBuffValue((int)EnumDict.SkillType.NormalAttackPlus)
            + WorldDataManager.Instance.GetBuffValue((int)EnumDict.AchieveBuffType.GET_ANIMAL);

        criticalBuff = WorldDataManager.Instance.GetBuffValue((int)EnumDict.StatusBuffType.CriticalAttack)
            + WorldDataManager.Instance.GetBuffValue((int)EnumDict.SkillType.CriticalAttackPlus);

        toysDPSBuff = WorldDataManager.Instance.GetBuffValue((int)EnumDict.StatusBuffType.ToysDPS)
            + WorldDataManager.Instance.GetBuffValue((int)EnumDict.SkillType.ToysAttackUp);
    }

    public static void GetTotalCriticalAndToysDamageBuff(ref float criticalBuff, ref float toysDPSBuff)
    {
        criticalBuff = WorldDataManager.Instance.GetBuffValue((int)EnumDict.StatusBuffType.CriticalAttack)
            + WorldDataManager.Instance.GetBuffValue((int)EnumDict.SkillType.CriticalAttackPlus);

        toysDPSBuff = WorldDataManager.Instance.GetBuffValue((int)EnumDict.StatusBuffType.ToysDPS)
            + WorldDataManager.Instance.GetBuffValue((int)EnumDict.SkillType.ToysAttackUp);
    }

    public static float GetTotalBuffValueByType(EnumDict.StatusBuffType buffType)
    {
        return WorldDataManager.Instance.GetBuffValue((int)buffType)
            + (buffType == EnumDict.StatusBuffType.CriticalAttack ? WorldDataManager.Instance.GetBuffValue((int)EnumDict.SkillType.CriticalAttackPlus) : 0f);
    }

    public static void InitMissionMenuBadge()
    {
        showMissionMenuBadge = false;
    }

    public static void ShowMissionMenuBadge()
    {
        showMissionMenuBadge = true;
    }

    public static bool ShouldShowMissionMenuBadge()
    {
        return showMissionMenuBadge;
    }

    #region Ad

    public static BigInteger GetRandomCoinBonusValue(BigInteger baseValue)
    {
        int addRate = UnityEngine.Random.Range(Constants.COIN_BONUS_ADDITIONAL_RATE_MIN, Constants.COIN_BONUS_ADDITIONAL_RATE_MAX);

        return baseValue + baseValue * addRate / 100;
    }

    public static BigInteger GetRandomCandyBonusValue(BigInteger baseValue)
    {
        int addRate = UnityEngine.Random.Range(Constants.CANDY_BONUS_ADDITIONAL_RATE_MIN, Constants.CANDY_BONUS_ADDITIONAL_RATE_MAX);

        return baseValue + baseValue * addRate / 100;
    }

    public static void PauseByAd()
    {
        if (!IsUnityEditor())
        {
            Time.timeScale = 0f;
            AudioListener.volume = 0f;
            AudioListener.pause = true;

            pausedByAd = true;
        }
    }

    public static void UnpauseByAd()
    {
        if (!IsUnityEditor())
        {
            Time.timeScale = 1f;
            AudioListener.volume = 1f;
            AudioListener.pause = false;

            pausedByAd = false;
        }
    }

    public static bool HasPausedByAd()
    {
        return pausedByAd;
    }

    #endregion

    #region animation
    public static void FadeIn(Image fadeImage, SilhouetteTransitionEffect silhouetteEffect, Action callback, bool activeSilhouette = false)
    {
        if(activeSilhouette)
        {
            SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_WIND);
            silhouetteEffect.FadeOutEffect(fadeSpeedFast, () => {
                silhouetteEffect.gameObject.SetActive(false);
                silhouetteEffect.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            });
        }

        fadeImage.gameObject.SetActive(true);
        fadeImage.color = new Color(0f, 0f, 0f, 0f);

        fadeImage.DOFade(1f, fadeSpeedFast)
            .OnComplete(() => 
            {
                callback?.Invoke();
            });
    }

    public static void FadeOut(Image fadeImage, SilhouetteTransitionEffect silhouetteEffect, Action callback, bool activeSilhouette = false)
    {
        if(activeSilhouette)
        {
            SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_WIND);
            silhouetteEffect.gameObject.SetActive(true);
            silhouetteEffect.FadeInEffect(fadeSpeedFast, () => {
                silhouetteEffect.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
            });
        }

        fadeImage.gameObject.SetActive(true);
        fadeImage.color = new Color(0f, 0f, 0f, 1f);

        fadeImage.DOFade(0f, fadeSpeedFast)
            .OnStart(() => 
            {
                callback?.Invoke();
            })
            .OnComplete(() => 
            {
                fadeImage.gameObject.SetActive(false);
            });
    }
    #endregion

    public static bool CheckScenario(int stageNo)
    {
        return (int)MapController.StageNumber.LIBRARY == stageNo
            || (int)MapController.StageNumber.SLEEPING_ROOM == stageNo;
    }

    public static void ChangeSortingValuesOfSpriteRenderer(SpriteRenderer spriteRenderer, string sortingName, int orderValue, bool addOrderValue = false)
    {
        if(null == spriteRenderer)
        {
            // NOTE: 에러 로그는 Utils 쪽에 최대한 지양
            return;
        }

        spriteRenderer.sortingLayerName = sortingName;
        spriteRenderer.sortingOrder     = addOrderValue == true ? spriteRenderer.sortingOrder + orderValue : orderValue;
    }

    // Puts back on front's sorting layer, one order behind it.
    public static void SetSorting(Spine.Unity.SkeletonAnimation front, Spine.Unity.SkeletonAnimation back)
    {
        MeshRenderer frontRenderer = front.GetComponent<MeshRenderer>();
        MeshRenderer backRenderer = back.GetComponent<MeshRenderer>();
        backRenderer.sortingLayerName = frontRenderer.sortingLayerName;
        backRenderer.sortingOrder = frontRenderer.sortingOrder - 1;
    }

    public static Sequence SetSlotShakeAnimation(Transform target)
    {
        return DOTween.Sequence()
            .Append(target.DOScale(0.95f, 0.035f).SetEase(Ease.InCirc))
            .Append(target.DORotate(new Vector3(0f, 0f, 2.5f), 0.07f).SetRelative(false))
            .Append(target.DORotate(new Vector3(0f, 0f, -2f), 0.07f).SetRelative(false))
            .Append(target.DORotate(new Vector3(0f, 0f, 1.5f), 0.07f).SetRelative(false))
            .Append(target.DORotate(new Vector3(0f, 0f, -1f), 0.07f).SetRelative(false))
            .Append(target.DORotate(new Vector3(0f, 0f, 0.5f), 0.07f).SetRelative(false))
            .Append(target.DORotate(new Vector3(0f, 0f, 0f), 0.07f).SetRelative(false))
            .Append(target.DOScale(1f, 0.035f).SetEase(Ease.OutCirc));
    }
}
}
