/*
 * Internal contract for an interstitial ad backend: create by ad unit, load a request, query
 * IsLoaded, then show or destroy.
 */
namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;
    
    
    internal interface IGoogleMobileAdsInterstitialClient {
        
        // Methods
        void CreateInterstitialAd(string adUnitId);
        
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        
        bool IsLoaded();

        void ShowInterstitial();

        void DestroyInterstitial();
    }
}
