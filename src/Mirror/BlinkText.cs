/*
 * Fades the attached TextMeshPro text to transparent and back over and over, each fade lasting
 * blinkDuration seconds.
 */
using UnityEngine;
using TMPro;

namespace Mirror {
public class BlinkText : MonoBehaviour
{
    [SerializeField] private float blinkDuration;

    void Start()
    {
        LeanTween.alpha(GetComponent<TextMeshProUGUI>().rectTransform, 0f, blinkDuration).setLoopPingPong();
    }
}
}
