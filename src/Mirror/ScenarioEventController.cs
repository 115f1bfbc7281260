using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace Mirror
{
    public class ScenarioEventController : MonoBehaviour
    {
        public GameObject blackOutObject;
        public Image whiteOutImage;
        public Image scenarioImage;

        public GameObject endingImageObject;
        public Text creditPartText;
        public Text creditNameText;
        public Image finImage;

        public Sprite sisterDefaultSprite;

        public GameObject hitEffect, smokeEffect, blinkEffect;
        public GameObject carLightObject;
        private ScenarioController scenarioController;

        private Tweener scenarioImageTween;

        private int endingIndex = 0;

        private const string FUNCTION_BLACK_OUT = "BlackOut";
        private const string FUNCTION_BLACK_OUT_OFF = "BlackOutOff";
        private const string FUNCTION_ATTACK_BY_CAT = "AttackByCat";
        private const string FUNCTION_SHOW_IMAGE = "ShowImage";
        private const string FUNCTION_SHOW_CAR = "ShowCar";
        private const string FUNCTION_CHANGE_TO_SISTER = "ChangeToSister";
        private const string FUNCTION_PAUSE_BGM = "PauseBGM";
        private const string FUNCTION_START_ENDING_BGM = "StartEndingBGM";
        private const string FUNCTION_START_ENDING = "StartEnding";

        private const string IMAGE_NAME_ENEMY = "enemy";
        private const string IMAGE_NAME_SOLDIER = "soldier";
        private const string IMAGE_NAME_COIN = "coin";
        private const string IMAGE_NAME_TOYS = "toys";
        private const string IMAGE_NAME_CANDY = "candy";
        private const string IMAGE_NAME_TICKET_RIBBON = "ticketAndRibbon";
        private const string IMAGE_NAME_SISTER = "sister";
        private const string IMAGE_NAME_CAR_AND_SISTER = "carAndSister";
        private const string IMAGE_NAME_SCHOOL = "school";
        private const string IMAGE_NAME_CAT = "cat";

        public void Init(ScenarioController scenarioController)
        {
            this.scenarioController = scenarioController;
        }

        private void GoNext()
        {
            this.scenarioController.GoNext();
        }

        private void RestartGameAfterEnding()
        {
            this.endingImageObject.SetActive(false);
        }

        private void DisableTap()
        {
            this.scenarioController.talkObject.SetActive(false);
            this.scenarioController.DisableTap();
        }

        public bool CheckAndSetBlackOut(ScenarioEventData currentEventData)
        {
            if (string.IsNullOrEmpty(currentEventData.blackOut) == false)
            {
                if (currentEventData.blackOut == FUNCTION_BLACK_OUT)
                {
                    this.BlackOut();
                }
                else
                {
                    this.BlackOutOff();
                }

                return true;
            }

            return false;
        }

        public bool CheckAndPlayWhiteOutOff()
        {
            if (this.whiteOutImage.color == Color.white)
            {
                this.whiteOutImage.color = new Color(255f, 255f, 255f, 0f);
                this.whiteOutImage.raycastTarget = false;
                return true;
            }

            return false;
        }

        public void SetScenarioImageVisibility(ScenarioEventData currentEventData)
        {
            if (currentEventData.isTextShow == false && currentEventData.scenarioText != null)
            {
                this.scenarioImage.gameObject.SetActive(false);
            }
            else
            {
                this.scenarioImage.gameObject.SetActive(true);
            }
        }

        public void HideWhiteOutImage()
        {
            this.whiteOutImage.color = new Color(255f, 255f, 255f, 0f);
            this.whiteOutImage.raycastTarget = false;
        }

        public void ExecuteEvent(ScenarioEventData currentEventData)
        {
            if (currentEventData.function != null)
            {
                if (currentEventData.function == FUNCTION_BLACK_OUT_OFF)
                {
                    this.WhiteOutOff();
                    this.GoNext();
                    return;
                }
                if (currentEventData.function == FUNCTION_ATTACK_BY_CAT)
                {
                    this.AttackByCat();
                    return;
                }
                else if (currentEventData.function == FUNCTION_SHOW_CAR)
                {
                    this.ShowCar(currentEventData.arg);
                    return;
                }
                else if (currentEventData.function == FUNCTION_SHOW_IMAGE)
                {
                    this.ShowImage(currentEventData.arg);
                    return;
                }
                else if (currentEventData.function == FUNCTION_CHANGE_TO_SISTER)
                {
                    this.ChangeNPCToSister();
                    return;
                }
                else if (currentEventData.function == FUNCTION_PAUSE_BGM)
                {
                    SoundManager.Instance.PauseBGM();
                    return;
                }
                else if (currentEventData.function == FUNCTION_START_ENDING_BGM)
                {
                    SoundManager.Instance.PlayMainBGM(EnumDict.ACIndex.BGM_ENDING);
                    return;
                }
                else if (currentEventData.function == FUNCTION_START_ENDING)
                {
                    this.ShowEnding();
                    return;
                }
            }
        }

        private void BlackOut()
        {
            this.blackOutObject.SetActive(true);
            this.whiteOutImage.color = new Color(255f, 255f, 255f, 0f);
            this.whiteOutImage.raycastTarget = false;
            this.GoNext();
        }

        private void BlackOutOff()
        {
            var duration = 0.45f;

            DisableTap();
            this.blackOutObject.SetActive(false);
            whiteOutImage.color = Color.white;
            whiteOutImage.DOKill();
            whiteOutImage.DOColor(new Color(255f, 255f, 255f, 0f), duration)
                .OnComplete(() =>
                {
                    this.whiteOutImage.raycastTarget = false;
                    this.scenarioController.OnEndBlackOutOff();
                });
        }

        private void WhiteOutOff()
        {
            CheckAndPlayWhiteOutOff();
            this.scenarioController.talkText.gameObject.SetActive(false);
        }

        private void AttackByCat()
        {
            this.scenarioImage.gameObject.SetActive(true);

            var originPos = this.scenarioImage.transform.localPosition;
            var originRotation = this.scenarioImage.transform.localEulerAngles;
            SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_RED_HIT);
            SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_CAT_ATTACK);

            hitEffect.SetActive(true);

            this.scenarioImageTween.Kill();
            this.scenarioImage.transform.DOJump(new Vector3(350f, -950f, 0f), 30f, 3, 0.6f)
                .OnComplete(() =>
                {
                    SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_CAT_ATTACK);

                    hitEffect.SetActive(false);
                    this.scenarioImage.transform.localEulerAngles = originRotation;
                    this.scenarioImage.transform.DOLocalRotate(new Vector3(-10f, -10f, -10f), 2f).SetRelative(true);
                    this.scenarioImage.transform.DOLocalMove(new Vector3(-1900f, -780f, 0f), 3f).OnComplete(() =>
                    {
                        smokeEffect.SetActive(false);
                        // 원래 자리로 원위치
                        this.scenarioImage.transform.localEulerAngles = originRotation;
                        this.scenarioImage.transform.localPosition = originPos;
                        this.scenarioImage.gameObject.SetActive(false);
                        this.scenarioController.talkText.gameObject.SetActive(false);
                        CheckAndPlayWhiteOutOff();

                        GoNext();
                    });
                });
        }

        private void ChangeNPCToSister()
        {
            this.blinkEffect.SetActive(true);

            DOVirtual.DelayedCall(0.2f, () =>
            {
                // 블링 퍼지고 난 후 스프라이트 바꿔쥼
                this.scenarioController.GetRightActionController().SetSister(this.sisterDefaultSprite);
            });
        }

        private void ShowImage(string imageName)
        {
            switch (imageName)
            {
                case IMAGE_NAME_ENEMY: this.ShowEnemy(); break;
                case IMAGE_NAME_SOLDIER: this.SetScenarioImage(EnumDict.ScenarioImageType.Soldier); break;
                case IMAGE_NAME_COIN: this.SetScenarioImage(EnumDict.ScenarioImageType.Coin); break;
                case IMAGE_NAME_TOYS: this.SetScenarioImage(EnumDict.ScenarioImageType.Toys); break;
                case IMAGE_NAME_CANDY: this.SetScenarioImage(EnumDict.ScenarioImageType.Candy); break;
                case IMAGE_NAME_TICKET_RIBBON: this.SetScenarioImage(EnumDict.ScenarioImageType.RibbonAndTicket); break;
                case IMAGE_NAME_SISTER: this.ShowSister(); break;
                case IMAGE_NAME_CAR_AND_SISTER: this.ShowCarAndSister(); break;
                case IMAGE_NAME_SCHOOL: this.ShowSchool(); break;
                case IMAGE_NAME_CAT: this.ShowCat(); break;
            }
            this.scenarioController.talkText.gameObject.SetActive(false);
            this.scenarioImageTween.Kill();
            this.scenarioImageTween = this.scenarioImage.DOFade(1f, 1f)
                .SetEase(Ease.Linear)
                .OnComplete(() =>
                {
                    this.scenarioController.talkText.gameObject.SetActive(true);
                    GoNext();
                });
        }

        public void HideScenarioImage()
        {
            this.scenarioImage.gameObject.SetActive(false);
        }

        private void SetScenarioImage(EnumDict.ScenarioImageType type)
        {
            var imageData = MasterDataManager.GetImageDataByType(type);
            if (imageData == null)
            {
                return;
            }

            this.HideScenarioImage();
            this.scenarioImage.sprite = imageData.sprite;
            this.scenarioImage.gameObject.SetActive(true);
            this.scenarioImage.color = new Color(255f, 255f, 255f, 0f);
        }

        private void ShowEnemy()
        {
            this.SetScenarioImage(EnumDict.ScenarioImageType.Enemy);
        }

        private void ShowCar(string onlyLightStr)
        {
            var onlyLight = onlyLightStr == "true";
            if (onlyLight == true)
            {
                SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_WHITE_OUT);
                this.carLightObject.SetActive(true);
            }
            else
            {
                SoundManager.Instance.PlaySE(EnumDict.ACIndex.SE_WIND);
                this.carLightObject.SetActive(false);
                this.SetScenarioImage(EnumDict.ScenarioImageType.Car);
            }
        }

        private void ShowSchool()
        {
            this.SetScenarioImage(EnumDict.ScenarioImageType.School);
        }

        private void ShowSister()
        {
            this.SetScenarioImage(EnumDict.ScenarioImageType.Sister);
        }

        private void ShowCarAndSister()
        {
            this.SetScenarioImage(EnumDict.ScenarioImageType.CarAndSister);
        }

        private void ShowCat()
        {
            this.SetScenarioImage(EnumDict.ScenarioImageType.Cat);
        }

        private void ShowEnding()
        {
            this.scenarioController.LogEventScenario(true);
            SoundManager.Instance.PlayMainBGM(EnumDict.ACIndex.BGM_ENDING);
            this.scenarioImage.gameObject.SetActive(false);
            CheckAndPlayWhiteOutOff();
            this.scenarioController.talkText.gameObject.SetActive(false);
            this.scenarioController.talkObject.SetActive(false);
            this.endingImageObject.SetActive(true);
            this.ShowImageWithMist();
        }

        private void ShowImageWithFade()
        {
            this.ShowImageWithMist();
        }

        private void ShowImageWithMist()
        {
            var duration = 1.6f;

            this.scenarioController.RestoreBlinkNormal();

            this.scenarioImage.gameObject.SetActive(true);
            this.scenarioImage.DOFade(1f, duration).OnComplete(() =>
            {
                this.scenarioController.talkObject.SetActive(false);
                this.scenarioController.GoNext();
                this.scenarioController.StartBlinkWithCoroutine();

                this.creditNameText.text = "";
                this.StartEndingCredit();
                StartCoroutine(this.HideCreditName());
                StartCoroutine(this.WaitAndShowImageWithMist());

                endingIndex += 1;
            });
        }

        private IEnumerator WaitAndShowImageWithMist()
        {
            yield return new WaitForSeconds(1.6f);

            this.scenarioController.talkObject.SetActive(true);
            this.ShowImageWithMist();
        }

        private void StartEndingCredit()
        {
            this.ShowCreditName();
        }

        private void ShowCreditName()
        {
            var text = this.scenarioController.GetNextCreditName();
            var arr = text.Split('|');

            this.creditPartText.text = arr[0];
            this.creditNameText.text = arr[1];
        }

        private IEnumerator HideCreditName()
        {
            yield return new WaitForSeconds(2f);
            this.creditNameText.text = "";
        }

        private void ShowFinImage()
        {
            // 스태프 크레딧이 나온 다음 fin 이미지 출력
            this.finImage.gameObject.SetActive(true);
            this.finImage.DOFade(1f, 2f);
            this.endingImageObject.SetActive(false);

            StartCoroutine(this.RestartGame());
        }

        private IEnumerator RestartGame()
        {
            yield return new WaitForSeconds(2f);

#if !(UNITY_IOS || UNITY_ANDROID) || UNITY_EDITOR
            SoundManager.Instance.ResetBGM();
#endif
            RestartGameAfterEnding();
        }
    }
}
