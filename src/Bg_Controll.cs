using UnityEngine;
using DG.Tweening;

/// <summary>
/// Creates the two background clouds, tweens them left, and replaces each one with a new copy once
/// it passes the left edge.
/// </summary>
public class Bg_Controll : MonoBehaviour {					//뒷 배경 움직임 설정

	public GameObject Cloud1;				//큰 구름
	public GameObject Cloud2;				//작은 구름

	// Use this for initialization
	void Start () {
		GameObject parent = GameObject.Find("Place/Coast/Bg_Cloud");
		GameObject cloud1 = Instantiate (Cloud1);				//구름1 생성
		cloud1.transform.SetParent (parent.transform, false);					//부모 설정
		GameObject cloud2 = Instantiate (Cloud2);				//구름2 생성
		cloud2.transform.SetParent (parent.transform, false);					//부모 설정
		// The large cloud takes 180 seconds and the small one 600 seconds, so the small cloud
		// drifts more slowly.
		cloud1.transform.DOLocalMoveX (-3.3f, 180);	//구름1 왼쪽으로 움직이기
		cloud2.transform.DOLocalMoveX (-3.3f, 600);	//구름2 왼쪽으로 움직이기
	}

	void Update () {
		// The lookups depend on Unity's "(Clone)" suffix on prefabs named Cloud_1 and Cloud_2, so
		// renaming either prefab breaks these finds.
		GameObject cloud_first = GameObject.Find ("Cloud_1(Clone)");						//처음에 만들어지는 구름 찾기
		GameObject cloud_second = GameObject.Find ("Cloud_2(Clone)");						//처음에 만들어지는 구름 찾기
		// This check uses world x, while the tween targets local x -3.3, so the two only agree
		// when Bg_Cloud's world transform leaves x unchanged.
		if (cloud_first.transform.position.x <= -3.3f) {									//포지션 값이 -3.3이하라면
			Destroy (cloud_first);															//삭제
			GameObject parent = GameObject.Find("Place/Coast/Bg_Cloud");
			// The replacement starts at the prefab's local position under Bg_Cloud and takes the
			// full 180 seconds again.
			GameObject cloud = Instantiate (Cloud1);							//구름1 생성
			cloud.transform.SetParent (parent.transform, false);							//부모 설정
			cloud.transform.DOLocalMoveX (-3.3f, 180);				//구름1 왼쪽으로 움직이기
		}
		if (cloud_second.transform.position.x <= -3.3f) {									//포지션 값이 -3.3이하라면
			Destroy (cloud_second);															//삭제
			GameObject parent_ = GameObject.Find("Place/Coast/Bg_Cloud");
			// The replacement takes the full 600 seconds again, keeping the slower pace of the
			// small cloud.
			GameObject cloud = Instantiate (Cloud2);							//구름2 생성
			cloud.transform.SetParent (parent_.transform, false);							//부모 설정
			cloud.transform.DOLocalMoveX (-3.3f, 600);				//구름2 왼쪽으로 움직이기
		}
	}
}
