using UnityEngine;
using UnityEngine.Advertisements;

namespace AssemblyCSharp
{
	/// <summary>
	/// Plays the rewarded video when it is ready and pays coins when it has been watched.
	/// </summary>
	public class AdsVedio : MonoBehaviour
	{
		public static AdsVedio instace = null;

		public int reward_coin = 100;

		void Awake()
		{
			instace = this;
		}

		public void Show()
		{
			if (Advertisement.IsReady("rewardedVideo"))
			{
				Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
			}
		}

		private void HandleShowResult(ShowResult result)
		{
			if (result == ShowResult.Finished)
			{
				SceneStatusController.GetSingleton().ChangeCurrentCoin(reward_coin);
			}
		}
	}
}
