using UnityEngine;

/// <summary>
/// Spawns FishJ copies on a timer. max limits how many are alive at once, and total limits how many
/// are spawned in all.
/// </summary>
public class Appear_FishJ : MonoBehaviour {						//물고기가 나타나게 하는 스크립트.
	public GameObject obj;										//게임오브젝트 생성을 위한 변수 선언.

	GameObject[] objs;											//생성할 오브젝트 갯수

	public int max;                								//최대 물고기 갯수
	public float appearTime;            							//물고기 나오는 주기
	public int total;											//생성할 수 있는 물고기의 수.
	int num_FishJ;												//생성된 물고기의 수.

	float currentTime;                  							//경과된 시간
	GameObject _Coast;										

	public LayerMask mask;										//서로 부딪히지 않게 하는 컴포넌트를 조정하는 함수.


	// Use this for initialization
	void Start () {
		objs = new GameObject[max];								//생성할 수 있는 갯수의 배열을 만든다.
		currentTime = 0;										//시간을 초기화한다.
	}
	
	// Update is called once per frame
	void Update () {
		// num_FishJ only goes up, so this Update stops spawning after total fish, whatever has
		// been destroyed since.
		if(num_FishJ < total){
			currentTime += Time.deltaTime;						 //시간을 계속 세고
			if(currentTime > appearTime){                        //시간이 appearTime보다 높아진다면
				appear("FishJ");									//물고기 생성.
			}
		}
	}
	void appear(string name){										//물고기의 이름이 들어감.
		_Coast = GameObject.Find ("Coast/InstansFish");

		for(int i = 0; i < objs.Length; i++){						//배열의 갯수만큼
			// A destroyed fish reads as null, so its slot is refilled.
			if(objs [i] == null){									//objs배열의 값이 null이면
				objs[i] = Instantiate (obj);			//objs [i] 에 물고기 생성.
				// Passing false keeps the prefab's local position relative to InstansFish.
				objs[i].transform.SetParent(_Coast.transform, false);				//생성되는 위치 옮긴다.
				objs [i].transform.name = name;						//이름을 정해준다.
				num_FishJ++;
				break;
			}
		}
		// The reset also happens on a full pool, which delays the next attempt by appearTime.
		currentTime = 0;
	}
}
