// Stands in for the device's share sheet (SocialNetworks) and the billing service (InappPurchases):
// sharing logs one line; billing always answers unpaid, so only a test's own call sets unlock.
using UnityEngine;

public static class SocialNetworks
{
	public static void ShareURL (string title, string url)
	{
		Debug.Log ("SocialNetworks.ShareURL(" + title + ", " + url + ")");
	}
}

public class InappPurchases : MonoBehaviour
{
	public static bool unlock;
}
