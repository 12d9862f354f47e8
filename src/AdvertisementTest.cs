using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Rewarded videos. Only a view watched to the end pays: BannerE gives 3 energy and BannerD fills
/// the gold up to 10.
/// </summary>
public class AdvertisementTest {

	static RewardBasedVideoAd video;
	static bool premioOro;

	public static void BannerE(){
		Mostrar (false);
	}
	public static void BannerD(){
		Mostrar (true);
	}
	static void Mostrar(bool oro){
		// Subscribed once; the flag tells the reward which prize the last video was for.
		if (video == null) {
			video = RewardBasedVideoAd.Instance;
			video.OnAdRewarded += Recompensa;
		}
		premioOro = oro;
		video.LoadAd (new AdRequest.Builder ().Build (), "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX");
		if (video.IsLoaded ()) {
			video.Show ();
		}
	}
	static void Recompensa(object sender, Reward args){
		if (premioOro) {
			Inventario.oro = 10;
		} else {
			Inventario.energia += 3;
		}
		Inventario.Guardar ();
	}
}
