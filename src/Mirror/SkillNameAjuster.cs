using TMPro;
using UnityEngine;

namespace Mirror
{
    /// <summary>
    /// Sits on a skill slot's name text; topText is the role line above the name.
    /// </summary>
    public class SkillNameAjuster : MonoBehaviour
    {
        public TMP_Text topText;
    }
}
