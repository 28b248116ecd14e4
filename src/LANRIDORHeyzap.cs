/*
 * Starts Heyzap ads when the scene starts, can open the mediation test suite, and can show a top
 * or bottom banner; after that it shows an interstitial about every 50 seconds.
 */
using UnityEngine;
 
 public class LANRIDORHeyzap : MonoBehaviour
 {
     public bool banner;
     public bool bannerIsBottom;
     public bool test;
     private float t;
     public string publisherId = "YOUR_HEYZAP_PUBLISHER_ID";
     private void Start() {
         // Starting above 50 makes the first interstitial show on the first Update.
         t = 107;
         HeyzapAds.start(publisherId, HeyzapAds.FLAG_NO_OPTIONS);
         if (test)
         {
             HeyzapAds.showMediationTestSuite();
         }
         if (banner)
         {
             if (bannerIsBottom)
             {
                 HZBannerAd.show(HZBannerAd.POSITION_BOTTOM);
             } else {
                 HZBannerAd.show(HZBannerAd.POSITION_TOP);
             }
         }
     }
    void Update()
    {
        t += Time.deltaTime;
        if (t > 50)
        {
            t = 0;
            HZInterstitialAd.show("default");
        }
    }

 }
