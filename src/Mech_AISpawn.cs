/*
 * Spawns networked enemies once a player enters this trigger on the server. StandAI creates one
 * Enemy entry per tick in array order, and SpawnBonus adds extra enemies according to
 * StaticClass.numberOfPlayer; both repeat every 3.5 s after the same random 5–7 s delay and cancel
 * themselves when their counter runs out.
 */
using UnityEngine;

public class Mech_AISpawn : MonoBehaviour {
	public Transform tranformGO;
	private int Count;
	private int countBonus;
	public AISpawn[] Enemy;

	public bool bonusSpawn  = true;
	private int numberOfPlayer;
	private bool isActive;
	void Start () {
		isActive = false;
		Count = 0;
		countBonus = 1;
		numberOfPlayer = StaticClass.numberOfPlayer;
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if (other.CompareTag("Player") && Network.isServer && !isActive) {
			isActive = true;

			float time = Random.Range(5f, 7f);
			InvokeRepeating("StandAI", time, 3.5f);
			if(numberOfPlayer > 0 && bonusSpawn == true){
				InvokeRepeating("SpawnBonus", time, 3.5f);
			}
		}
	}
	[RPC]void TurnOn(){
		CameraFollow.Instance.isMove = false;
		CameraFollow.Instance.triggerSpawn.transform.position = new Vector3(transform.position.x, 0, -10);
	}

	[RPC]void TurnOff(){
		CameraFollow.Instance.isMove = true;
	}
	void SpawnBonus(){
		// With three players countBonus takes 1 and 2: both ticks spawn the Enemy[1] prefab, since
		// BonusEnemyIndex maps 2 to 1, at the Enemy[1] and Enemy[2] positions, and the third tick
		// cancels; Enemy must hold at least numberOfPlayer entries.
		if (countBonus < numberOfPlayer) {
			Vector3 pos = new Vector3();
			pos.x = tranformGO.position.x + Enemy[countBonus].position.x;
			Debug.Log (countBonus);
			pos.y = Enemy[countBonus].position.y;
			Network.Instantiate (Enemy[BonusEnemyIndex(countBonus)].Object, pos, Quaternion.identity, 0);
			countBonus ++;
		} else {
			CancelInvoke ("SpawnBonus");
		}
	}
	int BonusEnemyIndex(int x){
		if(x == 2)	
			return 1;
		else
			return x;
	}
	void StandAI(){
		if(Count < Enemy.Length)
		{
			Vector3 pos = new Vector3();
			// x is an offset from tranformGO, while y is used as an absolute height.
			pos.x = tranformGO.position.x + Enemy[Count].position.x;
			pos.y = Enemy[Count].position.y;
			Network.Instantiate(Enemy[Count].Object, pos, Quaternion.identity, 0);
			Count ++;
		}else{
			CancelInvoke("StandAI");
		}
	}
	[System.Serializable]
	public class AISpawn{
		public GameObject Object;
		public Vector2 position;
	}
}
