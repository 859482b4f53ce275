/*
 * Runs one battle scene: Start pulls scenario values from a datamanager on the "Dmanager" object,
 * and Update then drives timers, attack waves, fuel drain, simulated blood loss, vital signs and
 * the end-of-battle settlement. Update uses tillend as a mode switch: while it is negative combat
 * runs, and once damage, empty fuel, shock, escape or a clear sets it, it counts down to a result
 * panel and then to a scene change. MedUpdate derives vitals from bloodmass and two drug
 * concentrations and picks an emotion state, which can pause mission progress. The public methods
 * are UI handlers that change these same fields, and MesAdd/MesUpdate keep a three-line message
 * log.
 */
using UnityEngine ;
using UnityEngine.UI ;

public class battlectrl : MonoBehaviour
{

	//UI
	public Text charanametext;
	public Text hrtext;
	public Text abp0text;
	public Text abp1text;
	public Text spo2text;
	public Text temptext;
	public Text controltext;
	public Text armortext;
	public Text fueltext;
	public Text mestext;
	public RectTransform	scalepoint;
	public RectTransform	cgsarea;
	public RawImage colorout;
	public GameObject panelbase;
	public GameObject changepanel;
	public Text result;
	public Text award;
	public GameObject[]	buttons;
	public GameObject infoboxobj;
	public GameObject[] infomes;
	/// <summary>
	/// Cycles 0, 1, 2 through infobox to hide the info box or show one of its two pages.
	/// </summary>
	private int infomode;

	public GameObject evadeinfo;
	public GameObject clearinfo;
	public GameObject[]	faces;
	public GameObject[]	lights;
	//[0]がswatch [1]はアラート
	public GameObject[] daboku;
	public GameObject[] songai;
	public GameObject escapeinfo;
	public GameObject[] chi;
	public RawImage[] chishibuki;

	public GameObject resultchara;
	public GameObject[] resultcharadamage;

	//battle変数
	public string charaname = "UNKNOWN";
	public int charanum;	
	/// <summary>
	/// Scales every blood threshold in MedUpdate; at 50 kg, Start sets bloodmass to 80 * 50 = 4000.
	/// </summary>
	public float bodymass = 50 ;//kg
	public int love;
	/// <summary>
	/// Indices line up with resultcharadamage and dm.bodydamage, which the success branch of the
	/// settlement copies.
	/// </summary>
	public bool[] bodydamage = new bool[7] ;//0~1が脇腹2~4が胸左腕右足,5が左足,6が頭 
	public int mechnum;//0.nomech 1.suit
	public float bloodmass;	//mg
	/// <summary>
	/// Subtracted from bloodmass each second in MedUpdate; grows by 10 per escalated hit and by 1
	/// per evade, and nothing here lowers it.
	/// </summary>
	public float bleedPersec;//出血量
	
	public float hr = 60;//回
	public float abp0 = 120;//収縮期血圧ｍｍHg
	public float abp1 = 60;//拡張期血圧ｍｍHg
	public float spo2 =98;//酸素飽和度(%)
	public float temp = 36;//体温度
	public float control = 0;//完了度(%)
	public float armor =100;//装甲率(%)
	/// <summary>
	/// Counts down only while the emotion is not pain, peace or fear; control is derived from it.
	/// </summary>
	public float timetoclear = 600;	//クリアまでの時間 
	public float timepast;
	public string[] mes = new string[3];
	public float mespast;
	public float fuel=100;//燃料残量
	
	/// <summary>
	/// Each wave lowers armor by enemydmg minus machinearmor; waves arrive after a random delay
	/// between minwave and maxwave seconds.
	/// </summary>
	public float enemydmg = 10;
	public float minwave = 20;
	public float maxwave = 40;
	
	//情緒パラメータ
	public string emo_now = "neutral";//"neutral" "mad" "pain" "hasty" "fighting" "peace" "fear"の7種類
	public float emo_seni;//戦闘渇望感
	public float emo_itami;//痛み

	//音源
	public AudioSource bgmsource;
	public AudioClip engine0;
	public AudioClip engine1;
	public AudioSource mechsource;//主に敵接近通知と移動音
	public AudioClip[] mechsound;//[0]boot [1]footsteps [2]evade
	public AudioSource hrsource;//心拍数とアラートに使用
	public AudioClip[] hrsound;//[0]hrstable[1] hrnottable[2]tou-----n
	public AudioSource sesource;
	public AudioClip[] ses;
	public AudioSource bgsource;
	public AudioSource voicesource;
	public AudioClip[] voices;
	
