/*
 * Shows a loading indicator whose visibility is the alpha of this object's CanvasGroup. Each time
 * the object is enabled, one entry of characterArray is picked at random to bounce. Awake resets
 * scale and position once. OnEnable hides and repositions every character, then moves the chosen
 * one to where the previous indicator sat, shows it, and starts its bounce and animator variant.
 * nowLoadingObject carries the last shown character from one enable to the next.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace Mirror {
public class LoadingController : MonoBehaviour
{
    public GameObject[] characterArray;
    public GameObject nowLoadingObject;

    void Awake()
    {
        Init();
    }

    void OnEnable()
    {
        StartIndicator();
    }

    void OnDisable()
    {
    }

    public bool IsLoadingActive()
    {
        CanvasGroup tempObj = GetComponent<CanvasGroup>();
        // Visibility is read as a threshold, so only alpha above 0.5 counts as shown;
        // SetLoadingVisibility writes only 0 or 1.
        return tempObj.alpha > 0.5;
    }

    public void SetLoadingVisibility(bool visible)
    {
        CanvasGroup tempObj = GetComponent<CanvasGroup>();
        tempObj.alpha = visible == true ? 1 : 0;
    }

    private void Init()
    {
        RectTransform tempRectTransform = GetComponent<RectTransform>();
        tempRectTransform.localScale = Vector3.one;
        transform.position = new Vector3(0, 0, 0);
    }

    private void StartIndicator()
    {
        System.Random random = new System.Random();
        // Next(n) gives 0 to n-1; with an empty characterArray it gives 0, and indexing the array
        // with it throws.
        int rand = random.Next(characterArray.Length);

        for(int i = 0; i < characterArray.Length; i++)
        {
            RectTransform tempTransform = characterArray[i].GetComponent<RectTransform>();
            CanvasGroup tempObj = characterArray[i].GetComponent<CanvasGroup>();

            tempTransform.transform.localScale = Vector3.one;
            tempTransform.position = new Vector3(1280, 468, 0);
            tempObj.alpha = 0;
        }

        // This must be read before nowLoadingObject is reassigned, because the new character
        // inherits the old one's anchored position; passing through Vector2 zeroes z.
        Vector2 prev = nowLoadingObject.GetComponent<RectTransform>().anchoredPosition3D;
        nowLoadingObject = characterArray[rand];
        RectTransform rectTransform = nowLoadingObject.GetComponent<RectTransform>();
        rectTransform.pivot = new Vector2(0.5f, 0);
        rectTransform.anchoredPosition3D = prev;
        nowLoadingObject.GetComponent<CanvasGroup>().alpha = 1;

        // The bounce target is 120 units above the inherited position.
        Vector3 newPos = new Vector3(rectTransform.anchoredPosition3D.x, rectTransform.anchoredPosition3D.y + 120, 0);
        LeanTween.moveLocal(nowLoadingObject, newPos, 0.5f).setEase(LeanTweenType.easeOutSine).setLoopPingPong(2);    // 총 2회

        // The Animator receives the character's own index in characterArray as IndicatorType.
        characterArray[rand].GetComponent<Animator>().SetInteger("IndicatorType", rand);
    }
}
}
