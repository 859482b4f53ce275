/*
 * Keeps the game's progress and route data alive across scene loads, and switches scenes based on
 * that data. Start runs in this order: the tag check, DontDestroyOnLoad, DataLoad, then a rebuild
 * of the destination texts and the encounter table. DataLoad replaces the progress arrays with
 * stored ones, or writes the defaults through DataSave when no save is found. ChangeScene is the
 * only place here that loads scenes. It first updates the shared fields (the active slot, a slot
 * reset, or the next encounter roll) and then loads a build index worked out from nowscenario.
 */
using UnityEngine;
using System.Collections.Generic;                                    // 汎用的なコレクションのため
using UnityEngine.SceneManagement;

/// <summary>
/// One instance is meant to persist for the whole run. The arrays sized 6 are per-slot tables
/// indexed by nowscenario, and DataSave and DataLoad store ten of those arrays.
/// </summary>
public class datamanager : MonoBehaviour {

	/// <summary>
	/// Filled in Start with 118 entries. Only indices 0–39 and 100–111 get dialogue, and
	/// ChangeScene's move branches pick only from 0–39.
	/// </summary>
	public movescenes[] movescene;                            //移動シナリオ
	/// <summary>
	/// Set by the tomove branches of ChangeScene: 1–3 for tomove0 and 1–6 for tomove1. It is not
	/// saved, so it only lives in memory.
	/// </summary>
	public int nextmovedist;                                //次の移動先までの距離
	/// <summary>
	/// An index into movescene rolled by ChangeScene. The range depends on the branch and on
	/// whether nowscenario is below 3. It is not saved.
	/// </summary>
	public int nextmovescenenum;                            //次のシナリオの番号
	public string[] charaname;
	/// <summary>
	/// Set to true only by the "new" branch of ChangeScene. "newtrue" and the load branches leave
	/// it as it was.
	/// </summary>
	public bool newcome;

	//戦闘引き継ぎ情報
	public float nextbattletime = 300f;
	/// <summary>
	/// This value and nextbattletime keep these defaults until the first tomove branch overwrites
	/// both. For example, tomove1 sets the rate to 5 and the time to somewhere between 240 and 300.
	/// </summary>
	public float nextbattleattackrate = 10f;

	//データベース
	public int[] money = new int[6];                        //所持金
	/// <summary>
	/// Each of these arrays has six slots addressed by nowscenario. The "new" branch uses slots 0–2
	/// (its chara), and "newtrue" uses slots 3–5 (3 + chara). Loading saved data can replace an
	/// array with one of a different length.
	/// </summary>
	public int[] distnum = new int[6];                      //到達目的地（執筆時点でイーストシティ＝０など）
	public int[] dist = new int[6];                         //次の目的地まで
	public int[] love = new int[6];                         //友好度
	public int[] mechnum = new int[6];                      //搭乗機種
	public float[] fuel = new float[6];                     //燃料の残量
	/// <summary>
	/// Seven flags per slot. Both new-game branches clear all seven flags of their slot one by one,
	/// from column 0 to column 6.
	/// </summary>
	public bool[,] bodydamage = new bool[6, 7];				//機兵のボディに関わる障害（フラグ管理）
	/// <summary>
	/// The active slot. The value % 3 picks the character's block of scenes, and whether it is
	/// below 3 picks the normal or the true-route encounter ranges and ending.
	/// </summary>
	public int nowscenario;									//现在的情节（决定场景也）

	//フラグ管理（通常シナリオをクリアしたかどうか）
	public bool[] clearflag = new bool[6];
	/// <summary>
	/// Here howlong and clonenum are only written by DataSave and replaced by DataLoad. No method
	/// in this class reads them.
	/// </summary>
	public float[] howlong = new float[3];
	public int[] clonenum = new int[9];

	//通常データ初期化用（初期値）
	public int originmoney = 1000;							//初期所持金
	public int origindist = 50;								//初期目的地までの距離
	public float originfuel = 100f;							//初期燃料量

	/// <summary>
	/// Parallel to nextdistname: the same index gives a message and its destination title. Neither
	/// array is saved; Start refills both.
	/// </summary>
	public string[] nextbasemes = new string[12];			//次の目的地での特殊メッセージ
	public string[] nextdistname = new string[12];

