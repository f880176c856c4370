/*
 * Forwards public calls to static ad, analytics, purchase and leaderboard helpers, logging some of
 * them. It adds its rewarded-video handler to a static event in Start and removes it in OnDestroy.
 * When buying an item it passes itself as the listener, so it can take the result through
 * PurchaseSuccessful or PurchaseFailed.
 */
using UnityEngine;

public class exampleScript : MonoBehaviour,IGSSInAppPurchases {


	// Use this for initialization
	bool purchaseSuccess;
	void Start () {

		ConsoliAds.onRewardedVideoAdCompletedEvent +=onRewardedVideoAdCompleted;
	}

	void OnDestroy () {

		// Unsubscribing here stops the static event from keeping a reference to this destroyed
		// component and calling into it.
		ConsoliAds.onRewardedVideoAdCompletedEvent -=onRewardedVideoAdCompleted;
	}
	

	
	public  void purchaseIAppItem()
	{
		// The product identifier is fixed; this component is passed as the result listener.
		GSSInAppPurchases.PurchaseItem("com.gss.head.shooter.american.city.sniper.coin_pack1",this);
	}

	public void showBanner()
	{
		Debug.Log("Showing Banner.");
		ConsoliGSSUtills.showBanner();
	}

	public void hideBanner()
	{
		Debug.Log("Hiding Banner.");
		ConsoliGSSUtills.hideBanner();
	}

    public void showExitAd()
    {
		ConsoliGSSUtills.showExitAd();
		// The screen name is logged after the exit ad is requested.
		ConsoliGSSUtills.logScreen("showExitAd");

    }

	public void showRewardedVideo()
	{
        ConsoliGSSUtills.showRewardedVideo();
	}

	public void showPauseAd()
	{
		ConsoliGSSUtills.showAd(3);
	}

	public void showGamePlayAd()
	{
		ConsoliGSSUtills.showAd(2);
	}

    public void showMainMenu()
    {
		ConsoliGSSUtills.showAd(1);
    }


    public void logEvent()
    {
		ConsoliGSSUtills.logScreen("testScene");
    }

    public void sendFeedbackEmail()
    {
        ConsoliGSSUtills.sendFeedbackEmail();
    }

    public void rateApp()
    {
        ConsoliGSSUtills.openRateApp();
    }


	public void showAcievements()
	{
		GooglePlayCenterWrapper.showAcievements();
	}

    public void showLeaderboard()
    {
		GooglePlayCenterWrapper.showLeaderboard(string.Empty);
    }






	public void PurchaseSuccessful(string sku)
	{
		purchaseSuccess = true;
		Debug.Log("Purchase Success with SKU::"+ sku);
		
	}
	
	public void PurchaseFailed(string sku)
	{
		Debug.Log("Purchase Cancelled with SKU::"+ sku);
	}


    public void onRewardedVideoAdCompleted()
    {
        
		Debug.Log("Rewarded Video Ad Shown...User shall be reawarded Here.");
    }


	public void signinSuccess()
	{
		Debug.Log("Google Game Center SIgned in Success Client.");

	}

	public void signinFail()
	{
		Debug.Log("Google Game Center SIgned in FAIL Client.");
	}









}
