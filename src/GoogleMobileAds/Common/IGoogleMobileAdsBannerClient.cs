/*
 * Internal contract for a banner ad backend: create a view from ad unit, size and position, load a
 * request, then show, hide or destroy it.
 */
namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;
    
    
    internal interface IGoogleMobileAdsBannerClient {
        
        // Methods
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
        
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        
        void ShowBannerView();
        
        void HideBannerView();
        
        void DestroyBannerView();
    }
}
