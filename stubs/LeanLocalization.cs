// Stand-in for the Lean Localization plug-in: keeps the current language; there are no translation tables here.
using UnityEngine;

namespace Lean
{
	public class LeanLocalization : MonoBehaviour
	{
		public static LeanLocalization Instance;

		public string CurrentLanguage;

		private void OnEnable()
		{
			Instance = this;
		}

		private void OnDisable()
		{
			if (Instance == this)
			{
				Instance = null;
			}
		}

		public void SetLanguage(string newLanguage)
		{
			CurrentLanguage = newLanguage;
		}
	}
}
