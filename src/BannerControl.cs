using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Keeps a single ad controller across scene loads and drives the banner and interstitial ads. The
/// interstitial is reloaded each time it closes.
/// </summary>
public class BannerControl : MonoBehaviour {

	public static BannerControl instance;
	string android_BannerID;			//Banner ID
	string android_InterstitialID;			//Interstitial ID
	
	string deviceID1;				//DeviceID1
	string deviceID2;				//DeviceID2
	string deviceID3;				//DeviceID3
	string deviceID4;				//DeviceID4
	
	BannerView bannerView;				//Banner View로 배너 정보를 저장하겠다
	InterstitialAd interstitialAd;
	
	bool show;
	
	void Awake () {
		// The first instance survives scene changes, and any later copy destroys its own
		// GameObject.
		if( instance == null )
		{
			instance = this;
			DontDestroyOnLoad(gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
		
		//반드시 직접 다시 적어줘야 한다.
		android_BannerID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
		android_InterstitialID = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";
		
		deviceID1 = "xxxxx";
		deviceID2 = "xxxxx";
		deviceID3 = "xxxxx";
		deviceID4 = "xxxxx";
	}
	
	
	public void RequestBanner(){
		
		string bannerId;
		
		bannerId = android_BannerID;
		
		// 광고 크기 설정
		bannerView = new BannerView(bannerId, AdSize.Banner, AdPosition.Bottom);
		
		// 광고를 불러오기 위해 AdRequest를 작성
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)	// 에뮬레이터	
			.AddTestDevice(deviceID1)			// 테스트 단말에 deviceID 등록
			.AddTestDevice(deviceID2)
			.AddTestDevice(deviceID3)
			.AddTestDevice(deviceID4)
			.Build();
		// 광고를 불러옴
		bannerView.LoadAd(request);
		
	}
	
	public void DestroyBanner () {
		
		bannerView.Destroy();
		
	}
	
	public void RequestInterstitial(){
		
		string interstitialId;
		
		interstitialId = android_InterstitialID;
		
		// 전면 광고 만들기
		interstitialAd = new InterstitialAd(interstitialId);
		
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)	// 에뮬레이터	
			.AddTestDevice(deviceID1)			// 테스트 단말에 deviceID 등록
			.AddTestDevice(deviceID2)
			.AddTestDevice(deviceID3)
			.AddTestDevice(deviceID4)
			.Build();
		
		// A new InterstitialAd is created on every request, so the close handler is attached to
		// each fresh ad.
		interstitialAd.OnAdClosed += InterstitialAd_OnAdClosed;
		
		//에디터에서 광고가 불러와지지 않을 경우, Test Mode가 체크되어 있는지 체크하고, Keywords에 test를 입력해볼 것
		interstitialAd.LoadAd(request);
		
	}
	
	//외부에서 호출하는 함수
	public void viewInterstitial(){
		// This only raises a flag. The ad is shown from OnGUI once it has finished loading, so
		// calling this early just queues one showing.
		show = true;
	}
	void OnGUI () {
		
		// 광고가 로드되어 있다면 광고를 보여준다.
		if( show && interstitialAd.IsLoaded() ){
			
			// The flag is cleared before Show so a single request shows the ad only once across
			// repeated OnGUI calls.
			show = false;
			
			// Show를 호출해야 광고가 표시된다. 로드하자마자 보여주면 낭패다.
			interstitialAd.Show();
		}
	}
	
	void InterstitialAd_OnAdClosed (object sender, EventArgs e)
	{
		// Closing the ad triggers destroy and reload, so the next viewInterstitial call has a new
		// ad to show.
		DestroyInterstitial();
	}
	
	
	public void DestroyInterstitial(){
		
		// Clearing show here stops a pending request from immediately showing the freshly
		// requested ad.
		show = false;
		interstitialAd.Destroy();
		RequestInterstitial();
		
	}
}
