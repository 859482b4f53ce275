/*
 * Holds one scene's texts: a start message, select and result message arrays, the resultDo
 * integers, and the bgnum and ghostnum values, all assigned together by set_p.
 */
using UnityEngine;

public class movescenes
{
    public string[] selectmes;
    public string[] resultmes;
    public int[] resultDo;
    public string startmes = "";
    public int bgnum;
    public int ghostnum;

    public movescenes() { }

    public void set_p(string Smes,string[] Selmes,string[] resmes,int[] resdo,int bnum,int gnum)
    {
        startmes = Smes;
        selectmes = Selmes;
        resultmes = resmes;
        resultDo = resdo;

        bgnum = bnum;
        ghostnum = gnum;
    }
}
