using UnityEngine;

namespace Mirror
{
	/// <summary>
	/// Sits on the user menu button and fills in its information.
	/// </summary>
	public class InformationButtonGetter : MonoBehaviour
	{
		public void SetParam()
		{
		}
	}
}
