// Stand-in for the interstitial ad plug-in, an ad service that is not rebuilt here: it shows no
// ad, and only logs that one was asked for.
using UnityEngine;

public class AdmobMIRETRA_Interstitial : MonoBehaviour
{
	void ShowInterstitial()
	{
		Debug.Log("interstitial ad asked for (stand-in: no ad shown)");
	}
}
