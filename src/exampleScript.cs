/*
 * Exposes ad, purchase and game service actions as public methods, each passing straight to a
 * static helper. Purchase results come back through the IGSSInAppPurchases callbacks, and
 * completed rewarded videos arrive through a static event.
 */
using UnityEngine;

public class exampleScript : MonoBehaviour, IGSSInAppPurchases
{
	private bool purchaseSuccess=false;
	
	/// <summary>
	/// The handler added here is removed in OnDestroy. Because the event is static, it would
	/// otherwise keep a reference to this object after it is destroyed and still call it.
	/// </summary>
	void Start ()
	{
		// Subscribe to event which is invoked when user has successfully watched video.
		ConsoliAds.onRewardedVideoAdCompletedEvent += onRewardedVideoAdCompleted;
	}

	void OnDestroy ()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= onRewardedVideoAdCompleted;
	}
	
	public void purchaseIAppItem ()
	{
		// Passes this object as the listener, so the result arrives later through
		// PurchaseSuccessful or PurchaseFailed rather than as a return value.
		PELDERIXInAppPurchases.PurchaseItem("com.pelderix.head.shooter.american.city.sniper.coin_pack1", this);
	}
	public void showBanner ()
	{
		Debug.Log ("Showing Banner.");
		ConsoliPELDERIXUtills.showBanner ();
	}
	
	public void hideBanner ()
	{
		Debug.Log ("Hiding Banner.");
		ConsoliPELDERIXUtills.hideBanner ();
	}
	
	public void showExitAd ()
	{
		//Set add as exit add to pop immediate full screen ads
		ConsoliPELDERIXUtills.showExitAd ();
		ConsoliPELDERIXUtills.logScreen ("showExitAd");
	}
	
	public void showRewardedVideo ()
	{
		ConsoliPELDERIXUtills.showRewardedVideo ();
	}
	
	public void showPauseAd ()
	{
		ConsoliPELDERIXUtills.showAd (3);
	}
	
	public void showGamePlayAd ()
	{
		ConsoliPELDERIXUtills.showAd (2);
	}
	
	public void showMainMenu ()
	{
		ConsoliPELDERIXUtills.showAd (1);
	}
	
	public void logEvent ()
	{
		ConsoliPELDERIXUtills.logScreen ("testScene");
	}
	
	public void sendFeedbackEmail ()
	{
		//send email to support team
		ConsoliPELDERIXUtills.sendFeedbackEmail ();
	}
	
	public void rateApp ()
	{
		//send rate app to player store
		ConsoliPELDERIXUtills.openRateApp ();
	}

	public void showAcievements(){
		GooglePlayCenterWrapper.showAcievements();
	}
	
	public void showLeaderboard(){
		GooglePlayCenterWrapper.showLeaderboard(string.Empty);
	}
	/// <summary>
	/// Only sets purchaseSuccess and logs the item; nothing here grants the purchased item.
	/// </summary>
	public void PurchaseSuccessful(string sku){
		purchaseSuccess=true;
		Debug.Log ("Purchase Success with SKU::"+sku);
	}
	public void PurchaseFailed(string sku){

			Debug.Log ("Purchase Cancelled with SKU::"+sku);
	}
	
	public void onRewardedVideoAdCompleted ()
	{
		Debug.Log ("Rewarded Video Ad Shown...User shall be reawarded Here.");
	}
	
	public void signinSuccess ()
	{
		Debug.Log ("Google Game Center SIgned in Success Client.");
	}
	
	public void signinFail ()
	{
		Debug.Log ("Google Game Center SIgned in FAIL Client.");
	}
}
