/*
 * Handles every numbered HUD button press by swapping panels, camera position, sounds and game
 * flags. Each call first looks up a fixed set of scene objects by name, then switches on the
 * number to either open or close one panel. Panels slide in or out with DOTween, HUD buttons are
 * shown or hidden, and flags on GameManager are read and written. Private booleans remember which
 * panel is open, so the next press of the same button runs the reverse branch; `_switch` is read
 * and written by both case 1 and case 4. Closing branches call NewAlartSwitch to restore badge
 * objects from GameManager flags, and opening branches call NewAlartSwitchOff.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Holds per-instance toggle state, so each scene object carrying this component keeps its own open
/// or closed flags.
/// </summary>
public class Button : MonoBehaviour {

	/// <summary>
	/// True while the panel opened by case 1 or case 4 is open; the opening branch of each sets it
	/// and the closing branch of each clears it.
	/// </summary>
	private bool _switch = false;
	/// <summary>
	/// True while the inventory panel from case 3 is open; cases 1 and 4 also reset it to false
	/// whenever they run a branch.
	/// </summary>
	private bool _switch3 = false;
	/// <summary>
	/// Open or closed flag for the book in case 5, independent of the other two toggles.
	/// </summary>
	private bool _switch4 = false;

	/// <summary>
	/// Counts switches to the coast view; for example 0→1→2→3, and at 3 (&gt; 2) an interstitial is
	/// shown and the count returns to 0, so one in every three such switches shows it.
	/// </summary>
	private int _banner = 0;

	/// <summary>
	/// Scratch buffer for the inventory save in case 3; it is filled with 20 entries and cleared
	/// right after the names are written.
	/// </summary>
	public List<GameObject> ItemList = new List<GameObject> ();

	/// <summary>
	/// `number` selects the button: 1, 2/6, 3, 4 or 5, and any other value matches no case. All
	/// named lookups below run before the switch on every call, so if any of those objects is
	/// absent, `.gameObject` on the null Transform throws before any case runs.
	/// </summary>
	public void ButtonPush(int number){
		
		// Full-screen overlay whose alpha dims the scene behind an open panel and hides the camera
		// jump in cases 2/6.
		Image _alfa = GameObject.Find ("FadeBlack").GetComponent<Image> ();

		GameObject mainCamera = GameObject.Find ("Main Camera");
		GameObject place = GameObject.Find ("Place");
		GameObject beach = place.transform.Find ("Beach").gameObject;
		GameObject coast = place.transform.Find ("Coast").gameObject;

		GameObject canvas = GameObject.Find ("Canvas");
		GameObject food = canvas.transform.Find ("Food").gameObject;
		GameObject inventory = canvas.transform.Find ("Inventory").gameObject;
		GameObject zukan = canvas.transform.Find ("Zukan").gameObject;

		GameObject button = canvas.transform.Find ("Button").gameObject;
		GameObject foodTool = canvas.transform.Find ("FoodTool").gameObject;

		GameObject listButton = button.transform.Find ("List_Button").gameObject;
		GameObject placeButton = button.transform.Find ("Place_Button").gameObject;
		GameObject itemButton = button.transform.Find ("Item_Button").gameObject;
		GameObject zukanButton = button.transform.Find ("Zukan_Button").gameObject;
		GameObject bookButton = button.transform.Find ("Book_Button").gameObject;

		GameObject fisherHP = canvas.transform.Find ("FisherHP").gameObject;
		GameObject itemTool = canvas.transform.Find ("ItemTool").gameObject;
		GameObject score = canvas.transform.Find ("Score").gameObject;

		GameObject fisherManLevel = canvas.transform.Find ("FisherManLevel").gameObject;
		GameObject nextLevel = canvas.transform.Find ("NextLevel").gameObject;
		GameObject trashBox = canvas.transform.Find ("TrashBox").gameObject;
		GameObject config = canvas.transform.Find ("Config").gameObject;
		GameObject rewardSwitch = canvas.transform.Find ("RewardSwitch").gameObject;

		switch (number) {
		// The first Text among this object's children is toggled between two fixed labels; it
		// stays in step with `_switch` only if both start in matching states.
		case 1: //エサボタン
			Text[] texts1 = this.gameObject.GetComponentsInChildren<Text> ();
			texts1 [0].text = texts1 [0].text == "エサ" ? "戻る" : "エサ";

			SoundManager.Instance.PlaySE (0);

			// Closing branch: restores the scene and HUD that the opening branch below hid.
			if (_switch == true) {
				_alfa.DOFade (0.0f, 0.5f);

				// A duration of 0 snaps the panel off-screen at once instead of animating it.
				food.transform.DOLocalMoveX (640f, 0f);
				beach.SetActive (true);
				// Coast children are addressed by index (6, 7, 8), so reordering Coast's children
				// in the hierarchy changes which objects are toggled here.
				coast.transform.GetChild (8).gameObject.SetActive (true);
				listButton.SetActive (true);
				placeButton.SetActive (true);
				itemButton.SetActive (true);
				zukanButton.SetActive (true);
				// While `_tuto4` is set, config and level displays stay hidden.
				if (!GameManager.Instance._tuto4) {
					config.SetActive (true);
					fisherManLevel.SetActive (true);
					nextLevel.SetActive (true);
				}
				_switch = false;
				_switch3 = false;

				Image fillGage = GameObject.Find ("Canvas/FoodTool/Fill/Gage").GetComponent<Image> ();
				// A gauge at or above 0.99 counts as full; it spawns the AirBubbles prefab and
				// plays sound 12.
				if (fillGage.fillAmount >= 0.99f) {
					Instantiate (Resources.Load ("Prefabs/AirBubbles") as GameObject);
					SoundManager.Instance.PlaySE (12);
				}

				// During the tutorial, tuto1 or tuto2 is shown depending on `_tuto1`, and tuto3 is
				// always hidden afterwards.
				if (GameManager.Instance._tutoswitch == true && GameManager.Instance._tuto1) {
					GameObject.Find ("Canvas").transform.Find ("tuto1").gameObject.SetActive (true);
				} else if (GameManager.Instance._tutoswitch == true && GameManager.Instance._tuto1 == false) {
					GameObject.Find ("Canvas").transform.Find ("tuto2").gameObject.SetActive (true);
				}
				GameObject.Find ("Canvas").transform.Find ("tuto3").gameObject.SetActive (false);

				// StartGame appears when the state is FOOD_NONE outside the tutorial, or below
				// when the HP gauge is empty, which also darkens FadeBlack3 to 0.8.
				if (GameManager.Instance.currentGameState == GameState.FOOD_NONE && GameManager.Instance._tutoswitch == false) {
					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);
				}

				Image fillGage2 = GameObject.Find ("Canvas/FisherHP/Gage").GetComponent<Image> ();
				if (fillGage2.fillAmount <= 0f) {
					GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0.8f, 0.5f);

					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);
				}

				// Coast children 6 and 7 are visible only when the game state is not FOOD_NONE.
				if (GameManager.Instance.currentGameState == GameState.FOOD_NONE) {
					coast.transform.GetChild (6).gameObject.SetActive (false);
					coast.transform.GetChild (7).gameObject.SetActive (false);
				} else {
					coast.transform.GetChild (6).gameObject.SetActive (true);
					coast.transform.GetChild (7).gameObject.SetActive (true);
				}

				NewAlartSwitch ();

			} else {
				// Opening branch: the fishing line sprite is reset to size 0.05×1 and every child
				// under Bone is destroyed; Unity defers Destroy to the end of the frame, so
				// removing children while iterating the transform is allowed.
				GameObject line = GameObject.Find ("Place/Coast/Boat_Fisher/Blow_Anim/Fishing line_0000");
				SpriteRenderer spriteR = line.GetComponent<SpriteRenderer> ();
				spriteR.size = new Vector2 (0.05f, 1);

				GameObject bones = GameObject.Find ("Place/Coast/Bone");
				foreach (Transform child in bones.transform) {
					Destroy (child.gameObject);
				}

				// Dims to 0.6 and slides the panel in to x -540 over 0.3 s.
				_alfa.DOFade (0.6f, 0.3f);
				food.transform.DOLocalMoveX (-540f, 0.3f);
				beach.SetActive (false);
				coast.transform.GetChild (6).gameObject.SetActive (false);
				coast.transform.GetChild (7).gameObject.SetActive (false);
				coast.transform.GetChild (8).gameObject.SetActive (false);
				// The list button stays visible while the other HUD buttons are hidden.
				listButton.SetActive (true);
				placeButton.SetActive (false);
				itemButton.SetActive (false);
				zukanButton.SetActive (false);
				fisherManLevel.SetActive (false);
				nextLevel.SetActive (false);
				config.SetActive (false);

				GameObject.Find ("Canvas").transform.Find ("RewardBubble").gameObject.SetActive (false);

				_switch = true;
				_switch3 = false;

				GameObject.Find ("Canvas").transform.Find ("tuto1").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("tuto2").gameObject.SetActive (false);

				GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (false);
				GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0f, 0.5f);

				// Every badge is hidden while the panel is open; the closing branch re-shows them
				// from flags.
				NewAlartSwitchOff ();
			}
			break;
		case 2:
		// Cases 2 and 6 share this body, which toggles between two camera positions by `_coast`
		// and is ignored entirely while `_tutoswitch` is set.
		case 6: //チェンジボタン
			if (GameManager.Instance._tutoswitch) {
				return;
			}
			Text texts2 = GameObject.Find ("Canvas/Button/Place_Button/Text").GetComponent<Text> ();

			SoundManager.Instance.PlaySE (0);

			// Going to the coast view: sets the label and swaps BGM and sea loops with 5-second
			// fades, sea loop 0 in and 1 out.
			if (GameManager.Instance._coast == false) {
				texts2.text = "沖へ";
				SoundManager.Instance.PlayBGM_FadeIn (0, 5.0f);
				SoundManager.Instance.PlaySea_FadeIn (0, 5.0f);
				SoundManager.Instance.StopSea_FadeOut (1, 5.0f);

				GameObject.Find ("RewardSwitch").transform.DOLocalMoveX (740, 1);

				_banner = _banner + 1;
				if (_banner > 2) {
					BannerControl.instance.viewInterstitial ();
					_banner = 0;
				}
					

				// Appended tweens play one after another: fade to black over 0.3 s, snap the
				// camera to x 0 with a zero-length tween, then fade back over 0.4 s. The camera
				// therefore moves while the screen is black. The statements after the sequence run
				// immediately, not after it finishes.
				var sequence = DOTween.Sequence ();
				sequence.Append (
					_alfa.DOFade (1f, 0.3f)
				);
				sequence.Append (
					mainCamera.transform.DOLocalMoveX (0f, 0f)
				);
				sequence.Append (
					_alfa.DOFade (0f, 0.4f)
				);

				// HUD for the coast view; the book button is only available in the other view.
				listButton.SetActive (true);
				itemButton.SetActive (true);
				zukanButton.SetActive (true);
				fisherManLevel.SetActive (true);
				nextLevel.SetActive (true);
				bookButton.SetActive (false);

				// `_coast` is read by NewAlartSwitch and by the next press of this button to
				// choose the branch.
				GameManager.Instance._coast = true;

				// Empty HP gauge darkens FadeBlack3 and offers StartGame; FOOD_NONE also offers
				// StartGame.
				Image fillGage = GameObject.Find ("Canvas/FisherHP/Gage").GetComponent<Image> ();
				if (fillGage.fillAmount <= 0f) {
					GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0.8f, 0.5f);

					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);
				}

				if (GameManager.Instance.currentGameState == GameState.FOOD_NONE) {
					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);
				}
				// NewAlart2 and NewAlart4 reappear if flagged, and NewAlart5B replaces NewAlart5
				// in this view.
				if (GameManager.Instance._newalart4) {
					GameObject.Find ("Canvas").transform.Find ("NewAlart4").gameObject.SetActive (true);
				}
				GameObject.Find ("Canvas").transform.Find ("NewAlart5").gameObject.SetActive (false);
				if (GameManager.Instance._newalart2) {
					GameObject.Find ("Canvas").transform.Find ("NewAlart2").gameObject.SetActive (true);
				}
				GameObject.Find ("Canvas").transform.Find ("RewardBubble").gameObject.SetActive (false);
				if (GameManager.Instance._newalart5) {
					GameObject.Find ("Canvas").transform.Find ("NewAlart5B").gameObject.SetActive (true);
				}
				GameObject.Find ("Canvas").transform.Find ("LoadError").gameObject.SetActive (false);
			} else {
				// Leaving the coast view: mirrors the branch above with the camera at x 13.75 and
				// sea loop 1 in place of 0.
				texts2.text = "島へ";

				SoundManager.Instance.StopBGM_FadeOut (0, 5.0f);
				SoundManager.Instance.PlaySea_FadeIn (1, 5.0f);
				SoundManager.Instance.StopSea_FadeOut (0, 5.0f);
				// RewardSwitch slides back to x 448 only when `_reward` is set; otherwise it stays
				// where the other branch left it.
				if (GameManager.Instance._reward) {
					GameObject.Find ("RewardSwitch").transform.DOLocalMoveX (448, 1);
				}

				var sequence2 = DOTween.Sequence ();
				sequence2.Append (
					_alfa.DOFade (1f, 0.3f)
				);
				sequence2.Append (
					mainCamera.transform.DOLocalMoveX (13.75f, 0f)
				);
				sequence2.Append (
					_alfa.DOFade (0f, 0.3f)
				);

				// The fishing line is reset here as well, as when a panel opens.
				GameObject line = GameObject.Find ("Place/Coast/Boat_Fisher/Blow_Anim/Fishing line_0000");
				SpriteRenderer spriteR = line.GetComponent<SpriteRenderer> ();
				spriteR.size = new Vector2 (0.05f, 1);

				listButton.SetActive (false);
				itemButton.SetActive (false);
				zukanButton.SetActive (false);
				fisherManLevel.SetActive (false);
				nextLevel.SetActive (false);
				bookButton.SetActive (true);

				GameManager.Instance._coast = false;

				// StartGame and the FadeBlack3 dimming are cleared in this view.
				GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (false);
				GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0f, 0.5f);

				// NewAlart5 replaces NewAlart5B here, the reverse of the other branch.
				if (GameManager.Instance._newalart5) {
					GameObject.Find ("Canvas").transform.Find ("NewAlart5").gameObject.SetActive (true);
					GameObject.Find ("Canvas").transform.Find ("NewAlart5B").gameObject.SetActive (false);
				}
				GameObject.Find ("Canvas").transform.Find ("NewAlart4").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("NewAlart2").gameObject.SetActive (false);
			}

			break;
		case 3: //道具ボタン
			// Ignored while the tutorial is at its `_tuto1` step.
			if (GameManager.Instance._tutoswitch == true && GameManager.Instance._tuto1) {
				return;
			}

			// `item_used3` is the item currently in the tool slot of the item tool.
			GameObject item_use3 = GameObject.Find ("Canvas/ItemTool/ITEM_USED/Sheet/Cell");
			GameObject item_used3 = item_use3.transform.GetChild (0).gameObject;

			GameObject item_mix1 = GameObject.Find ("Canvas/Inventory/ITEM_MIX/Sheet/Cell_1_Mix");
			GameObject item_mix2 = GameObject.Find ("Canvas/Inventory/ITEM_MIX/Sheet/Cell_2_Mix");
			GameObject item_mix3 = GameObject.Find ("Canvas/Inventory/ITEM_MIX/Sheet/Cell_3_Mix");
			GameObject item_trash = GameObject.Find ("Canvas/TrashBox/Sheet/box_cell");

			// Empty cells hold a child named "Item_non(Clone)". The guards are checked in order:
			// mix cells occupied, tool slot empty outside the tutorial, trash occupied. The first
			// match shows a message and plays limit sound 6. None of the three guards checks
			// `_switch3`, so a matching guard stops the inventory both from opening and from
			// closing.
			if (item_mix1.transform.GetChild (0).name != "Item_non(Clone)" || item_mix2.transform.GetChild (0).name != "Item_non(Clone)" || item_mix3.transform.GetChild (0).name != "Item_non(Clone)") {
				GameObject.Find ("Canvas").transform.Find ("SystemSpeech").gameObject.SetActive (true);

				Text textToCombine = GameObject.Find ("SystemSpeech/Text").GetComponent<Text> ();
				textToCombine.text = "作業台に道具が置きっぱなしです";
				
				SoundManager.Instance.PlayLimit (6);
			
			} else if (item_used3.name == "Item_non(Clone)" && GameManager.Instance._tutoswitch == false) { 
				GameObject.Find ("Canvas").transform.Find ("SystemSpeech").gameObject.SetActive (true);

				Text textToCombine = GameObject.Find ("SystemSpeech/Text").GetComponent<Text> ();
				textToCombine.text = "道具をセットしましょう";
				
				SoundManager.Instance.PlayLimit (6);
			
			} else if (item_trash.transform.GetChild (0).name != "Item_non(Clone)") {
				GameObject.Find ("Canvas").transform.Find ("SystemSpeech").gameObject.SetActive (true);

				Text textToCombine = GameObject.Find ("SystemSpeech/Text").GetComponent<Text> ();
				textToCombine.text = "ゴミ箱から道具を戻しましょう";
				
				SoundManager.Instance.PlayLimit (6);
			
			} else {
				// Reached only when no guard matched; toggles the label and then opens or closes
				// by `_switch3`.
				Text[] texts3 = this.gameObject.GetComponentsInChildren<Text> ();
				texts3 [0].text = texts3 [0].text == "道具" ? "戻る" : "道具";

				SoundManager.Instance.PlaySE (0);

				// Closing the inventory: panel snaps to x 740 and the trash box slides back to x
				// -600.
				if (_switch3 == true) {
					_alfa.DOFade (0.0f, 0.5f);
					GameManager.Instance._inv = false;
					inventory.transform.DOLocalMoveX (740, 0f);

					beach.SetActive (true);
					coast.transform.GetChild (8).gameObject.SetActive (true);
					listButton.SetActive (true);
					placeButton.SetActive (true);
					itemButton.SetActive (true);
					zukanButton.SetActive (true);
					trashBox.transform.DOLocalMoveX (-600f, 0.3f);
					if (!GameManager.Instance._tuto4) {
						config.SetActive (true);
						fisherManLevel.SetActive (true);
						nextLevel.SetActive (true);
					}

					// The tool cell becomes drag-only while the inventory is closed and
					// swap-capable while it is open, so the tool can only be exchanged inside the
					// panel.
					item_use3.GetComponent<DragAndDropCell> ().cellType = DragAndDropCell.CellType.DragOnly;
					foodTool.transform.DOLocalMoveX (120f, 0.1f);

					_switch = false;
					_switch3 = false;

					// Item tool shrinks to 0.45 scale at (-144, 886); the opening branch restores
					// scale 1 at (-150, 600).
					itemTool.transform.DOLocalMove (new Vector3 (-144f, 886f, 0f), 0.2f);
					itemTool.transform.DOScale (new Vector3 (0.45f, 0.45f, 1f), 0.2f);

					// Closing with "Item_def3" in the tool slot during the tutorial advances to
					// tutorial mode 4, clears `_tutoswitch` and writes TUTO_SWITCH = 1 to
					// PlayerPrefs at once.
					if (GameManager.Instance._tutoswitch == true && item_used3.name == "Item_def3") {
						GameManager.Instance._tuto2 = false;
						GameManager.Instance._tuto3 = true;
						GameManager.Instance._tutomode = 4;
						GameObject.Find ("Canvas").transform.Find ("tuto2").gameObject.SetActive (false);

						GameManager.Instance._tutoswitch = false;
						PlayerPrefs.SetInt ("TUTO_SWITCH", 1);
						PlayerPrefs.Save ();
					} else if (GameManager.Instance._tutoswitch == true) {
						GameObject.Find ("Canvas").transform.Find ("tuto2").gameObject.SetActive (true);
					}
					GameObject.Find ("Canvas").transform.Find ("tuto3").gameObject.SetActive (false);

					// With `_tuto4` and "Item_def3", tuto4 snaps to x 0 and the main buttons
					// enabled above are hidden again; this must follow those SetActive calls to
					// override them.
					if (GameManager.Instance._tuto4 == true && item_used3.name == "Item_def3") {
						GameObject.Find ("Canvas").transform.Find ("tuto4").transform.DOLocalMoveX (0f, 0f);
						SoundManager.Instance.PlaySE (5);
						listButton.SetActive (false);
						placeButton.SetActive (false);
						itemButton.SetActive (false);
						zukanButton.SetActive (false);
						coast.transform.GetChild (6).gameObject.SetActive (false);
						coast.transform.GetChild (7).gameObject.SetActive (false);

						GameManager.Instance._tutoswitch = false;
						PlayerPrefs.SetInt ("TUTO_SWITCH", 1);
						PlayerPrefs.Save ();

					}

					// アイテムとったらセーブ
					GameObject itemGet = GameObject.Find ("Canvas/Inventory/ITEM_GET/Sheet");
					// The sheet must have at least 20 cells, each with a child, or GetChild
					// throws. Index i is saved under key "Item_Cell_" + (i + 1), so ItemList[0]
					// goes to Item_Cell_1 and ItemList[19] to Item_Cell_20.
					for (int i = 0; i < 20; i++) {
						ItemList.Add (itemGet.transform.GetChild (i).GetChild (0).gameObject);
					}
					PlayerPrefs.SetString ("Item_Cell_1", ItemList [0].name);
					PlayerPrefs.SetString ("Item_Cell_2", ItemList [1].name);
					PlayerPrefs.SetString ("Item_Cell_3", ItemList [2].name);
					PlayerPrefs.SetString ("Item_Cell_4", ItemList [3].name);
					PlayerPrefs.SetString ("Item_Cell_5", ItemList [4].name);
					PlayerPrefs.SetString ("Item_Cell_6", ItemList [5].name);
					PlayerPrefs.SetString ("Item_Cell_7", ItemList [6].name);
					PlayerPrefs.SetString ("Item_Cell_8", ItemList [7].name);
					PlayerPrefs.SetString ("Item_Cell_9", ItemList [8].name);
					PlayerPrefs.SetString ("Item_Cell_10", ItemList [9].name);
					PlayerPrefs.SetString ("Item_Cell_11", ItemList [10].name);
					PlayerPrefs.SetString ("Item_Cell_12", ItemList [11].name);
					PlayerPrefs.SetString ("Item_Cell_13", ItemList [12].name);
					PlayerPrefs.SetString ("Item_Cell_14", ItemList [13].name);
					PlayerPrefs.SetString ("Item_Cell_15", ItemList [14].name);
					PlayerPrefs.SetString ("Item_Cell_16", ItemList [15].name);
					PlayerPrefs.SetString ("Item_Cell_17", ItemList [16].name);
					PlayerPrefs.SetString ("Item_Cell_18", ItemList [17].name);
					PlayerPrefs.SetString ("Item_Cell_19", ItemList [18].name);
					PlayerPrefs.SetString ("Item_Cell_20", ItemList [19].name);

					PlayerPrefs.Save ();

					// Without this Clear the next save would append after these entries, and
					// indexes 0–19 would still hold this save's objects.
					ItemList.Clear ();


					// FOOD_NONE offers StartGame and hides coast children 6 and 7; otherwise they
					// are shown unless `_tuto4` is set, which keeps the tuto4 hiding above in
					// effect.
					if (GameManager.Instance.currentGameState == GameState.FOOD_NONE) {
						GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);

						coast.transform.GetChild (6).gameObject.SetActive (false);
						coast.transform.GetChild (7).gameObject.SetActive (false);
					} else if (!GameManager.Instance._tuto4) {
						coast.transform.GetChild (6).gameObject.SetActive (true);
						coast.transform.GetChild (7).gameObject.SetActive (true);
					}

					// Empty HP gauge also moves FadeBlack3 to local y -592 while darkening it.
					Image fillGage3 = GameObject.Find ("Canvas/FisherHP/Gage").GetComponent<Image> ();
					if (fillGage3.fillAmount <= 0) {
						GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0.8f, 0.5f);

						GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);
						GameObject.Find ("FadeBlack3").transform.DOLocalMoveY (-592, 0.5f);
					}
					NewAlartSwitch ();

				} else {
					// Opening the inventory: line reset and bone cleanup as in the other opening
					// branches, then dims to 0.8.
					GameObject line = GameObject.Find ("Place/Coast/Boat_Fisher/Blow_Anim/Fishing line_0000");
					SpriteRenderer spriteR = line.GetComponent<SpriteRenderer> ();
					spriteR.size = new Vector2 (0.05f, 1);

					GameObject bones = GameObject.Find ("Place/Coast/Bone");
					foreach (Transform child in bones.transform) {
						Destroy (child.gameObject);
					}

					_alfa.DOFade (0.8f, 0.5f);
					// `_inv` stays true on GameManager while the inventory is open.
					GameManager.Instance._inv = true;
					inventory.transform.DOLocalMoveX (-540f, 0.3f);
					beach.SetActive (false);
					coast.transform.GetChild (6).gameObject.SetActive (false);
					coast.transform.GetChild (7).gameObject.SetActive (false);
					coast.transform.GetChild (8).gameObject.SetActive (false);
					listButton.SetActive (false);
					placeButton.SetActive (false);
					itemButton.SetActive (true);
					zukanButton.SetActive (false);
					fisherManLevel.SetActive (false);
					nextLevel.SetActive (false);
					// Trash box snaps in at x -300, and the food tool slides away to x 1500.
					trashBox.transform.DOLocalMoveX (-300f, 0f);
					config.SetActive (false);

					item_use3.GetComponent<DragAndDropCell> ().cellType = DragAndDropCell.CellType.Swap;
					foodTool.transform.DOLocalMoveX (1500f, 0.1f);

					GameObject.Find ("Canvas").transform.Find ("RewardBubble").gameObject.SetActive (false);

					itemTool.transform.DOLocalMove (new Vector3 (-150f, 600f, 0f), 0.5f);
					itemTool.transform.DOScale (new Vector3 (1.0f, 1.0f, 1.0f), 0.5f);

					_switch = false;
					_switch3 = true;

					GameObject.Find ("Canvas").transform.Find ("tuto1").gameObject.SetActive (false);
					GameObject.Find ("Canvas").transform.Find ("tuto2").gameObject.SetActive (false);

					// Tutorial mode is set to 2 on every opening, whether or not the tutorial is
					// running.
					GameManager.Instance._tutomode = 2;
					if (GameManager.Instance._tutoswitch == true && GameManager.Instance._tuto3) {
						GameObject.Find ("Canvas").transform.Find ("tuto3").gameObject.SetActive (true);
					}
					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (false);
					GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0f, 0.5f);

					NewAlartSwitchOff ();
					// Clearing the flag keeps NewAlart2 from being restored by later
					// NewAlartSwitch calls.
					GameManager.Instance._newalart2 = false;

				}
				// Runs after either branch, so NewAlart2 is hidden after any press that passes the
				// guards.
				GameObject.Find ("Canvas").transform.Find ("NewAlart2").gameObject.SetActive (false);
			}
			break;
		case 4: //図鑑ボタン
			// Ignored while `_tutoswitch` is set; it shares `_switch` with case 1.
			if (GameManager.Instance._tutoswitch == true) {
				return;
			}
			Text[] texts4 = this.gameObject.GetComponentsInChildren<Text> ();
			texts4 [0].text = texts4 [0].text == "図鑑" ? "戻る" : "図鑑";

			SoundManager.Instance.PlaySE (0);

			// Closing the panel: unlike cases 1 and 3, config and level displays are shown without
			// checking `_tuto4`.
			if (_switch == true) {
				_alfa.DOFade (0.0f, 0.5f);
				zukan.transform.DOLocalMoveX (740f, 0f);

				beach.SetActive (true);
				coast.transform.GetChild (8).gameObject.SetActive (true);
				listButton.SetActive (true);
				placeButton.SetActive (true);
				itemButton.SetActive (true);
				zukanButton.SetActive (true);
				fisherManLevel.SetActive (true);
				nextLevel.SetActive (true);
				config.SetActive (true);

				_switch = false;
				_switch3 = false;

				// Same FOOD_NONE and empty-HP handling as the closing branch of case 3.
				if (GameManager.Instance.currentGameState == GameState.FOOD_NONE) {
					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);

					coast.transform.GetChild (6).gameObject.SetActive (false);
					coast.transform.GetChild (7).gameObject.SetActive (false);
				} else {
					coast.transform.GetChild (6).gameObject.SetActive (true);
					coast.transform.GetChild (7).gameObject.SetActive (true);
				}

				Image fillGage4 = GameObject.Find ("Canvas/FisherHP/Gage").GetComponent<Image> ();
				if (fillGage4.fillAmount <= 0) {
					GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0.8f, 0.5f);

					GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (true);
					GameObject.Find ("FadeBlack3").transform.DOLocalMoveY (-592, 0.5f);
				}
				NewAlartSwitch ();

			} else {
				// Opening the panel: same line reset, bone cleanup and 0.8 dimming as the
				// inventory.
				GameObject line = GameObject.Find ("Place/Coast/Boat_Fisher/Blow_Anim/Fishing line_0000");
				SpriteRenderer spriteR = line.GetComponent<SpriteRenderer> ();
				spriteR.size = new Vector2 (0.05f, 1);

				GameObject bones = GameObject.Find ("Place/Coast/Bone");
				foreach (Transform child in bones.transform) {
					Destroy (child.gameObject);
				}

				_alfa.DOFade (0.8f, 0.5f);
				zukan.transform.DOLocalMoveX (-540f, 0.3f);
				beach.SetActive (false);
				coast.transform.GetChild (6).gameObject.SetActive (false);
				coast.transform.GetChild (7).gameObject.SetActive (false);
				coast.transform.GetChild (8).gameObject.SetActive (false);
				listButton.SetActive (false);
				placeButton.SetActive (false);
				itemButton.SetActive (false);
				// Only this panel's own button stays visible, so it is the way back.
				zukanButton.SetActive (true);
				fisherManLevel.SetActive (false);
				nextLevel.SetActive (false);
				config.SetActive (false);

				GameObject.Find ("Canvas").transform.Find ("RewardBubble").gameObject.SetActive (false);

				_switch = true;
				_switch3 = false;

				GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (false);
				GameObject.Find ("FadeBlack3").GetComponent<Image> ().DOFade (0f, 0.5f);
				NewAlartSwitchOff ();
			}
			break;

		case 5: //図鑑　本ボタン
			// Toggles the label and the book; this case has no tutorial guard and uses its own
			// `_switch4`.
			Text[] texts5 = this.gameObject.GetComponentsInChildren<Text> ();
			texts5 [0].text = texts5 [0].text == "日記" ? "閉じる" : "日記";

			SoundManager.Instance.PlaySE (3);

			// Closing: the book snaps to x 1325, and config, RewardSwitch and the place button
			// return.
			if (_switch4 == true) {
				_alfa.DOFade (0f, 0.5f);
				config.SetActive (true);
				rewardSwitch.SetActive (true);
				GameObject book = GameObject.Find ("Canvas").transform.Find ("Book").gameObject;
				book.transform.DOLocalMoveX (1325f, 0f);
				placeButton.SetActive (true);

				_switch4 = false;

			} else {
				// Opening: dims to 0.75 and slides the book to x 1 over 0.3 s, hiding config,
				// RewardSwitch, the place button and RewardBubble.
				_alfa.DOFade (0.75f, 0.5f);
				config.SetActive (false);
				rewardSwitch.SetActive (false);
				GameObject book = GameObject.Find ("Canvas").transform.Find ("Book").gameObject;
				book.transform.DOLocalMoveX (1f, 0.3f);
				placeButton.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("RewardBubble").gameObject.SetActive (false);
				_switch4 = true;

				// Opening the book clears both NewAlart5 flags and hides their badges, so
				// NewAlartSwitch will not show them again.
				GameManager.Instance._newalart5 = false;
				GameObject.Find ("Canvas").transform.Find ("NewAlart5").gameObject.SetActive (false);
				GameManager.Instance._newalart5B = false;
				GameObject.Find ("Canvas").transform.Find ("NewAlart5B").gameObject.SetActive (false);
			}

			break;
		}
		// Every press that reaches here, including guarded case 3 presses and unmatched numbers,
		// schedules SystemSpeech to be hidden 4 s later. The early returns in cases 2/6, 3 and 4
		// skip this.
		this.Invoke("speechDeth", 4);

	}

	/// <summary>
	/// Invoked by name from ButtonPush; hides the system message shown by the case 3 guards.
	/// </summary>
	private void speechDeth(){
		GameObject.Find ("Canvas").transform.Find ("SystemSpeech").gameObject.SetActive (false);
	}

	private void speechDeth2(){
		GameObject.Find ("Canvas").transform.Find ("StartGame").gameObject.SetActive (false);
	}

	/// New更新チェック

	private void NewAlartSwitch(){
		// Only turns badges on: NewAlart2 needs its flag and the coast view, and NewAlart4 needs
		// only its flag. With `_newalart5` set, NewAlart5 shows off the coast view and NewAlart5B
		// on it. A badge whose flag is false keeps whatever state it already had.
		if (GameManager.Instance._newalart2 == true && GameManager.Instance._coast) {
			GameObject.Find ("Canvas").transform.Find ("NewAlart2").gameObject.SetActive (true);
		}
		if (GameManager.Instance._newalart4) {
			GameObject.Find ("Canvas").transform.Find ("NewAlart4").gameObject.SetActive (true);
		}
		if (GameManager.Instance._newalart5) {
			if (GameManager.Instance._coast == false) {
			GameObject.Find ("Canvas").transform.Find ("NewAlart5").gameObject.SetActive (true);
			GameObject.Find ("Canvas").transform.Find ("NewAlart5B").gameObject.SetActive (false);
			} else {
				GameObject.Find ("Canvas").transform.Find ("NewAlart5").gameObject.SetActive (false);
				GameObject.Find ("Canvas").transform.Find ("NewAlart5B").gameObject.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Hides all four badges regardless of flags; called from the opening branches of cases 1, 3
	/// and 4.
	/// </summary>
	private void NewAlartSwitchOff(){
		GameObject.Find ("Canvas").transform.Find ("NewAlart2").gameObject.SetActive (false);
		GameObject.Find ("Canvas").transform.Find ("NewAlart4").gameObject.SetActive (false);
		GameObject.Find ("Canvas").transform.Find ("NewAlart5").gameObject.SetActive (false);
		GameObject.Find ("Canvas").transform.Find ("NewAlart5B").gameObject.SetActive (false);
	}

}
