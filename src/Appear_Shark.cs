using UnityEngine;

/// <summary>
/// Spawns Shark copies on a timer. max limits how many sharks are alive at once, and total limits
/// how many are spawned in all.
/// </summary>
public class Appear_Shark : MonoBehaviour {						

	public GameObject shark;										//게임오브젝트 생성을 위한 변수 선언.

	GameObject[] sharks;											//생성할 오브젝트 갯수

	public int max;                								//최대 상어 갯수
	public float appearTime;            							//물고기 나오는 주기
	public int total;											//생성할 수 있는 물고기의 수.
	int num_shark;												//생성된 물고기의 수.

	float currentTime;                  							//경과된 시간
	GameObject _Coast;										

	public LayerMask mask;										//서로 부딪히지 않게 하는 컴포넌트를 조정하는 함수.


	// Use this for initialization
	void Start () {
		sharks = new GameObject[max];								//생성할 수 있는 갯수의 배열을 만든다.
		currentTime = 0;										//시간을 초기화한다.
		num_shark = 0;
	}
	
	// Update is called once per frame
	void Update () {
		// num_shark never decreases, so total caps lifetime spawns. With total 2, the timer stops
		// after the second shark.
		if(num_shark < total){
			currentTime += Time.deltaTime;                      //시간을 계속 세고
			if(currentTime > appearTime){                       //시간이 appearTime보다 높아진다면
				appear_Shark();								//물고기 생성.
			}
		}
	}
	void appear_Shark(){				//상어가 나온다.
		// Coast/InstansFish must exist whenever a shark spawns, because it is looked up on every
		// call.
		_Coast = GameObject.Find ("Coast/InstansFish");
		
		for(int i = 0; i < sharks.Length; i++){						//배열의 갯수만큼
			// A destroyed shark compares equal to null, so its slot is reused.
			if(sharks [i] == null){									//sharks배열의 값이 null이면
				sharks[i] = Instantiate (shark);			//sharks [i] 에 상어 생성.
				sharks[i].transform.SetParent(_Coast.transform, false);				//생성되는 위치 옮긴다.
				sharks [i].transform.name = "Shark";						//이름을 정해줍니다..
				num_shark++;
				break;
			}
		}
		// The timer resets even when every slot is full, so the next try waits a full appearTime.
		currentTime = 0;
	}
}
