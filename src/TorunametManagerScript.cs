/*
 * Keeps one persistent manager for tournament play that draws each opponent at random. Awake
 * destroys the object outside tournaments and also destroys any duplicate. As a result, only the
 * first instance survives scene loads and keeps its list of teams already drawn. tournamentTeam is
 * a serializable record of one team's standing.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
		private static TorunametManagerScript mInstance;
		private ArrayList arrayOfTeams;
		public static int depthOfTournament =3;
		public int tournamentProgressStatus=1;
		 /// <summary>
		 /// Logs when no instance exists yet, but still returns null.
		 /// </summary>
		 public static TorunametManagerScript instance{
				get{
						if(mInstance==null)
						{
								Debug.Log("Instance is null");
						}
						return mInstance;
				}
		}
	public void Awake(){
				if(!ControllerScript.isTorunament)
				{
						Destroy(gameObject);
						return;
				}
				if (mInstance == null) {
						mInstance = this; 
						arrayOfTeams = new ArrayList();
						Debug.Log ("DontDestroyOnLoad");

						DontDestroyOnLoad (gameObject);
						selectRandomTeamsForTournament ();

				} else {
						Debug.Log("DESTROY");
						Destroy (gameObject);
				}
		}
		// Use this for initialization
		void Start ()
		{
		}
		
		// Update is called once per frame
		void Update ()
		{
		}
		
		public void selectRandomTeamsForTournament(){
				string[] teams = ControllerScript.getArrayOfTeams ();
				
				// Random.Range with integers excludes the upper bound, so only the first four
				// teams, at indices 0 to 3, can be drawn.
				int randomIndex = UnityEngine.Random.Range (0, 4);
				string randomTeamGenerated = teams [randomIndex];
								
				if (!arrayOfTeams.Contains (randomTeamGenerated) && !randomTeamGenerated.Equals(GameConstants.mySelectedTeam)) {
						arrayOfTeams.Add (randomTeamGenerated);
						ControllerScript.team2Name = randomTeamGenerated;
						Debug.Log (GameConstants.mySelectedTeam + " VS " + ControllerScript.team2);
				} else {
			
						// Redraws until a team comes up that is new and is not the player's.
						// Example: with teams A, B, C, D, player B and A already drawn, a draw of
						// 0 or 1 retries, while 2 picks C as team2Name.
						selectRandomTeamsForTournament ();
				}
		}
}
[System.Serializable]
public class tournamentTeam{
		
		public string name;
		public   int pointss;
		public int matchNumber;
		public int win;
		public int lose;
		public int draw;
		public bool playing;
		public bool alreadyPlayedWithHost;
		/// <summary>
		/// The parameters come in a different order from the fields: points, matchNumber and
		/// playing come before win, lose and draw.
		/// </summary>
		public tournamentTeam(string name,int points,int matchNumber,bool playing,int win,int lose,int draw,bool alreadyPlayedWithHost){
				this.name = name;
				this.pointss = points;
				this.matchNumber = matchNumber;
				this.playing = playing;
				this.win=win;
				this.lose=lose;
				this.draw= draw;
				this.alreadyPlayedWithHost = alreadyPlayedWithHost;
		}
		void Start ()
		{
	
		}
	
		void Update ()
		{
	
		}
}
