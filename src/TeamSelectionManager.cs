/*
 * Lets the player step two sides through the list of team crests while keeping them on different
 * teams. Each step moves an index, and steps once more when both indices land on the same team. It
 * then shows the crest with a scale-in tween and stores team 1 in GameConstants.mySelectedTeam and
 * team 2 in ControllerScript.team2Name. The crest list is read in Start, so the step methods need
 * Start to have run.
 */
using UnityEngine;

public class TeamSelectionManager : MonoBehaviour {
	
	/// <summary>
	/// Starts one ahead of team 1, so the two sides begin on different crests.
	/// </summary>
	int indexOfTeam2=1;
	int indexOfTeam1;
	
	
	
	public UISprite team1Logo;
	public UISprite team2Logo;
     
	
	public UISprite arrowUp1;
	public UISprite arrowDown1;
	public UISprite arrowUp2;
	public UISprite arrowDown2;
	
	private string [] arrayOfTeamLogo;
	
	private static TeamSelectionManager mInstance= null;
	
 	public static TeamSelectionManager instance
    {
        get
        {
            return mInstance;
        }
    }
	
	// Use this for initialization
	void Start () {
		
		arrayOfTeamLogo = ControllerScript.getArrayOfTeams ();
	}
	
	
	
	/// <summary>
	/// A team value other than 1 moves team 2. The index only grows, and taking it modulo the list
	/// length picks the crest: with 4 crests, team 1 at 0 and team 2 at 1, a step gives 1, which
	/// clashes, so team 1 lands on 2.
	/// </summary>
	public void selectNextTeam(int team){
		
		Debug.Log ("idnex"+indexOfTeam1 + "  " +indexOfTeam2);
		
		
		if(team==1){
			
			indexOfTeam1 = indexOfTeam1+1;
			
			if(indexOfTeam1%arrayOfTeamLogo.Length == indexOfTeam2%arrayOfTeamLogo.Length)
            indexOfTeam1 = indexOfTeam1+1;
			
			
			
			Debug.Log ("idnex2"+indexOfTeam1 + "  " +indexOfTeam2);
			
			team1Logo.spriteName = arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
			GameConstants.mySelectedTeam =  arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
			
			// Zero scale followed by a tween back to 1 over 0.05 makes the new crest pop in.
			team1Logo.gameObject.transform.localScale=new Vector3(0,0,0);
				
			iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f));	
		}
		
		else{
			
			indexOfTeam2 = indexOfTeam2+1;
			
			if(indexOfTeam2%arrayOfTeamLogo.Length == indexOfTeam1%arrayOfTeamLogo.Length)
            indexOfTeam2 = indexOfTeam2+1;
			
			
			
			team2Logo.spriteName = arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];
			ControllerScript.team2Name = arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];	
			team2Logo.gameObject.transform.localScale=new Vector3(0,0,0);
				
			iTween.ScaleTo(team2Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f));
			
		}
	}
	public void selectPreviousTeam(int team){
		
		
		
		if(team==1){
		
		// Going below zero wraps to the last crest, and a clash steps back once more, modulo the
		// length: with 4 crests and team 2 at 3, team 1 going back from 0 gets 3, clashes and ends
		// at 2.
		indexOfTeam1=(indexOfTeam1-1); 
		if(indexOfTeam1<0)
		indexOfTeam1 = arrayOfTeamLogo.Length-1;
		
		if(indexOfTeam1%arrayOfTeamLogo.Length == indexOfTeam2%arrayOfTeamLogo.Length)
            indexOfTeam1 = (indexOfTeam1-1+arrayOfTeamLogo.Length)%arrayOfTeamLogo.Length;
		
		
		
		team1Logo.spriteName = arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];
		GameConstants.mySelectedTeam =  arrayOfTeamLogo[(indexOfTeam1)%arrayOfTeamLogo.Length];		
		
		team1Logo.gameObject.transform.localScale=new Vector3(0,0,0);
			
		iTween.ScaleTo(team1Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f,"EaseType", "easeOutBounce"));
		}
		
		else
			{
		
		
		
		indexOfTeam2=(indexOfTeam2-1); 
		if(indexOfTeam2<0)
		indexOfTeam2 = arrayOfTeamLogo.Length-1;
		
		if(indexOfTeam2%arrayOfTeamLogo.Length == indexOfTeam1%arrayOfTeamLogo.Length)
            indexOfTeam2 = (indexOfTeam2-1+arrayOfTeamLogo.Length)%arrayOfTeamLogo.Length;
		
		
		
		team2Logo.spriteName = arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];
		ControllerScript.team2Name = arrayOfTeamLogo[(indexOfTeam2)%arrayOfTeamLogo.Length];	
		
		team2Logo.gameObject.transform.localScale=new Vector3(0,0,0);
			
		iTween.ScaleTo(team2Logo.gameObject,iTween.Hash("x",1,"y",1,"z",1,"Time",0.05f,"EaseType", "easeOutBounce"));
		}
	}
	
	/// <summary>
	/// Returns the array itself, so changes made by the caller affect this list.
	/// </summary>
	public string[] getArrayOfTeams()
	{
		return arrayOfTeamLogo;
	}
			
}
