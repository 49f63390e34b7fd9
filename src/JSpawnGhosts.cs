/*
 * Each DoSpawn call marks the current recording position; from the second call on, it also clones
 * a ghost that replays the span since the previous call.
 */
using UnityEngine;

public class JSpawnGhosts : MonoBehaviour {
	public JGhostCar original;
	public JRecordRoute record;
	private int lastSaved = -1;
	
	private void Spawn(int startStamp, int endStamp)
	{
		JGhostCar clone = (JGhostCar)Instantiate(original);
		clone.Activate(startStamp, endStamp);
	}
	
	public void DoSpawn()
	{
		int cur = record.GetPos();
		if(lastSaved >= 0) {
			Spawn(lastSaved, cur);
		}
		lastSaved = cur;
	}
}
