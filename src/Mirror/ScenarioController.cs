/*
 * Plays one story as a sequence of events and then hands over to the play scene. On Awake it picks
 * the story after the last one played, loads that story's event rows and its lines in several
 * languages from JSON, fades in and shows the first event. Each tap, or the event controller after
 * a black out, moves index forward through GoNext. Each event sets the talker, highlights the
 * speaking side, chooses which characters and windows show, and passes the row to the event
 * controller. After the last event the bonus is paid, progress is saved and the play scene loads
 * once the BGM stops.
 */
using Mirror.Scenario;
using System.Collections.Generic;
using System.Numerics;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Mirror;

public class ScenarioController : UnityEngine.MonoBehaviour
{
    [Header("Image")]
    public Sprite[] floorImages;

    [Header("Event")]
    public ScenarioEventController eventController;

    private JsonReaderWriter jsonReader;

    /// <summary>
    /// Position in eventList of the event on screen. It starts at 0, so the first event shown is
    /// row 0, and GoNext advances it before reading.
    /// </summary>
    private int index;

    /// <summary>
    /// Next credit row to hand out; GetNextCreditName moves it on by one per call.
    /// </summary>
    private int creditIndex;

    private List<ScenarioEventData> eventList;

    private List<ScenarioData> scenarioList;

    private ScenarioEventData currentEventData;

    private ScenarioProgressData scenarioProgressData;

    /// <summary>
    /// Gate for OnTapNext. SetEvent sets it and DisableTap clears it, so taps after EndScenario has
    /// begun do nothing.
    /// </summary>
    private bool tapEnable;

    private CharacterActionController leftActionController;

    private CharacterActionController rightActionController;

    private UnityEngine.Vector2 defaultFloorPos;

    private readonly string BASE_PATH = "Json/Scenario/";

    private readonly string SCENARIO_DATA_FILE_PATH = "scenario_";

    private readonly string EVENT_DATA_FILE_PATH = "event_";

