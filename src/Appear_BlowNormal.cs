using UnityEngine;

/// <summary>
/// Spawns BlowNormal copies of obj under Coast/InstansFish on a timer. max caps how many are alive
/// at once, and total caps how many are spawned over this component's lifetime.
/// </summary>
public class Appear_BlowNormal : MonoBehaviour {						//Blow물고기가 나타나게 하는 스크립트.
	public GameObject obj;										//게임오브젝트 생성을 위한 변수 선언.

	GameObject[] objs;											//생성할 오브젝트 갯수

	public int max;                										//최대 Blow물고기 갯수
	public float appearTime;            						//물고기 나오는 주기
	public int total;											//생성할 수 있는 물고기의 수.
	int num_blow;												//생성된 물고기의 수.

	float currentTime;                  						//경과된 시간
	GameObject _Coast;										

	public LayerMask mask;										//서로 부딪히지 않게 하는 컴포넌트를 조정하는 함수.


	// Use this for initialization
	void Start () {
		objs = new GameObject[max];								//생성할 수 있는 갯수의 배열을 만든다.
		currentTime = 0;										//시간을 초기화한다.
	}
	
	// Update is called once per frame
	void Update () {
		// num_blow only ever goes up, so once total spawns have happened the timer stops for good,
		// even after the fish are gone.
		if(num_blow < total){
			currentTime += Time.deltaTime;                      //시간을 계속 세고
			if(currentTime > appearTime){                       //시간이 appearTime보다 높아진다면
				appear("BlowNormal");								//물고기 생성.
			}
		}
	}

	/// <summary>
	/// 	///Blown_1 , 2 , 3 뿐만아니라 blow_red도 이 이펙트를 사용하기 때문에 이름을 Fish가 아닌 BlowNormal로 해줌.
	/// </summary>
	/// <param name="name"></param>
	void appear(string name){										//물고기의 이름이 들어감.
		// The lookup runs on every spawn, so Coast/InstansFish must exist in the scene whenever a
		// spawn fires.
		_Coast = GameObject.Find ("Coast/InstansFish");

		for(int i = 0; i < objs.Length; i++){						//배열의 갯수만큼
			// A destroyed Unity object compares equal to null, so a slot frees up once its fish is
			// destroyed.
			if(objs [i] == null){									//objs배열의 값이 null이면
				objs[i] = Instantiate (obj);			//objs [i] 에 물고기 생성.
				objs[i].transform.SetParent(_Coast.transform, false);				//생성되는 위치 옮긴다.
				objs [i].transform.name = name;						//이름을 정해준다.
				num_blow++;
				break;
			}
		}
		// The timer resets even when every slot is full, so the next try waits a full appearTime.
		currentTime = 0;
	}
}
