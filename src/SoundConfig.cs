/*
 * Wires the sound settings panel to the persistent SoundManager and to PlayerPrefs. Start finds
 * four volume sliders and a mute toggle by scene path, restores each saved value, and subscribes
 * handlers that push every change to an exposed mixer parameter and save it at once. Mute is
 * stored as 0 or 1 under MUTE. It is applied to SoundManager's shared volume.Mute flag, which
 * SoundManager copies to its own sources every frame, and to the slotmachine AudioSource. The
 * public methods are UI callbacks that slide panels with DOTween and hide the HUD and coast
 * objects while the config panel is open, then restore them on close.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UniRx;
using UnityEngine.Events;

public class SoundConfig : MonoBehaviour
{
	Toggle _mute;
	/// <summary>
	/// Reused for all four sliders in turn; each handler uses only its value argument, so
	/// reassigning this field after subscribing does not redirect earlier subscriptions.
	/// </summary>
	Slider slider;

	void Start ()
	{
		slider = GameObject.Find("Canvas/ConfigPanel/BGM/Slider").transform.GetComponent<Slider>();
		// The value is restored before subscribing, and the subscription sends it at once, so the
		// mixer gets the saved volume at launch.
		slider.value = PlayerPrefs.GetFloat("BGM_VOL",0);
		slider.OnValueChangedAsObservable().Subscribe(value =>
		{
			// The slider value goes unchanged to the exposed mixer parameter, so the slider's min
			// and max in the scene set the range that parameter can reach.
			SoundManager.Instance.mixer.SetFloat("BGMVolume",value);
			PlayerPrefs.SetFloat("BGM_VOL",value);
			// Saving inside the handler writes the setting to storage on every change instead of
			// waiting for the app to exit.
			PlayerPrefs.Save();
		}).AddTo(this);

		slider = GameObject.Find("Canvas/ConfigPanel/SE/Slider").transform.GetComponent<Slider>();
		slider.value = PlayerPrefs.GetFloat("SE_VOL",0);
		slider.OnValueChangedAsObservable().Subscribe(value =>
		{
			SoundManager.Instance.mixer.SetFloat("SEVolume",value);
			PlayerPrefs.SetFloat("SE_VOL",value);
			PlayerPrefs.Save();
		}).AddTo(this);

		slider = GameObject.Find("Canvas/ConfigPanel/SeaSound/Slider").transform.GetComponent<Slider>();
		slider.value = PlayerPrefs.GetFloat("SEASOUND",0);
		slider.OnValueChangedAsObservable().Subscribe(value =>
		{
			SoundManager.Instance.mixer.SetFloat("SeaSoundVolume",value);
			PlayerPrefs.SetFloat("SEASOUND",value);
			PlayerPrefs.Save();
		}).AddTo(this);

		slider = GameObject.Find("Canvas/ConfigPanel/SlotSound/Slider").transform.GetComponent<Slider>();
		// Unlike the other three sliders, a missing SLOTSOUND key defaults to -10 rather than 0,
		// so a first launch starts the slot channel at that lower value.
		slider.value = PlayerPrefs.GetFloat("SLOTSOUND",-10);
		slider.OnValueChangedAsObservable().Subscribe(value =>
		{
			SoundManager.Instance.mixer.SetFloat("SlotSoundVolume",value);
			PlayerPrefs.SetFloat("SLOTSOUND",value);
			PlayerPrefs.Save();
		}).AddTo(this);

		_mute = GameObject.Find("Canvas/ConfigPanel/Mute").GetComponent<Toggle>();
		{
		// Only 0 and 1 are handled; any other stored number leaves the toggle, the shared flag and
		// the slotmachine source as they were.
		switch (PlayerPrefs.GetInt("MUTE", 0))
		{
			case 0:
				_mute.isOn = false;
				SoundManager.Instance.volume.Mute = false;
				// The slotmachine source is set here directly because SoundManager's Update only
				// rewrites mute on the sources it created itself.
				GameObject.Find("slotmachine").GetComponent<AudioSource>().mute= false;   
				break;
			case 1:
				_mute.isOn = true;
				SoundManager.Instance.volume.Mute = true;
				GameObject.Find("slotmachine").GetComponent<AudioSource>().mute= true;   
				break;
		}
		//入力が切り替わったら呼ばれる関数
		_mute.onValueChanged.AddListener((bool value) =>
		{
			// This runs on each toggle change. Because the listener was attached only after isOn
			// was restored above, the restore itself did not come through here.
			if (value)
			{
				SoundManager.Instance.volume.Mute = true;
				GameObject.Find("slotmachine").GetComponent<AudioSource>().mute= true;   
				PlayerPrefs.SetInt("MUTE", 1);
				PlayerPrefs.Save();
			}
			else{
				SoundManager.Instance.volume.Mute = false;
				GameObject.Find("slotmachine").GetComponent<AudioSource>().mute= false;   
				PlayerPrefs.SetInt("MUTE", 0);
				PlayerPrefs.Save();
			}
		});
		}
	}

	/// <summary>
	/// Opens the main config panel. It slides ConfigPanel2 to x 0 over 0.3 s and moves RewardSwitch
	/// to x 740 over 1 s. It also hides the HUD items, shows the FadeBlack2 overlay and deactivates
	/// the coast fish objects and Beach. ConfigPanel2_Off undoes these steps.
	/// </summary>
	public void _windowON(Toggle toggle)
	{
		GameObject.Find("ConfigPanel2").transform.DOLocalMoveX(0, 0.3f);
		GameObject.Find("RewardSwitch").transform.DOLocalMoveX(740,1f);
		// Canvas children are reached with transform.Find because GameObject.Find skips inactive
		// objects, and these items are switched on and off between calls.
		GameObject.Find("Canvas").transform.Find("RewardBubble").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("Config").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("FisherManLevel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("NextLevel").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("FadeBlack2").gameObject.SetActive(true);
		GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(false);
		GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").gameObject.SetActive(false);
		GameObject.Find("Place").transform.Find("Coast").transform.Find("InstansFish").gameObject.SetActive(false);
		GameObject.Find("Place").transform.Find("Beach").gameObject.SetActive(false);
		SoundManager.Instance.PlaySE(0);
	}

	/// <summary>
	/// Swaps panels: the sound panel slides in while ConfigPanel2 jumps to x 1300 with a
	/// zero-length tween, which moves it without animation.
	/// </summary>
	public void SoundWindow_On()
	{
		GameObject.Find("ConfigPanel").transform.DOLocalMoveX(0, 0.3f);
		GameObject.Find("ConfigPanel2").transform.DOLocalMoveX(1300, 0f);
		GameObject.Find("Canvas").transform.Find("Config").gameObject.SetActive(false);
		SoundManager.Instance.PlaySE(0);
	}

	/// <summary>
	/// Reverse of SoundWindow_On; Config is not re-shown here and stays hidden until
	/// ConfigPanel2_Off.
	/// </summary>
	public void SoundWindow_Off()
	{
		GameObject.Find("ConfigPanel").transform.DOLocalMoveX(1300, 0f);
		GameObject.Find("ConfigPanel2").transform.DOLocalMoveX(0, 0.3f);
		SoundManager.Instance.PlaySE(16);
	}

	/// <summary>
	/// Same swap as SoundWindow_On, applied to HelpWindow.
	/// </summary>
	public void HelpWindow_On()
	{
		GameObject.Find("HelpWindow").transform.DOLocalMoveX(0, 0.3f);
		GameObject.Find("ConfigPanel2").transform.DOLocalMoveX(1300, 0f);
		GameObject.Find("Canvas").transform.Find("Config").gameObject.SetActive(false);
		SoundManager.Instance.PlaySE(0);
	}

	public void HelpWindow_Off()
	{
		GameObject.Find("HelpWindow").transform.DOLocalMoveX(1300, 0f);
		GameObject.Find("ConfigPanel2").transform.DOLocalMoveX(0, 0.3f);
		SoundManager.Instance.PlaySE(16);
	}

	/// <summary>
	/// Closes the config panel and restores what _windowON hid, choosing whether StartGame is shown
	/// from the gauge and the game state.
	/// </summary>
	public void ConfigPanel2_Off()
	{
		GameObject.Find("ConfigPanel2").transform.DOLocalMoveX(1300, 0f);
		GameObject.Find("Canvas").transform.Find("FadeBlack2").gameObject.SetActive(false);
		GameObject.Find("Canvas").transform.Find("Config").gameObject.SetActive(true);
		Image _fisherhp = GameObject.Find("Canvas/FisherHP/Gage").GetComponent<Image>();
		// An empty FisherHP gauge (fillAmount 0) shows StartGame on the coast, and any remaining
		// fill hides it; the fish objects come back either way.
		if(_fisherhp.fillAmount > 0)
		{
			GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").gameObject.SetActive(true);
			GameObject.Find("Place").transform.Find("Coast").transform.Find("InstansFish").gameObject.SetActive(true);
			if(GameManager.Instance._coast)
			{
				GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(false);
			}
		}
		else{
			GameObject.Find("Place").transform.Find("Coast").transform.Find("FishsAppear").gameObject.SetActive(true);
			GameObject.Find("Place").transform.Find("Coast").transform.Find("InstansFish").gameObject.SetActive(true);
			if(GameManager.Instance._coast)
			{
				GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(true);
			}
		}
		// This runs after the gauge test and can override it: with fillAmount 0.4, _coast true and
		// state FOOD_NONE, StartGame is first hidden and then shown.
		if(GameManager.Instance.currentGameState == GameState.FOOD_NONE && GameManager.Instance._coast)
		{
			GameObject.Find("Canvas").transform.Find("StartGame").gameObject.SetActive(true);
		}
		// Off the coast, FisherManLevel and NextLevel stay hidden as _windowON left them.
		if(GameManager.Instance._coast)
		{
			GameObject.Find("Canvas").transform.Find("FisherManLevel").gameObject.SetActive(true);
			GameObject.Find("Canvas").transform.Find("NextLevel").gameObject.SetActive(true);
		}
			GameObject.Find("Place").transform.Find("Beach").gameObject.SetActive(true);
		SoundManager.Instance.PlaySE(16);

	}
}