	// Use this for initialization
	void Start () {

		// The check is against exactly one. A second tagged manager, for example one in a scene
		// that is loaded again, removes this object. This object also needs the tag itself, or the
		// count can be 0 and it destroys itself.
		if (GameObject.FindGameObjectsWithTag("datamanager").Length != 1) {
			Destroy(this.gameObject);
		}
		// Keeps the object, and so every field below, alive through the SceneManager.LoadScene
		// calls that ChangeScene makes.
		DontDestroyOnLoad(this);
		// Runs before the text tables are built. When no save exists, DataSave stores the current
		// values: the default arrays of zeros, or the arrays as the Inspector set them.
		DataLoad();

		//次の目的地のメッセージ挿入．
		nextbasemes[0] = "【東部軍司令部】\n首都で予備軍が蜂起した。\n東部の各装甲騎兵部隊は\n東部軍司令部へ合流せよ。";//イースト→首都
		nextbasemes[1] = "【東部軍臨時司令部】\n総統閣下がわが隊へ合流した。\n東部軍はこれより総力で\n首都奪還へ向かう。\n首都を制圧せよ。";				//首都
		nextbasemes[2] = "【総統親衛隊】\n西部軍は反乱軍へ同調している。\n各装甲騎兵部隊はウェスト市を攻略\n西部軍司令部を制圧せよ。";				//ウェスト→首都
		nextbasemes[3] = "【総統親衛隊】\n原住系部族は反乱軍へ同調している。\n一般道の理由を優先。\n原住系部族集落を殲滅し\n首都へ参集せよ。";							//首都→ノース
		nextbasemes[4] = "【中部軍司令部】\n首都予備軍が蜂起し市内を占拠した。\n総統を連れ安全な東部へと移動せよ。";//ノース→首都
		nextbasemes[5] = "【東部軍臨時司令部】\n総統閣下がわが隊へ合流した。\n東部軍はこれより総力で\n首都奪還へ向かう。\n首都を制圧せよ。";				//首都
		// Entries 6–11 follow the same route order as 0–5, except that index 10 points to NORTH
		// CITY instead of EAST CITY. The text of entries 7, 9 and 11 is identical, as is the text
		// of entries 1 and 5.
		nextbasemes[6] = "アリサの「妹たち」を助けに行かなくては。\n東部軍司令部へ向かおう。";		//イースト→首都
		nextbasemes[7] = "総統を倒さない限り、\n俺たちに安息はない。\n対決だ。\n首都へ向かおう！";											//首都
		nextbasemes[8] = "ユカリのストックは切れかかっている。\n彼女を補給しなくては。\nウェスト市へ向かおう。";								//ウェスト→首都
		nextbasemes[9] = "総統を倒さない限り、\n俺たちに安息はない。\n対決だ。\n首都へ向かおう！";										//首都
		nextbasemes[10] = "とにかく体制を整えよう。\nリュドミラ……ミラの妹たちは、\n首都で助けを待っている。";	//ノース→首都
		nextbasemes[11] = "総統を倒さない限り、\n俺たちに安息はない。\n対決だ。\n首都へ向かおう！";										//首都

		//タイトルメッセージ挿入．
		nextdistname[0] = "EAST CITY";
		// Every odd index is CAPITAL. The even indices alternate between the outer cities and pair
		// one-to-one with nextbasemes.
		nextdistname[1] = "CAPITAL";
		nextdistname[2] = "WEST CITY";
		nextdistname[3] = "CAPITAL";
		nextdistname[4] = "EAST CITY";
		nextdistname[5] = "CAPITAL";
		nextdistname[6] = "EAST CITY";
		nextdistname[7] = "CAPITAL";
		nextdistname[8] = "WEST CITY";
		nextdistname[9] = "CAPITAL";
		nextdistname[10] = "NORTH CITY";
		nextdistname[11] = "CAPITAL";

		// The size has to cover the highest index filled below (111). An index of 118 or more
		// would throw IndexOutOfRangeException.
		movescene = new movescenes [118];			//メッセージ数の更新！
		// Every slot gets an object before any set_p call, so the calls below never reach a null
		// element. Slots that are not filled stay as freshly constructed objects.
		for (int i = 0; i < movescene.Length; i++) {
			movescene[i] = new movescenes();		//一番土台の部分
		}

        // Each set_p call passes a prompt, the choice labels, one reply per choice, one int per
        // choice, and two more ints. In every call here the three arrays have the same length.
        // Indices 0–9 are the ones tomove1 draws while nowscenario is below 3.
        movescene[0].set_p("おぉ！　正規軍部隊ですな！\nわが隊は無論、政権側です。" //原住系部族（市民殺し）
        + "\n補給をどうぞ！\nもちろんお代はいただきませんとも。" + "\n共和国万歳！"
                   , new string[] { "補給を頼む(fuel:MAX)", "お前たちは反乱軍だ　攻撃開始", "補給は結構　通過する" }
                   , new string[] { "……よし、これで満タンです。\n是非首都奪還を！" + "\nわが隊は引き続き命令を順守し" + "\n当地を維持守備いたします！\n共和国万歳！"
                                   , "なっ、なにをなさるか！\nわが隊は友軍で……\nええい！　応戦せよ！" + "\n手土産に革命軍へ鞍替えだ！"
                                   , "左様であられますか。\nご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[]{ 1,3,0}, 2, 1);
        movescene[1].set_p("止まれ……げっ！？" + "\n機兵、せ、政権側機兵か？" + "\n俺たちは決起同調派の部隊だ。"                   //革命派の傭兵（貧乏もの）
                   + "\nな、なあ。ここはお互い見なかったことにしないか？"
                   , new string[] { "なら対価を払え(fuel:MAX)", "問答無用　攻撃開始", "そうだな　お互いのために" }
                   , new string[] { "……これで満タンだぜ。\nまぁなんだ。\nお互い敵味方ではあるがよ" + "\nこの内乱を生き延びようぜ？\nじゃあな！"
                   , "ちっ、そうだろうなぁ！\n野郎ども、かかれ！" + "\nこいつを倒せば革命英雄モノだぜ！"
                   , "ふぅ、まあなんだ、\nお互い宮仕えは大変だぜ。" + "\nアンタが生き残れるように祈ってる。"}
                   , new int[]{ 1, 3, 0}, 2,2);							//RebelCorp
        movescene[2].set_p("止まれ！\n貴隊の所属を述べよ！" + "\n返答によっては攻撃も辞さぬ！"							//革命集兵１
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "補給完了だ！\n革命同志よ、" + "\n後暫しの辛抱だ！" + "\n共和国の新たな時代を作ろうではないか！\n革命万歳！"
                   , "な、なんと！\nええい！　攻撃だ攻撃だ！" + "\n革命は血を欲している！！"
                   , "な、何をする貴様ら！？\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                   , new int[]{ 1,3,3 }, 2, 1);
        movescene[3].set_p("止まれ！\n貴隊の所属を述べよ！" + "\n返答によっては攻撃も辞さぬ！"							//革命集兵、昼間
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "補給完了だ！\n革命同志よ、" + "\n後暫しの辛抱だ！" + "\n共和国の新たな時代を作ろうではないか！\n革命万歳！"
                   , "な、なんと！\nええい！　攻撃だ攻撃だ！" + "\n革命は血を欲している！！"
                   , "な、何をする貴様ら！？\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                   , new int[] { 1, 3, 3 }, 2, 1);
        movescene[4].set_p("止まれ！\n貴隊の所属を述べよ！" + "\n返答によっては攻撃も辞さぬ！"							//革命集兵、夜間
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "なっ！？"
                   + "\n革命派だ、こ、攻撃開始！", "補給完了だ！\n内乱の早期鎮圧を、\n頼んだぞ、機兵隊！" + "\n共和国を取り戻すのだ！\n共和国万歳！"
                   , "な、何をする貴様ら！？\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                   , new int[] { 3, 1, 3 }, 2, 1);
        // A two-choice entry: the reply and int arrays shrink to two to match the choice labels.
        movescene[5].set_p("ま、待て待て銃を下してくれ。" + "\nわが隊は中立を表明する！"                    //民警グループ（過日のタイトル）対話選択なし。
                   + "\nどちらの勢力にせよ、" + "\nここから立ち去ってくれ！"
                   , new string[] { "金は出す　補給を頼む(fuel:max)", "押し通らせていただく！" }
                   , new string[] { "わかった。補給完了だ。\nさぁ、すぐに立ち去ってくれ。" + "\nこの付近は革命軍のパトロール経路だ。"
                   , "わっ、や、やめてくれ！\n僕らは中立だぞっ！？" + "\nく、くそっくそっ……迎撃戦用意！"}
                   , new int[] { 2, 3 }, 2,1);
        movescene[6].set_p("止まれ！\n貴隊の所属を述べよ！" + "\n返答によっては攻撃も辞さぬ！"							//革命集兵と選ぶと2連で当たった時の
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "なっ！？\n革命派だ、こ、攻撃開始！", "補給完了だ！\n内乱の早期鎮圧を、" + "\n頼んだぞ、機兵隊！" + "\n共和国を取り戻すのだ！\n共和国万歳！"
                   , "な、何をする貴様ら！？\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                   , new int[] { 3, 1, 3 }, 2, 1);

        movescene[7].set_p("おっと、ようこそ駐屯地へ！" + "\nん？　我々の所属？"                   //革命派の傭兵（貧乏もの）
                   + "\n他人に自己紹介するときは\n自分から名乗るもんだぜ？"
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "補給完了だ！\n同志だったとはな、\n期待してるぜ？" + "\n共和国の新時代に乾杯ってな！\n革命万歳！"
                   , "ち、やっぱりかよ！\nええい！　攻撃だ攻撃だ！" + "\nくらいやがれ、政府軍野郎！！"
                   , "い、いきなり何しやがる！？\n迎撃するぞてめえら！" + "\n迎撃だ急げっ！"}
                   , new int[] { 1,3,3 }, 2, 1);							//RebelCorp
        movescene[8].set_p("おっと、ようこそ駐屯地へ！" + "\nん？　我々の所属？"                   //革命派の傭兵（貧乏もの）昼
                   + "\n他人に自己紹介するときは\n自分から名乗るもんだぜ？"
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "補給完了だ！\n同志だったとはな、\n期待してるぜ？" + "\n共和国の新時代に乾杯ってな！\n革命万歳！"
                   , "ち、やっぱりかよ！\nええい！　攻撃だ攻撃だ！" + "\nくらいやがれ、政府軍野郎！！"
                   , "い、いきなり何しやがる！？\n迎撃するぞてめえら！" + "\n迎撃だ急げっ！"}
                   , new int[] { 1, 3, 3 }, 2, 1);							//RebelCorp
        movescene[9].set_p("おっと、ようこそ駐屯地へ！" + "\nん？　我々の所属？"                   //革命派の傭兵（貧乏もの）昼
                   + "\n他人に自己紹介するときは\n自分から名乗るもんだぜ？"
                   , new string[] { "革命軍機兵だ　補給を(？？)", "政府軍機兵だ　補給を(？？)", "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "なっ！？\n革命派かよ、こ、攻撃開始！", "補給完了だ！\n内乱の早期鎮圧を、" + "\n頼んだぞ、機兵さんよ！" + "\n反乱軍なんざたたんじまえ" 
                   + "\n共和国万歳！"
                   , "い、いきなり何しやがる！？\n迎撃するぞてめえら！" + "\n迎撃だ急げっ！"}
                   , new int[] { 3, 1, 3 }, 2, 1);							//RebelCorp

        // Indices 10–19 form the pool tomove0 draws from while nowscenario is below 3.
        // Random.Range(10, 20) never returns 20.
        movescene[10].set_p("ようこそ軍人さん！\n……はぁ。" + "\n確かに我々は原住系部族ですが、"
                   + "\nしかしもちろん！" + "\n共和国へ忠誠を誓っておりますとも！"
                   , new string[] { "お前たちは反乱軍だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 3, 0 }, 4, 4);
        movescene[11].set_p("ようこそ軍人さん！\n……はぁ。" + "\n確かに我々は原住系部族ですが、"
                   + "\nしかしもちろん！"
          + "\n共和国へ忠誠を誓っておりますとも！"
                   , new string[] { "お前たちは反乱軍だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 3, 0 }, 4, 4);
        // The same wording as entries 10 and 11, apart from the prompt; only the last int differs
        // (3 instead of 4).
        movescene[12].set_p("ようこそ軍人さん！\nわが村は政府軍へ全面協力しておりますぞ！" + "\nなにせ同胞ですからな。"  //原住系部族（政府派の村）
                   + "\n共和国万歳！"
                   , new string[] { "お前たちは反乱軍だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 3, 0 }, 4, 3);
        movescene[13].set_p("せ、政府軍の鎮圧部隊だ！" + "\n全員戦闘用意！\n村を守るぞ！" + "\n革命万歳！"		//革命集兵vs住民
                   , new string[] { "攻撃開始　殲滅せよ"}
                   , new string[] { "やってやる、やってやるぞ！" + "\n革命派市民の力、" + "\n見せてやるっ！\nいっけぇ！"}
                   , new int[] { 3 }, 4, 4);
        movescene[14].set_p("せ、政府軍！\nた、確かに俺たちは……" + "\n革命派だが、" + "\nし、市民に銃を向けるのか？"		//革命集兵vs住民
                  , new string[] { "攻撃開始　殲滅せよ" }
                   , new string[] { "く、くそっくそっ！" + "\n革命派市民の力、" + "\n見せてやるっ！\nいっけぇ！"}
                   , new int[] { 3 }, 4, 4);
        // Entries 15 and 18 are identical. Listing an entry twice in a ten-entry pool doubles its
        // chance of being drawn.
        movescene[15].set_p("やや、これは機兵殿！\n当地の警備兵であります。" + "\n機兵殿のマシンでは"     //原住系部族（市民殺し）
                   + "\nここの通過は難しいかと。" + "\nあ、いえ。協力いたします！"
                   , new string[] { "急ぐ　修理覚悟で前進(money:-500)", "敵性民兵集落へ迂回する" }
                   , new string[] { "いや、やはり大変でしたな。\n修理も簡単ではありませんでした。" + "\nしかし応援しておりますよ！" + "\n共和国万歳！"
                   , "げ、あの集落ですか？\n奴らは危険ですぞ……" + "\nご、ご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 4, 3 }, 6,1);
        movescene[16].set_p("せ、政府軍の鎮圧部隊だ！" + "\n全員戦闘用意！\n村を守るぞ！" + "\n革命万歳！"		//革命集兵vs住民
                   , new string[] { "攻撃開始　殲滅せよ" }
                   , new string[] { "やってやる、やってやるぞ！" + "\n革命派市民の力、" + "\n見せてやるっ！\nいっけぇ！" }
                   , new int[] { 3 }, 4, 4);
        movescene[17].set_p("せ、政府軍！\nた、確かに俺たちは……" + "\n革命派だが、" + "\nし、市民に銃を向けるのか？"		//革命集兵vs住民
                  , new string[] { "攻撃開始　殲滅せよ" }
                   , new string[] { "く、くそっくそっ！" + "\n革命派市民の力、" + "\n見せてやるっ！\nいっけぇ！" }
                   , new int[] { 3 }, 4, 4);
        movescene[18].set_p("やや、これは機兵殿！\n当地の警備兵であります。" + "\n機兵殿のマシンでは"     //原住系部族（市民殺し）
                   + "\nここの通過は難しいかと。" + "\nあ、いえ。協力いたします！"
                   , new string[] { "急ぐ　修理覚悟で前進(money:-500)", "敵性民兵集落へ迂回する" }
                   , new string[] { "いや、やはり大変でしたな。\n修理も簡単ではありませんでした。" + "\nしかし応援しておりますよ！" + "\n共和国万歳！"
                   , "げ、あの集落ですか？\n奴らは危険ですぞ……" + "\nご、ご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 4, 3 }, 6,1);
        movescene[19].set_p("ようこそ軍人さん！\nわが村は政府軍へ全面協力しておりますぞ！"  + "\nなにせ同胞ですからな。" //原住系部族（政府派の村）
                   + "\n共和国万歳！"
                   , new string[] { "お前たちは反乱軍だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 3, 0 }, 4, 3);
        // Indices 20–29 are the tomove1 pool for the true-route slots (nowscenario 3–5).
        movescene[20].set_p("で、でたな反逆者！\nぐぬ……"                    //革命派の傭兵（貧乏もの）
                   + "\nい、いや。" + "\nみ、見逃してくれるなら" + "\n補給してやらんでもないが。"
                   , new string[] { "補給を頼む(fuel:MAX)", "お前たちは反乱軍だ　攻撃開始", "補給は結構　通過する" }
                   , new string[] { "……よし、これで満タンだ。" + "\n俺たちは会わなかった" + "\n……それでいいよな？" + "\nあばよ「党と人民の敵」"
                   , "ちっ、まあそうだよな！" + "\nわかってたさ……" + "\nよし！　応戦だ！" + "\n党と人民の敵を打ち倒せ！"
                   , "よしよし。" + "\nこれがお互いのためってもんだな！"}
                   , new int[] { 1, 3, 0 }, 2,1);						
        movescene[21].set_p("止まれ……おっ！？"                             //革命派の傭兵（貧乏もの）
                   + "\n機兵、あんたが裏切り機兵か？"
                   + "\n俺たちは決起同調派の部隊だ。" + "\n補給なら任せな！"
                   , new string[] { "補給を頼む(fuel:MAX)", "問答無用　攻撃開始", "ありがとう　通過させてくれ" }
                   , new string[] { "……これで満タンだぜ。\nまぁなんだ。" + "\nあんたがこっち側なら希望もあらぁな"
                   + "\nこの内乱を生き延びようぜ？\nじゃあな！"
                   , "ちっ！　慣れあわないってか？" + "\n野郎ども、かかれ！" + "\nこいつを倒せば革命英雄モノだぜ！"
                   , "あぁ、もちろんだ！" + "\nささぁ、通ってってくんな。" + "\nなんならレッドカーペットでも敷こうか？"}
                   , new int[] { 1, 3, 0 }, 2, 2);
        // Entries 22, 23, 24 and 26 are the same single-choice encounter. That makes four of the
        // ten tomove1 true-route draws this one prompt.
        movescene[22].set_p("止まれ！" + "\n反乱機兵だな！" + "\n止まらねば撃つぞ！"                      //革命集兵と選ぶと2連で当たった時の（2,連続）
                  , new string[] { "とにかく攻撃だ　殲滅しろ" }
                  , new string[] { "お、往生際の悪い！？" + "\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                  , new int[] { 3}, 2, 1);
        movescene[23].set_p("止まれ！" + "\n反乱機兵だな！" + "\n止まらねば撃つぞ！"                      //革命集兵と選ぶと2連で当たった時の（2,連続）
                  , new string[] { "とにかく攻撃だ　殲滅しろ" }
                  , new string[] { "お、往生際の悪い！？" + "\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                  , new int[] { 3 }, 2, 1);
        movescene[24].set_p("止まれ！" + "\n反乱機兵だな！" + "\n止まらねば撃つぞ！"                      //革命集兵と選ぶと2連で当たった時の（2,連続）
                  , new string[] { "とにかく攻撃だ　殲滅しろ" }
                  , new string[] { "お、往生際の悪い！？" + "\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                  , new int[] { 3 }, 2, 1);
        movescene[25].set_p("ま、待て待て銃を下してくれ。" + "\nわが隊は中立を表明する！"                    //民警グループ（過日のタイトル）対話選択なし。
                   + "\nどちらの勢力にせよ、" + "\nここから立ち去ってくれ！"
                   , new string[] { "金は出す　補給を頼む(fuel:max)", "押し通らせていただく！" }
                   , new string[] { "わかった。補給完了だ。\nさぁ、すぐに立ち去ってくれ。" + "\nこの付近は政府軍のパトロール経路だ。"
                   , "わっ、や、やめてくれ！\n僕らは中立だぞっ！？" + "\nく、くそっくそっ……迎撃戦用意！"}
                   , new int[] { 2, 3 }, 2,1);
        movescene[26].set_p("止まれ！" + "\n反乱機兵だな！" + "\n止まらねば撃つぞ！"                      //政府集兵と選ぶ
                   , new string[] { "とにかく攻撃だ　殲滅しろ" }
                   , new string[] { "お、往生際の悪い！？" + "\nええい、迎撃せよ！" + "\n迎撃だ急げっ！"}
                   , new int[] { 3 }, 2, 1);
        movescene[27].set_p("ま、待て待て銃を下してくれ。" + "\nわが隊は中立を表明する！"                    //民警グループ（過日のタイトル）対話選択なし。
                   + "\nどちらの勢力にせよ、" + "\nここから立ち去ってくれ！"
                   , new string[] { "金は出す　補給を頼む(fuel:max)", "押し通らせていただく！" }
                   , new string[] { "わかった。補給完了だ。\nさぁ、すぐに立ち去ってくれ。" + "\nこの付近は政府軍のパトロール経路だ。"
                   , "わっ、や、やめてくれ！\n僕らは中立だぞっ！？" + "\nく、くそっくそっ……迎撃戦用意！"}
                   , new int[] { 2, 3 }, 2,1);

		// Entries 28 and 29 are identical two-choice entries. The trailing comment's "增量" note
		// refers to the fuel amount.
		movescene[28].set_p("お、ようこそ駐屯地……" + "\nいやさ、軍用道ガスステーションへ"       //民警グループのガソリンスタンド（戦闘あり・過日選択時）
		           + "\n俺たちは内乱に疲れた。" + "\nで、商売に目覚めたってわけだ。"
                   + "\n給油はどうだい？"
		           , new string[] { "金は出す　補給を頼む(fuel:max)", "信用できない　攻撃！" }
		           , new string[] { "わかった。補給完了だ。" + "\nご一緒に洗車はいかがですか、" + "\nってな。"
                           + "\nまたのご利用を！"
                           ,"おいおい！" + "\nまじめに戦争することないだろう！" + "\nく、くそっ……迎撃戦用意！"}
		           , new int[] { 2, 3 }, 2, 1);	//増量してる燃料分は戦いやすい方に。
        movescene[29].set_p("お、ようこそ駐屯地……" + "\nいやさ、軍用道ガスステーションへ"       //民警グループのガソリンスタンド（戦闘あり・過日選択時）
                   + "\n俺たちは内乱に疲れた。" + "\nで、商売に目覚めたってわけだ。"
                   + "\n給油はどうだい？"
                   , new string[] { "金は出す　補給を頼む(fuel:max)", "信用できない　攻撃！" }
                   , new string[] { "わかった。補給完了だ。" + "\nご一緒に洗車はいかがですか、" + "\nってな。"
                           + "\nまたのご利用を！"
                           ,"おいおい！" + "\nまじめに戦争することないだろう！" + "\nく、くそっ……迎撃戦用意！"}
                   , new int[] { 2, 3 }, 2, 1);	//増量してる燃料分は戦いやすい方に。
        // Indices 30–39 are the tomove0 pool for the true-route slots.
        movescene[30].set_p("ようこそ軍人さん！\n……と「党と人民の敵」！？" + "\nわ、我々は原住系部族です、"    //原住系部族（市民殺し・公選前）
                   + "\nもちろん！" + "\n政府への忠誠などありません！"
                   , new string[] { "目撃者だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\n革命万歳！"}
                   , new int[] { 3, 0 }, 4, 4);
        movescene[31].set_p("ようこそ軍人さん！\n……と「党と人民の敵」！？" + "\nわ、我々は原住系部族です、"    //原住系部族（市民殺し・公選前）
                   + "\nもちろん！" + "\n政府への忠誠などありません！"
                   , new string[] { "目撃者だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\n革命万歳！"}
                   , new int[] { 3, 0 }, 4, 4);
        movescene[32].set_p("な、なんと……！" + "\nと「党と人民の敵」！"                  //原住系部族（市民殺し）
                   + "\nわ、我々は中立です！" + "\n無論政府軍に通報など！"
                   + "\nしませんとも！！"
                   , new string[] { "目撃者だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\nか、革命万歳！"}
                   , new int[] { 3, 0 }, 4, 3);
        movescene[33].set_p("と、党と人民の敵だ！" + "\n全員戦闘用意！\n村を守るぞ！" + "\n共和国万歳！"		//革命集兵vs住民
                   , new string[] { "攻撃開始　殲滅せよ" }
                   , new string[] { "やってやる、やってやるぞ！" + "\n人民の力、" + "\n見せてやるっ！\nいっけぇ！"}
                   , new int[] { 3 }, 4, 4);
        movescene[34].set_p("と、党と人民の敵だ！" + "\n全員戦闘用意！\n村を守るぞ！" + "\n共和国万歳！"		//革命集兵vs住民
                   , new string[] { "攻撃開始　殲滅せよ" }
                   , new string[] { "やってやる、やってやるぞ！" + "\n人民の力、" + "\n見せてやるっ！\nいっけぇ！"}
                   , new int[] { 3 }, 4, 4);
        movescene[35].set_p("と、党と人民の敵……"     //原住系部族（市民殺し・選択）
                   + "\nわ、私の警備兵であります。" + "\n機兵殿のマシンでは"
                   + "\nここの通過は難しいかと。" + "\nさ、逆らう気などないです！"
                   , new string[] { "急ぐ　修理覚悟で前進(money:-500)", "敵性民兵集落へ迂回する" }
                   , new string[] { "いや、やはり大変でしたな。\n修理も簡単ではありませんでした。" + "\nしかし応援しておりますよ！" + "\nか、革命万歳！"
                   , "げ、あの集落ですか？\n奴らは危険ですぞ……" + "\nご、ご武運を祈っております。" + "\nか、革命万歳！"}
                   , new int[] { 4, 3 }, 6,1);
        movescene[36].set_p("と、党と人民の敵だ！" + "\n全員戦闘用意！\n村を守るぞ！" + "\n共和国万歳！"		//革命集兵vs住民
                   , new string[] { "攻撃開始　殲滅せよ" }
                   , new string[] { "やってやる、やってやるぞ！" + "\n人民の力、" + "\n見せてやるっ！\nいっけぇ！" }
                   , new int[] { 3 }, 4, 4);
        movescene[37].set_p("と、党と人民の敵……"     //原住系部族（市民殺し・選択）
                   + "\nわ、私の警備兵であります。" + "\n機兵殿のマシンでは"
                   + "\nここの通過は難しいかと。" + "\nさ、逆らう気などないです！"
                   , new string[] { "急ぐ　修理覚悟で前進(money:-500)", "敵性民兵集落へ迂回する" }
                   , new string[] { "いや、やはり大変でしたな。\n修理も簡単ではありませんでした。" + "\nしかし応援しておりますよ！" + "\n共和国万歳！"
                   , "げ、あの集落ですか？\n奴らは危険ですぞ……" + "\nご、ご武運を祈っております。" + "\n共和国万歳！"}
                   , new int[] { 4, 3 }, 6,1);
        movescene[38].set_p("と、党と人民の敵……"     //原住系部族（市民殺し・選択）
                   + "\nわ、私の警備兵であります。" + "\n機兵殿のマシンでは"
                   + "\nここの通過は難しいかと。" + "\nさ、逆らう気などないです！"
                   , new string[] { "急ぐ　修理覚悟で前進(money:-500)", "敵性民兵集落へ迂回する" }
                   , new string[] { "いや、やはり大変でしたな。\n修理も簡単ではありませんでした。" + "\nしかし応援しておりますよ！" + "\nか、革命万歳！"
                   , "げ、あの集落ですか？\n奴らは危険ですぞ……" + "\nご、ご武運を祈っております。" + "\nか、革命万歳！"}
                   , new int[] { 4, 3 }, 6,1);
        movescene[39].set_p("な、なんと……！" + "\nと「党と人民の敵」！"                  //原住系部族（市民殺し）
                   + "\nわ、我々は中立です！" + "\n無論政府軍に通報など！"
                   + "\nしませんとも！！"
                   , new string[] { "目撃者だ　攻撃開始", "通過させてもらおう" }
                   , new string[] { "なっ、なにをされます！\n我々は何も……\nに、逃げろお前たち！" + "\n機兵になんてかないっこない！"
                   , "おや、もう出立ですか。\nご武運を祈っております。" + "\nか、革命万歳！"}
                   , new int[] { 3, 0 }, 4, 3);

        //死にイベント（主人公が悲惨な目にあって、何かすこし特別なフラグが立つ場合はこのゾーン）
        movescene[100].set_p("ご覧の通りです、" + "\n反乱軍の攻撃でこのイースト市は"		             //首都分岐追加
        + "\nほぼ壊滅。" + "\n総統閣下の隊は" + "\n残存の主力とともに首都へ" + "\n向かっておられます。"
        , new string[] { "首都へ向かう　補給を(fuel:MAX)"}
        , new string[] { "……よし、これで満タンです。\n是非首都奪還を！" + "\nわが隊残存部隊は引き続き" + "\n当地を維持守備いたします！\n共和国万歳！"}
        , new int[] { 1 }, 3, 1);
        // Entries 101, 103 and 105 share this text, and entries 100 and 104 share theirs.
        // ChangeScene never assigns an index in the 100s, so these are reached only if
        // nextmovescenenum is set by other means.
        movescene[101].set_p("貴様らは……" + "\n総統の独裁をこれ以上許すつもりか！？"
                   + "\n今こそ革命の時代を拓くのだ！"
                   + "\nなぜそれがわからん！"
                   + "\n共に立ち上がろうではないか！"
        , new string[] { "首都を解放する　攻撃開始"}
        , new string[] { "……ええい、総統の犬め！"
                   + "\n必ずや後悔することになるぞっ"
                   + "\n迎撃戦闘、用意！"
                   + "\nここが革命の正念場だ！"
                   + "\n革命万歳！"}
        , new int[] { 3 }, 1, 2);
        // Single-choice entry with the two trailing ints 3 and 2. The neighbouring entries 101 and
        // 103 use 1 and 2.
        movescene[102].set_p("西部軍は義のために立ったのだ！"
                   + "\n総統の走狗、機兵隊め！"
                   + "\nわれら革命軍の鉄槌をくらえ！"
        , new string[] { "政府軍の鉄槌をくらえ！"}
        , new string[] { "いいだろう！"
                   + "\n貴様を倒して、"
                   + "\nその首革命の旗印にしてやる！"
                   + "\nウェスト市守備隊"
                   + "\n攻撃……開始！！"}
        , new int[] { 3 }, 3, 2);
        movescene[103].set_p("貴様らは……" + "\n総統の独裁をこれ以上許すつもりか！？"
                   + "\n今こそ革命の時代を拓くのだ！"
                   + "\nなぜそれがわからん！"
                   + "\n共に立ち上がろうではないか！"
        , new string[] { "首都を解放する　攻撃開始"}
        , new string[] { "……ええい、総統の犬め！"
                   + "\n必ずや後悔することになるぞっ"
                   + "\n迎撃戦闘、用意！"
                   + "\nここが革命の正念場だ！"
                   + "\n革命万歳！"}
        , new int[] { 3 }, 1, 2);

        movescene[104].set_p("ご覧の通りです、" + "\n反乱軍の攻撃でこのイースト市は"		             //首都分岐追加
               + "\nほぼ壊滅。" + "\n総統閣下の隊は" + "\n残存の主力とともに首都へ" + "\n向かっておられます。"
                   , new string[] { "首都へ向かう　補給を(fuel:MAX)"}
                   , new string[] { "……よし、これで満タンです。\n是非首都奪還を！" + "\nわが隊残存部隊は引き続き" + "\n当地を維持守備いたします！\n共和国万歳！"}
                   , new int[] { 1 }, 3, 1);
        movescene[105].set_p("貴様らは……" + "\n総統の独裁をこれ以上許すつもりか！？"
                   + "\n今こそ革命の時代を拓くのだ！"
                   + "\nなぜそれがわからん！"
                   + "\n共に立ち上がろうではないか！"
                   , new string[] { "首都を解放する　攻撃開始"}
                   , new string[] { "……ええい、総統の犬め！"
                   + "\n必ずや後悔することになるぞっ"
                   + "\n迎撃戦闘、用意！"
                   + "\nここが革命の正念場だ！"
                   + "\n革命万歳！"}
                   , new int[] { 3 }, 1, 2);

        movescene[106].set_p("う、うわぁ！？"
                   + "\nま、待ってくれ！"
                   + "\n元は同じ東部軍じゃないか！"
                   + "\nそ。そうだ、"
                   + "\n逃げるにも補給が必要だろ"
                   + "\nいくらでも持ってってくれ！"
                , new string[] { "いいだろう　補給を(fuel:MAX)"}
                , new string[] { "……よし、これで満タンだ。\nあ、あぁその。"
                + "\nこのことは内密に頼む。"
                + "\n元同僚のよしみで……" 
                + "\nなっ？"}
                , new int[] { 1 }, 3, 1);//政府派でOK
        // Entries 107, 109 and 111 are identical, and the only ones here whose last int is 0.
        movescene[107].set_p("おのれ……"
                + "\nたかだかクローンの分際で、"
                + "\n飼い主に……逆らう、"
                + "\nいや。それ以上に貴様は！"
                + "\nオリジナルに逆らうなど……！"
        , new string[] { "オリジナル……？"}
        , new string[] { "そうだ。機兵指揮官は" 
                +"\n全員、私のクローン……"
                +"\n国家の、そして貴様の父への反逆！"
                +"\n許しはせん。"
                +"\n身を以て愚かしさを知るがいい！"}
        , new int[] { 3 }, 1, 0);

        // A one-choice entry whose single int is 1. Its trailing comment marks it as the
        // revolutionary-side version of entry 106.
        movescene[108].set_p("おぉ、来たか！"
                   + "\nお前が来るのに合わせて"
                   + "\n再蜂起して、西部は革命派についた！"
                   + "\n過去は水に流し"
                   + "\n共に戦おうではないか！"
                , new string[] { "あぁ　補給を頼む(fuel:MAX)"}
                , new string[] { "いいだろう！"
                   + "\n総統の首を……" 
                   + "\n頼んだぞ！　革命同志！！"
                   + "\n西部万歳、革命万歳！"
                   +"\n共和国革命万歳！！"}
                , new int[] { 1 }, 3, 2);//革命派でOK
        movescene[109].set_p("おのれ……"
                + "\nたかだかクローンの分際で、"
                + "\n飼い主に……逆らう、"
                + "\nいや。それ以上に貴様は！"
                + "\nオリジナルに逆らうなど……！"
        , new string[] { "オリジナル……？"}
        , new string[] { "そうだ。機兵指揮官は" 
                +"\n全員、私のクローン……"
                +"\n国家の、そして貴様の父への反逆！"
                +"\n許しはせん。"
                +"\n身を以て愚かしさを知るがいい！"}
        , new int[] { 3 }, 1, 0);

        // The only entry in the 100s whose last int is 4.
        movescene[110].set_p("ご覧の通りだ、"
                   + "\n政府軍の攻撃で北部は瓦礫の山さ"
                   + "\nあんた政府軍の英雄で"
                   + "\n今は革命派なんだろ？"
                   + "\nたのむ……" 
                   + "\n北方市民の敵を討ってくれ！"
                , new string[] { "協力してくれ　補給を(fuel:MAX)"}
                , new string[] { "……よし、これで満タンだ。"
                + "\nたのむ、たのむぞ！"
                + "\nきっとあんたならやってくれる"
                + "\n俺たちは信じてるぞ！"
                + "\n革命万歳！"}
                , new int[] { 1 }, 3, 4);
        movescene[111].set_p("おのれ……"
                + "\nたかだかクローンの分際で、"
                + "\n飼い主に……逆らう、"
                + "\nいや。それ以上に貴様は！"
                + "\nオリジナルに逆らうなど……！"
        , new string[] { "オリジナル……？"}
        , new string[] { "そうだ。機兵指揮官は" 
                +"\n全員、私のクローン……"
                +"\n国家の、そして貴様の父への反逆！"
                +"\n許しはせん。"
                +"\n身を以て愚かしさを知るがいい！"}
        , new int[] { 3 }, 1, 0);
    }
		
	// Update is called once per frame
	void Update () {
	
	}

	//シーン移行用メソッド
	public void ChangeScene(int chara, string to){
		// The branches are separate ifs compared by string value. A value of `to` that matches
		// none of them loads nothing and changes no fields.
		if (to == "new") {                           			 	//to：遷移目標。
			nowscenario = chara;
			// Resets only slot chara. The other slots and any stored save keep their values until
			// DataSave runs.
			money [chara] = originmoney;
			distnum [chara] = 0;
			dist [chara] = origindist;
			love [chara] = 0;
			mechnum [chara] = 0;
			fuel [chara] = originfuel;
            bodydamage[chara, 0] = false;
            bodydamage[chara, 1] = false;
            bodydamage[chara, 2] = false;
            bodydamage[chara, 3] = false;
            bodydamage 	[chara, 4] = false;
            bodydamage[chara, 5] = false;
            bodydamage[chara, 6] = false;
			// The only branch that sets newcome. Scenes loaded later can use it to tell a fresh
			// start from a load.
			newcome = true;
			// The expression groups as (nowscenario % 3) * 5 + 1. For example, chara 2 gives 2 * 5
			// + 1 = 11, the first scene of that character's block of five.
			SceneManager.LoadScene (nowscenario % 3 * 5 + 1);
		}
		// Only switches the slot. The slot's arrays are whatever DataLoad read at Start or later
		// code has changed.
		if (to == "load") {
			nowscenario = chara;
			SceneManager.LoadScene (nowscenario % 3 * 5 + 1);
		}
		if (to == "newtrue") {                           				//to：遷移目標。
			// True-route slots sit three places after the normal ones. chara has to be 0–2,
			// because 3 + chara must stay within the six-slot arrays, or the next line throws.
			nowscenario = 3 + chara;
			money [3 + chara] = originmoney;
			distnum [3 + chara] = 0;
			dist [3 + chara] = origindist;
			// The true route starts with love at 100; the "new" branch starts it at 0. The other
			// fields reset to the same origin values.
			love [3 + chara] = 100;
			mechnum [3 + chara] = 0;
			fuel [3 + chara] = originfuel;
            bodydamage[3 + chara, 0] = false;
            bodydamage[3 + chara, 1] = false;
            bodydamage[3 + chara, 2] = false;
            bodydamage[3 + chara, 3] = false;
            bodydamage[3 + chara, 4] = false;
            bodydamage[3 + chara, 5] = false;
            bodydamage[3 + chara, 6] = false;
			// The % 3 maps the true slot back to the same character's scene block. For example,
			// nowscenario 4 gives 4 % 3 = 1, then 1 * 5 + 1 = scene 6.
			SceneManager.LoadScene (nowscenario % 3 * 5 + 1);
		}
		// Like "load", but for the true-route slot 3 + chara, which must also stay within 3–5.
		if (to == "loadtrue") {
			nowscenario = 3 + chara;
			SceneManager.LoadScene (nowscenario % 3 * 5 + 1);
		}
		if (to == "tobattle") {
			// Offset 3 in the character's block. For example, nowscenario 3 gives 0 * 5 + 3 =
			// scene 3.
			SceneManager.LoadScene (nowscenario % 3 * 5 + 3);
		}
		if (to == "tobase") {
			// Loads the same base scene as the new and load branches, without touching any field.
			SceneManager.LoadScene (nowscenario % 3 * 5 + 1);
		}
		if (to == "tomove0") {
			// The integer Random.Range excludes its upper bound, so the distance is 1, 2 or 3.
			nextmovedist = Random.Range (1, 4);
			if (nowscenario < 3) {
				// The pool depends only on the slot range: 0–2 draws 10–19, and 3–5 draws 30–39.
				nextmovescenenum = Random.Range (10, 20);
			} else {
				nextmovescenenum = Random.Range(30,40);
			}
			// The float Random.Range includes both ends, so 120 and 300 can both occur.
			nextbattletime = Random.Range (120f, 300f);     			//中　２～５分。
			nextbattleattackrate = 10f;

			SceneManager.LoadScene (nowscenario % 3 * 5 + 2);
		}
		if (to == "tomove1") {
			// A longer leg than tomove0: 1 to 6.
			nextmovedist = Random.Range (1, 7);
			if (nowscenario < 3) {
				// Slots 0–2 draw 0–9; slots 3–5 draw 20–29.
				nextmovescenenum = Random.Range (0, 10);
			} else {
				nextmovescenenum = Random.Range (20, 30);
			}
			nextbattletime = Random.Range (240f, 300f);    				//高　４～５分。
			// Lower than the 10 that tomove0 uses. It pairs with the longer time range of this
			// branch.
			nextbattleattackrate = 5f;

			SceneManager.LoadScene (nowscenario % 3 * 5 + 2);
		}
		// Build index 0 sits outside every character block, which take indices 1–15 for chara 0–2.
		if (to == "tomenu") {
			SceneManager.LoadScene (0);
		}
		if (to == "toending") {
			Debug.Log ("OK");
			// The normal slots end at offset 4 and the true slots at offset 5. For example,
			// nowscenario 5 gives 2 * 5 + 5 = scene 15, the last index of the blocks.
			if (nowscenario < 3) {
				SceneManager.LoadScene (nowscenario % 3 * 5 + 4);
			} else {
				SceneManager.LoadScene (nowscenario % 3 * 5 + 5);
			}
		}
		if (to == "free") {                            					//クローントーク用。
			Debug.Log ("OK");
			// Scenes 16 and up follow the three five-scene blocks. chara 0–2 maps to scenes 16–18.
			SceneManager.LoadScene (16 + chara);
		}
	}

    public void DataLoad()
    {
        // clonenum is the last key DataSave writes, and it is the only key checked before all ten
        // are read. When it is missing, the current values are saved instead, so the next Start
        // finds the key.
        if (ES2.Exists("clonenum"))
        {
            // Each assignment swaps in a new array object from the stored data rather than copying
            // into the existing field arrays.
            money =       ES2.LoadArray<int>("money");
            dist =        ES2.LoadArray<int>("dist");
            distnum =     ES2.LoadArray<int>("distnum");
            love =        ES2.LoadArray<int>("love");
            mechnum =     ES2.LoadArray<int>("mechnum");
            fuel =        ES2.LoadArray<float>("fuel");
            bodydamage =  ES2.Load2DArray<bool>("bodydamage");
            clearflag =   ES2.LoadArray<bool>("clearflag");
            howlong =     ES2.LoadArray<float>("howlong");
            clonenum =    ES2.LoadArray<int>("clonenum");
        }
        else
            DataSave();
    }
    /// <summary>
    /// Writes the same ten keys DataLoad reads, ending with clonenum. nowscenario, newcome and the
    /// next* values are not stored.
    /// </summary>
    public void DataSave()
    {
        ES2.Save(money,"money");
        ES2.Save(dist,"dist");
        ES2.Save(distnum,"distnum");
        ES2.Save(love,"love");
        ES2.Save(mechnum,"mechnum");
        ES2.Save(fuel,"fuel");
        ES2.Save(bodydamage,"bodydamage");
        ES2.Save(clearflag,"clearflag");
        ES2.Save(howlong,"howlong");
        ES2.Save(clonenum,"clonenum");
    }
}
