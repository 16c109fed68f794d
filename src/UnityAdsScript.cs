/*
 * Initializes Unity Ads with the given game ID when the object starts.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsScript : MonoBehaviour
{
    private void Start()
    {
        Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");
    }
}
