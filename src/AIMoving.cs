/*
 * Moves this enemy between the Transforms in path while its EnemyHealth is alive. Update counts
 * timemove down and picks a random waypoint when it drops below zero; otherwise it eases toward
 * the current waypoint.
 */
using UnityEngine;

public class AIMoving : MonoBehaviour {

	private EnemyHealth enHeal;
	private float distance;
	public void Start(){
		des = path [0];
		enHeal = this.gameObject.GetComponent<EnemyHealth> ();
	}
	public void Update(){
		if (!enHeal.isDie) {
			timemove -= Time.deltaTime;
			if (timemove < 0) {
				timemove = 2f;
				des = RandomDestination ();
			} else {
				// Each frame covers deltaTime/2 of the remaining gap, about 0.8% at 60 fps, so the
				// enemy slows as it nears des.
				this.transform.position = Vector3.Lerp (this.transform.position, des.position, Time.deltaTime / 2);
			}
		}
	}
	int oldpath = -1;
	int newpath = 1;
	public Transform[] path;
	public Animator anim;
	Transform des;
	public float timemove;
	public Transform RandomDestination(){

		newpath = Random.Range (0, path.Length);
		if (oldpath == newpath) {
			while(oldpath != newpath){
				newpath = Random.Range (0, path.Length);
			}
		} else {
			oldpath = newpath;
		}
		return path [newpath];
	}
}