	//音用変数
	private float	footsetime = 1f ;
	/// <summary>
	/// Drug concentrations: each dose adds 100 and MedUpdate decays them about once a second.
	/// </summary>
	private float	noudo_pain;
	private float	noudo_battle;
	/// <summary>
	/// Decremented on each escalated hit; only values 6 down to 2 index songai and bodydamage, so
	/// at most five extra regions light up.
	/// </summary>
	private int		songaiID = 7;

	/// <summary>
	/// Subtracted from every hit: 10 damage becomes 5 with the suit.
	/// </summary>
	private float	machinearmor; 			//機械化して増える戦闘力
	/// <summary>
	/// Shortens the warning window: the evade warning appears 2 s before a hit without a mech and 1
	/// s before with the suit.
	/// </summary>
	private float	machineslow; 			//機械化して遅くなるタイミング

	/// <summary>
	/// Makes the boot sequence at the 2-second mark run once.
	/// </summary>
	private bool	bootsucceed;
	private float	nextrandomtime_hr  ;
	private float	nextrandomtime_abp0  ;
	private float	nextrandomtime_spo2  ;
	private float	nextrandomshootse  ;

	datamanager		dm ;
	/// <summary>
	/// Set to armor in Start and after each hit.
	/// </summary>
	private float	last_armor ;
	
	/// <summary>
	/// Baselines that Damage and Evade shift; MedUpdate adds drug effects on top of them each
	/// frame.
	/// </summary>
	private float	base_emo_seni ;
	private float	base_emo_itami ;
	
	//リセット用変数
	private float	def_hr = 60;
	private float	def_abp0 = 120;
	private float	def_abp1 = 60;
	private float	def_spo2 = 98;
	private float	def_temp = 36;
	private float	def_emo_seni;
	private float	def_emo_itami;
	private float	def_timetoclear;

	//表示用変数
	float				disp_hr = 60;
	float				disp_abp0 = 120;
	float				disp_abp1 = 60;
	float				disp_spo2 = 100;

	//flag
	private float	tillend = -1 ;	//ミッションオーバーまでの時間 
	private float	tilldamage = -1 ;	//次ダメージまでの時間
	/// <summary>
	/// -1 means idle; Evade accepts input only at exactly -1, so a running shake or escape blocks
	/// further evades.
	/// </summary>
	private float	evadetime = -1 ;	//回避行動中
	private bool	deadflg ;
	private bool  escapeflg ; 
	private float	hrsetime;
	/// <summary>
	/// Accumulates seconds; MedUpdate applies one decay step to the drugs each time it passes 1.
	/// </summary>
	private float	drug_taisha = 1f ;

	private string	emo_last = "neutral";

	//額面変数
	float				base_hr = 60;
	float				base_abp0 = 120;
	float				base_abp1 = 60;
	float				base_spo2 = 98;
	float				base_temp = 36;

	/// <summary>
	/// Base reward; the success settlement subtracts ten per lost armor point.
	/// </summary>
	public int		hoshu  = 1000;
	
	bool gameover ;

	private int	clonenum = 0 ;

	//Use this for initialization
	void Start ()
	{
		//game variable refresh
		if (GameObject.Find ("Dmanager")) {
			// When no Dmanager object exists, the fields keep the values set on the component.
			dm = GameObject.Find ("Dmanager").gameObject.GetComponent<datamanager> ();
		}
		if (dm != null) {
			love = dm.love[dm.nowscenario] ;
			timetoclear = dm.nextbattletime;
			minwave = dm.nextbattleattackrate;
			maxwave = dm.nextbattleattackrate * 2;
			mechnum  = dm.mechnum[dm.nowscenario];
			fuel = dm.fuel[dm.nowscenario] ;
			clonenum = dm.clonenum[dm.nowscenario] ;
		}
		// Starting blood volume; MedUpdate's thresholds sit at 80, 60 and 50 times bodymass.
		bloodmass = 80 * bodymass;

		//変数上書き＆表示リフレッシュ
		MesAdd ("NOW BOOTING......");

		def_hr = hr;
		def_abp0 = abp0;
		def_abp1 = abp1;
		tilldamage = Random.Range ( minwave , maxwave );

		def_spo2= spo2;
		def_temp = temp;
		last_armor = armor;
		base_emo_seni = emo_seni;
		def_emo_seni = emo_seni;
		base_emo_itami = emo_itami;
		def_emo_itami = emo_itami;

		// Denominator for control, so progress is a fraction of the starting clear time.
		def_timetoclear = timetoclear;
		
		if (mechnum == 0) {
			machinearmor = 0f ; 		
			machineslow = 0f;
		}
        else {
			machinearmor = 5.0f; 			
			machineslow = 1.00f;
		}
	}

