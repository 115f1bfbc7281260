/*
 * Supplies a cross-platform identifier whose iOS and Android ids both always return null.
 */
using UnityEngine;

namespace EasyMobile
{
    [System.Serializable]
    public class AdId : CrossPlatformId
    {
        public override string IosId
        {
            get { return null; }
        }

        public override string AndroidId
        {
            get { return null; }
        }
    }
}
