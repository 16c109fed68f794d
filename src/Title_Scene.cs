/*
 * Runs the title screen: it starts sea sound 1 on the persistent SoundManager and shows the end
 * window while Android's back key is held. On start, it fades FadeBlack5 to opaque before loading
 * example_scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement; 
using UnityEngine.UI;


[RequireComponent(typeof(CanvasGroup))]
public class Title_Scene : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		// PlaySeaSound skips a clip already on its source, so returning here leaves a running loop
		// untouched.
		SoundManager.Instance.PlaySeaSound(1);

	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Application.platform == RuntimePlatform.Android && Input.GetKey (KeyCode.Escape)) 
		{
			GameObject.Find("Canvas").transform.Find("FadeBlack2").gameObject.SetActive(true);
			GameObject _GameEndWindow = GameObject.Find("Canvas/GameEndWindow");
			_GameEndWindow.transform.DOLocalRotate(new Vector3(0,0,0),0.5f);	
		}	
	}

	public void _GameSTART()
	{
		SoundManager.Instance.PlayLimit(5);
		DOTween.Sequence()
			.OnComplete(() => 
			{
            SceneManager.LoadScene("example_scene");
            //不要なアセットの開放
            Resources.UnloadUnusedAssets();
			})
			.Append(GameObject.Find("Canvas/FadeBlack5").GetComponent<Image>().DOFade(1,0.5f))
			.Play();
	}
}
