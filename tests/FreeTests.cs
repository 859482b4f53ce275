/*
 * Survives free mode as character 1, which is scene 16 + 1 = 17, escapes, and checks the time
 * saved for that character and the shared link. A second run that escapes 0.9 s sooner leaves the
 * record unchanged.
 */
using System;
using System.IO;
using System.Net;
using UnityEngine;
using Xunit;

public class FreeTests : Game
{
	[Fact]
	public void EscapeRecordsTheBestTimeOfItsCharacterAndShares()
	{
		Engine.Start();
		Play("wait 2.5", "free 1", "wait 1.1");
		Assert.Equal(17, Engine.scene);

		Play("wait 3.5", "escape", "wait 5.1");
		var f = (freectrl)Engine.script;
		Assert.Equal("ESCAPE SUCCEEDED", f.result.text);
		Assert.InRange(f.timescore, 1f, 2f);
		Assert.Equal(f.timescore, dm.howlong[1]);
		Assert.Equal(f.timescore, ES2.LoadArray<float>("howlong")[1]);
		Assert.Equal(0f, dm.howlong[0]);

		var opened = new StringWriter();
		var console = Console.Out;
		// Application.OpenURL only prints "open " and the link, so redirecting Console.Out catches
		// it.
		Console.SetOut(opened);
		Play("tweet");
		Console.SetOut(console);
		Assert.StartsWith("open http://twitter.com/intent/tweet?text=", opened.ToString());
		// The link is URL-encoded, so it is decoded before searching for the rounded time.
		Assert.Contains(Mathf.RoundToInt(f.timescore) + "秒間生存", WebUtility.UrlDecode(opened.ToString()));

		var best = f.timescore;
		Play("retry", "wait 2.5", "free 1", "wait 1.1", "wait 2.6", "escape", "wait 5.1");
		Assert.Equal(17, Engine.scene);
		Assert.Equal("ESCAPE SUCCEEDED", ((freectrl)Engine.script).result.text);
		Assert.Equal(best, dm.howlong[1]);
		Assert.Equal(best, ES2.LoadArray<float>("howlong")[1]);
	}
}
