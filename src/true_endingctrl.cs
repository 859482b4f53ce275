/*
 * Plays the true ending. When the first voice clip stops, it switches to a looping clip and fades
 * in a black overlay and the volume together, then shows a sub panel. tomenu marks the scenario
 * cleared and saves, after which Update fades a second overlay to black and leaves for the menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class true_endingctrl : MonoBehaviour
{
    public AudioSource voicesource;
    public RawImage fadeout;
    public RawImage colorout;
    public GameObject subpanel;
    private bool voicefin = false;
    private float timepast = 0;
    public AudioClip loopending;
    private float enshutsutime = 0;
    private bool movescene;
    private datamanager dm;

    // Start is called before the first frame update
    void Start()
    {
        // The Dmanager may not exist; dm then stays null, and later steps check it before use.
        if(GameObject.Find("Dmanager")){ 
            dm = GameObject.Find("Dmanager").gameObject.GetComponent<datamanager>();
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (!voicefin)
        {
            if (!voicesource.isPlaying)
            {
                // Runs once, when the first clip ends. timepast is still 0, so the overlay starts
                // transparent and the loop starts silent.
                fadeout.gameObject.SetActive(true);
                fadeout.color = new Color(0, 0, 0, timepast);
                voicefin = true;
                voicesource.loop = true;
                voicesource.clip = loopending;
                voicesource.Play();
                voicesource.volume = timepast;

            }
        }
        else
        {
            if (timepast <= 1)
            {
                // Dividing by 3 makes the fade and the volume ramp take about three seconds. On
                // the frame timepast passes 1, the sub panel appears and the volume is set to
                // exactly 1.
                timepast += Time.deltaTime/3f;
                fadeout.color = new Color(0, 0, 0, timepast);
                voicesource.volume = timepast;
                if (timepast > 1)
                {
                    subpanel.SetActive(true);
                    voicesource.volume = 1;
                }
            }
        }
        if (movescene)
        {
           enshutsutime += Time.deltaTime;
           colorout.color = new Color(0, 0, 0, enshutsutime);
            // Once the fade to black has finished, fuel for the cleared scenario is zeroed and the
            // menu is asked for. Without the Dmanager the menu scene is loaded directly.
            if (enshutsutime >= 1f)
            {
                if (dm)
                {
                    dm.fuel[dm.nowscenario] = 0;
                    dm.ChangeScene(0,"tomenu");
                }
                else
                {
                    SceneManager.LoadScene(0);
                }
            }

        }

    }

    public void tomenu()
    {
        // Setting movescene makes Update run the one-second fade to black. The clear flag is saved
        // here, before that fade begins.
        movescene = true;
        if (dm)
        {
            dm.clearflag[dm.nowscenario] = true;
            dm.DataSave();
        }
        colorout.gameObject.SetActive(true);
        colorout.color = new Color(0, 0, 0, 0);

    }
}
