using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;

public class NewAds : MonoBehaviour
{
    void Start(){
        Advertisement.Initialize("YOUR_GAME_ID",true); //Initialized the ad to be ready to show.
    }

    /// <summary>
    /// Polls once per frame until an ad is ready, then shows it; if none ever becomes ready the
    /// coroutine keeps waiting.
    /// </summary>
    public IEnumerator ShowAdWhenReady()
    {
        while(!Advertisement.IsReady()){ //Wait for the ad to be initialized
            yield return null;
        }
            Advertisement.Show(); //Show the add once it's ready
    }

    /// <summary>
    /// For the ad button: a Button can only call a void method, so this starts the coroutine.
    /// </summary>
    public void ShowAd()
    {
        StartCoroutine(ShowAdWhenReady());
    }
}