    /// <summary>
    /// Tint for the side that is not talking: half brightness, fully opaque.
    /// </summary>
    private readonly Color GRAY_COLOR = new Color(0.5f, 0.5f, 0.5f, 1f);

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
        // This order is required: Init fetches jsonReader, which PrepareScenario reads with, and
        // StartScenario logs from the scenarioProgressData that PrepareScenario sets.
        this.Init();
        this.PrepareScenario();
        this.StartScenario();
    }

    public Image GetLeftCharacterImage()
    {
        return this.leftCharacter;
    }

    public CharacterActionController GetRightActionController()
    {
        return this.rightActionController;
    }

    public Image GetRightCharacterImage()
    {
        return this.rightCharacter;
    }

    private void Init()
    {
        // jsonReader must be a component on this same GameObject.
        this.jsonReader = base.gameObject.GetComponent<JsonReaderWriter>();
        this.eventController.Init(this);
        this.leftActionController = this.leftCharacter.GetComponent<CharacterActionController>();
        this.rightActionController = this.rightCharacter.GetComponent<CharacterActionController>();
        // Taps reach OnTapNext, which only advances while tapEnable is set.
        this.nextButton.onClick.AddListener(this.OnTapNext);
    }

    /// <summary>
    /// The story after the last one played, with its lines and events.
    /// </summary>
    private void PrepareScenario()
    {
        // Example: with lastPlayPrologue 2, the progress data of story 3 is loaded. It must be set
        // before the two file paths below, which are built from its id.
        this.scenarioProgressData = MasterDataManager.GetProgressDataByStoryId(CurrentUser.lastPlayPrologue + 1);
        this.scenarioList = new List<ScenarioData>(this.jsonReader.GetJsonFromFileToList<ScenarioData>(this.GetScenarioFilePath()));
        this.eventList = new List<ScenarioEventData>(this.jsonReader.GetJsonFromFileToList<ScenarioEventData>(this.GetEventFilePath()));
    }

    private void StartScenario()
    {
        // The play scene may have left the game paused; the story runs in normal time.
        Time.timeScale = 1f;
        this.eventController.HideWhiteOutImage();
        this.eventController.HideScenarioImage();
        SoundManager.Instance.PlayMainBGM(EnumDict.ACIndex.BGM_STORY, true);
        this.LogEventScenario();
        // When the fade finishes, FadeInCallback shows the first event; until then tapEnable is
        // still false.
        Utils.FadeOut(this.fadeImg, this.silhouetteEffect, this.FadeInCallback);
    }

    private void SetEvent()
    {
        // The event file needs at least one row, because row 0 is read here after the fade with no
        // count check.
        this.currentEventData = this.eventList[this.index];
        this.talkText.gameObject.SetActive(true);
        // SetTalker runs before SetCharacterVisibility, so an event's hide flags win over the
        // highlight the talker just set.
        this.SetTalker();
        this.SetCharacterVisibility();
        // Lines are matched by keyword against the event's message. With no match, Find gives null
        // and the text is left empty.
        this.talkText.text = this.GetMessage(this.scenarioList.Find((ScenarioData o) => o.keyword == this.currentEventData.message));
        this.tapEnable = true;
        this.triangle.SetActive(true);
        this.eventController.SetScenarioImageVisibility(this.currentEventData);
        // When the event starts a black out, ExecuteEvent is skipped here and the sequence resumes
        // through OnEndBlackOutOff.
        if (this.eventController.CheckAndSetBlackOut(this.currentEventData))
        {
            return;
        }
        this.eventController.ExecuteEvent(this.currentEventData);
    }

    /// <summary>
    /// The line in the player's language; a row without a line shows none.
    /// </summary>
    private string GetMessage(ScenarioData scenarioData)
    {
        if (scenarioData == null)
        {
            return string.Empty;
        }
        // Any language other than English or Korean, including unknown values, falls back to
        // Japanese.
        switch ((EnumDict.Language)UserData.Instance.userOption.language)
        {
            case EnumDict.Language.English:
                return scenarioData.en;
            case EnumDict.Language.Korean:
                return scenarioData.ko;
            default:
                return scenarioData.ja;
        }
    }

    /// <summary>
    /// charaType: 1 the girl (left), 2 the cat and 3 the sister (right); 0 no talker.
    /// </summary>
    private void SetTalker()
    {
        var charaType = this.currentEventData.charaType;
        this.talkerObject.SetActive(charaType != 0);
        // With 0 or an unknown type neither side is highlighted, so tints and actions stay as the
        // previous event left them.
        switch (charaType)
        {
            case 1:
                this.talkerIcon.sprite = this.talkerGirl;
                this.ActiveLeft();
                break;
            case 2:
                this.talkerIcon.sprite = this.talkerCat;
                this.ActiveRight();
                break;
            case 3:
                this.talkerIcon.sprite = this.talkerSister;
                this.ActiveRight();
                break;
        }
        this.talkerName.text = charaType == 0 ? string.Empty : TextManager.Instance.GetText(TextManager.TextType.ScenarioTalker, charaType, (EnumDict.Language)UserData.Instance.userOption.language);
    }

    private void ActiveLeft()
    {
        // The speaker is drawn at full colour and acts with the row's actionType, while the other
        // side is grayed and its action stopped; ActiveRight mirrors this.
        this.leftCharacter.color = Color.white;
        this.rightCharacter.color = this.GRAY_COLOR;
        this.leftActionController.StartAction((EnumDict.ScenarioActionType)this.currentEventData.actionType);
        this.rightActionController.StopAction();
    }

    private void ActiveRight()
    {
        this.rightCharacter.color = Color.white;
        this.leftCharacter.color = this.GRAY_COLOR;
        this.rightActionController.StartAction((EnumDict.ScenarioActionType)this.currentEventData.actionType);
        this.leftActionController.StopAction();
    }

    private void SetCharacterVisibility()
    {
        this.rightCharacter.gameObject.SetActive(!this.currentEventData.inactiveNPC);
        this.leftCharacter.gameObject.SetActive(!this.currentEventData.inactiveMChara);
        this.talkObject.SetActive(!this.currentEventData.inactivePopup);
    }

    /// <summary>
    /// Pays the story's bonus, leaves its tutorial to the play scene, saves that this story was
    /// played, and goes to the play scene once the BGM has stopped.
    /// </summary>
    private void EndScenario()
    {
        // Taps are shut off first, so no tap can call GoNext again before the scene changes.
        this.DisableTap();
        this.LogEventScenario(true);
        switch (this.scenarioProgressData.bonusType)
        {
            case EnumDict.ScenarioBonusTyp.Toys:
                // bonusValue holds the amount as text: an int added to userToys for Toys, and a
                // BigInteger amount for tickets and ribbons. A non-numeric value throws here.
                // Bonus types without a case pay nothing.
                UserData.Instance.userToys.Add(int.Parse(this.scenarioProgressData.bonusValue));
                break;
            case EnumDict.ScenarioBonusTyp.Ticket:
                this.gameItemController.AddTicket(BigInteger.Parse(this.scenarioProgressData.bonusValue));
                break;
            case EnumDict.ScenarioBonusTyp.Ribbon:
                this.gameItemController.AddRibbon(BigInteger.Parse(this.scenarioProgressData.bonusValue));
                break;
        }
        TutorialManager.Instance.SetTutorialCheck(this.scenarioProgressData.tutorialType);
        // The next PrepareScenario adds one to this id to pick the following story.
        CurrentUser.lastPlayPrologue = this.scenarioProgressData.id;
        // Saved after both the bonus and the progress are set, so both are stored together.
        SaveController.Instance.SaveGame();
        SoundManager.Instance.StopBGM(true, this.StopBGMCallcack);
    }

    private void StopBGMCallcack()
    {
        this.MoveToPlayScene();
    }

    private void MoveToPlayScene()
    {
        // The target scene name is SceneName.Play followed by "Scene".
        SceneManager.LoadScene(EnumDict.SceneName.Play + "Scene");
    }

    public void AddItemsAfterEnding(BigInteger candy, BigInteger mp)
    {
        this.gameItemController.AddCandy(candy);
        this.gameItemController.AddMemoryPoint(mp);
    }

    /// <summary>
    /// After the black out's white flash: the talk window is back and the next event runs.
    /// </summary>
    public void OnEndBlackOutOff()
    {
        this.talkObject.SetActive(true);
        this.GoNext();
    }

    public void OnEndWhiteOutOff()
    {
    }

    public void GoNext()
    {
        // Increment before the check. With 5 events, the call after index 4 makes it 5, which
        // equals Count and ends the story.
        this.index++;
        if (this.index < this.eventList.Count)
        {
            this.SetEvent();
        }
        else
        {
            this.EndScenario();
        }
    }

    public void RestartGameAfterEnding()
    {
        // Ends without showing any remaining events, paying the same bonus and saving as a normal
        // end.
        this.EndScenario();
    }

    public void DisableTap()
    {
        this.tapEnable = false;
        this.triangle.SetActive(false);
    }

    private string GetEventFilePath()
    {
        // Example: story id 3 gives "Json/Scenario/event_3", and GetScenarioFilePath gives
        // "Json/Scenario/scenario_3".
        return this.BASE_PATH + this.EVENT_DATA_FILE_PATH + this.scenarioProgressData.id;
    }

    private string GetScenarioFilePath()
    {
        return this.BASE_PATH + this.SCENARIO_DATA_FILE_PATH + this.scenarioProgressData.id;
    }

    private void FadeInCallback()
    {
        this.SetEvent();
    }

    public void OnTapNext()
    {
        if (this.tapEnable)
        {
            this.GoNext();
        }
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
        // Post-increment: the first call reads row 0, the next row 1, and so on for the life of
        // this controller.
        return MasterDataManager.GetCreditNameByIndex(creditIndex++).name;
    }

    public void LogEventScenario(bool endEvent = false)
    {
        EnumDict.TutorialFunnelType funnelType;
        // Each listed tutorial type maps to a start or an end funnel event, picked by endEvent.
        // StartScenario logs the start and EndScenario logs the end.
        switch (this.scenarioProgressData.tutorialType)
        {
            case EnumDict.ScenarioTutorialType.HowToPlay:
                funnelType = endEvent ? EnumDict.TutorialFunnelType.EndOpeningStory : EnumDict.TutorialFunnelType.StartOpeningStory;
                break;
            case EnumDict.ScenarioTutorialType.PlayerUpgrade:
                funnelType = endEvent ? EnumDict.TutorialFunnelType.EndUpgradeStory : EnumDict.TutorialFunnelType.StartUpgradeStory;
                break;
            case EnumDict.ScenarioTutorialType.ToysChallengeShop:
                funnelType = endEvent ? EnumDict.TutorialFunnelType.EndToysStory : EnumDict.TutorialFunnelType.StartToysStory;
                break;
            case EnumDict.ScenarioTutorialType.Skill:
                funnelType = endEvent ? EnumDict.TutorialFunnelType.EndSkillStory : EnumDict.TutorialFunnelType.StartSkillStory;
                break;
            case EnumDict.ScenarioTutorialType.ReincarnationMemory:
                funnelType = endEvent ? EnumDict.TutorialFunnelType.EndReincarnationStory : EnumDict.TutorialFunnelType.StartReincarnationStory;
                break;
            default:
                // Stories with any other tutorial type log nothing.
                return;
        }
        LogManager.Instance.LogEventTutorialFunnel(funnelType);
    }
}
