/*
 * Runs the title menu. It fades in, enables the load and extra buttons from the data manager's
 * saved flags, and on a selection fades to black over one second before asking the data manager to
 * change scene with a mode string and a character index.
 */
using UnityEngine;

public class menuctrl : MonoBehaviour {
	public GameObject logo;
	public GameObject colorout;
	public AudioSource bgmsource;
	
	public GameObject newgamebuttongroup;
	public GameObject loadgamebuttongroup;
	public GameObject truenewbutton;
	public GameObject trueloadbutton;
	
	public AudioSource sesource;
	public AudioClip buttonse;
	
	public datamanager dm;
	public GameObject[] loadbuttons;
	public GameObject[] freebuttons;
	
	float timepast;
	int changeto;
	float changetime;
	bool dmready;
	/// <summary>
	/// Empty until a selection is made; the fade-out branch only runs after that.
	/// </summary>
	string changemode=string.Empty;
	
	
	// Use this for initialization
	void Start () {
		logo.SetActive(true);
		colorout.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		timepast+=Time.deltaTime;
		if(timepast<1){
			
		}else if(timepast<2){
			// Between 1 and 2 s, music volume rises from 0 to 0.1 and the black overlay fades from
			// 1 to 0. The data manager is looked up once in this window.
			bgmsource.volume=(timepast-1)/10;
			colorout.GetComponent<UnityEngine.UI.RawImage>().color=new Color(0,0,0,2-timepast);
			
			if(!dmready){
				dmready=true;
				dm=GameObject.Find("Dmanager").gameObject.GetComponent<datamanager>();
				logo.SetActive(false);
				dm.DataSave();
				// A load slot is hidden when its stored fuel is 0 or below.
				for(int i=0;i<dm.fuel.Length;i++){
					if(dm.fuel[i]<=0){
						loadbuttons[i].SetActive(false);
					}
				}
				// The true buttons need clear flags 0 to 2; flags 3 to 5 unlock the three free
				// buttons.
				if(dm.clearflag[0] && dm.clearflag[1] && dm.clearflag[2]){
					truenewbutton.SetActive(true);
					trueloadbutton.SetActive(true);
				}else{
					truenewbutton.SetActive(false);
					trueloadbutton.SetActive(false);
				}
				if(dm.clearflag[3]){
					freebuttons[0].SetActive(true);
				}
				if(dm.clearflag[4]){
					freebuttons[1].SetActive(true);
				}
				if(dm.clearflag[5]){
					freebuttons[2].SetActive(true);
				}
			}
		}else if(timepast<2.2f){
			colorout.SetActive(false);
		}else if(changemode!=string.Empty){
			colorout.GetComponent<UnityEngine.UI.RawImage>().color=new Color(0,0,0,1-changetime+timepast);
			if(timepast>changetime){
				dm.ChangeScene(changeto,changemode);
			}
		}
	}
	
	public void newgamebutton(){
			sesource.PlayOneShot(buttonse);
		// Opening one group closes the other; pressing again closes it.
		if(!newgamebuttongroup.activeSelf){
			loadgamebuttongroup.SetActive(false);
			newgamebuttongroup.SetActive(true);
		}else{
			newgamebuttongroup.SetActive(false);
		}
	}
	
	public void loadgamebutton(){
			sesource.PlayOneShot(buttonse);
		if(!loadgamebuttongroup.activeSelf){
			loadgamebuttongroup.SetActive(true);
			newgamebuttongroup.SetActive(false);
		}else{
			loadgamebuttongroup.SetActive(false);
		}
	}
	
	/// <summary>
	/// This and the following handlers record the mode and character and schedule the switch one
	/// second later.
	/// </summary>
	public void newgame(int chara){
			sesource.PlayOneShot(buttonse);
			changemode="new";
			changeto=chara;
			changetime=timepast+1;
			colorout.SetActive(true);
	}
	public void loadgame(int chara){
			sesource.PlayOneShot(buttonse);
			changemode="load";
			changeto=chara;
			changetime=timepast+1;
			colorout.SetActive(true);
	
	}
	public void newtrue(int chara){
			sesource.PlayOneShot(buttonse);
			changemode="newtrue";
			changeto=chara;
			changetime=timepast+1;
			colorout.SetActive(true);
	}
	public void loadtrue(int chara){
			sesource.PlayOneShot(buttonse);
			changemode="loadtrue";
			changeto=chara;
			changetime=timepast+1;
			colorout.SetActive(true);
	}
	
	public void free(int chara){
			sesource.PlayOneShot(buttonse);
			changemode="free";
			changeto=chara;
			changetime=timepast+1;
			colorout.SetActive(true);
	}
}
