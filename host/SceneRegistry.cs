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
            Add<UIController>("UIController");
            Add<GameItemController>("GameItemController");
            Add<UpgradeCostCalcController>("UpgradeCostCalcController");
            Add<BattleInformationController>("BattleInformationController");
            Add<GameOverUIController>("GameOverUIController");
            Add<LoginBonusController>("LoginBonusController");
            Add<IdleBonusController>("IdleBonusController");
            Add<LoadingController>("LoadingController", null, false);
            AddPopups(Add<PopupController>("PopupController"));
        }

        static void BuildTitleScene()
        {
            AddSingletons();
            Add<TitleController>("TitleController");
            Add<ScenarioController>("ScenarioController");
            Add<ScenarioEventController>("ScenarioEventController");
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
        }

        static T Add<T>(string name, Transform parent = null, bool active = true) where T : Component
        {
            var go = new GameObject(name);
            go.transform.SetParent(parent, false);
            go.SetActive(active);
            return go.AddComponent<T>();
        }
    }
}
