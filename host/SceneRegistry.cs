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
            AddBattleResults(UnityEngine.Object.FindObjectOfType<GameController>(), UnityEngine.Object.FindObjectOfType<UIController>(), UnityEngine.Object.FindObjectOfType<BattleInformationController>());
            AddSkills(UnityEngine.Object.FindObjectOfType<LevelController>(), UnityEngine.Object.FindObjectOfType<UIController>(), UnityEngine.Object.FindObjectOfType<PopupController>());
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
            AddCollection(popupController);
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

        // The collection's menus and popups: the toys menu (the owned toys two a row, the four
        // equipped slots the battle's toy tables know, each with its level and stars), the equip
        // popup's slot choice; the stars and effect rows of the details; the shop's and the
        // memory menu's two lists (a tab each; a shop row a toy, a memory row a memory); the status
        // rows (a buff each from StatusBuffType 1, a record each from UserRecordType 1); the
        // item-get popup's icons. Each group's texts sit in the object that shows or hides it.
        static void AddCollection(PopupController popupController)
        {
            const int slots = 4;
            GameObject[] Stars(Transform parent) => Enumerable.Range(0, 3).Select(i => Add<Transform>("star" + i, parent).gameObject).ToArray();
            GameObject Group(Component owner, Transform parent, string name, params string[] texts)
            {
                var group = Add<Transform>(name, parent);
                foreach (string text in texts) owner.GetType().GetField(text).SetValue(owner, Add<UnityEngine.UI.Text>(text, group));
                return group.gameObject;
            }
            GameObject CellPrefab(string path, Func<Component> build)
            {
                Resources.RegisterPrefab(path, () => build().gameObject);
                return Resources.Load<GameObject>(path);
            }
            MemoryIcon MemoryIcon(string name, Transform parent)
            {
                var icon = Add<MemoryIcon>(name, parent);
                icon.badgeAnim = Add<BadgeAnimation>("badgeAnim", icon.transform);
                return icon;
            }

            ToysMenuPopup toysMenu = popupController.toysPopup;
            toysMenu.cell = CellPrefab("Prefabs/ToysScrollCell", () =>
            {
                var cell = new GameObject("ToysScrollCell").AddComponent<ToysScrollCell>();
                cell.iconObjects = Enumerable.Range(0, cell.GetContentCount()).Select(i => Add<ToysIcon>("toysIcon" + i, cell.transform)).ToArray();
                return cell;
            }).GetComponent<ToysScrollCell>();
            toysMenu.equipedToyIcons = Enumerable.Range(0, slots).Select(i => Add<ToysIcon>("equipedToy" + i, toysMenu.transform)).ToArray();
            toysMenu.equipedToyInfos = Enumerable.Range(0, slots).Select(i =>
            {
                var info = Add<EquipedToyInfoController>("equipedToyInfo" + i, toysMenu.transform);
                info.starsParent = Add<Transform>("starsParent", info.transform).gameObject;
                info.stars = Stars(info.starsParent.transform);
                return info;
            }).ToArray();

            foreach (ToysDetailPopup detail in new ToysDetailPopup[] { popupController.toysDetailPopup, popupController.toysEquipPopup, popupController.shopConfirmPopup })
            {
                detail.stars = Stars(detail.transform);
                detail.buffTexts = new[] { Add<UnityEngine.UI.Text>("buffText", detail.transform) };
            }
            ToysEquipPopup equip = popupController.toysEquipPopup;
            equip.equipButton = Group(equip, equip.transform, "equipButton", "equipButtonTxt");
            equip.unequipButton = Group(equip, equip.transform, "unequipButton", "unequipButtonTxt");
            equip.requiredItemValueObject = Group(equip, equip.transform, "requiredItemValueObject", "requiredItemValueTxt");
            equip.editUIObject = Group(equip, equip.transform, "editUIObject", "explainText", "cancelButtonTxt");
            equip.targetToysParents = Enumerable.Range(0, slots).Select(i => Add<Transform>("targetSlot" + i, equip.editUIObject.transform)).ToArray();
            equip.selectedToysIcon = Add<ToysIcon>("selectedToysIcon", equip.editUIObject.transform);
            ShopConfirmPopup confirm = popupController.shopConfirmPopup;
            confirm.exchangeTextGroup = Group(confirm, confirm.transform, "exchangeTextGroup", "neededTitleText", "neededAmountText", "possessionTitleText", "possessionAmountText");

            popupController.memoryDetailPopup.stars = Stars(popupController.memoryDetailPopup.transform);
            popupController.memoryDetailPopup.exchangeObject = Group(popupController.memoryDetailPopup, popupController.memoryDetailPopup.transform, "exchangeObject", "exchangeValueText");
            MemoryExchangePopup memoryExchange = popupController.memoryExchangePopup;
            memoryExchange.stars = Stars(memoryExchange.transform);
            memoryExchange.exchangeObject = Group(memoryExchange, memoryExchange.transform, "exchangeObject", "confirmText", "neededTitleText", "neededAmountText", "possessionTitleText", "possessionAmountText", "exchangeButtonText", "cancelButtonText");
            memoryExchange.upgradeObject = Group(memoryExchange, memoryExchange.transform, "upgradeObject", "headerText", "buffText2", "buffBeforeText", "buffAfterText", "noNeededText", "upgradeButtonText");
            memoryExchange.neededArea = Group(memoryExchange, memoryExchange.upgradeObject.transform, "neededArea", "neededTitleText2", "neededAmountText2", "possessionTitleText2", "possessionAmountText2");

            ShopMenuPopup shop = popupController.shopPopup;
            shop.toggleGroup = Add<UnityEngine.UI.ToggleGroup>("toggleGroup", shop.transform);
            shop.toggles = new[] { "Purchase", "Exchange" }.Select((name, index) =>
            {
                var toggle = Add<ToggleTabController>(name + "Tab", shop.transform);
                toggle.group = shop.toggleGroup;
                toggle.onValueChanged.AddListener(on => { if (on) shop.OnToggleChanged(index); });
                return toggle;
            }).ToArray();
            var shopCell = CellPrefab("Prefabs/ShopScrollCell", () =>
            {
                var cell = new GameObject("ShopScrollCell").AddComponent<ShopScrollCell>();
                cell.toyIcon = Add<ToysIcon>("toyIcon", cell.transform);
                return cell;
            }).GetComponent<ShopScrollCell>();
            shop.purchaseList = Add<ShopListController>("purchaseList", shop.transform);
            shop.exchangeList = Add<ShopListController>("exchangeList", shop.transform);
            shop.purchaseList.cell = shop.exchangeList.cell = shopCell;

            MemoryMenuPopup memoryMenu = popupController.memoryPopup;
            memoryMenu.toggleGroup = Add<UnityEngine.UI.ToggleGroup>("toggleGroup", memoryMenu.transform);
            memoryMenu.toggles = new[] { "Exchange", "Upgrade" }.Select((name, index) =>
            {
                var toggle = Add<ToggleTabController>(name + "Tab", memoryMenu.transform);
                toggle.group = memoryMenu.toggleGroup;
                toggle.onValueChanged.AddListener(on => { if (on) memoryMenu.OnToggleChanged(index); });
                return toggle;
            }).ToArray();
            var memoryCell = CellPrefab("Prefabs/MemoryScrollCell", () =>
            {
                var cell = new GameObject("MemoryScrollCell").AddComponent<MemoryScrollCell>();
                cell.iconObjects = new[] { MemoryIcon("memoryIcon", cell.transform) };
                return cell;
            }).GetComponent<MemoryScrollCell>();
            memoryMenu.exchangeList = Add<MemoryListController>("exchangeList", memoryMenu.transform);
            memoryMenu.upgradeList = Add<MemoryListController>("upgradeList", memoryMenu.transform);
            memoryMenu.exchangeList.listType = EnumDict.MemoryType.Exchange;
            memoryMenu.upgradeList.listType = EnumDict.MemoryType.Upgrade;
            memoryMenu.exchangeList.cell = memoryMenu.upgradeList.cell = memoryCell;

            StatusPopup status = popupController.statusPopup;
            status.statusCells = Enumerable.Range(1, Enum.GetValues<EnumDict.StatusBuffType>().Length - 1).Select(i => Add<StatusScrollCell>("status" + i, status.transform)).ToArray();
            status.recordCells = Enumerable.Range(1, Enum.GetValues<EnumDict.UserRecordType>().Length - 1).Select(i => Add<RecordScrollCell>("record" + i, status.transform)).ToArray();

            ItemGetPopup itemGet = popupController.itemGetPopup;
            itemGet.memoryIconPrefab = CellPrefab("Prefabs/MemoryIcon", () => MemoryIcon("MemoryIcon", null)).GetComponent<MemoryIcon>();
            itemGet.toysIconPrefab = Prefab<ToysIcon>("Prefabs/ToysIcon").GetComponent<ToysIcon>();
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
            // The treasure box comes from NormalLevel on: the stage whose story opens it
            // (Consts.SCENARIO_STEP_TREASUREBOX_ENABLE, story 9, comes at stage 40).
            gameController.NormalLevel = 40;
            gameController.BossLevelData = new LevelData { Id = 25, TekiId = 10 };
            gameController.EliteLevelData = new LevelData { Id = 15, TekiId = 5 };
            gameController.BossTekiRange = 5;
            gameController.EnemyMoveTime = 1f;
            gameController.NormalSpawnRate = 2f;
            gameController.HitTime = 1f;
            gameController.CoinImageSprites = new[] { new Sprite() };
            gameController.CandyImageSprites = new[] { new Sprite() };
            gameController.RibbonConditionTarget = new[] { 0.3f, 0.1f };
            // Each toy's table row links its battle prefab, as the table asset does; the battle's
            // supports are the equipped toys (LevelController), each attacking as its entry here
            // (by toy id) says, on the toy's interval.
            SupportData[] toys = Resources.Load<SupportMasterData>("MasterData/SupportMasterData").supportDatas;
            GameObject support = Prefab<SupportBehavior>("Prefabs/Support");
            GameObject attackEffect = Prefab<SupportBehavior>("Prefabs/SupportAttackEffect");
            GameObject bossAppear = Prefab<Transform>("Prefabs/BossAppear");
            foreach (SupportData toy in toys) toy.attackAnimation = support;
            gameController.mySupportList = toys.Select(toy => new SupportAttack
            {
                SupportType = toy.supportAttackType, AttackInterval = toy.attackInterval, AttackEffect = attackEffect, BossAppearPrefab = bossAppear,
            }).ToList();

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

        // The skills: the skill controller with a button a slot (Skill1.., each with its name and
        // role texts and its icon, children the slot change finds by index, and its charge effect);
        // the dropped skill's prefab and the icons by skill id; the character's skill flowers and
        // slot flags; the HUD's drop-skill button (it opens the skill change menu), the seven
        // attempt buttons (SkillButton7 with its balloon, icon and name), the dropped skill's
        // button, the skill button group with its glow, and each slot's cool-time parts; the
        // skill change menu's row prefab.
        static void AddSkills(LevelController levelController, UIController uiController, PopupController popupController)
        {
            var skillController = Add<SkillController>("SkillController");
            skillController.skillButtons = Enumerable.Range(1, Consts.SKILL_EQUIP_COUNT).Select(n =>
            {
                var button = Add<BtnSkillBehavior>("Skill" + n, uiController.transform, false);
                var slot = Add<Transform>("button", button.transform);
                var name = Add<TMPro.TextMeshProUGUI>("name", slot);
                name.gameObject.AddComponent<SkillNameAjuster>().topText = Add<TMPro.TextMeshProUGUI>("role", name.transform);
                Set(button, "imgSkill", Add<UnityEngine.UI.Image>("image", Add<Transform>("icon", slot)));
                Set(button, "chargeEffect", Add<ParticleSystem>("chargeEffect", button.transform, false).gameObject);
                return button;
            }).ToArray();

            Resources.RegisterPrefab(Res.SKILL_OBJECT, () => new GameObject("SkillObject").AddComponent<SkillDropBehaviour>().gameObject);
            levelController._itemController = Add<ItemController>("ItemController", levelController.transform);
            levelController._itemController.skillIconSprite = Enumerable.Range(0, 13).Select(id => new Sprite { name = "skillIcon" + id }).ToArray();
            var character = Add<CharacterController>("CharacterController", levelController.transform);
            character.skillNormalFlowerSprite = Add<SpriteRenderer>("flower", Add<Transform>("skillNormalFlower", character.transform, false).transform);
            character.skillCriticalFlowerSprite = Add<SpriteRenderer>("flower", Add<Transform>("skillCriticalFlower", character.transform, false).transform);
            character.openSkillIndex = new bool[7];
            character.closeSkillIndex = new bool[7];
            character.switchSkillIndex = new bool[7];

            var dropSkillButton = Add<UnityEngine.UI.Button>("dropSkillButton", uiController.transform, false);
            dropSkillButton.onClick.AddListener(uiController.OnTapDropSKill);
            Set(uiController, "dropSkillButton", dropSkillButton);
            uiController.attemptSkillButtons = Enumerable.Range(1, 7).Select(n => Add<Transform>("SkillButton" + n, uiController.transform).gameObject).ToArray();
            foreach (string part in new[] { "balloon", "icon", "name" })
                Add<UnityEngine.UI.Image>(part, uiController.attemptSkillButtons[6].transform);
            uiController.attemptSkillButtonSecond = Add<UnityEngine.UI.Image>("attemptSkillButtonSecond", uiController.transform);
            uiController.attemptSkillButtonSecond.gameObject.AddComponent<UnityEngine.UI.Button>();
            uiController.uiSkillButtonGroupController = Add<Transform>("uiSkillButtonGroup", uiController.transform);
            Add<UnityEngine.UI.Image>("glow", Add<CanvasGroup>("group", uiController.uiSkillButtonGroupController).transform);
            uiController.uiSkillButtons = Enumerable.Range(1, Consts.SKILL_EQUIP_COUNT).Select(n =>
            {
                var uiSkillButton = Add<UISkillButton>("uiSkillButton" + n, uiController.uiSkillButtonGroupController);
                uiSkillButton.uiCoolTimeButton = Add<UICoolTimeButton>("uiCoolTimeButton", uiSkillButton.transform);
                return uiSkillButton;
            }).ToArray();

            popupController.skillChangePopup.cell = Prefab<SkillChangeScrollCell>("Prefabs/SkillChangeScrollCell").GetComponent<SkillChangeScrollCell>();
        }

        // Around the boss battle: the hero (its animation; the critical soldiers' spawn rate, the
        // level's BossSpawnRate; the support rates of the treasure box's rewards, none), the treasure box's times, drop rate and ribbon reward, the boss coin
        // bag's prefab, the four banners of BattleInformationController (each its own object), and
        // the HUD's core, rating and time-up parts.
        static void AddBattleResults(GameController gameController, UIController uiController, BattleInformationController battleInfo)
        {
            var hero = Add<HeroBehaviour>("Hero");
            hero.gameObject.AddComponent<Animation>();
            hero.FloatDict[(int)EnumDict.FloatType.strongSoldierSpawnRate] = -1f;
            hero.FloatDict[(int)EnumDict.FloatType.treasureBoxRewardCoin] = 0f;
            hero.FloatDict[(int)EnumDict.FloatType.treasureBoxRewardCandy] = 0f;
            gameController.HeroContoller = hero;
            gameController.TreasureBox_Time = 10f;
            gameController.TreasureBoxMoveTime = 1f;
            gameController.DropItemRate = 1f;
            gameController.TreasureBoxRewardRibbon = 2;
            Prefab<CoinBagBehavior>(Res.COIN_BAG_OBJECT);

            battleInfo.bossAlert = Add<BattleInformation>("bossAlert", battleInfo.transform, false);
            battleInfo.gatekeeperAlert = Add<BattleInformation>("gatekeeperAlert", battleInfo.transform, false);
            battleInfo.victory = Add<BattleInformation>("victory", battleInfo.transform, false);
            battleInfo.defeated = Add<BattleInformation>("defeated", battleInfo.transform, false);

            uiController.core = Add<SpriteRenderer>("core", uiController.transform).gameObject;
            Set(uiController, "evaluation", Add<EvaluationBehaviour>("evaluation", uiController.transform, false));
            Set(uiController, "timeUpUI", Add<Transform>("timeUpUI", uiController.transform, false).gameObject);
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