	// Update is called once per frame

	void Update ()
	{
		//timer更新
		timepast += Time.deltaTime ;
		drug_taisha += Time.deltaTime ;

		tilldamage -= Time.deltaTime;

		if (evadetime > 0) {
			evadetime -= Time.deltaTime;
			// Shakes the view horizontally with 25 px amplitude at 10 cycles per second; a 0.1 s
			// evade gives one full swing.
			cgsarea.localPosition = new Vector3 (25 * Mathf.Sin (evadetime * Mathf.PI * 20), 0, 0);
			if (evadetime <= 0) {
				evadetime = -1;
				cgsarea.localPosition = new Vector3 (0, 0, 0);
			}
		}
		//GameOver
		if (tillend >= 0) {
			tillend -= Time.deltaTime;
			// During an escape, footsteps play every 0.2 s instead of every second.
			if (escapeflg && panelbase.activeSelf) {
				footsetime -= Time.deltaTime;
				if (footsetime < 0) {
					mechsource.PlayOneShot (mechsound[1]);
					footsetime = 0.2f;
				}
			}
			// Blood overlays appear in turn at 2.0 s and 0.5 s before an escape countdown ends.
			if (tillend < 2.0 && escapeflg ) chi[0].SetActive(true);
			if (tillend < 0.5 && escapeflg ) chi[1].SetActive(true);

			if (tillend < 0) {
				// changepanel not yet shown marks the first expiry, so the settlement block runs
				// once; it is shown right below, and the next expiry falls through to the scene
				// change.
				if (!changepanel.activeSelf) {
					bgmsource.Stop ();
					hrsource.Stop ();
					bgsource.Stop ();

					panelbase.SetActive (false);
					changepanel.SetActive (true);
					colorout.color = new Color (0, 0, 0, 1);
					// Gives the result panel 3 seconds before the next expiry changes scenes.
					tillend = 3;
					//作業情報
					if (control >= 100) {
						result.text = "OCCUPIED THIS AREA";
						// With armor at 73 the penalty is round(27 * 10) = 270, so the award lines
						// read name_number, 1000, -270, 730.
						award.text = charaname + "_" + charanum.ToString () + "\n" + hoshu.ToString () + "\n-" + Mathf.RoundToInt ((100 - armor) * 10).ToString () + "\n" + (hoshu - Mathf.RoundToInt ((100 - armor) * 10)).ToString ();
						hoshu = hoshu - Mathf.RoundToInt ((100 - armor) * 10);

						resultchara.SetActive(true);
						for (int g = 0 ; g < bodydamage.Length ; g++ ){
							resultcharadamage[g].SetActive(bodydamage[g]);
							dm.bodydamage[dm.nowscenario ,g] = bodydamage[g];
						}
						dm.money [dm.nowscenario] += hoshu;
						dm.love [dm.nowscenario] += 10;
						dm.fuel[dm.nowscenario] = fuel ;
						voicesource.Stop ();
						voicesource.clip = voices [13];
						voicesource.Play ();
					} else if (armor <= 0) {
						result.text = "MISSION FAILED";
						award.text = "【LOST】\n0\n-1000\n-1000";
						hoshu = -1000;
						dm.money [dm.nowscenario] += hoshu;

						dm.clonenum [dm.nowscenario]++;
						dm.newcome = true ;
						// Losing the armor ends the game only when the -1000 penalty leaves the
						// scenario's money below zero.
						if  (dm.money [dm.nowscenario] < 0) {
							result.text = "GAME OVER";
							gameover = true ;
						}
						dm.love [dm.nowscenario] = 0;
						sesource.PlayOneShot (ses [7]);
					} else if (fuel <= 0) {
						result.text = "GAME OVER";
						award.text = "【LOST】\n0\n-1000\n-1000";
						hoshu = -1000;
						dm.money [dm.nowscenario] += hoshu;
						dm.love [dm.nowscenario] = 0;
						dm.fuel[dm.nowscenario] = 0 ;
						dm.clonenum [dm.nowscenario]++;
						dm.newcome = true ;
						gameover = true;
						// The fuel game over keeps the result on screen 5 seconds before returning
						// to the menu.
						tillend = 5f;
						sesource.PlayOneShot (ses [8]);
					} else if (deadflg) {
						result.text = "MISSION FAILED";
						award.text = "【LOST】\n0\n-1000\n-1000";
						hoshu = -1000;
						dm.money [dm.nowscenario] += hoshu;
						dm.love [dm.nowscenario] = 0;
						dm.fuel[dm.nowscenario] = fuel ;
						dm.clonenum [dm.nowscenario] +=1;
						dm.newcome = true ;
						sesource.PlayOneShot (ses [7]);
					} else {
						result.text = "ESCAPE SUCCEEDED";
						award.text = "【LOST】\n0\n-" + Mathf.RoundToInt ((100 - armor) * 10).ToString () + "\n" + (0 - Mathf.RoundToInt ((100 - armor) * 10)).ToString ();
						hoshu = -Mathf.RoundToInt ((100 - armor) * 10);
						dm.money [dm.nowscenario] += hoshu;
						dm.love [dm.nowscenario] = 0;
						dm.fuel[dm.nowscenario] = fuel ;
						dm.clonenum [dm.nowscenario] += 1;
						dm.newcome = true ;
						sesource.PlayOneShot (ses [7]);
					}
				} else if (gameover) {
					dm.ChangeScene (0, "tomenu");
				} else if (dm.dist [dm.nowscenario] - dm.nextmovedist > 0) {
					dm.dist [dm.nowscenario] -= dm.nextmovedist;
					dm.ChangeScene (0, "tobase");
				} else if (dm.distnum [dm.nowscenario] + 1 > 1) {
					dm.ChangeScene (0, "toending");
					tillend = 30;
				} else {
					// Otherwise the next leg starts with distnum raised and distance reset to 100.
					dm.distnum [dm.nowscenario]++;
					dm.dist [dm.nowscenario] = 100;
					dm.ChangeScene (0, "tobase");
				}
			}

		} else {
			//戦闘処理開始
			
			//血しぶきのフェード
			for (int i=0 ; i<chishibuki.Length ; i++) {
				if (chishibuki[i].color.a >  0) {
					float k = chishibuki[i].color.a - Time.deltaTime/3;
					if(k < 0) k=0;
					chishibuki[i].color = new Color(chishibuki[i].color.r,chishibuki[i].color.b,chishibuki[i].color.g,k);
				} 
			}

			//fuel関係
			fuel -= Time.deltaTime / 20  ;
			if (fuel < 0) {
				FaceChange (3);
				panelbase.SetActive (false);
				for (int i = 0; i<buttons.Length; i++) {
					buttons [i].SetActive (false);
				}
				// Starts the countdown only if none is running, so an earlier ending keeps its
				// timer.
				if (tillend == -1)
					tillend = 1;
				voicesource.Stop ();
				voicesource.clip = voices [3];
				voicesource.Play ();

			}


			mespast += Time.deltaTime;

			// The white hit flash fades over one second.
			if (colorout.color.a > 0)
				colorout.color = new Color (colorout.color.r, colorout.color.b, colorout.color.g, colorout.color.a - Time.deltaTime);

			//ダメージ
			if (tilldamage < 2.0f - machineslow && !evadeinfo.activeSelf) {
				evadeinfo.SetActive (true);
				sesource.PlayOneShot (ses [2]);
			}
			// A hit lands, then the next wave is scheduled.
			if (tilldamage < 0) {
				evadeinfo.SetActive (false);
				Damage (enemydmg);
				tilldamage = Random.Range (minwave, maxwave);
			}

			//監視
			if (timepast > 1.95 && timepast < 2.0) {
				panelbase.SetActive (false);
				lights[0].SetActive(true);
			}
			// After 2 s the monitor refreshes every frame and vitals are simulated; the boot
			// sequence inside runs once.
			if (timepast > 2) {
				MonitorUpdate ();
				panelbase.SetActive (true);
				if (!bootsucceed) {
					voicesource.Stop ();
					voicesource.clip = voices [12];
					voicesource.Play ();
					mechsource.PlayOneShot (mechsound [0]);
					bgmsource.clip = engine1;
					bgmsource.loop = true;
					bgmsource.Play () ;
					hrsource.Stop ();
					for (int i = 0; i<buttons.Length; i++) {
						buttons [i].SetActive (true);
					}
					MesAdd ("BOOT SUCCEEDED");
					bootsucceed = true;
					colorout.color = new Color (1f, 1f, 1f, 0);
					nextrandomshootse = timepast + Random.Range (2f, 5f);
				}
				//治療
				MedUpdate ();
			}

			//ノイズ
			if (timepast > nextrandomtime_hr) {
				nextrandomtime_hr = timepast + Random.Range (1f, 3f);
				disp_hr = hr + Random.Range (-1f, 1f);
			}
			if (timepast > nextrandomtime_abp0) {
				sesource.PlayOneShot (ses [0]);
				nextrandomtime_abp0 = timepast + 10;
				disp_abp0 = abp0 + Random.Range (-1f, 1f);
				disp_abp1 = abp1 + Random.Range (-1f, 1f);
			}
			if (timepast > nextrandomtime_spo2) {
				nextrandomtime_spo2 = timepast + Random.Range (1f, 3f);
				disp_spo2 = spo2 + Random.Range (-1f, 1f);
				if (disp_spo2 > 100)
					disp_spo2 = 100;
			}
			//終了条件特別処理
			if (emo_now == "pain" || emo_now == "peace" || emo_now == "fear" || timepast < 2f) {
				//何もしない
			} else {
				if (timepast > nextrandomshootse && timepast > 2) {
					nextrandomshootse = timepast + Random.Range (2f, 5f);
					// The integer Random.Range excludes its upper bound, so this picks ses[3] or
					// ses[4].
					sesource.PlayOneShot (ses [Random.Range (3, 5)]);
				}
				//タイマー更新 
				timetoclear -= Time.deltaTime;
				footsetime -= Time.deltaTime;
				if (footsetime < 0) {
					mechsource.PlayOneShot (mechsound [1]);
					footsetime = 1f;
				}

				// With def_timetoclear 600 and 150 s left, control = 100 * 450 / 600 = 75%.
				control = 100 * (def_timetoclear - timetoclear) / def_timetoclear;

				// Clear condition: control has reached 100, so the settlement takes the success
				// branch one second later.
				if (timetoclear < 0) {
					bgsource.Stop ();
					tillend = 1f;
					clearinfo.SetActive (true);
				}

			}
			MesUpdate ();

		}
		
	}

