/*
 * Handles a drop into the food-tool cell. A dropped item named ItemFood01 to ItemFood05 becomes
 * the bait: FoodCheck saves the time, records the name in GameManager.Pre_FoodTool and places an
 * Item_non in the inventory. Any other item goes back to the inventory, and the bait read from
 * Pre_FoodTool is rebuilt in the cell. So FoodCheck must run first for anything to be restored.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FoodMix : MonoBehaviour {

	public Image FoodlifeGage;

	public Appear_Blow _Appear_Blow
	{
		get
		{
			return Appear_Blow.Instance;
		}
	}

	/// <summary>
	/// Only child 0 of the food cell is examined, so the dropped item must already sit there; desc
	/// is not read.
	/// </summary>
	void OnItemPlace(DragAndDropCell.DropDescriptor desc)
	{
		//使用したアイテム
		GameObject itemuse = GameObject.Find ("Canvas/FoodTool/FOOD_USED/Sheet/Cell");
		//使用したアイテムオブジェクト（名前取得用）

		GameObject itemuseobj = itemuse.transform.GetChild (0).gameObject;

		//獲得してるアイテム
		GameObject inventory = GameObject.Find ("Canvas/Inventory/ITEM_GET/Sheet");

		//ゲージイメージ
		Image fillusegage = GameObject.Find ("Canvas/FoodTool/Fill/Gage").GetComponent<Image> ();

		switch (itemuse.transform.GetChild (0).transform.name) {
		case "ItemFood01":

			fillusegage.fillAmount = 1.0f;
			FoodCheck ();
			GameManager.Instance.SetCurrentState (GameState.FOOD_1);

			break;
		case "ItemFood02":
			fillusegage.fillAmount = 1.0f;
			FoodCheck ();
			GameManager.Instance.SetCurrentState (GameState.FOOD_2);

			break;

		case "ItemFood03":
			fillusegage.fillAmount = 1.0f;
			FoodCheck ();
			GameManager.Instance.SetCurrentState (GameState.FOOD_3);

			break;

		case "ItemFood04":
			fillusegage.fillAmount = 1.0f;
			FoodCheck ();
			GameManager.Instance.SetCurrentState (GameState.FOOD_4);

			break;

		case "ItemFood05":
			fillusegage.fillAmount = 1.0f;
			FoodCheck ();
			GameManager.Instance.SetCurrentState (GameState.FOOD_5);
			break;

		default:
			GameObject frontFood = GameObject.Find ("Canvas/FoodTool/FOOD_USED/Sheet/Cell");
			// The first inventory cell with no children gets the item and a highlight.
			for (int i = 0; i < 20; i++) {
				//(20は獲得できるアイテムの数)
				Transform childTrans = inventory.transform.GetChild (i);
				// Walks cells 0 to 19 and stops at the first empty one; the sheet needs a child at
				// every index reached, or GetChild fails.
				int childCount = childTrans.childCount;

				if (childCount == 0) {
					//戻りアニメ
					itemuseobj.transform.SetParent (childTrans.transform, false);
					// Blinks the receiving cell with five restarts of a 0.5 s fade to alpha 0,
					// about 2.5 s, then sets an opaque yellow.
					childTrans.transform.GetComponent<Image> ().DOFade (0.0f, 0.5f).SetLoops (5, LoopType.Restart).OnComplete (() => {
						((childTrans.transform).GetComponent<Image> ()).color = new Color (216.0f / 255.0f, 207.0f / 255.0f, 90.0f / 255.0f, 1.0f);
					}).Play ();
				}

				// Systemメッセージ
				GameObject.Find ("Canvas").transform.Find ("SystemSpeech").gameObject.SetActive (true);
				// Sits inside the loop, so the same text is rewritten once for each full cell
				// before the break.
				Text messege01 = GameObject.Find ("SystemSpeech/Text").GetComponent<Text> ();
				messege01.text = "'えさ'じゃない";
				if (childCount == 0) {
					break;
				}
			}

			//元の場所に戻す処理
			switch (GameManager.Instance.Pre_FoodTool) {
			// If Pre_FoodTool matches none of these names, nothing is put back.
			case "ItemFood01":
				GameObject itemFood01 = GameObject.Instantiate (Resources.Load<GameObject> ("Prefabs/Item/ItemFood01"));
				itemFood01.transform.SetParent (frontFood.transform, false);
				// Instantiate names the copy "ItemFood01(Clone)"; renaming it lets the switch
				// above match it as bait on a later drop.
				itemFood01.name = "ItemFood01";
				break;
			case "ItemFood02":
				GameObject itemFood02 = Instantiate (Resources.Load<GameObject> ("Prefabs/Item/ItemFood02"));
				itemFood02.transform.SetParent (frontFood.transform, false);
				itemFood02.name = "ItemFood02";
				break;
			case "ItemFood03":
				GameObject itemFood03 = Instantiate (Resources.Load<GameObject> ("Prefabs/Item/ItemFood03"));
				itemFood03.transform.SetParent (frontFood.transform, false);
				itemFood03.name = "ItemFood03";
				break;
			case "ItemFood04":
				GameObject itemFood04 = Instantiate (Resources.Load<GameObject> ("Prefabs/Item/ItemFood04"));
				itemFood04.transform.SetParent (frontFood.transform, false);
				itemFood04.name = "ItemFood04";
				break;
			case "ItemFood05":
				GameObject itemFood05 = Instantiate (Resources.Load<GameObject> ("Prefabs/Item/ItemFood05"));
				itemFood05.transform.SetParent (frontFood.transform, false);
				itemFood05.name = "ItemFood05";
				break;

			// Item_non is not renamed, so its copy keeps the "(Clone)" suffix, which this case
			// matches.
			case "Item_non(Clone)":
				GameObject itemNon = Instantiate (Resources.Load<GameObject> ("Prefabs/Item/Item_non"));
				itemNon.transform.SetParent (frontFood.transform, false);
				break;
			}

			break;
		}
		// Runs after every drop, bait or not; the string must match the method name.
		Invoke ("speechDeth", 1.5f);

	}

	void FoodCheck(){

		// The time the bait was set, which GameManager.foodtime reads on the next launch.
		PlayerPrefs.SetString ("Foodkey", System.DateTime.Now.ToBinary ().ToString ());
		GameObject frontFood = GameObject.Find ("Canvas/FoodTool/FOOD_USED/Sheet/Cell");
		GameObject itemuseobj = frontFood.transform.GetChild (0).gameObject;
		// The bait now in the cell, which the default branch puts back after a wrong drop.
		GameManager.Instance.Pre_FoodTool = itemuseobj.name;
		// Setting the bait ends tutorial step 1.
		GameManager.Instance._tuto1 = false;
		//獲得してるアイテムのセル
		GameObject inventory = GameObject.Find ("Canvas/Inventory/ITEM_GET/Sheet");
		// The loop moves this one instance into each empty cell in turn, so it ends in the last
		// empty cell of the 20, or stays unparented if none is empty.
		GameObject item_non = Instantiate (Resources.Load ("Prefabs/Item/Item_non") as GameObject);

		for (int i = 0; i < 20; i++) {
			//(20は獲得できるアイテムの数)
			Transform childTrans = inventory.transform.GetChild (i);
			int childCount = childTrans.childCount;

			if (childCount == 0) {
				item_non.transform.SetParent (childTrans.transform, false);
			}
		}
	}

	void speechDeth()
	{
		GameObject.Find("Canvas").transform.Find("SystemSpeech").gameObject.SetActive (false);
	}

	void FoodDestroy(){
		GameObject AirBubbles = GameObject.Find ("AirBubbles(Clone)");
		Destroy (AirBubbles);
	}

}
