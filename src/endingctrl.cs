/*
 * Runs the ending scene as a two-press sequence driven by click: the first press fires the shot
 * and shows the outcome text, and the second starts one of two endings that Update then animates
 * frame by frame. The love value read at Start chooses the branch: 100 or more leads to the good
 * ending, anything lower to the game-over fade. The flags clicked, normalend, goodend and
 * changescene, together with the shared timer enshutsucount, carry state between click, tomenu and
 * Update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class endingctrl : MonoBehaviour {

	public Text mesarea;
	public Text buttonarea;
	public RectTransform soutou;
	public RectTransform chara;
	public GameObject blood;
	public RawImage bloodout;
	public GameObject mainpanel;
	public GameObject subpanel;
	public RawImage fadeout;
	public RectTransform trueendBG;
	//--------------------------------
	public AudioSource sesource;
	public AudioSource bgmsource;
	public AudioClip bang;
	public AudioClip clickse;
	public AudioClip enginese;
	public GameObject windbgm;
	
	public AudioSource voicesource;
	public AudioClip endvoice;
	//--------------------------------
	bool clicked=false;
	bool goodend=false;
	bool normalend=false;
	bool changescene = false;
	/// <summary>
	/// Shared animation timer that starts at 1 for the first-press slide, and is reset to 0 by the
	/// second press for the fades.
	/// </summary>
	float enshutsucount=1.0f;
	//--------------------------------
	public int love;
	//--------------------------------
	private datamanager dm;

	// Use this for initialization
	void Start () {
		// Without the Dmanager object the scene still runs, and love 0 sends it down the game-over
		// path.
		if (GameObject.Find ("Dmanager")) {
			dm = GameObject.Find ("Dmanager").gameObject.GetComponent<datamanager> ();
			love = dm.love [dm.nowscenario];
		} else {
			love = 0;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (clicked && love < 100) {
			// Only alpha grows, by 0.5 per second, so the red overlay reaches full opacity about
			// two seconds after the first press.
			bloodout.color = new Color (bloodout.color.r, 0, 0,
				bloodout.color.a + Time.deltaTime / 2.0f);
		}  
		
		if (clicked&&love>=100) {
			// Counts from 1 down to 0 in half a second; at 1 the sword sits at x 80 and the
			// character at x 600, and at 0 they rest at x 0 and x 200.
			enshutsucount-=Time.deltaTime*2.0f;
			if(enshutsucount<0f)
			{
				enshutsucount=0f;
			}
			blood.GetComponent<RawImage>().color = new Color(bloodout.color.r, 0f, 0f,enshutsucount);
			soutou.localPosition = new Vector3(80f*enshutsucount,0f,0f);
			chara.localPosition = new Vector3(200f+enshutsucount*400f,-130f,0f);
		}
		if (!clicked && normalend) {
			enshutsucount+=Time.deltaTime;
			if(enshutsucount<1f)
			{
				fadeout.color=new Color(0,0,0,enshutsucount);
			}
			else if (dm)
			{
				dm.ChangeScene(0, "tomenu");
			}
			else
			{
				// Started without the Dmanager: the menu scene is loaded directly.
				SceneManager.LoadScene(0);
			}
		}
		if (!clicked && goodend) {
			if(enshutsucount<1f)
			{
				enshutsucount+=Time.deltaTime;
				fadeout.color=new Color(0,0,0,enshutsucount);
				// Runs only on the frame the timer crosses 1, because later frames take the next
				// branch.
				if(enshutsucount>1f)
				{
					trueendBG.gameObject.SetActive(true);
					fadeout.gameObject.SetActive(false);
					windbgm.SetActive(true);
					voicesource.clip=endvoice;
					voicesource.Play();
				}
			}else if(enshutsucount<4){
				// The timer is held until the voice ends; then y moves from 1500 at a timer of 1
				// to 600 at 4, over three seconds.
				if(!voicesource.isPlaying)
				{
					enshutsucount+=Time.deltaTime;
					
					trueendBG.localPosition = new Vector3(0f,1500f-(enshutsucount-1f)*300f,0f);
				}
			}else{
				subpanel.SetActive(true);
				
				if(changescene == true)
				{
					fadeout.color=new Color(0,0,0,fadeout.color.a+Time.deltaTime);
					if(fadeout.color.a>=1f)
					{
						dm.ChangeScene(0,"tomenu");
					}
				}
			}
		}
	}

	public void click()
	{
		if (clicked == false) {
			sesource.PlayOneShot (bang);
			blood.SetActive (true);
			clicked = true;
			if (love < 100) {
				mesarea.text = "ところで君は、狡兎死して走狗煮らる\n" +
					"という中華の諺を知っているかね？\n" +
					"敵が死した後は英雄も不要になる\n" +
					"という意味だ。\n" +
					"まぁその様子では知らんようだね。\n" +
					"しっかり覚えておくことだ、\n" +
					"そう「次の君」のためにね。\n\n" +
					"ではさらばだ、英雄。";
				buttonarea.text = "GAME OVER";
			}
			else
			{
				// The scenario index picks the rescuer's lines, and an index outside 0 to 2 keeps
				// the existing message.
				if(dm.nowscenario==0)
				{
					mesarea.text = "ところで君は、狡兎死して走狗煮らる\n" +
						"という中華の諺を知っているかね？\n" +
						"……っ！　かすっただけか！\n" +
						"なぜ機兵如きがこやつを守る！\n" +
						"本物の主人が誰か、わからんのか！\n\n"+
						"たすけにきたよたいちょー！\n"+
						"無事でよかった！！\n"+
						"早く逃げよっ";
				}else if(dm.nowscenario==1)
				{
					mesarea.text = "ところで君は、狡兎死して走狗煮らる\n" +
						"という中華の諺を知っているかね？\n" +
						"……っ！　かすっただけか！\n" +
						"なぜ機兵如きがこやつを守る！\n" +
						"本物の主人が誰か、わからんのか！\n\n"+
						"ご無事ですか、マスター。\n"+
						"ああ……安心いたしました。\n"+
						"さ、行きましょうマスター！";
				}else if(dm.nowscenario==2)
				{
					mesarea.text = "ところで君は、狡兎死して走狗煮らる\n" +
						"という中華の諺を知っているかね？\n" +
						"……っ！　かすっただけか！\n" +
						"なぜ機兵如きがこやつを守る！\n" +
						"本物の主人が誰か、わからんのか！\n\n"+
						"お助けいたしますわっ\n"+
						"無事でよかった！！\n"+
						"早く逃げますわよっ";
				}
				buttonarea.text = "ああ　すぐにっ";
			}

		} else {
			// Second press: clearing clicked stops the first-press animations, and the timer
			// restarts at 0 for the fade.
			if(love < 100)
			{
				sesource.PlayOneShot(clickse);
				clicked = false;
				normalend = true;
				fadeout.gameObject.SetActive (true);
				fadeout.color = new Color (0, 0, 0, 0);
				enshutsucount = 0.0f;
			}else{
				sesource.PlayOneShot(enginese);
				bgmsource.Stop();
				clicked = false;
				goodend = true;
				fadeout.gameObject.SetActive (true);
				fadeout.color = new Color (0, 0, 0, 0);
				enshutsucount = 0.0f;
				//---------燃料を0にする----------
				dm.fuel[dm.nowscenario]=0;
			}
		}
	}
	public void tomenu()
	{
		sesource.PlayOneShot (clickse);
		// Marks the current scenario cleared; Update then darkens the fade and changes scene once
		// alpha reaches 1.
		dm.clearflag [dm.nowscenario] = true;
		changescene = true;
		fadeout.gameObject.SetActive (true);
		fadeout.color = new Color (0, 0, 0, 0);
	}
}