	/// <summary>
	/// Called each battle frame after boot; turns blood loss and drug levels into vitals, checks
	/// for shock, then sets the emotion and face.
	/// </summary>
	void MedUpdate ()
	{
		//心拍数,血圧減少
		bloodmass = bloodmass - Time.deltaTime * bleedPersec;

		//吻静剤、痛止め効いていく
		if (drug_taisha > 1f) {
			drug_taisha = 0;
			if (noudo_battle > 0)
				noudo_battle = noudo_battle * 0.9885f;
			if (noudo_pain > 0)
				noudo_pain = noudo_pain * 0.9962f;
		}

		//額面バイタル更新
		base_hr = def_hr + (80 * bodymass - bloodmass) / 10 ;
		if (base_hr < 20)
			base_hr = 20;
		// Blood pressure starts to fall only below 60 * bodymass (3000 at 50 kg), 1 mmHg per 10
		// units; only the diastolic value is floored.
		if (bloodmass < 60 * bodymass) {
			base_abp0 = def_abp0 - (60 * bodymass - bloodmass) / 10 ;
			base_abp1 = def_abp1 - (60 * bodymass - bloodmass) / 10 ;
			if (base_abp1 < 20)
				base_abp1 = 20;
		}
		// SpO2 drops only below 50 * bodymass, one point per 10 units.
		if (bloodmass < 50 * bodymass) {
			base_spo2 = def_spo2 - (50 * bodymass - bloodmass) / 10 ;
		}
		// Balanced so full blood gives base_temp: at 50 kg, 36 - 4 + 4000 / 1000 = 36; only the
		// upper bound is clamped.
		temp = base_temp - 0.08f * bodymass + bloodmass / 1000;
		if (temp > 42)
			temp = 42;

		//バイタル表示に薬物補正
		hr = base_hr + noudo_battle / 10 - noudo_pain / 10 ;
		abp0 = base_abp0 + noudo_battle / 10 - noudo_pain / 10 ;
		abp1 = base_abp1 + noudo_battle / 5 - noudo_pain / 5 ;
		if (abp1 < 20)
			abp1 = 20;
		spo2 = base_spo2 + noudo_battle / 100 - noudo_pain / 100 ;
		if (spo2 > 100)
			spo2 = 100;

		//ショック
		if (hr > 250) {
			hotshock ();
			return;
		} else if (abp0 < 50 || hr < 10) {
			coldshock ();
			return;
		}

		//情緒
		emo_seni = base_emo_seni + noudo_battle ;
		if (emo_seni > 200)
			emo_seni = 200;
		if (emo_seni < -100)
			emo_seni = -100;
		emo_itami = base_emo_itami - noudo_pain ;
		if (emo_itami > 100)
			emo_itami = 100;
		if (emo_itami < -100)
			emo_itami = -100;

		// Priority is mad, pain, peace, fear, fighting, hasty, then neutral; the face is set every
		// frame but the voice plays only when the state changes.
		emo_last = emo_now;
		if (emo_seni > 150) {
			emo_now = "mad";
			FaceChange (0);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [5];
				voicesource.Play ();
			}
		} else if (emo_itami > 80) {
			emo_now = "pain";
			FaceChange (1);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [10];
				voicesource.Play ();
			}
		} else if (emo_itami < -50) {
			emo_now = "peace";
			FaceChange (2);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [9];
				voicesource.Play ();
			}
		} else if (emo_seni < -50) {
			emo_now = "fear";
			FaceChange (3);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [11];
				voicesource.Play ();
			}
		} else if (emo_seni > 50) {
			emo_now = "fighting";
			FaceChange (4);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [6];
				voicesource.Play ();
			}
		} else if (emo_itami > 50) {
			emo_now = "hasty";
			FaceChange (5);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [7];
				voicesource.Play ();
			}
		} else {
			emo_now = "neutral";
			FaceChange (6);
			if (emo_last != emo_now) {
				voicesource.Stop ();
				voicesource.clip = voices [8];
				voicesource.Play ();
			}
		}
	}

	/// <summary>
	/// Applies one enemy hit: armor loss, flash, wound escalation, alert light, ending check, and
	/// emotion shifts.
	/// </summary>
	void Damage (float dmg)
	{
		sesource.PlayOneShot (ses [1]);
		armor = armor - (dmg - machinearmor);
		
		//画面エフェクト
		colorout.color = new Color (1, 1, 1, 1);
		// The first hit shows one of songai[0] and songai[1], the second shows both, and each
		// later hit adds a splatter, 10 bleed per second and the next body region.
		if (songai [0].activeSelf && songai [1].activeSelf) {
			
			//スワッチエフェクト
			int k = Random.Range (0, chishibuki.Length);
			chishibuki [k].color = new Color (chishibuki [k].color.r, chishibuki [k].color.b, chishibuki [k].color.g, 1);
			
			bleedPersec += 10;
			songaiID--;
			//songaiは脇腹を原点に鋭角に広がっていく
			if (songaiID >= 2) {
				songai [songaiID].SetActive (true);
				bodydamage [songaiID] = true;
			}
			
		} else if (!songai [0].activeSelf && !songai [1].activeSelf) {
			songai [Random.Range (0, 2)].SetActive (true);
		} else {
			songai [0].SetActive (true);
			songai [1].SetActive (true);
		}

		// At 10% armor or less the alert light replaces the normal one.
		if (armor <= 10) {
			lights[0].SetActive(false);
			lights[1].SetActive(true);
		}

		if (armor <= 0) {
			FaceChange (3);
			panelbase.SetActive (false);
			armor = 0;
			for (int i = 0; i<buttons.Length; i++) {
				buttons [i].SetActive (false);
			}
			if (tillend == -1)
				tillend = 1;
			voicesource.Stop ();
			voicesource.clip = voices [3];
			voicesource.Play ();

		} else {
			voicesource.Stop ();
			voicesource.clip = voices [4];
			voicesource.Play ();
		}
		last_armor = armor;
		
		// A hit pushes pain baseline to 100, so emo_itami leaves the pain state only when more
		// than 20 units of pain drug remain.
		base_emo_seni = base_emo_seni - 100;
		if (base_emo_seni < -100)
			base_emo_seni = -100 ;
		
		base_emo_itami = base_emo_itami + 100;
		if (base_emo_itami > 100)
			base_emo_itami = 100;
		MesAdd ("GOT DAMAGE!");
	}

	/// <summary>
	/// Hides every face then shows one; to must be a valid index into faces.
	/// </summary>
	void FaceChange (int to)
	{
		for (int i = 0; i<faces.Length; i++) {
			faces [i].SetActive (false);	
		}
		faces [to].SetActive (true);
	}

	//薬物投与系
	public void Transfusion ()
	{
		// At 50 kg, 100 units offsets 10 bpm of blood-loss heart rate.
		bloodmass += 100 ;
		MesAdd ("TRANSFUSED BLOOD 100mg");
	}

	public void PainDrug ()
	{
		noudo_pain += 100 ;
		MesAdd ("DOSED PAINDRUG 100mg");
	}

	public void BattleDrug ()
	{
		noudo_battle += 100 ;
		MesAdd ("DOSED BATTLEDRUG 100mg");
	}

	/// <summary>
	/// Dodges the coming hit only inside the warning window; outside it, the evade still adds
	/// bleed, bruises and emotion shifts.
	/// </summary>
	public void Evade ()
	{
		if (evadetime == -1) {
			evadetime = 0.1f;
			bleedPersec ++;

			// Bruises fill in order; the second and third mark bodydamage[0] and [1], and later
			// evades add none.
			if (!daboku [0].activeSelf) {
				daboku [0].SetActive (true);
			} else if (!daboku [1].activeSelf) {
				daboku [1].SetActive (true);
				bodydamage[0] = true;
			}else if (!daboku [2].activeSelf) {
				daboku [2].SetActive (true);
				bodydamage[1] = true;
			}

			if (tilldamage < 2.0f - machineslow) {
				tilldamage = Random.Range (minwave, maxwave);
				evadeinfo.SetActive (false);
			}
			MesAdd ("EVADE");
			
			base_emo_seni = base_emo_seni - 10;
			if (base_emo_seni < -100)
				base_emo_seni = -100 ;
			
			base_emo_itami = base_emo_itami + 10;
			if (base_emo_itami > 100)
				base_emo_itami = 100;
			mechsource.PlayOneShot (mechsound [2]);
			sesource.PlayOneShot (ses [5]);

		}
	}
	
	//終了条件
	public void hotshock ()
	{
		for (int i = 0; i<buttons.Length; i++) {
			buttons [i].SetActive (false);
		}
		evadeinfo.SetActive (false);
		escapeinfo.SetActive (false);
		
		FaceChange (1);
		tillend = 3f;
		// MonitorUpdate no longer runs once tillend is set, so the readouts are replaced with
		// dashes here.
		MonitorEnd ();
		deadflg = true;
		chi[0].SetActive(true);
		MesAdd ("PILOT IS DEAD");
		MesUpdate ();
		voicesource.Stop ();
		voicesource.clip = voices [0];
		voicesource.Play ();
		hrsource.loop = true;
		hrsource.clip = hrsound [2];
		hrsource.Play ();
	}

	public void coldshock ()
	{
		for (int i = 0; i<buttons.Length; i++) {
			buttons [i].SetActive (false);
		}
		evadeinfo.SetActive (false);
		escapeinfo.SetActive (false);
		FaceChange (2);
		tillend = 3f;
		MonitorEnd ();
		deadflg = true;
		chi[0].SetActive(true);
		MesAdd ("PILOT IS DEAD");
		MesUpdate ();
		voicesource.Stop ();
		voicesource.clip = voices [0];
		voicesource.Play ();
		hrsource.loop = true;
		hrsource.clip = hrsound [2];
		hrsource.Play ();
	}

	public void escapecheck (bool check)
	{
		escapeinfo.SetActive (check);
	}

	public void escape ()
	{
		for (int i = 0; i<buttons.Length; i++) {
			buttons [i].SetActive (false);
		}
		evadeinfo.SetActive (false);
		escapeinfo.SetActive (false);
		lights[0].SetActive(false);
		lights[1].SetActive(true);
		FaceChange (3);
		evadetime = 3f;
		tillend = 3f;
		MonitorEnd ();
		escapeflg = true;
		footsetime = 0f;
		
		// love of 100 or more selects voices[2] instead of voices[1].
		if (love < 100) {
			voicesource.Stop ();
			voicesource.clip = voices [1];
			voicesource.Play ();
		} else {
			voicesource.Stop ();
			voicesource.clip = voices [2];
			voicesource.Play ();
		}
		MesAdd ("ESCAPE MODE ACTIVATED");
		MesUpdate ();
	}

	void MonitorEnd ()
	{
		charanametext.text = charaname + "_" + clonenum.ToString () + "(F)";
		hrtext.text = "--";
		hrtext.color = Color.green;
		abp0text.text = "--";
		abp0text.color = Color.green;
		abp1text.text = "--";
		abp1text.color = Color.green;
		spo2text.text = "--";
		spo2text.color = Color.green;
		temptext.text = "--";
		temptext.color = Color.green;
		controltext.text = "CONTROL:-%";
	}

	void MesAdd (string newmes)
	{
		mespast = 0;

		if (mes [0] == string.Empty) {
			mes [0] = newmes;
		} else if (mes [1] == string.Empty) {
			mes [1] = newmes;			
		} else if (mes [2] == string.Empty) {
			mes [2] = newmes;		
		} else {
			mes [0] = mes [1];
			mes [1] = mes [2];
			mes [2] = newmes;		
		}
	}

	void MesUpdate ()
	{

		if (mespast > 5.0f) {
			mespast = 0;
			mes [0] = mes [1];
			mes [1] = mes [2];
			mes [2] = string.Empty;
		}

		mestext.text = mes [0] + "\n" + mes [1] + "\n" + mes [2];
	}
	
	//バイタル等表示リフレッシュ
	void MonitorUpdate ()
	{
		charanametext.text = charaname + "_" + clonenum.ToString () + "(F)";

		//心拍数表示リフレッシュ
		hrtext.text = Mathf.FloorToInt (disp_hr).ToString ();
		
		hrsetime -= Time.deltaTime ; 
		if (disp_hr < 200 && disp_hr > 20) {
			if (hrsetime <= 0) {
				// Beat interval is 60 / disp_hr seconds: 75 bpm beats every 0.8 s; outside 20..200
				// the irregular sound plays.
				hrsetime = 60 / disp_hr ;
				hrsource.PlayOneShot (hrsound [0]);
			}
			hrtext.color = Color.green;
		} else {
			if (hrsetime <= 0) {
				hrsetime = 60 / disp_hr ;
				hrsource.PlayOneShot (hrsound [1]);
			}
			hrtext.color = Color.red;
		}

		
		//血圧収縮期表示リフレッシュ
		abp0text.text = Mathf.FloorToInt (disp_abp0).ToString ();
		if (disp_abp0 < 180 && disp_abp0 > 60) {
			abp0text.color = Color.green;
		} else {
			abp0text.color = Color.red;
		}
		//血圧拡張期表示リフレッシュ
		abp1text.text = Mathf.FloorToInt (disp_abp1).ToString ();
		if (disp_abp1 < 110 && disp_abp1 > 20) {
			abp1text.color = Color.green;
		} else {
			abp1text.color = Color.red;
		}

		//血中酸素濃度
		spo2text.text = Mathf.FloorToInt (disp_spo2).ToString ();
		if (disp_spo2 > 96) {
			spo2text.color = Color.green;
		} else {
			spo2text.color = Color.red;
		}
		//温度表示リフレッシュ
		temptext.text = Mathf.FloorToInt (temp).ToString ();
		if (temp < 39 && temp > 35) {
			temptext.color = Color.green;
		} else {
			temptext.color = Color.red;
		}
		
		//制圧度表示リフレッシュ
		controltext.text = "CONTROL:" + Mathf.FloorToInt (control).ToString () + "%";
		
		//制圧度進捗
		scalepoint.localPosition = new Vector3 (Mathf.RoundToInt (control * 4) + 1, scalepoint.localPosition.y, 0);
		
		//装甲率表示微調整
		armortext.text = Mathf.RoundToInt (armor).ToString () + "%";
		if (armor > 10) {
			armortext.color = Color.green;
		} else {
			armortext.color = Color.red;
		}
		
		//燃料残量
		fueltext.text = Mathf.FloorToInt (fuel).ToString () + "%";
		if (fuel > 10) {
			fueltext.color = Color.green;
		} else {
			fueltext.color = Color.red;
		}
		
	}
	
	public void infobox ()
	{
		infomode = (infomode + 1) % 3;
		if (infomode == 0) {
			infoboxobj.SetActive (false);
			infomes [1].SetActive (false);
		} else if (infomode == 1) {
			infoboxobj.SetActive (true);
			infomes [0].SetActive (true);
		} else if (infomode == 2) {
			infoboxobj.SetActive (true);
			infomes [0].SetActive (false);
			infomes [1].SetActive (true);
		}
	}
}
