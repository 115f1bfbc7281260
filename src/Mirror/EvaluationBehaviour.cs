/*
 * Slides a result evaluation panel in from x 175 to its authored position, shows a trophy and two
 * texts, holds it, then deactivates the object. Show picks the sprite and writes the texts, then
 * builds an auto-killed sequence whose callbacks move and hide the panel.
 */
using DG.Tweening;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror
{
    public class EvaluationBehaviour : MonoBehaviour
    {
        private readonly string STRING_FORMAT_EVALUATION = "+{0}";
        private readonly string STRING_FORMAT_BONUS = @"+{0}%";

    	public Image evaluationIcon;
    	public Sprite goldTrophy;
    	public Sprite silverTrophy;
    	public Text evaluationText;
    	public Text bonusText;

    	private RectTransform rectTransform;
    	private UnityEngine.Vector2 defaultPos;
    	private float hidePosX = 175;

    	private float tweenDuration = .4f;
    	private float stayDuration = 1.5f;

    	/// <summary>
    	/// Caches the authored position before any Show moves the panel.
    	/// </summary>
    	private void Awake()
    	{
    		rectTransform = GetComponent<RectTransform>();
    		defaultPos = rectTransform.anchoredPosition;
    	}

    	public void Show(EnumDict.ResultEvaluationType evaluationType, BigInteger bonus)
    	{
    		switch(evaluationType)
    		{
    			// Platinum and Gold share the gold trophy, and Silver and Bronze share the silver
    			// one. Any other value keeps the last sprite.
    			case EnumDict.ResultEvaluationType.Platinum:
    			case EnumDict.ResultEvaluationType.Gold:
    				evaluationIcon.sprite = goldTrophy;
    				break;
                case EnumDict.ResultEvaluationType.Silver:
                case EnumDict.ResultEvaluationType.Bronze:
                    evaluationIcon.sprite = silverTrophy;
                    break;
    		}

    		// The enum value's name is written, for example "+Gold". A bonus of 20 shows as
    		// "+20%".
    		evaluationText.text = string.Format(STRING_FORMAT_EVALUATION, evaluationType);
    		bonusText.text = string.Format(STRING_FORMAT_BONUS, bonus);

    		rectTransform.anchoredPosition = new UnityEngine.Vector2(hidePosX, defaultPos.y);

    		var sequence = DOTween.Sequence().SetAutoKill(true);
    		sequence.PrependCallback(() =>
    		{
    			rectTransform.DOAnchorPos(defaultPos, tweenDuration);
    		});
    		// The slide takes 0.4 s and the stay 1.5 s, so Hide runs 1.9 s after Show.
    		sequence.AppendInterval(tweenDuration + stayDuration);
    		sequence.AppendCallback(() =>
    		{
    			Hide();
    		});
    	}

    	private void Hide()
    	{
    		gameObject.SetActive(false);
    	}
    }
}
