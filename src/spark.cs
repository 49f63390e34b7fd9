/*
 * Takes the child count of the truck object at start and, on each collision, logs each child of
 * the object it hit, by index.
 */
using UnityEngine;

public class spark : MonoBehaviour {
	GameObject parent;
	int n;

	void Start () {
	parent=GameObject.Find("truck");
		n=parent.transform.childCount;
	}
	
	void Update () {
	
	}

void OnCollisionEnter(Collision col)
	{
		for(int i=0;i<col.gameObject.transform.childCount;i++)
		{
			if(col.gameObject.name=="truck")
			{
				print("spark hit"+col.gameObject.name);
			}
			print("spark"+col.gameObject.transform.GetChild(i).name);
		}
	}

}
