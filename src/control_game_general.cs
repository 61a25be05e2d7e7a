/*
 * Keeps one persistent object, stored in the static objeto, for Google Play Games sign-in and the
 * score leaderboard. Start activates the platform and calls showfirst, which signs in and loads
 * the global all-time leaderboard to read the local player's score and rank. Update tries one more
 * sign-in two seconds later. Static helpers report scores and open the leaderboard UI, signing in
 * first when needed. The object also holds two flags for scenes: whether to show a video and
 * whether the tutorial is still due.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;


public class control_game_general : MonoBehaviour
{
	private const string leaderboard_puntaje = "LEADERBOARD_ID_PLACEHOLDER";
	public static control_game_general objeto;
	public Text MOSTRAR;
	private int puntaje;
	private int puesto;
	private static System.Action<bool> oj;
	private bool mostrar_video = true;
	private bool tutorial = true;
	/// <summary>
	/// Returns true only on the first call; since the object survives scene loads, the tutorial is
	/// offered once per app session.
	/// </summary>
	public bool mostrartutorial()
	{
		if (tutorial)
		{
			tutorial = false;
			return true;
		}
		else
		{
			return false;
		}

	}
	void Awake()
	{
		if (objeto == null)
		{
			objeto = this;
			DontDestroyOnLoad(gameObject);
		}
		// On a later duplicate, Destroy(this) removes only this component; its GameObject stays.
		if (objeto != this)
		{
			Destroy(this);
		}
	}




	void Start()
	{
		OnConnectionResponse (PlayGamesPlatform.Instance.localUser.authenticated);
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder ().AddOauthScope ("profile").RequestServerAuthCode (false).Build ();
	       PlayGamesPlatform.InitializeInstance (config);
	       PlayGamesPlatform.Activate ();
		showfirst ();
	}

	void OnConnectionResponse(bool authenticated)
	{
	}

	public void showfirst(){
		Debug.Log ("entra a show");
		SignIn ();
		puesto = 0;
		string the_best = string.Empty;
		ILeaderboard LB = PlayGamesPlatform.Instance.CreateLeaderboard();
		LB.userScope = UserScope.Global;
		LB.timeScope = TimeScope.AllTime;
		LB.id = leaderboard_puntaje;
		List<string> mem_id = new List<string>();


		LB.LoadScores(ok =>
			{   
			
				if (ok)
				{
					// flag stops counting once the local user is found, so puesto ends as their
					// 1-based rank (third entry gives 3). If they are absent, puesto equals the
					// number of loaded entries. the_best takes the first entry's value.
					bool flag = true;
					string started = string.Empty;
					foreach (var score in LB.scores)
					{
						if (puesto == 0) {
							the_best = score.formattedValue;}
						if (flag) {puesto++;}
						if(Social.localUser.id == score.userID)
						{
							started = score.formattedValue;
							flag = false;
						}
					}
					// puntaje changes only when the local user's entry is found; otherwise the
					// earlier value stays.
					if (!string.IsNullOrEmpty (started)) {
						puntaje = int.Parse (started);
					}
				}
			
				return;
			});
	}

	public int getpuntaje(){
		// Returns the value stored now; the load that showfirst starts updates puntaje only when
		// its callback runs.
		showfirst ();
		return puntaje;
	}
	public string getpuesto(){
		return puesto.ToString();
	}


	public void SignIn()
	{
		Social.localUser.Authenticate((bool success) => {
			OnConnectionResponse(success);
		});
	}

	public static void AddScoreToLeaderboard(long score)
	{
		if (Social.localUser.authenticated) 
		{
			Social.ReportScore (score, leaderboard_puntaje, (bool success) => {


				if (success) 
				{
					Debug.Log("entra por autenticado y el puntaje es "+ score);	
				}
			
			});
		}
		else 
		{
			// The score is reported after the sign-in attempt whether or not it succeeded, since
			// success is not checked.
			Social.localUser.Authenticate((bool success) => {

				Social.ReportScore(score, leaderboard_puntaje, (bool correct) => {

					if (correct) 
					{
						Debug.Log("entra por no autenticado y el puntaje es "+ score);	
					}

				});




			});
		}
	}

	private void ProcessAuthentication(bool success) 
	{
		if (success)
		{
			Debug.Log("Authenticated, checking achievements");
		}
		else
		{
			Debug.Log("Failed to authenticate");
		}

	}

	public static void ShowLeaderboardsUI()
	{
		if (Social.localUser.authenticated)
		{
			((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_puntaje);
		}
		else
		{
			Social.localUser.Authenticate((bool success) => {
				if (success)
				{
					((PlayGamesPlatform)Social.Active).ShowLeaderboardUI(leaderboard_puntaje);
				}
			});
		}
	}

	private  float time_to_sign_in = 2f;
	/// <summary>
	/// Counts down two seconds, then the second branch runs once; setting -20 keeps both branches
	/// from firing again.
	/// </summary>
	void Update(){
		if (time_to_sign_in > 0) {
			time_to_sign_in -= Time.deltaTime;
		} else if (time_to_sign_in > -10) {
			SignIn ();
			time_to_sign_in = -20f;
		}
	}

	public void setbool(bool video){
		mostrar_video = video;
	}
	public bool getbool(){
		return mostrar_video;
	}










}
