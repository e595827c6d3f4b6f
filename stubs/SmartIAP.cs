// Stand-in for SmartIAP, the store plug-in (a billing service, not rebuilt). It answers unpaid: it prints
// that the purchase was not paid and nothing else happens. Only a test's own call sets betaald; then the
// store's answer is the message named after the product id, sent to the scene's scripts.
using UnityEngine;

public class SmartIAP
{
	static SmartIAP instantie = new SmartIAP();

	public bool betaald;

	public static SmartIAP Instance()
	{
		return instantie;
	}

	public void Purchase(string id)
	{
		if (!betaald)
		{
			Debug.Log("store: the purchase of " + id + " was not paid");
			return;
		}
		foreach (GameObject g in GameObject.alle.ToArray()) if (g.activeInHierarchy) g.SendMessage(id);
	}
}
