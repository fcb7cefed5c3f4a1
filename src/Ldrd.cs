/*
 * Submits a player's score to a leaderboard server and turns the JSON reply into a ranked player
 * list that listeners receive through static events. Requests start from TopScores events. The
 * NoPass handlers first post a device hash to fetch a server key into
 * LoginMailManager.key_serv_pass, then chain to the submit-and-load or save-only request, whose
 * form carries a 12-character digest of that key and the score. The read-only request sends the
 * score without a digest. Each request runs as a coroutine that waits for the reply, stores
 * players and history through LDManager, and ends by raising onsendTopScoresResponseSuccess or
 * onsendTopScoresResponseFailed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using Prime31;

/// <summary>
/// Must sit on an active GameObject: the TopScores handlers only run while enabled, and every
/// request is driven by StartCoroutine on this component.
/// </summary>
public class Ldrd : MonoBehaviour {
	
	/// <summary>
	/// Static, so one subscription receives results from every instance; user_index is the position
	/// of the current user in listPlayers, or -1 when unknown.
	/// </summary>
	public delegate void sendTopScoresResponseSuccess(List<LdData.Player> listPlayers, int user_index, bool reload);
	public static event sendTopScoresResponseSuccess onsendTopScoresResponseSuccess;
	/// <summary>
	/// Every failure path in this class (network error, missing keys, a save not confirmed) ends in
	/// this single event, so a listener cannot tell which request failed.
	/// </summary>
	public delegate void sendTopScoresResponseFailed();
	public static event sendTopScoresResponseFailed onsendTopScoresResponseFailed;
	
	private static Dictionary<string, int> ps = null;
	private static Dictionary<string, int> pt = new Dictionary<string, int> ();
	
	void Start () {
		
		
		
	}
	
	void Update () {
		
	}
	
	void OnEnable()
	{
		// Subscribing here and removing in OnDisable keeps a disabled component from receiving
		// TopScores calls; both events of the NoPass kind share the sendGetTopScoresServer
		// signature of (score, flag).
		TopScores.onsendGetTopScoresServer += new TopScores.sendGetTopScoresServer(loadDanFromServer);
		TopScores.onsendGetTopScoresServerNoPass += new TopScores.sendGetTopScoresServer(sendToServToGetUP);
		TopScores.onsendGetTopScoresServerNoPassSO += new TopScores.sendGetTopScoresServer(sendToServToGetUPSO);
		TopScores.onreadScoresFromServer += new TopScores.readScoresFromServer(loadReadOnlyFromServer);
		TopScores.onSendSaveOnly += new TopScores.sendGetTopScoresServer(loadSaveOnlyFromServer);
	}
	
	void OnDisable()
	{
		// Removal works with a new delegate instance because delegate equality compares the target
		// object and method, not the instance.
		TopScores.onsendGetTopScoresServer -= new TopScores.sendGetTopScoresServer(loadDanFromServer);
		TopScores.onsendGetTopScoresServerNoPass -= new TopScores.sendGetTopScoresServer(sendToServToGetUP);
		TopScores.onsendGetTopScoresServerNoPassSO -= new TopScores.sendGetTopScoresServer(sendToServToGetUPSO);
		TopScores.onreadScoresFromServer -= new TopScores.readScoresFromServer(loadReadOnlyFromServer);
		TopScores.onSendSaveOnly -= new TopScores.sendGetTopScoresServer(loadSaveOnlyFromServer);
	}	
	
	/// <summary>
	/// Public entry used by savedOnlySuccess to deliver a locally built list; like sendSuccess it
	/// does nothing when no listener is attached, so results arriving before any subscription are
	/// dropped.
	/// </summary>
	public static void sendReadOk(List<LdData.Player> listPlayers, int user_index, bool reload)
	{
		if (onsendTopScoresResponseSuccess != null)
		{
			for(int i=0; i<listPlayers.Count; i++)
			{
				LdData.Player pl=listPlayers[i];
				Debug.Log("\n BBB  "+i+": "+pl.getUname()+" -  Ps: "+pl.getScore()+" -  Pp: "+pl.getRating()+" Rt: "+pl.getRang());
			}
			
			onsendTopScoresResponseSuccess(listPlayers, user_index, reload);
		}
	}
	
	/// <summary>
	/// First step of the save-only chain: the server key must be fetched before
	/// loadSaveOnlyFromServer can derive its digest, which is why that call happens only inside
	/// WaitForToUPSO.
	/// </summary>
	void sendToServToGetUPSO(int scores, bool is_false)
	{
		String urlJsonServ1 = serverConnector.serverUrl + "zindexjson19.php";
		WWWForm form1 = new WWWForm();
		form1.AddField("ha", "ACCESS_KEY_PLACEHOLDER");
		string hsh1 = string.Empty;
		using (MD5 md5Hash1 = MD5.Create())
		{
			// The device identifier is sent as a 32-character lowercase hex MD5, never in raw
			// form.
			hsh1 = GetMd5Hash(md5Hash1, SystemInfo.deviceUniqueIdentifier);
		}
		form1.AddField("hsh", hsh1);
		
		WWW www1 = new WWW(urlJsonServ1, form1);
		StartCoroutine(WaitForToUPSO(www1, scores, is_false));
	}
	
	/// <summary>
	/// Any reply without "kp", and any network error, stops the chain and reports failure through
	/// savedOnlyFailed instead of sending the score.
	/// </summary>
	private IEnumerator WaitForToUPSO(WWW www, int scores, bool is_false)
	{
		yield return www;
		if (www.error == null)
		{
			Dictionary<string, object> dict = www.data.dictionaryFromJson();
			if(dict.ContainsKey ("kp"))
			{
				// Stored in shared static state; the later digest in loadSaveOnlyFromServer or
				// loadDanFromServer reads this value, so it has to be set first.
				LoginMailManager.key_serv_pass=dict["kp"].ToString();
				Debug.Log ("KP88 received");
				this.loadSaveOnlyFromServer(scores, is_false);
				
			}
			else
			{
				this.savedOnlyFailed();
			}
		}
		else
		{
			this.savedOnlyFailed();
		}
	}
	
	/// <summary>
	/// Same key request as sendToServToGetUPSO, but a successful reply continues to
	/// loadDanFromServer, which both submits the score and reloads the leaderboard.
	/// </summary>
	void sendToServToGetUP(int scores, bool is_false)
	{
		String urlJsonServ1 = serverConnector.serverUrl + "zindexjson19.php";
		WWWForm form1 = new WWWForm();
		form1.AddField("ha", "ACCESS_KEY_PLACEHOLDER");
		string hsh1 = string.Empty;
		using (MD5 md5Hash1 = MD5.Create())
		{
			hsh1 = GetMd5Hash(md5Hash1, SystemInfo.deviceUniqueIdentifier);
		}
		form1.AddField("hsh", hsh1);
		
		WWW www1 = new WWW(urlJsonServ1, form1);
		StartCoroutine(WaitForToUP(www1, scores, is_false));
	}	
	
	private IEnumerator WaitForToUP(WWW www, int scores, bool is_false)
	{
		yield return www;
		if (www.error == null)
		{
			Dictionary<string, object> dict = www.data.dictionaryFromJson();
			if(dict.ContainsKey ("kp"))
			{
				LoginMailManager.key_serv_pass=dict["kp"].ToString();
				Debug.Log ("KP88 received");
				this.loadDanFromServer(scores, is_false);
				
			}
			else
			{
				sendFailed();
			}
		}
		else
		{
			sendFailed();
		}
	}
	
	/// <summary>
	/// Sends the score without ish or kp, so the server receives nothing to check it against;
	/// logged-in users additionally send email, name and password fields, others send empty name
	/// and password.
	/// </summary>
	void loadReadOnlyFromServer(int scores)
	{
		string url = serverConnector.serverUrl + "onlyrdsconnect.php";
		Debug.Log ("BBBBBB="+scores);
		
		// Only the exact value 1 counts as logged in; any other value takes the anonymous branch.
		if (LoginMailManager.is_auto_login_comp == 1)
		{
			WWWForm form = new WWWForm();
			form.AddField("tp", "ln2");
			form.AddField("ha", "FORM_KEY_PLACEHOLDER");
			form.AddField("vem", LoginMailManager.uemail);
			form.AddField("vun", LoginMailManager.uname);
			form.AddField("vha", LoginMailManager.upass);
			form.AddField("vui", serverConnector.getUserId());
			form.AddField("vpv", LoginMailManager.TTYPE);
			form.AddField("isa", "y");
			form.AddField("usc", scores);
			WWW www = new WWW(url, form);
			StartCoroutine(WaitForReadOnlyAnswer(www));			
		}
		
		else
		{
			WWWForm form2 = new WWWForm();
			form2.AddField("tp", "ln2");
			form2.AddField("ha", "FORM_KEY_PLACEHOLDER");
			form2.AddField("vui", serverConnector.getUserId());
			Debug.Log ("vui log:"+serverConnector.getUserId());
			Debug.Log ("NOT Login   ---   ");
			form2.AddField("vpv", LoginMailManager.TTYPE);
			form2.AddField("isa", "n");
			form2.AddField("usc", scores);
			form2.AddField("vun", string.Empty);
			form2.AddField("vha", string.Empty);
			WWW www = new WWW(url, form2);
			StartCoroutine(WaitForReadOnlyAnswer(www));
			
		}
		
	}
	
	/// <summary>
	/// Submits the score without asking for the player list back; the reply is handled by
	/// WaitForSaveOnlyAnswer, which only confirms and may return a score.
	/// </summary>
	void loadSaveOnlyFromServer(int scores, bool is_false)
	{
		// A zero score is always flagged: for scores 0 the ish field becomes "y" whatever is_false
		// was; for scores 150 with is_false false it stays "n".
		is_false=(scores == 0)?true:is_false;
		string is_hack= (is_false)  ? "y"  : "n";
		
		string url = serverConnector.serverUrl + "onlysvrdsconnect.php";
		Debug.Log ("isFalse: "+is_false);
		string kPass=string.Empty;
		using (MD5 md5Hash1 = MD5.Create())
		{
			// The digest joins key, score and salt as one string, so the server must rebuild
			// exactly the same text; only the first 12 of the 32 hex characters are sent.
			string passKey=GetMd5Hash(md5Hash1, LoginMailManager.key_serv_pass+scores+"SALT_PLACEHOLDER");
			kPass=passKey.Substring(0, 12);
		}
		Debug.Log ("SendPass computed");
		
		
		if (LoginMailManager.is_auto_login_comp == 1)
		{
			WWWForm form = new WWWForm();
			form.AddField("tp", "ln2");
			form.AddField("ha", "FORM_KEY_PLACEHOLDER");
			form.AddField("vem", LoginMailManager.uemail);
			form.AddField("vun", LoginMailManager.uname);
			form.AddField("vha", LoginMailManager.upass);
			form.AddField("usc", scores);
			form.AddField("vui", serverConnector.getUserId());
			form.AddField("vpv", LoginMailManager.TTYPE);
			form.AddField("isa", "y");

			form.AddField("ish", is_hack);
			form.AddField("kp", kPass);
			
			WWW www = new WWW(url, form);
			StartCoroutine(WaitForSaveOnlyAnswer(www));			
		}
		
		else
		{
			WWWForm form2 = new WWWForm();
			form2.AddField("tp", "ln2");
			form2.AddField("ha", "FORM_KEY_PLACEHOLDER");
			form2.AddField("usc", scores);
			form2.AddField("vui", serverConnector.getUserId());
			Debug.Log ("vui log:"+serverConnector.getUserId());
			Debug.Log ("NOT Login   ---   ");
			form2.AddField("vpv", LoginMailManager.TTYPE);
			form2.AddField("isa", "n");

			form2.AddField("ish", is_hack);
			form2.AddField("kp", kPass);
			
			form2.AddField("vun", string.Empty);
			form2.AddField("vha", string.Empty);
			Debug.Log("HHACK BLAT: "+is_hack);
			WWW www  = new WWW(url, form2);
			StartCoroutine(WaitForSaveOnlyAnswer(www));
			
		}
	}
	
	/// <summary>
	/// Submits the score and asks for the full leaderboard in one request; the form matches
	/// loadSaveOnlyFromServer except for the endpoint and the coroutine that reads the answer.
	/// </summary>
	void loadDanFromServer(int scores, bool is_false)
	{
		is_false=(scores == 0)?true:is_false;
		string is_hack= (is_false)  ? "y"  : "n";
		
		string url = serverConnector.serverUrl + "rdsconnect.php";
		Debug.Log ("isFalse: "+is_false);
		string kPass=string.Empty;
		using (MD5 md5Hash1 = MD5.Create())
		{
			// Must run after key_serv_pass is set by WaitForToUP; with an empty key the digest
			// covers only the score and salt.
			string passKey=GetMd5Hash(md5Hash1, LoginMailManager.key_serv_pass+scores+"SALT_PLACEHOLDER");
			kPass=passKey.Substring(0, 12);
		}
		Debug.Log ("SendPass computed");
		
		if (LoginMailManager.is_auto_login_comp == 1)
		{
			WWWForm form = new WWWForm();
			form.AddField("tp", "ln2");
			form.AddField("ha", "FORM_KEY_PLACEHOLDER");
			form.AddField("vem", LoginMailManager.uemail);
			form.AddField("vun", LoginMailManager.uname);
			form.AddField("vha", LoginMailManager.upass);
			form.AddField("usc", scores);
			form.AddField("vui", serverConnector.getUserId());
			form.AddField("vpv", LoginMailManager.TTYPE);
			form.AddField("isa", "y");

			form.AddField("ish", is_hack);
			Debug.Log ("Login   -B--   ");
			form.AddField("kp", kPass);

			WWW www = new WWW(url, form);
			StartCoroutine(WaitForToLoginAnswer(www, scores));			
		}
		
		else
		{
			WWWForm form2 = new WWWForm();
			form2.AddField("tp", "ln2");
			form2.AddField("ha", "FORM_KEY_PLACEHOLDER");
			form2.AddField("usc", scores);
			form2.AddField("vui", serverConnector.getUserId());
			Debug.Log ("vui log:"+serverConnector.getUserId());
			form2.AddField("vpv", LoginMailManager.TTYPE);
			form2.AddField("isa", "n");

			form2.AddField("ish", is_hack);
			form2.AddField("kp", kPass);
			
			form2.AddField("vun", string.Empty);
			form2.AddField("vha", string.Empty);
			WWW www = new WWW(url, form2);
			StartCoroutine(WaitForToLoginAnswer(www, scores));
			
		}
		
	}
	
	/// <summary>
	/// Parses the submit reply: "up" is the user's position, "us" a list of player objects, "dd" a
	/// server date that drives reload and history updates; a missing "up" or "us" aborts with
	/// sendFailed.
	/// </summary>
	private IEnumerator WaitForToLoginAnswer(WWW www, int scores)
	{
		yield return www;
		int user_index=-1;
		if (www.error == null)
		{
			// Reset on every non-error reply, before any parsing, even when the reply later turns
			// out to be unusable.
			InstFuse.fuse_data=new Dictionary<string, int>();
			Debug.Log ("\nWWW LOOK: "+www.data);
			Dictionary<string, object> dict = www.data.dictionaryFromJson();
			List<LdData.Player> listPlayers=new List<LdData.Player>();
			if(www.data != null && www.data != string.Empty )
			{
				Debug.Log ("\nV v v: "+www.data);
				if(dict.ContainsKey ("up"))
				{
					// When "up" is present but not numeric, TryParse writes 0, so user_index
					// becomes 0 rather than staying -1.
					int.TryParse(dict["up"].ToString(), out user_index);
				}
				else
				{
					sendFailed();
					yield break;
				}
				
				if (dict.ContainsKey ("us"))
				{

					bool reload_ld=false;
					if(dict.ContainsKey ("dd"))
					{
						// Decided before the players are stored, so it reflects the saved date as
						// it was before this reply was applied.
						reload_ld=LDManager.isNotLDTodayDate(dict["dd"].ToString(), true);
					}

					List<object> users=(List<object>)dict["us"];
					// Keyed by list position i, so keys are unique and follow the server's order;
					// LDManager.addPlayers receives the same objects that go to listeners.
					Dictionary <int, LdData.Player> buf_players=new Dictionary<int, LdData.Player>();
					for(int i=0;i<users.Count;i++)
					{
						
						
						Dictionary<string, object> user_dict=(Dictionary<string, object>)users[i];
						LdData.Player myPlayer=new LdData.Player();
						// Only the keys sc, nm, rt and rg are read; any other key is ignored and a
						// missing one leaves that player field at its default.
						foreach (KeyValuePair<string, object> pair in user_dict) 
						{
							switch(pair.Key)
							{
							case "sc":
								Debug.Log ("\nMint: "+pair.Value.ToString());
								myPlayer.setScore(pair.Value.ToString());
								break;
							case "nm":
								myPlayer.setUname(pair.Value.ToString());
								break;
							case "rt":
								myPlayer.setRating(pair.Value.ToString());
								break;
							case "rg":
								myPlayer.setRang(pair.Value.ToString());
								break;
								
							}
						}
						listPlayers.Add(myPlayer);
						buf_players.Add(i, myPlayer);
						
					}
					LDManager.addPlayers(buf_players);
					// Guards against an out-of-range index: with 5 players, up=4 sets the score
					// from the last entry, while up=5 or -1 is skipped.
					if(user_index >= 0 && listPlayers.Count-1 >= user_index)
					{
						LDManager.setScores(Convert.ToInt32(listPlayers[user_index].getScore()));
					}
					
					// Always true here, since a reply without "up" has already left the coroutine.
					if (dict.ContainsKey ("up"))
					{
						LD.cur_pos_in_dic=Convert.ToInt32(dict["up"].ToString());
						LDManager.saveScoresFromDicToMe();
					}
					// The cache time is set only once, on the first successful load, and later
					// replies do not move it forward.
					if (LD.cash_scores_time == DateTime.MinValue)
					{
						LD.cash_scores_time=DateTime.Now;
					}
					if(dict.ContainsKey ("dd"))
					{
						LDManager.addHistoryRank(dict["dd"].ToString());
						LDManager.addHistoryHistory(dict["dd"].ToString());
					}
					// Saves after history is added so the stored state includes this reply's date
					// before listeners are notified.
					LDManager.SaveLD();
					
					sendSuccess(listPlayers, user_index, reload_ld);
					if (listPlayers.Count > 0)
					{
						Debug.Log ("\nV int: "+listPlayers[0].getUname());
					}
					Debug.Log ("\nup int: "+user_index);
					
					for(int i=0; i<listPlayers.Count;i++)
					{
						LdData.Player buf_pl=listPlayers[i];
						Debug.Log ("\n Pn  "+i+": "+buf_pl.getUname()+" -  Ps: "+buf_pl.getScore()+" -  Pp: "+buf_pl.getRating()+" Rt: "+buf_pl.getRang());
					}
					
					
				}
				else
				{
					sendFailed();
				}
				
			}
			else
			{
				sendFailed();
			}
		}
		else
		{
			sendFailed();
			Debug.Log ("\nWWW  HOOK: "+www.error);
		}
	}
	
	/// <summary>
	/// Mirrors WaitForToLoginAnswer but reports through readSuccess and readFailed, never calls
	/// LDManager.setScores, and does not add rank or history entries.
	/// </summary>
	private IEnumerator WaitForReadOnlyAnswer(WWW www)
	{
		yield return www;
		int user_index=-1;
		if (www.error == null)
		{
			InstFuse.fuse_data=new Dictionary<string, int>();
			int buf_int=0;
			
			Debug.Log ("\nWWW LOOK89: ");
			Dictionary<string, object> dict = www.data.dictionaryFromJson();
			List<LdData.Player> listPlayers=new List<LdData.Player>();
			if(www.data != null && www.data != string.Empty )
			{
				
				Debug.Log ("\nV v v: "+www.data);
				if(dict.ContainsKey ("up"))
				{
					int.TryParse(dict["up"].ToString(), out user_index);
				}
				else
				{
					readFailed();
					yield break;
				}
				
				if (dict.ContainsKey ("us"))
				{
					bool reload_ld=false;
					List<object> users=(List<object>)dict["us"];
					Dictionary <int, LdData.Player> buf_players=new Dictionary<int, LdData.Player>();
					for(int i=0;i<users.Count;i++)
					{
						
						
						Dictionary<string, object> user_dict=(Dictionary<string, object>)users[i];
						LdData.Player myPlayer=new LdData.Player();
						foreach (KeyValuePair<string, object> pair in user_dict) 
						{
							switch(pair.Key)
							{
							case "sc":
								Debug.Log ("\nMint: "+pair.Value.ToString());
								myPlayer.setScore(pair.Value.ToString());
								break;
							case "nm":
								myPlayer.setUname(pair.Value.ToString());
								break;
							case "rt":
								myPlayer.setRating(pair.Value.ToString());
								break;
							case "rg":
								myPlayer.setRang(pair.Value.ToString());
								break;
								
							}
							
							Debug.Log ("\nWWW int: "+buf_int);
						}
						listPlayers.Add(myPlayer);
						buf_players.Add(i, myPlayer);
						
					}
					LDManager.addPlayers(buf_players);
					// Unlike the submit path, the date check runs after addPlayers has stored the
					// new list.
					if(dict.ContainsKey ("dd"))
					{
						reload_ld=LDManager.isNotLDTodayDate(dict["dd"].ToString(), true);
					}
					
					if (dict.ContainsKey ("up"))
					{
						LD.cur_pos_in_dic=Convert.ToInt32(dict["up"].ToString());
						LDManager.saveScoresFromDicToMe();
					}
					if (LD.cash_scores_time == DateTime.MinValue)
					{
						LD.cash_scores_time=DateTime.Now;
					}
					LDManager.SaveLD();
					
					readSuccess(listPlayers, user_index, reload_ld);
					if (listPlayers.Count > 0)
					{
						Debug.Log ("\nS int: "+listPlayers[0].getScore());
					}
					Debug.Log ("\nup int: "+user_index);
					
					for(int i=0; i<listPlayers.Count;i++)
					{
						LdData.Player buf_pl=listPlayers[i];
						Debug.Log ("\n Pn  "+i+": "+buf_pl.getUname()+" --  Ps  "+i+": "+buf_pl.getScore()+" --  Pp  "+i+": "+buf_pl.getRating());
					}
					
					
					
					
				}
				else
				{
					readFailed();
				}
				
			}
			else
			{
				readFailed();
			}
		}
		else
		{
			readFailed();
			Debug.Log ("\nWWW  HOOK: "+www.error);
		}
	}
	
	/// <summary>
	/// A save counts as confirmed only when "res" is exactly "y"; a missing "res" leaves it empty
	/// and reports failure.
	/// </summary>
	private IEnumerator WaitForSaveOnlyAnswer(WWW www)
	{
		yield return www;
		if (www.error == null)
		{
			string res=string.Empty;
			// Stays -1 when the reply has no "sc", so savedOnlySuccess skips the local update but
			// still delivers the stored list.
			int scores=-1;
			Dictionary<string, object> dict = www.data.dictionaryFromJson();
			
			if(dict.ContainsKey ("res"))
			{
				res=dict["res"].ToString();
			}
			
			if(dict.ContainsKey ("sc"))
			{
				scores=Convert.ToInt32(dict["sc"].ToString());
			}
			
			
			
			
			Debug.Log ("\n huhu = "+res);
			bool reload_ld=false;
			if(dict.ContainsKey ("dd"))
			{
				// History and saving happen whenever "dd" is present, even when res later reports
				// failure; reload_ld is computed but not passed on, because savedOnlySuccess sends
				// reload as false.
				reload_ld=LDManager.isNotLDTodayDate(dict["dd"].ToString(), true);
				LDManager.addHistoryRank(dict["dd"].ToString());
				LDManager.addHistoryHistory(dict["dd"].ToString());
				LDManager.SaveLD();
			}
			if(res == "y")
			{
				this.savedOnlySuccess(scores);
			}
			else
			{
				this.savedOnlyFailed();
			}
		}
		else
		{
			this.savedOnlyFailed();
		}
	}
	
	
	
	/// <summary>
	/// Shared failure sink for every request; as with success, nothing is raised when no one
	/// listens.
	/// </summary>
	private void sendFailed()
	{
		Debug.Log ("send Sc FL");
		if (onsendTopScoresResponseFailed != null)
		{
			Debug.Log ("send Sc FL go go");
			onsendTopScoresResponseFailed();
		}
	}
	
	private void sendSuccess(List<LdData.Player> listPlayers, int user_index, bool reload)
	{
		Debug.Log ("send Sc");
		if (onsendTopScoresResponseSuccess != null)
		{
			Debug.Log ("send Sc go go");
			for(int i=0; i<listPlayers.Count; i++)
			{
				LdData.Player pl=listPlayers[i];
				Debug.Log ("\n AAA  "+i+": "+pl.getUname()+" -  Ps: "+pl.getScore()+" -  Pp: "+pl.getRating()+" Rt: "+pl.getRang());
			}
			
			onsendTopScoresResponseSuccess(listPlayers, user_index, reload);
		}
	}
	
	/// <summary>
	/// Kept separate from sendFailed so read-only failures have their own hook, though it currently
	/// only forwards.
	/// </summary>
	private void readFailed()
	{
		this.sendFailed();
	}
	
	private void readSuccess(List<LdData.Player> listPlayers, int user_index, bool reload)
	{
		Debug.Log ("read Sc");
		sendSuccess(listPlayers, user_index, reload);
	}
	
	private void savedOnlyFailed()
	{
		Debug.Log ("+++++++++++++++++++++++savedOnlyFailed Sc");
		this.sendFailed();
	}
	
	/// <summary>
	/// Applies a server-confirmed score to the local leaderboard, then sends the stored list rather
	/// than a server list.
	/// </summary>
	private void savedOnlySuccess(int scores)
	{
		// Only positive scores change local data, so a 0 or -1 from the reply still leads to
		// sendReadOk with the unchanged list.
		if (scores > 0)
		{
			// The order matters: the score is set, copied into the player dictionary, saved, and
			// only then does the offline rating run over it.
			LDManager.setScores(scores);
			LDManager.saveYouScoreToDicPlayers();
			LDManager.SaveLD();
			LDManager.doOfflineRating();
			LDManager.showPlayersConsole();
		}
		
		// Delivers whatever LDManager now holds, with LD.cur_pos_in_dic as the user index.
		Ldrd.sendReadOk(LDManager.getPlayers(), LD.cur_pos_in_dic, false);
		Debug.Log ("+++++++++++++++++++++++savedOnlySuccess Sc: "+scores);
	}
	
	/// <summary>
	/// Hashes the UTF-8 bytes of the input, so non-ASCII text hashes by its UTF-8 encoding; the
	/// caller owns and disposes the MD5 instance.
	/// </summary>
	string GetMd5Hash(MD5 md5Hash, string input)
	{
		
		// Convert the input string to a byte array and compute the hash.
		byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));
		
		// Create a new Stringbuilder to collect the bytes
		// and create a string.
		StringBuilder sBuilder = new StringBuilder();
		
		// Loop through each byte of the hashed data 
		// and format each one as a hexadecimal string.
		for (int i = 0; i < data.Length; i++){
			// Each of the 16 bytes gives two lowercase hex digits, for example 10 becomes "0a", so
			// the result is always 32 characters.
			sBuilder.Append(data[i].ToString("x2"));
		}
		
		// Return the hexadecimal string.
		return sBuilder.ToString();
	}
	
	void OnGUI()
	{
		
	}
	
}
