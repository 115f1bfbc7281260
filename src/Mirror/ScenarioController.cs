using Mirror.Scenario;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.UI;

namespace Mirror;

public class ScenarioController : UnityEngine.MonoBehaviour
{
    [Header("Image")]
    public Sprite[] floorImages;

    [Header("Event")]
    public ScenarioEventController eventController;

    private JsonReaderWriter jsonReader;

    private int index;

    private int creditIndex;

    private List<ScenarioEventData> eventList;

    private List<ScenarioData> scenarioList;

    private ScenarioEventData currentEventData;

    private ScenarioProgressData scenarioProgressData;

    private bool tapEnable;

    private CharacterActionController leftActionController;

    private CharacterActionController rightActionController;

    /// <summary>
    /// Written as UnityEngine.Vector2 because the System.Numerics import, needed for BigInteger,
    /// also brings in a Vector2, and the bare name would be ambiguous.
    /// </summary>
    private UnityEngine.Vector2 defaultFloorPos;

    /// <summary>
    /// These readonly values can be assigned only in an initializer or constructor, so they stay
    /// fixed for the life of the controller.
    /// </summary>
    private readonly string BASE_PATH;

    private readonly string SCENARIO_DATA_FILE_PATH;

    private readonly string EVENT_DATA_FILE_PATH;

    private readonly Color GRAY_COLOR;

    public Image fadeImg;

    public PopupController popupController;

    public GameItemController gameItemController;

    public DamageCalcController damageController;

    public SilhouetteTransitionEffect silhouetteEffect;

    public SpriteRenderer floor;

    public GameObject talkObject;

    public GameObject talkerObject;

    public Image talkerIcon;

    public Sprite talkerGirl;

    public Sprite talkerCat;

    public Sprite talkerSister;

    public Text talkerName;

    public Image leftCharacter;

    public Image rightCharacter;

    public Text talkText;

    public GameObject triangle;

    public Button nextButton;

    private void Awake()
    {
    }

    public Image GetLeftCharacterImage()
    {
        return null;
    }

    public CharacterActionController GetRightActionController()
    {
        return null;
    }

    public Image GetRightCharacterImage()
    {
        return null;
    }

    private void Init()
    {
    }

    private void PrepareScenario()
    {
    }

    private void StartScenario()
    {
    }

    private void SetEvent()
    {
    }

    private void SetTalker()
    {
    }

    private void ActiveLeft()
    {
    }

    private void ActiveRight()
    {
    }

    private void SetCharacterVisibility()
    {
    }

    private void EndScenario()
    {
    }

    private void StopBGMCallcack()
    {
    }

    private void MoveToPlayScene()
    {
    }

    /// <summary>
    /// BigInteger puts no fixed upper bound on the candy and mp amounts, unlike int or long.
    /// </summary>
    public void AddItemsAfterEnding(BigInteger candy, BigInteger mp)
    {
    }

    public void OnEndBlackOutOff()
    {
    }

    public void OnEndWhiteOutOff()
    {
    }

    public void GoNext()
    {
    }

    public void RestartGameAfterEnding()
    {
    }

    public void DisableTap()
    {
    }

    private string GetEventFilePath()
    {
        return null;
    }

    private string GetScenarioFilePath()
    {
        return null;
    }

    private void FadeInCallback()
    {
    }

    public void OnTapNext()
    {
    }

    /// <summary>
    /// Puts the ending's blink back to normal.
    /// </summary>
    public void RestoreBlinkNormal()
    {
    }

    /// <summary>
    /// Starts the ending's blink.
    /// </summary>
    public void StartBlinkWithCoroutine()
    {
    }

    /// <summary>
    /// The next staff credit line, "part|name".
    /// </summary>
    public string GetNextCreditName()
    {
        return MasterDataManager.GetCreditNameByIndex(creditIndex++).name;
    }

    /// <summary>
    /// Callers that leave out the argument log with endEvent false.
    /// </summary>
    public void LogEventScenario(bool endEvent = false)
    {
    }
}
