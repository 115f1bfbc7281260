using System;

namespace Mirror
{
    [Serializable]
    public class UserOption
    {
        /// <summary>
        /// Volumes and language are stored as given, with no range checks. Save has no body, so
        /// calling it stores nothing.
        /// </summary>
        public float bgmVolume;
        public float seVolume;
        public bool haptic;
        public int language;

        /// <summary>
        /// 옵션을 저장합니다.
        /// </summary>
        public void Save()
        {
        }
    }
}
