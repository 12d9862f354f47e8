// Stand-in for the Google Mobile Ads plugin: banners and interstitials go through a stand-in
// client that implements the client interfaces in src/; it loads at once and prints when
// an ad is shown, hidden or destroyed. The rewarded video reports a finished view.
using System;
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        /// <summary>
        /// Width and height are dropped here, while the plugin's AdSize keeps them.
        /// </summary>
        public AdSize(int width, int height) { }
    }

    public class BannerView
    {
        IGoogleMobileAdsBannerClient cliente = new ClienteAnuncios();

        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { cliente.CreateBannerView(adUnitId, adSize, position); }

        /// <summary>A banner shows as soon as it loads.</summary>
        public void LoadAd(AdRequest request)
        {
            cliente.LoadAd(request);
            cliente.ShowBannerView();
        }

        public void Hide() { cliente.HideBannerView(); }

        public void Destroy() { cliente.DestroyBannerView(); }
    }

    public class InterstitialAd
    {
        IGoogleMobileAdsInterstitialClient cliente = new ClienteAnuncios();

        public InterstitialAd(string adUnitId) { cliente.CreateInterstitialAd(adUnitId); }

        public void LoadAd(AdRequest request) { cliente.LoadAd(request); }

        public bool IsLoaded() { return cliente.IsLoaded(); }

        public void Show() { cliente.ShowInterstitial(); }
    }

    public class Reward : EventArgs { }

    public class RewardBasedVideoAd
    {
        static RewardBasedVideoAd instancia;
        bool cargado;

        public static RewardBasedVideoAd Instance { get { return instancia ?? (instancia = new RewardBasedVideoAd()); } }

        public event EventHandler<Reward> OnAdRewarded;

        /// <summary>
        /// The video is loaded at once and the unit id is ignored, whereas in the plugin IsLoaded
        /// stays false until the network load ends.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId) { cargado = true; }

        public bool IsLoaded() { return cargado; }

        /// <summary>The view is always watched to the end.</summary>
        public void Show()
        {
            // The reward fires synchronously inside Show with no video played, so a caller's
            // handler runs before Show returns.
            cargado = false;
            Debug.Log("Anuncio: vídeo con recompensa visto");
            if (OnAdRewarded != null)
                OnAdRewarded(this, new Reward());
        }
    }
}

namespace GoogleMobileAds.Common
{
    using GoogleMobileAds.Api;

    internal class ClienteAnuncios : IGoogleMobileAdsBannerClient, IGoogleMobileAdsInterstitialClient
    {
        bool cargado;

        public void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        public void CreateInterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) { cargado = true; }

        public bool IsLoaded() { return cargado; }

        public void ShowBannerView() { Debug.Log("Anuncio: banner mostrado"); }

        public void HideBannerView() { Debug.Log("Anuncio: banner oculto"); }

        public void DestroyBannerView()
        {
            if (cargado)
                Debug.Log("Anuncio: banner destruido");
            cargado = false;
        }

        public void ShowInterstitial() { Debug.Log("Anuncio: intersticial mostrado"); }

        public void DestroyInterstitial()
        {
            Debug.Log("Anuncio: intersticial destruido");
            cargado = false;
        }
    }
}
