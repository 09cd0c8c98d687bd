/*
 * Sets up and exposes ad and store helpers: the first instance to start copies its inspector
 * settings into static fields, then creates a Google Mobile Ads banner and interstitial,
 * initialises Unity Ads and caches a Chartboost interstitial. Other scripts then call the static
 * show, hide, RateUs and LoadMoreFun methods without needing a reference to this component. Those
 * static methods depend on Start having run once, because the banner, the interstitial and the
 * copied ids are null until then.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using ChartboostSDK;

public class TsAdsManager : MonoBehaviour {

	[HeaderAttribute("Google Ad Id's")]
    public string PSBannerID = string.Empty;
	[SpaceAttribute(8)]
    public string PSInterstitialID = string.Empty;
	[SpaceAttribute(8)]
    public string PSUnityID = string.Empty;
	
	[SpaceAttribute(20)]
    public string GooglePackage = string.Empty;
	
	[SpaceAttribute(8)]
	[HeaderAttribute("Apple Ad Id's")]
    public string APBannerID = string.Empty;
	[SpaceAttribute(8)]
    public string APInterstitialID = string.Empty;
	[SpaceAttribute(8)]
    public string APUnityID = string.Empty;
	
	[SpaceAttribute(8)]
    public string AppleURL = string.Empty;
	
	[SpaceAttribute(20)]
    public AMPosition BannerPosition;
	
	[SpaceAttribute(20)]
	public AccountName GameAccount;
	
	[SpaceAttribute(20)]
	public GameType GameGenre;
	
	public bool IOSBannerTest;

    /// <summary>
    /// Static copies are made once in Start so that the static methods can read them.
    /// </summary>
    static string AMBannerLoc = null;
    static string AMInterstitialLoc;
    static string AndroidUnityIDLoc;
    static string IOSUnityIDLoc;
    static string AppleUrlLoc;
    static string BannerPosLoc;
	static string GooglePackageLoc;
	static string AccountNameLoc;
	static string GameGenreLoc;
    static bool BannerTestLoc;

	/// <summary>
	/// Set on the first Start so that later instances, e.g. after a scene reload, do not create the
	/// ads again.
	/// </summary>
	public static bool FirstTimeFlag;
   
    public static BannerView banner;
    public static InterstitialAd interstitial;

	void Start()
    {
        if (!FirstTimeFlag)
        {
			FirstTimeFlag = true ;
			BannerPosLoc = BannerPosition.ToString();
			AccountNameLoc = GameAccount.ToString();
			GameGenreLoc = GameGenre.ToString();
			AMBannerLoc = PSBannerID;
			AMInterstitialLoc = PSInterstitialID;
			AndroidUnityIDLoc = PSUnityID;
			GooglePackageLoc = GooglePackage;
            InitializeAdmobBanner();
            InitializeAdmobInterstitial();
			InitializeUnityAds();
			InitializeChartboost();
        }
    }
	
	
	static void InitializeAdmobBanner()
    {
        // BannerPosition's enum name decides placement: Top puts the banner at the top, and any
        // other value puts it at the bottom.
        if (BannerPosLoc.Equals("Top"))
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Top);
        }
		else
        {
            banner = new BannerView(AMBannerLoc, AdSize.SmartBanner, AdPosition.Bottom);
        }
        // The banner is shown right after its load is requested.
        banner.LoadAd(createAdRequest());
        banner.Show();
    }
	
	public static void InitializeAdmobInterstitial()
    {            
        interstitial = new InterstitialAd(AMInterstitialLoc); 
        interstitial.LoadAd(createAdRequest());
    }

	public static void ShowAdmobInterstitial()
    {
		// Requires InitializeAdmobInterstitial to have run, since interstitial is null before
		// then.
		interstitial.Show();
    }

    static AdRequest createAdRequest()
    {
        // Game2D requests are tagged for child-directed treatment; Game3D and any other genre get
        // a plain request.
        if (GameGenreLoc.Equals("Game2D"))
        { 
        	return new AdRequest.Builder().TagForChildDirectedTreatment(true).Build();
        }

        else if (GameGenreLoc.Equals("Game3D"))
        {                                        
			return new AdRequest.Builder().Build();
        }
		
		return new AdRequest.Builder().Build();
    }
    public static void VisibleAdmob()
    {
        banner.Show();
    }
    
	public static void HideAdmob()
    {
        banner.Hide();
    }
	
	public void InitializeUnityAds()
    {
		// Initialised only where Unity Ads is supported, and always with the Android id.
		if(Advertisement.isSupported)
		{
        	Advertisement.Initialize(AndroidUnityIDLoc);  
		}   
    }  
    
	public static void ShowUnityAd(ShowOptions options = null)
    {
		// When no Unity ad is ready, the interstitial is shown instead and the options are not
		// used, so their result callback never fires.
		if (Advertisement.IsReady())
		{
			Advertisement.Show(options); 
		}
        else
        {
            ShowAdmobInterstitial();
        }
    }
	
    void InitializeChartboost()
    {
         Chartboost.cacheInterstitial(CBLocation.Default);
    }

    public static void ShowChartboost()
    {
		Chartboost.showInterstitial(CBLocation.Default);
	}

	public static void RateUs()
    {
		// Store links open only while GameManager's exit dialog flag is off.
		if (!GameManager.Instance.b_ExitDialogEnable)
        {
            // The market: scheme opens the app's store page by its package id.
            Application.OpenURL("market://details?id=" + GooglePackageLoc);
        }
    }

	public static void LoadMoreFun()
    {
		if (!GameManager.Instance.b_ExitDialogEnable)
        {

			// Each account name maps to a store publisher search; a name that matches none of them
			// opens nothing.
			if (AccountNameLoc.Equals("JalvaNex"))
            {
				Application.OpenURL("market://search?q=pub:JalvaNex");
			}	
			else if (AccountNameLoc.Equals("GarleTec"))
            {
				Application.OpenURL("market://search?q=pub:GarleTec");
			}
			else if (AccountNameLoc.Equals("BrameFen"))
            {
				Application.OpenURL("market://search?q=pub:BrameFen");
			}
			else if (AccountNameLoc.Equals("TalriZa"))
            {
				Application.OpenURL("market://search?q=pub:TalriZa");
			}
			else if (AccountNameLoc.Equals("BrataLio"))
            {
				Application.OpenURL("market://search?q=pub:Top 3D Gamers");
			}
			else if (AccountNameLoc.Equals("SelvaLin"))
            {
				Application.OpenURL("market://search?q=pub:SelvaLin");
			}
			else if (AccountNameLoc.Equals("RenbeBex"))
            {
				Application.OpenURL("market://search?q=pub:RenbeBex");
			}
             
        }
    }
}
