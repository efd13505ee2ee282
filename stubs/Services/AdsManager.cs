// Stand-in for the game's bridge to its ad networks (interstitials and rewarded video). It shows
// no ad and pays no reward: it only keeps the requests it got, by method name.
using System.Collections.Generic;

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager ();
	public readonly List<string> requests = new List<string> ();
	public void PauseAndExitNoButtonFnWithoutChartboost () => requests.Add (nameof (PauseAndExitNoButtonFnWithoutChartboost));
	public void ShowAdmobInterstitial () => requests.Add (nameof (ShowAdmobInterstitial));
	public void UnityRewardedvideo () => requests.Add (nameof (UnityRewardedvideo));
}
