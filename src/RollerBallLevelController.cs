/*
 * Loads the bonus effect prefab from Resources at level start and places it on one randomly chosen
 * spawner.
 */
using UnityEngine;

public class RollerBallLevelController : MonoBehaviour
{
	public GameObject[] lightSpawner;
	void Start ()
	{
		SpawnRandomly ();
	}
	void Update ()
	{
	}
	private void SpawnRandomly ()
	{
		GameObject bonusEffect = Instantiate (Resources.Load ("BonusRollerEffect")) as GameObject;
		Debug.Log (lightSpawner.Length);
		Debug.Log (Random.Range (1, lightSpawner.Length));
		// Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can come
		// up.
		bonusEffect.transform.position = lightSpawner [Random.Range (0, lightSpawner.Length)].transform.position;
	}
}
