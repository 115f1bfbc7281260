/*
 * Switches a menu button between locked and unlocked looks and sets its click handlers by the
 * button's GameObject name. The listener added in Awake shows the icon, and for moreButton opens
 * the more link, unless a guest login fails the ClientGuestLimit check. Lock and Unlock both
 * remove every listener, that one included.
 */
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;


namespace Mirror
{
	public class MenuButtonStatusController : MonoBehaviour
	{
		public GameObject iconObject;

		public GameObject lockObject;

		public Button button;

		public Text nameText;

		private void Awake()
		{
			button.onClick.AddListener(delegate
			{
				if (!(GameServiceManager.Instance.IsGuestLogin && !GameServiceManager.ClientGuestLimit(1f)))
				{
					lockObject.SetActive(false);
					iconObject.SetActive(true);
					string name = button.name;
					if (name != null && name == "moreButton")
					{
						OCBManager.Instance.RequestLinkWeb(OCBManager.ACTION_LINK_HYPER_LINK.HL_MORE);
						return;
					}
				}
			});
		}

		public void Lock()
		{
			lockObject.SetActive(true);
			iconObject.SetActive(false);
			// Cleared first so that each Lock leaves only the listener picked below.
			button.onClick.RemoveAllListeners();
			string name = button.name;
			if (name != null)
			{
				if (name == "homeMenuButton")
				{
					button.onClick.AddListener(delegate
					{
					});
					return;
				}
				if (name == "specialMenuButton")
				{
					button.onClick.AddListener(delegate
					{
						lockObject.SetActive(false);
						iconObject.SetActive(true);
						if (!GameServiceManager.Instance.IsGuestLogin || !GameServiceManager.ClientGuestLimit())
						{
							;
						}
					});
				}
			}
			else
			{
				button.onClick.AddListener(delegate
				{
				});
			}
		}

		public void Unlock()
		{
			lockObject.SetActive(false);
			iconObject.SetActive(true);
			button.onClick.RemoveAllListeners();
			string name = button.name;
			if (name != null && name == "userMenuButton")
			{
				// On unlock, only userMenuButton sets up its InformationButtonGetter.
				GetComponent<InformationButtonGetter>().SetParam();
			}
		}
	}
}
