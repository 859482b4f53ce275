/*
 * Runs one travel event between bases. Start reads the current scenario's remaining distance,
 * money and fuel from the datamanager and subtracts this move's distance. It then loads the
 * matching event, with its background, ghost, prompt and up to four choice buttons. Choose applies
 * the chosen result and records where to go next. changescene writes the state back and starts a
 * fade, and Update finishes the switch through the datamanager once the fade completes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;





public class movectrl : MonoBehaviour
{

    /// <summary>
    /// Indices 0 to 3 hold the choice buttons; Choose hides them and shows index 4 instead.
    /// </summary>
    public GameObject[] buttons;
    public Text[] buttontexts;
    public Text infotext;
    public Text mestext;
    public GameObject[] BGs;
    public GameObject[] Ghosts;
    public AudioSource sesource;
    public AudioClip[] ses;
    public GameObject fadeout;
    public int movedist;
    public int money =10000;
    public int dist=44;
    public float fuel = 100f;
    public int BGsel=2;
    public int Ghostsel;
    public int nowmes;
    /// <summary>
    /// Index 0 holds the event prompt and index n+1 the result text for choice n; Update shows the
    /// entry selected by nowmes.
    /// </summary>
    public string[] mes = new string[5];
    private string[] sentakushi = new string[4];
    private int changeto;
    private string changemode;
    public datamanager dm;
    private movescenes this_movescene = new movescenes();
    private int mesdist;
    /// <summary>
    /// Seconds left in the fade before the scene is changed; Update counts it down from 1.
    /// </summary>
    private float changetime=1;

    private void Start()
    {
        dm = GameObject.Find("Dmanager").gameObject.GetComponent<datamanager>();
        dist = dm.dist[dm.nowscenario];
        movedist = dm.nextmovedist;
        // Example: 44 remaining minus a move of 10 leaves 34, while Update still shows the earlier
        // 44 as dist+movedist.
        dist -= movedist;
        mesdist = dist;
        // Arriving at or past the destination replaces the planned event with an arrival event
        // picked by scenario and distnum. For example, scenario 1 with distnum 0 gives event 102.
        if (dist <= 0)
        {
            mesdist = 0;
            dm.nextmovescenenum = 100 + dm.nowscenario * 2 + dm.distnum[dm.nowscenario];
            dm.nextbattletime = 600;
        }

        this_movescene = dm.movescene[dm.nextmovescenenum];
        mes[0] = this_movescene.startmes;
        for(int a = 0; a < this_movescene.selectmes.Length; a++)
        {
            // A choice with empty text keeps its button in its current state and leaves its result
            // message unset.
            if (this_movescene.selectmes[a] != string.Empty)
            {
                sentakushi[a]=this_movescene.selectmes[a];
                buttons[a].SetActive(true);
                buttontexts[a].text = sentakushi[a];
                mes[a + 1] = this_movescene.resultmes[a];
            }
        }
        BGsel = this_movescene.bgnum;
        Ghostsel = this_movescene.ghostnum;
        money = dm.money[dm.nowscenario];
        fuel = dm.fuel[dm.nowscenario];
        for(int a = 0; a < Ghosts.Length; a++)
        {
            Ghosts[a].SetActive(false);
        }
        // Only the selected ghost and background stay active, so both indices must fall within
        // their arrays.
        Ghosts[Ghostsel].SetActive(true);

        for(int a=0; a < BGs.Length; a++)
        {
            BGs[a].SetActive(false);
        }
        BGs[BGsel].SetActive(true);
    }
    
    public void Choose(int to)
    {
        sesource.PlayOneShot(ses[0]);
        // Results sit one slot after the prompt, so choice 0 shows mes[1].
        nowmes = 1 + to;
        changeto = to;
        buttons[0].SetActive(false);
        buttons[1].SetActive(false);
        buttons[2].SetActive(false);
        buttons[3].SetActive(false);
        buttons[4].SetActive(true);

        

        // resultDo picks the effect: 0 nothing, 1 free refill, 2 paid refill, 3 battle, 4 pay 500.
        // Every code except 3 returns to base.
        if (this_movescene.resultDo[to]==0)
        {
            changemode = "tobase";

        }

        if (this_movescene.resultDo[to] == 1)
        {
            changemode = "tobase";
            fuel = 100;
            dm.fuel[dm.nowscenario] = 100;
        }

        if (this_movescene.resultDo[to] == 2)
        {
            changemode = "tobase";
            // A refill costs 10 money per missing fuel unit. Example: fuel 40 and money 300 give a
            // cost of 600 and money -300, so fuel becomes 100 + (-300/10) = 70 and money is set to
            // 0.
            money -= Mathf.RoundToInt(100 - fuel) * 10;
            if (money < 0)
            {
                fuel = 100 + money / 10;
                if (fuel < 0)
                {
                    fuel = 0;
                }
                money = 0;
            }
            else
            {
                fuel = 100;
            }

            dm.money[dm.nowscenario] = money;
            dm.fuel[dm.nowscenario] = fuel;
        }

        if (this_movescene.resultDo[to] == 3)
        {
            
            changemode = "tobattle";
        }
        if (this_movescene.resultDo[to] == 4)
        {
            money -= 500;
            if (money < 0)
            {
                money = 0;
            }
            dm.money[dm.nowscenario] = money;
                changemode = "tobase";
        }
    }

    /// <summary>
    /// Relies on Choose having set changemode. Fuel and money are always written back, but distance
    /// only when not going to battle. Reaching the destination increments distnum and resets the
    /// next leg to 100.
    /// </summary>
    public void changescene()
    {
        sesource.PlayOneShot(ses[0]);
        dm.fuel[dm.nowscenario] = fuel;
        dm.money[dm.nowscenario] = money;
        if (changemode != "tobattle")
        {
            dm.dist[dm.nowscenario] = dist;
            if (dist <= 0)
            {
                dm.distnum[dm.nowscenario]++;
                dm.dist[dm.nowscenario] = 100;
            }
        }
        fadeout.SetActive(true);

    }

    private void Update()
    {
        mestext.text = mes[nowmes];
        // Three lines: the distance before and after this move, the rounded fuel, and the money.
        infotext.text = (dist+movedist).ToString() + "→" +mesdist.ToString()+"\n"+ Mathf.RoundToInt(fuel).ToString() + "\n" + money.ToString();
       

        if (fadeout.activeSelf)
        {
            // The overlay alpha rises from 0 to 1 over about one second, and the scene change is
            // requested once changetime drops below zero.
            changetime -= Time.deltaTime;
            fadeout.GetComponent<RawImage>().color = new Color(0,0,0, 1f - changetime);
            if (changetime < 0)
            {
                dm.ChangeScene(changeto, changemode);
            }
        }
    }

}
