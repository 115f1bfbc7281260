using System;
using System.Linq;
using System.Reflection;
using Mirror;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    /// <summary>
    /// The scenes and prefabs of the game, built in code as the Unity player would load them from
    /// its scene files: each scene's root objects with their components (the engine stand-in fills
    /// their references), and each prefab the code loads from Resources with the components the code
    /// gets from it.
    /// </summary>
    public static class SceneRegistry
    {
        public static readonly string PlayScene = EnumDict.SceneName.Play + "Scene";
        public static readonly string TitleScene = EnumDict.SceneName.Title + "Scene";

        public static void Register()
        {
            SceneManager.Register(PlayScene, BuildPlayScene);
            SceneManager.Register(TitleScene, BuildTitleScene);
        }

        static void BuildPlayScene()
        {
            AddSingletons();
            Add<CameraShakeController>("Main Camera").gameObject.AddComponent<Camera>();
            Add<GameController>("GameController");
            Add<LevelController>("LevelController");
            AddMenuButtons(Add<UIController>("UIController"));
            Add<GameItemController>("GameItemController");
            Add<UpgradeCostCalcController>("UpgradeCostCalcController");
            Add<BattleInformationController>("BattleInformationController");
            Add<GameOverUIController>("GameOverUIController", null, false);
            Add<LoginBonusController>("LoginBonusController");
            Add<IdleBonusController>("IdleBonusController");
            AddLoadingCharacters(Add<LoadingController>("LoadingController", null, false));
            AddPopups(Add<PopupController>("PopupController"));
            AddBattle(UnityEngine.Object.FindObjectOfType<GameController>(), UnityEngine.Object.FindObjectOfType<LevelController>(), UnityEngine.Object.FindObjectOfType<UIController>());
        }

        static void BuildTitleScene()
        {
            AddSingletons();
            Add<TitleController>("TitleController");
            Add<UpperBackgroundAdapter>("UpperBackgroundAdapter");
            Add<KeyboardController>("KeyboardController");
            AddScenario(Add<ScenarioController>("ScenarioController"));
            Add<ScenarioEventController>("ScenarioEventController");
            // The game's parts the story's references reach (items, popups) are in the scene, the
            // battle's switched off: it doesn't run under the story.
            Add<GameController>("GameController", null, false);
            Add<UIController>("UIController", null, false);
            Add<GameOverUIController>("GameOverUIController", null, false);
            Add<VictoryTextAnimation>("VictoryTextAnimation", null, false);
            Add<LoadingController>("LoadingController", null, false);
            AddPopups(Add<PopupController>("PopupController"));
        }

        // The story's file reader, and its two speakers: each character image carries the action
        // controller that swaps its sprites; the main character is on the left.
        static void AddScenario(ScenarioController scenario)
        {
            scenario.gameObject.AddComponent<JsonReaderWriter>();
            scenario.leftCharacter = AddCharacter(scenario, "leftCharacter", true);
            scenario.rightCharacter = AddCharacter(scenario, "rightCharacter", false);
        }

        static UnityEngine.UI.Image AddCharacter(ScenarioController scenario, string name, bool mainCharacter)
        {
            var character = Add<CharacterActionController>(name, scenario.transform);
            character.charaImage = character.gameObject.AddComponent<UnityEngine.UI.Image>();
            character.mainCharacter = mainCharacter;
            return character.charaImage;
        }

        // The tutorial popup's page sets, one per EnumDict.TutorialType from HowToPlay, each with its
        // type as its prefab sets it (the how-to-play fingers are sprites, the challenge has a
        // picture a page); the tutorial select's buttons, in its own order, each with its name and
        // its OnSelectTutorial; the menu-open popup's three menu slots with icon and name.
        static void AddTutorials(PopupController popupController)
        {
            TutorialPopup tutorialPopup = popupController.tutorialPopup;
            var pages = new[] { typeof(TutorialHowToPlayController), typeof(TutorialPlayerUpgradeController), typeof(TutorialToysController), typeof(TutorialChallengeController), typeof(TutorialShopController), typeof(TutorialReincarnationController), typeof(TutorialMemoryController), typeof(TutorialSkillController) };
            tutorialPopup.tutorials = pages.Select((type, i) =>
            {
                var tutorial = (TutorialBaseController)new GameObject(type.Name).AddComponent(type);
                tutorial.transform.SetParent(tutorialPopup.transform, false);
                tutorial.gameObject.SetActive(false);
                typeof(TutorialBaseController).GetField("type", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tutorial, (EnumDict.TutorialType)(i + 1));
                return tutorial;
            }).ToArray();
            var howToPlay = (TutorialHowToPlayController)tutorialPopup.tutorials[0];
            howToPlay.fingerSwipe = Add<SpriteRenderer>("fingerSwipe", howToPlay.transform).transform;
            howToPlay.fingerTap = Add<SpriteRenderer>("fingerTap", howToPlay.transform).transform;
            tutorialPopup.tutorials[3].tutorialSprites = new[] { new Sprite { name = "challenge1" }, new Sprite { name = "challenge2" } };

            OptionTutorialSelectPopup select = popupController.tutorialSelectPopup;
            select.tutorialButtons = Enumerable.Range(0, 8).Select(i =>
            {
                var button = Add<UnityEngine.UI.Button>("tutorialButton" + i, select.transform);
                button.gameObject.AddComponent<UnityEngine.UI.Image>();
                button.onClick.AddListener(() => select.OnSelectTutorial(i));
                return button;
            }).ToArray();
            select.tutorialNameTexts = select.tutorialButtons.Select(button => Add<UnityEngine.UI.Text>("name", button.transform)).ToArray();

            MenuOpenPopup menuOpen = popupController.menuOpenPopup;
            menuOpen.menuObjects = Enumerable.Range(0, 3).Select(i => Add<Transform>("menu" + i, menuOpen.transform).gameObject).ToArray();
            menuOpen.menuIcons = menuOpen.menuObjects.Select(menu => Add<UnityEngine.UI.Image>("icon", menu.transform)).ToArray();
            menuOpen.menuNames = menuOpen.menuObjects.Select(menu => Add<UnityEngine.UI.Text>("name", menu.transform)).ToArray();
        }

        // The managers the code reaches through Singleton<T>.Instance, first, so that TextManager
        // has loaded the tables (through the JsonReaderWriter beside it) when the others wake.
        static void AddSingletons()
        {
            Add<TextManager>("TextManager").gameObject.AddComponent<JsonReaderWriter>();
            Add<SoundManager>("SoundManager");
            Add<LogManager>("LogManager");
            Add<Scheduler>("Scheduler");
            Add<TutorialManager>("TutorialManager");
        }

        // Every popup the controller holds, closed until it is opened.
        static void AddPopups(PopupController popupController)
        {
            foreach (FieldInfo field in typeof(PopupController).GetFields().Where(f => typeof(Popup).IsAssignableFrom(f.FieldType)))
            {
                var popup = (Popup)new GameObject(field.FieldType.Name).AddComponent(field.FieldType);
                popup.transform.SetParent(popupController.transform, false);
                popup.gameObject.SetActive(false);
                field.SetValue(popupController, popup);
            }
            popupController.playerPopup.cell = PlayerMenuCell();
            AddMissionMenu(popupController.missionPopup);
            AddTutorials(popupController);
            // The login bonus sheet's seven days.
            popupController.loginBonusPopup.bonusInfos = Enumerable.Range(1, 7)
                .Select(day => Add<LoginBonusInfoController>("Day" + day, popupController.loginBonusPopup.transform)).ToArray();
            popupController.optionPopup.languageToggles = Enum.GetValues<EnumDict.Language>()
                .Select(language =>
                {
                    var toggle = Add<LanguageToggleController>(language + "Toggle", popupController.optionPopup.transform);
                    toggle.language = language;
                    return toggle;
                }).ToArray();
        }

        // The player menu's row prefab (a prefab, not a scene object): the cell with the level-up
        // effects its InitLevelUpEffect looks for, each a particle system with four children (2 is
        // the break-limit variant, 3 the plain level-up one); the player's carries a LevelUpEffect.
        static UpgradeScrollCell PlayerMenuCell()
        {
            Resources.RegisterPrefab("Prefabs/UpgradeScrollCell", () =>
            {
                var cell = new GameObject("UpgradeScrollCell").AddComponent<UpgradeScrollCell>();
                foreach (string name in new[] { "Player_LevelUp", "Skill_LevelUp", "Reincarnation_LevelUp" })
                {
                    var effect = Add<ParticleSystem>(name, cell.transform);
                    for (int i = 0; i < 4; i++) new GameObject("effect" + i).transform.SetParent(effect.transform, false);
                    if (name == "Player_LevelUp") effect.gameObject.AddComponent<LevelUpEffect>();
                }
                return cell.gameObject;
            });
            return Resources.Load<GameObject>("Prefabs/UpgradeScrollCell").GetComponent<UpgradeScrollCell>();
        }

        // The mission menu: a tab (toggle) and a list per MissionTabType, in that order; each list
        // with its own scroller and the row prefab.
        static void AddMissionMenu(MissionMenuPopup missionPopup)
        {
            missionPopup.toggleGroup = Add<UnityEngine.UI.ToggleGroup>("toggleGroup", missionPopup.transform);
            var types = new[] { EnumDict.MissionType.Daily, EnumDict.MissionType.Beginner, EnumDict.MissionType.Total };
            missionPopup.toggles = types.Select((type, index) =>
            {
                var toggle = Add<ToggleTabController>(type + "Tab", missionPopup.transform);
                toggle.group = missionPopup.toggleGroup;
                toggle.onValueChanged.AddListener(on => { if (on) missionPopup.OnToggleChanged(index); });
                return toggle;
            }).ToArray();
            Resources.RegisterPrefab("Prefabs/MissionScrollCell", () =>
            {
                var cell = new GameObject("MissionScrollCell").AddComponent<MissionScrollCell>();
                cell.toysBonusIcon = Add<ToysIcon>("toysBonusIcon", cell.transform);
                return cell.gameObject;
            });
            var lists = types.Select(type =>
            {
                var list = Add<MissionListController>(type + "MissionList", missionPopup.transform);
                list.missionListType = type;
                list.cell = Resources.Load<GameObject>("Prefabs/MissionScrollCell").GetComponent<MissionScrollCell>();
                return list;
            }).ToArray();
            missionPopup.dailyMissionList = lists[0];
            missionPopup.beginnerMissionList = lists[1];
            missionPopup.totalMissionList = lists[2];
        }

        // The menu buttons of UIController, one per EnumDict.MenuButtonIndex, each with its badge.
        static void AddMenuButtons(UIController uiController)
        {
            string[] names = Enum.GetNames<EnumDict.MenuButtonIndex>();
            var buttons = names.Select(name => Add<MenuButtonStatusController>(name + "MenuButton", uiController.transform)).ToArray();
            var badges = buttons.Select(button => Add<Transform>("badge", button.transform).gameObject).ToArray();
            typeof(UIController).GetField("menuButtons", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uiController, buttons);
            typeof(UIController).GetField("menuButtonBadges", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(uiController, badges);
        }

        // The loading indicator's characters: each is shown by its canvas group and animated by its animator.
        static void AddLoadingCharacters(LoadingController loadingController)
        {
            loadingController.gameObject.AddComponent<CanvasGroup>();
            loadingController.characterArray = Enumerable.Range(0, 3).Select(i =>
            {
                var character = Add<CanvasGroup>("character" + i, loadingController.transform).gameObject;
                character.AddComponent<Animator>();
                return character;
            }).ToArray();
        }

        // The battle: the level's inspector values and areas, the objects it finds by name, the HUD's
        // fade and teki name, and the prefabs it loads (the teki, the soldier, the support and its
        // attack, the damage numbers).
        static void AddBattle(GameController gameController, LevelController levelController, UIController uiController)
        {
            gameController.NormalLevel = 1000;
            gameController.BossLevelData = new LevelData { Id = 25, TekiId = 10 };
            gameController.EliteLevelData = new LevelData { Id = 15, TekiId = 5 };
            gameController.BossTekiRange = 5;
            gameController.EnemyMoveTime = 1f;
            gameController.NormalSpawnRate = 2f;
            gameController.HitTime = 1f;
            gameController.CoinImageSprites = new[] { new Sprite() };
            gameController.CandyImageSprites = new[] { new Sprite() };
            gameController.RibbonConditionTarget = new[] { 0.3f, 0.1f };
            gameController.SupportData = new[] { new SupportData { id = 1, attackAnimation = Prefab<SupportBehavior>("Prefabs/Support") } };
            gameController.mySupportList = new System.Collections.Generic.List<SupportAttack>
            {
                new SupportAttack
                {
                    SupportType = EnumDict.SupportType.ATTACK, AttackInterval = 3f,
                    AttackEffect = Prefab<SupportBehavior>("Prefabs/SupportAttackEffect"), BossAppearPrefab = Prefab<Transform>("Prefabs/BossAppear"),
                },
            };

            var spawnArea = Add<Transform>("spawnArea", levelController.transform);
            spawnArea.position = new Vector3(6f, 0f, 0f);
            Set(levelController, "spawnArea", spawnArea);
            levelController.targetArea = Add<SpriteRenderer>("targetArea", levelController.transform).transform;
            levelController.targetArea.position = new Vector3(0f, 1f, 0f);
            Set(levelController, "supportPositions", new[] { Add<Transform>("supportPosition", levelController.transform) });
            Add<TreasureBoxController>("TreasureBox");
            var victoryText = Add<VictoryTextAnimation>("VictoryTextAnimation", null, false).gameObject;
            victoryText.AddComponent<SpriteRenderer>();
            victoryText.AddComponent<AudioSource>();
            Add<Transform>("SupportObjectContainer", Add<Transform>("GameObject"));

            var tekiNameObject = Add<Transform>("tekiNameObject", uiController.transform).gameObject;
            Set(uiController, "tekiNameObject", tekiNameObject);
            Set(uiController, "txtTekiName", Add<UnityEngine.UI.Text>("txtTekiName", tekiNameObject.transform));
            Set(uiController, "fadeSpeed", 0.5f);

            Resources.RegisterPrefab("Prefabs/@Teki", () =>
            {
                var teki = new GameObject("@Teki").AddComponent<TekiBehavior>();
                Add<SpriteRenderer>("sprite", teki.transform);
                return teki.gameObject;
            });
            Resources.RegisterPrefab(Res.SOLDIER, () =>
            {
                var soldier = new GameObject("Soldier").AddComponent<EnemyBehavior>();
                soldier.gameObject.AddComponent<Rigidbody2D>();
                Add<Animator>("sprite", Add<Transform>("body", soldier.transform));
                return soldier.gameObject;
            });
            foreach (string number in new[] { "NumberYellowOutline", "NumberYellowOutline1", "NumberYellowOutline2", "NumberYellowOutline3",
                "NumberYellowFlame", "NumberYellowFlame1", "NumberYellowFlame2", "NumberYellowFlame3", "NumberYellowFlame4",
                "NumberRedOutline0", "NumberRedOutline1", "NumberRedOutline3" })
            {
                Resources.RegisterPrefab("Prefabs/Effect/" + number, () =>
                {
                    var effect = new GameObject(number).AddComponent<Animator>();
                    Set(effect.gameObject.AddComponent<DamagePointsFX>(), "txtPoints", effect.gameObject.AddComponent<TMPro.TextMeshPro>());
                    return effect.gameObject;
                });
            }
        }

        // A prefab of one component, registered under its Resources path and loaded.
        static GameObject Prefab<T>(string path) where T : Component
        {
            Resources.RegisterPrefab(path, () => new GameObject(System.IO.Path.GetFileName(path)).AddComponent<T>().gameObject);
            return Resources.Load<GameObject>(path);
        }

        // An inspector value of a serialized field that is not public.
        static void Set(object target, string field, object value) =>
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(target, value);

        static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go.AddComponent<T>();
        }
    }
}
