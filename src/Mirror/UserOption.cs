using System;

namespace Mirror
{
    [Serializable]
    public class UserOption
    {
        /// <summary>
        /// Volumes and language are stored as given, with no range checks.
        /// </summary>
        public float bgmVolume;
        public float seVolume;
        public bool haptic;
        public int language;

        public UserOption()
        {
        }

        public UserOption(float bgmVolume, float seVolume, bool haptic, int language)
        {
            this.bgmVolume = bgmVolume;
            this.seVolume = seVolume;
            this.haptic = haptic;
            this.language = language;
        }

        /// <summary>
        /// 옵션을 저장합니다.
        /// </summary>
        public void Save()
        {
            UserData.Instance.userOption = this;
            SaveController.Instance.SaveGame();
        }
    }
}
