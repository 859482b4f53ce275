using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base screen: saves the run, shows the next destination with its orders, and sends the player
/// off on the chosen route.
/// </summary>
public class basectrl : MonoBehaviour {
	public Text disttext;
	public Text mestext;
	public Text infotext;
	
	datamanager dm;
	
	// Use this for initialization
	void Start () {
		dm=GameObject.Find("Dmanager").gameObject.GetComponent<datamanager>();
		// The base is where a run reaches the save file.
		dm.DataSave();
		// Two destinations for each slot, numbered as movectrl numbers its arrival events.
		int entry=dm.nowscenario*2+dm.distnum[dm.nowscenario];
		disttext.text=dm.nextdistname[entry];
		mestext.text=dm.nextbasemes[entry];
		// Distance left, fuel and money, as movectrl's infotext shows them.
		infotext.text=dm.dist[dm.nowscenario].ToString()+"\n"+Mathf.RoundToInt(dm.fuel[dm.nowscenario]).ToString()+"\n"+dm.money[dm.nowscenario].ToString();
	}
	
	/// <summary>
	/// Route 0 is the medium route ("tomove0"), route 1 the high route ("tomove1").
	/// </summary>
	public void tomove(int route){
		dm.ChangeScene(0,"tomove"+route);
	}
}
