/*
 * Runs a timed survival round in which a piloted machine takes periodic hits while the pilot's
 * vital signs are simulated and shown on a monitor. Update drives everything. The tilldamage
 * countdown schedules hits through Damage, and the first two seconds are a boot sequence. After
 * boot, MonitorUpdate draws jittered readouts and MedUpdate derives vitals and an emotion state
 * from blood volume and two drug levels. Button handlers such as Evade, Transfusion, the drugs and
 * escape change that shared state. Armor at zero, a shock or escape sets tillend, and when it runs
 * out Update shows the result panel and stores the best time in the data manager.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class freectrl : MonoBehaviour {
	public string charaname="UNKNOWN";
	public float bodymass=50;
	public float timetoclear=600;
	public int hoshu=1000;
	public float timescore;
	
	public float enemydmg=10;
	public float minwave=20;
	public float maxwave=40;
	
	public int nowchara;
	public int charanum;
	public int love;
	public int mechnum;
	
	/// <summary>
	/// Wound flags: Evade sets indices 0 and 1, and Damage sets indices 6 down to 2.
	/// </summary>
	public bool[] bodydamage=new bool[7];

	public float hr=60;
	public float abp0=120;
	public float abp1=60;
	public float spo2=98;
	public float temp=36;
	public float armor=100;
	
	/// <summary>
	/// Start sets this to 80 times bodymass, so 4000 at the default mass of 50; MedUpdate compares
	/// it against 60x and 50x thresholds.
	/// </summary>
	public float bloodmass;
	/// <summary>
	/// Drained from bloodmass each second in MedUpdate; each Evade adds 1 and each heavy hit adds
	/// 10.
	/// </summary>
	public float bleedPersec;
	public float control;

	public Text timetext;
	public Text timetextaward;

	public Text charanametext;
	public Text hrtext;
	public Text abp0text;
	public Text abp1text;
	public Text spo2text;
	public Text temptext;
	public Text armortext;
	public Text mestext;
	
	/// <summary>
	/// Three-line message queue; a slot counts as free only when it equals string.Empty.
	/// </summary>
	public string[] mes=new string[3];

	public RectTransform cgsarea;

	public RawImage colorout;
	
	public GameObject panelbase;
	public GameObject changepanel;
	public Text result;
	public Text award;
	
	public GameObject[] buttons;

	public GameObject infoboxobj;
	public GameObject[] infomes;
	int infomode;
	
	public GameObject evadeinfo;
	public GameObject clearinfo;

	public GameObject[] faces;

	public GameObject[] lights;
	
	public GameObject[] daboku;
	public GameObject[] songai;
	

	public GameObject escapeinfo;
	public GameObject[] chi;
	public RawImage[] chishibuki;
	
	public GameObject resultchara;
	public GameObject[] resultcharadamage;

	public float fuel=100;

	public float timepast;
	/// <summary>
	/// Seconds since a message was added or shifted; past 5, MesUpdate drops the oldest line.
	/// </summary>
	public float mespast;

	/// <summary>
	/// Drug levels: each dose adds 100, and MedUpdate decays them once per second.
	/// </summary>
	float noudo_pain;
	float noudo_battle;
	/// <summary>
	/// machinearmor is subtracted from each hit's damage; machineslow shortens the evade warning
	/// window.
	/// </summary>
	float machinearmor;
	float machineslow;

	public float emo_itami;
	public float emo_seni;
	public string emo_now="neutral";
	
	public AudioSource bgmsource;
	public AudioClip engine0;
	public AudioClip engine1;

	public AudioSource mechsource;
	public AudioClip[] mechsound;//systemboot,footstep,evade

	public AudioSource hrsource;
	public AudioClip[] hrsound;

	public AudioSource sesource;
	public AudioClip[] ses;

	public AudioSource bgsource;
	
	public AudioSource voicesource;
	public AudioClip[] voices;
	/// <summary>
	/// Guards the one-time boot actions in Update.
	/// </summary>
	bool bootsucceed;
	float nextrandomtime_hr;
	float nextrandomtime_abp0;
	float nextrandomtime_spo2;
	
	float nextrandomshootse;
	
	datamanager dm;
	
	float last_armor;
	
	/// <summary>
	/// Vitals derived from blood loss alone, before drug effects are added.
	/// </summary>
	float base_hr=60;
	float base_abp0=120;
	float base_abp1=60;
	float base_spo2=98;
	float base_temp=36;
	
	float base_emo_seni;
	float base_emo_itami;
	
	/// <summary>
	/// Jittered copies of the vitals that the monitor shows.
	/// </summary>
	float disp_hr=60;
	float disp_abp0=120;
	float disp_abp1=60;
	float disp_spo2=100;
	
	/// <summary>
	/// Starting vitals captured in Start; MedUpdate derives the base values from these.
	/// </summary>
	float def_hr=60;
	float def_abp0=120;
	float def_abp1=60;
	float def_spo2=98;
	float def_temp=36;
	
	float def_emo_itami;
	float def_emo_seni;
	float def_timetoclear;
	
	/// <summary>
	/// -1 while the round runs; a non-negative value counts down to the result screen.
	/// </summary>
	float tillend=-1;
	float tilldamage=-1;
	
	/// <summary>
	/// -1 when idle; a positive value shakes cgsarea, and Evade acts only when this is exactly -1.
	/// </summary>
	float evadetime=-1;
	
	/// <summary>
	/// Accumulates frame time so that MedUpdate decays the drugs in one-second steps.
	/// </summary>
	float drug_taisha=1;
		
	bool deadflg;
	bool escapeflg;
	
	string emo_last="neutral";
	
	float footsetime=1;
	
	/// <summary>
	/// Countdown to the next heartbeat beep, reset to 60/disp_hr.
	/// </summary>
	float hrsetime;
	
	bool gameover;
	int clonenum;
	/// <summary>
	/// Starts at 7 and is decremented on each heavy hit, so songai indices 6 down to 2 get marked.
	/// </summary>
	int songaiID=7;
	
	// Use this for initialization
	void Start () {
		if(GameObject.Find("Dmanager")){
			dm=GameObject.Find("Dmanager").gameObject.GetComponent<datamanager>();
		}
		
		// Start overwrites the inspector values, so the first hit comes after 5 to 10 seconds and
		// love and mechnum begin at 0.
		love=0;
		minwave=5;
		maxwave=10;
		mechnum=0;
		clonenum=0;
		bloodmass=80*bodymass;
		
		MesAdd("NOW BOOTING......");
		
		// Defaults are captured before anything changes the live values.
		def_hr=hr;
		def_abp0=abp0;
		def_abp1=abp1;
		tilldamage=Random.Range(minwave,maxwave);
		
		def_spo2=spo2;
		def_temp=temp;
		last_armor=armor;
		base_emo_seni=emo_seni;
		def_emo_seni=emo_seni;
		base_emo_itami=emo_itami;
		def_emo_itami=emo_itami;
		def_timetoclear=timetoclear;

		// With mechnum 0, hits are not reduced and the warning appears 2 seconds ahead; otherwise
		// 5 damage is absorbed and the warning comes 1 second ahead.
		if(mechnum==0){
			machinearmor=0;
			machineslow=0;
		}else{
			machinearmor=5;
			machineslow=1;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
		timepast+=Time.deltaTime;
		
		drug_taisha+=Time.deltaTime;
		
		tilldamage-=Time.deltaTime;
		
		if(evadetime>0){
			evadetime-=Time.deltaTime;
			// The offset is 25*sin(evadetime*20π), so a 0.1 s evade makes one full shake and
			// escape's 5 s makes 50. Resetting to -1 lets Evade fire again.
			cgsarea.localPosition=new Vector3(25*Mathf.Sin(evadetime*Mathf.PI*20),0,0);
			if(evadetime<=0){
				evadetime=-1;
				cgsarea.localPosition=new Vector3(0,0,0);
			}
		}
		
		
		// While an ending counts down, only the footsteps and blood overlays run; the return below
		// skips the rest of the round.
		if(tillend>=0){
			tillend-=Time.deltaTime;
			if(escapeflg){
				if(panelbase.activeSelf){
					footsetime-=Time.deltaTime;
					if(footsetime<0){
						mechsource.PlayOneShot(mechsound[1]);
						footsetime=0.2f;
					}
				}
			}
			if(tillend<2 && escapeflg){
				chi[0].SetActive(true);
			}
			if(tillend<0.5f && escapeflg){
				chi[1].SetActive(true);
			}
			if(tillend<0){
				bgmsource.Stop();
				hrsource.Stop();
				bgsource.Stop();
				voicesource.Stop();
				panelbase.SetActive(false);
				changepanel.SetActive(true);
				colorout.color=new Color(0,0,0,1);
				escapeflg=false;
				// Parking tillend at a huge value keeps it non-negative, so this block keeps
				// returning early and never reruns.
				tillend=3000000000;
				// Best survival time per character; it is saved only when beaten.
				if(timescore>dm.howlong[nowchara]){
					dm.howlong[nowchara]=timescore;
					dm.DataSave();
				}
				
				timetextaward.text=Mathf.RoundToInt(timescore).ToString()+"\n"+Mathf.RoundToInt(dm.howlong[nowchara]).ToString();
				// Result priority: lost armor first, then pilot death, else escape.
				if(armor<=0){
					result.text="MACHINE LOST";
					sesource.PlayOneShot(ses[7]);
				}else if(deadflg){
					result.text="PILOT LOST";
					sesource.PlayOneShot(ses[7]);
				}else{
					result.text="ESCAPE SUCCEEDED";
					sesource.PlayOneShot(ses[7]);
				}
			}
			return;
		}
		
		for(int i=0;i<chishibuki.Length;i++){
			if(chishibuki[i].color.a>0){
				// Blood splatters fade from full to clear over 3 seconds.
				float alpha=chishibuki[i].color.a-Time.deltaTime/3;
				if(alpha<0){
					alpha=0;
				}
				chishibuki[i].color=new Color(chishibuki[i].color.r,chishibuki[i].color.g,chishibuki[i].color.b,alpha);
			}
		}
		
		
		mespast+=Time.deltaTime;
		
		if(colorout.color.a>0){
			colorout.color=new Color(colorout.color.r,colorout.color.g,colorout.color.b,colorout.color.a-Time.deltaTime);
		}
		// The warning and its sound trigger once, guarded by activeSelf, as the hit approaches.
		if(tilldamage<2-machineslow){
			if(!evadeinfo.activeSelf){
				evadeinfo.SetActive(true);
				sesource.PlayOneShot(ses[2]);
			}
		}
		if(tilldamage<0){
			evadeinfo.SetActive(false);
			Damage(enemydmg);
			tilldamage=Random.Range(minwave,maxwave);
		}
		
		// In the 1.95 to 2 s window the panel is hidden and the light turns on, giving a blank
		// moment before the monitor appears.
		if(timepast>1.95 && timepast<2){
			panelbase.SetActive(false);
			lights[0].SetActive(true);
		}
		
		if(timepast>2){
			MonitorUpdate();
			panelbase.SetActive(true);
				if(!bootsucceed){
					voicesource.Stop();
					voicesource.clip=voices[12];
					voicesource.Play();
					mechsource.PlayOneShot(mechsound[0]);
					bgmsource.clip=engine1;
					bgmsource.loop=true;
					bgmsource.Play();
					hrsource.Stop();
					for(int i=0;i<buttons.Length;i++){
						buttons[i].SetActive(true);
					}
					MesAdd("BOOT SUCCEEDED");
					bootsucceed=true;
					colorout.color=new Color(1,1,1,0);
					nextrandomshootse=timepast+Random.Range(2f,5);
				}
				MedUpdate();
		}

		// These timers start at 0, so the first jitter happens on the first frame. Heart rate and
		// SpO2 redraw every 1 to 3 s with ±1; blood pressure redraws every 10 s with a cuff sound.
		if(nextrandomtime_hr<timepast){
			nextrandomtime_hr=timepast+Random.Range(1f,3f);
			disp_hr=hr+Random.Range(-1f,1f);
		}
		if(nextrandomtime_abp0<timepast){
			sesource.PlayOneShot(ses[0]);
			nextrandomtime_abp0=timepast+10;
			disp_abp0=abp0+Random.Range(-1f,1f);
			disp_abp1=abp1+Random.Range(-1f,1f);
		}
		if(nextrandomtime_spo2<timepast){
			nextrandomtime_spo2=timepast+Random.Range(1f,3f);
			disp_spo2=spo2+Random.Range(-1f,1f);
			if(disp_spo2>100){
				disp_spo2=100;
			}
		}
		// In pain, peace or fear, or during boot, no survival time accrues and no combat or
		// footstep sounds play.
		if(emo_now=="pain"||emo_now=="peace"||emo_now=="fear"||timepast<2){
		}else{
			if(timepast>nextrandomshootse && timepast>2){
				nextrandomshootse=timepast+Random.Range(2f,5);
				// The integer Random.Range excludes its maximum, so this picks clip 3 or 4.
				sesource.PlayOneShot(ses[Random.Range(3,5)]);
			}
			timescore+=Time.deltaTime;
			footsetime-=Time.deltaTime;
			if(footsetime<0){
				mechsource.PlayOneShot(mechsound[1]);
				footsetime=1f;
			}
		}
		MesUpdate();
	}
	
	
	
	void MedUpdate(){
		bloodmass=bloodmass-Time.deltaTime*bleedPersec;
		
		// Decay happens once per second. Battle drug ×0.9885 halves in about 60 s (100 to about
		// 50); pain drug ×0.9962 halves in about 180 s.
		if(drug_taisha>1){
			drug_taisha=0;
			if(noudo_battle>0){
				noudo_battle=noudo_battle*0.9885f;
			}
			if(noudo_pain>0){
				noudo_pain=noudo_pain*0.9962f;
			}
		}
		
		// Heart rate rises 1 per 10 units lost from full volume; at mass 50 and bloodmass 3500 it
		// is 60+50=110.
		base_hr=def_hr+(80*bodymass-bloodmass)/10;
		if(base_hr<20){
			base_hr=20;
		}
		
		// Pressure drops only below 60x mass; at mass 50, bloodmass 2800 gives abp0 120-20=100.
		// Above the threshold the last computed values are kept.
		if(bloodmass<60*bodymass){
			base_abp0=def_abp0-(60*bodymass-bloodmass)/10;
			base_abp1=def_abp1-(60*bodymass-bloodmass)/10;
			if(base_abp1<20){
				base_abp1=20;
			}
		}
		if(bloodmass<50*bodymass){
			base_spo2=def_spo2-(50*bodymass-bloodmass)/10;
		}
		// At mass 50 with a full 4000 volume this gives 36-4+4=36, and each 1000 lost lowers it by
		// one degree.
		temp=base_temp-0.08f*bodymass+bloodmass/1000;
		if(temp>42){
			temp=42;
		}
		
		// 100 of battle drug adds 10 to heart rate and systolic pressure and 20 to diastolic; the
		// pain drug subtracts the same.
		hr=base_hr+noudo_battle/10-noudo_pain/10;
		abp0=base_abp0+noudo_battle/10-noudo_pain/10;
		abp1=base_abp1+noudo_battle/5-noudo_pain/5;
		if(abp1<20){
			abp1=20;
		}
		spo2=base_spo2+noudo_battle/100-noudo_pain/100;
		if(spo2>100){
			spo2=100;
		}
		
		// Death checks run before the emotion update and return from it; the shock sets tillend,
		// so Update stops calling this method afterwards.
		if(hr>250){
			hotshock();
			return;
		}
		if(abp0<50 || hr<10){
			coldshock();
			return;
		}
		
		emo_seni=base_emo_seni+noudo_battle;
		if(emo_seni>200){
			emo_seni=200;
		}
		if(emo_seni<-100){
			emo_seni=-100;
		}
		
		emo_itami=base_emo_itami-noudo_pain;
		if(emo_itami>100){
			emo_itami=100;
		}
		if(emo_itami<-100){
			emo_itami=-100;
		}
		// Priority order: mad, pain, peace, fear, fighting, hasty, neutral. The face updates every
		// frame, but a voice plays only when the state changes.
		emo_last=emo_now;
		if(emo_seni>150){
			emo_now="mad";
			FaceChange(0);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[5];
				voicesource.Play();
			}
		}else 
		if(emo_itami>80){
			emo_now="pain";
			FaceChange(1);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[10];
				voicesource.Play();
			}
		}else 
		if(emo_itami<-50){
			emo_now="peace";
			FaceChange(2);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[9];
				voicesource.Play();
			}
		}else 
		if(emo_seni<-50){
			emo_now="fear";
			FaceChange(3);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[11];
				voicesource.Play();
			}
		}else 
		if(emo_seni>50){
			emo_now="fighting";
			FaceChange(4);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[6];
				voicesource.Play();
			}
		}else 
		if(emo_itami>50){
			emo_now="hasty";
			FaceChange(5);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[7];
				voicesource.Play();
			}
		}else{
			emo_now="neutral";
			FaceChange(6);
			if(emo_last!=emo_now){
				voicesource.Stop();
				voicesource.clip=voices[8];
				voicesource.Play();
			}
		}
	}
	void Damage(float dmg){
		sesource.PlayOneShot(ses[1]);
		// With defaults, each hit costs 10, so 100 armor lasts 10 hits.
		armor-=(dmg-machinearmor);
		colorout.color=new Color(1,1,1,1);
		// The first hit opens one of songai 0 and 1 at random and the next opens both. After that,
		// each hit adds a splatter, 10 bleed per second and a new wound down to index 2; bleeding
		// keeps growing after that.
		if(!(songai[0].activeSelf && songai[1].activeSelf)){
			if(!songai[0].activeSelf && !songai[1].activeSelf){
				songai[Random.Range(0,2)].SetActive(true);
			}else{
				songai[0].SetActive(true);
				songai[1].SetActive(true);
			}
		}else{
			int tempnum=Random.Range(0,chishibuki.Length);
			chishibuki[tempnum].color=new Color(chishibuki[tempnum].color.r,chishibuki[tempnum].color.g,chishibuki[tempnum].color.b,1);
			bleedPersec+=10;//daboku,songai
			songaiID--;
			if(songaiID>=2){
				songai[songaiID].SetActive(true);
				bodydamage[songaiID]=true;
			}
		}
		if(armor<=10){
			lights[0].SetActive(false);
			lights[1].SetActive(true);
		}

		if(armor<=0){
			FaceChange(3);
			panelbase.SetActive(false);
			armor=0;
			for(int i=0;i<buttons.Length;i++){
				buttons[i].SetActive(false);
			}
			// Starts a 1 s countdown only if no other ending is already running.
			if(tillend==-1){
				tillend=1;
			}
			voicesource.Stop();
			voicesource.clip=voices[3];
			voicesource.Play();
		}else{
			voicesource.Stop();
			voicesource.clip=voices[4];
			voicesource.Play();
		}
		last_armor=armor;
		// Each hit pushes the emotion bases by -100 and +100 within their clamps; MedUpdate then
		// layers the drug effects on top.
		base_emo_seni=base_emo_seni-100;
		if(base_emo_seni<-100){
			base_emo_seni=-100;
		}
		base_emo_itami=base_emo_itami+100;
		if(base_emo_itami>100){
			base_emo_itami=100;
		}
		MesAdd("GOT DAMAGE!");
	}
	
	void FaceChange(int to){
		for(int i=0;i<faces.Length;i++){
			faces[i].SetActive(false);
		}
		faces[to].SetActive(true);
	}
	
	public void Transfusion(){
		bloodmass+=100;
		MesAdd("TRANSFUSED BLOOD 100mg");
	}
	public void PainDrug(){
		noudo_pain+=100;
		MesAdd("DOSED PAINDRUG 100mg");
	}
	public void BattleDrug(){
		noudo_battle+=100;
		MesAdd("DOSED BATTLEDRUG 100mg");
	}
	public void Evade(){
		// Each evade bruises: the first three show daboku 0 to 2, and the second and third also
		// flag wounds 0 and 1.
		if(evadetime==-1){
			evadetime=0.1f;
			bleedPersec+=1;//daboku,songai
			if(!daboku[0].activeSelf){
				daboku[0].SetActive(true);
			}else if(!daboku[1].activeSelf){
				daboku[1].SetActive(true);
				bodydamage[0]=true;
			}else if(!daboku[2].activeSelf){
				daboku[2].SetActive(true);
				bodydamage[1]=true;
			}
			// The hit is cancelled only inside the warning window; earlier evades still cost bleed
			// and emotion.
			if(tilldamage<2-machineslow){
				tilldamage=Random.Range(minwave,maxwave);
				evadeinfo.SetActive(false);
			}
			MesAdd("EVADE");
			base_emo_seni=base_emo_seni-10;
			if(base_emo_seni<-100){
				base_emo_seni=-100;
			}
			base_emo_itami=base_emo_itami+10;
			if(base_emo_itami>100){
				base_emo_itami=100;
			}
			mechsource.PlayOneShot(mechsound[2]);
			sesource.PlayOneShot(ses[5]);
		}
	}
	/// <summary>
	/// Ends the round from high heart rate. deadflg makes the result read PILOT LOST unless armor
	/// is also 0. It differs from coldshock only in its face.
	/// </summary>
	public void hotshock(){
		for(int i=0;i<buttons.Length;i++){
			buttons[i].SetActive(false);
		}
		evadeinfo.SetActive(false);
		escapeinfo.SetActive(false);
		FaceChange(1);
		tillend=3;
		MonitorEnd();
		deadflg=true;
		chi[0].SetActive(true);
		
		MesAdd("PILOT IS DEAD");
		MesUpdate();
		
		voicesource.Stop();
		voicesource.clip=voices[0];
		voicesource.Play();
		hrsource.loop=true;
		hrsource.clip=hrsound[2];
		hrsource.Play();
	}
	public void coldshock(){
		for(int i=0;i<buttons.Length;i++){
			buttons[i].SetActive(false);
		}
		evadeinfo.SetActive(false);
		escapeinfo.SetActive(false);
		FaceChange(2);
		tillend=3;
		MonitorEnd();
		deadflg=true;
		chi[0].SetActive(true);
		
		MesAdd("PILOT IS DEAD");
		MesUpdate();
		
		voicesource.Stop();
		voicesource.clip=voices[0];
		voicesource.Play();
		hrsource.loop=true;
		hrsource.clip=hrsound[2];
		hrsource.Play();
	}
	
	public void escapecheck(bool check){
		escapeinfo.SetActive(check);
	}
	/// <summary>
	/// Escape shakes the screen and counts down for 5 s, with footsteps every 0.2 s starting at
	/// once. love below 100 picks the other voice line.
	/// </summary>
	public void escape(){
		for(int i=0;i<buttons.Length;i++){
			buttons[i].SetActive(false);
		}
		evadeinfo.SetActive(false);
		escapeinfo.SetActive(false);
		lights[0].SetActive(false);
		lights[1].SetActive(true);
		FaceChange(3);
		evadetime=5;
		tillend=5;
		MonitorEnd();
		escapeflg=true;
		footsetime=0;
		if(love<100){
			voicesource.Stop();
			voicesource.clip=voices[1];
			voicesource.Play();
		}else{
			voicesource.Stop();
			voicesource.clip=voices[2];
			voicesource.Play();
		}
		
		
		MesAdd("ESCAPE MODE ACTIVATED");
		MesUpdate();
	}
	
	
	/// <summary>
	/// Blanks every readout to green dashes once the round has ended.
	/// </summary>
	void MonitorEnd(){
		charanametext.text=charaname+"_"+clonenum.ToString()+"(F)";
		hrtext.text="--";
		hrtext.color=Color.green;
		abp0text.text="--";
		abp0text.color=Color.green;
		abp1text.text="--";
		abp1text.color=Color.green;
		spo2text.text="--";
		spo2text.color=Color.green;
		temptext.text="--";
		temptext.color=Color.green;
	}
	
	/// <summary>
	/// Fills the first free slot; when all three are full it shifts up, dropping the oldest. For
	/// example, A,B,C plus D gives B,C,D.
	/// </summary>
	void MesAdd(string newmes){
		mespast=0;
		if(mes[0]==string.Empty){
			mes[0]=newmes;
		}else if(mes[1]==string.Empty){
			mes[1]=newmes;
		}else if(mes[2]==string.Empty){
			mes[2]=newmes;
		}else{
			mes[0]=mes[1];
			mes[1]=mes[2];
			mes[2]=newmes;
		}
	}
	void MesUpdate(){
		// After 5 s without a new message, the oldest line scrolls off.
		if(mespast>5){
			mespast=0;
			mes[0]=mes[1];
			mes[1]=mes[2];
			mes[2]=string.Empty;
		}
		mestext.text=mes[0]+"\n"+mes[1]+"\n"+mes[2];
	}
	
	void MonitorUpdate(){
		charanametext.text=charaname+"_"+clonenum.ToString()+"(F)";
		hrtext.text=Mathf.FloorToInt(disp_hr).ToString();
		hrsetime-=Time.deltaTime;
		
		if(disp_hr<200 && disp_hr>20){
			if(hrsetime<=0){
				// The beep interval follows the shown rate: 60 bpm gives 1 s and 120 bpm gives 0.5
				// s; outside 20 to 200 the alarm sound plays instead.
				hrsetime=60/disp_hr;
				hrsource.PlayOneShot(hrsound[0]);
			}
			hrtext.color=Color.green;
		}else{
			if(hrsetime<=0){
				hrsetime=60/disp_hr;
				hrsource.PlayOneShot(hrsound[1]);
			}
			hrtext.color=Color.red;
		}
		abp0text.text=Mathf.FloorToInt(disp_abp0).ToString();
		if(disp_abp0<180 && disp_abp0>60){
			abp0text.color=Color.green;
		}else{
			abp0text.color=Color.red;
		}
		abp1text.text=Mathf.FloorToInt(disp_abp1).ToString();
		if(disp_abp1<110 && disp_abp1>20){
			abp1text.color=Color.green;
		}else{
			abp1text.color=Color.red;
		}
		spo2text.text=Mathf.FloorToInt(disp_spo2).ToString();
		if(disp_spo2>96){
			spo2text.color=Color.green;
		}else{
			spo2text.color=Color.red;
		}
		temptext.text=Mathf.FloorToInt(temp).ToString();
		if(temp<39 && temp>35){
			temptext.color=Color.green;
		}else{
			temptext.color=Color.red;
		}
		armortext.text=Mathf.RoundToInt(armor).ToString()+"%";
		if(armor>10){
			armortext.color=Color.green;
		}else{
			armortext.color=Color.red;
		}
		timetext.text=Mathf.RoundToInt(timescore).ToString();
	}
	
	
	
	public void infobox(){
		// Cycles hidden, first page, second page, then back to hidden.
		infomode=(infomode+1)%3;
		if(infomode==0){
			infoboxobj.SetActive(false);
			infomes[1].SetActive(false);
		}else if(infomode==1){
			infoboxobj.SetActive(true);
			infomes[0].SetActive(true);
		}else if(infomode==2){
			infoboxobj.SetActive(true);
			infomes[0].SetActive(false);
			infomes[1].SetActive(true);
		}
	}
	public void tweet(){
		
		// Opens a Twitter share page carrying the rounded survival time.
		Application.OpenURL("http://twitter.com/intent/tweet?text="+WWW.EscapeURL("#HQK少女戦機体験版 にて"+Mathf.RoundToInt(timescore)+"秒間生存！"));
	}
	
	public void retry(){
		dm.ChangeScene(0,"tomenu");
	}
}
