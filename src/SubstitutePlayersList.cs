/*
 * Fills the substitute slots on the lineup screen from the selected team's player list, and opens
 * the skill panel for a tapped substitute. OnGameRefresh first has PlayerLineUpManager rebuild the
 * lineup and load the player list, then loads the selected team, then writes each slot's crest,
 * rating bar and labels.
 */
using UnityEngine;

public class SubstitutePlayersList : MonoBehaviour
{
	
	
	public GameObject[] subPlayers;
	/// <summary>
	/// Index of the last tapped substitute, taken from the slot object's name; static, so it is
	/// shared by all instances.
	/// </summary>
	public static int subPlayerClicked;
	// Use this for initialization
	void Start ()
	{
		OnGameRefresh ();
		
	}
	
	public void OnGameRefresh ()
	{
		this.GetComponent<PlayerLineUpManager>().teamLineUp();
		this.GetComponent<PlayerLineUpManager>().loadPlayerList();
		
		GameConstants.loadMySelectedTeam ();
		
		
		for(int i=0;i<subPlayers.Length;i++)
		{
			// Slot i shows player i+5, so listPlayers must hold at least subPlayers.Length + 5
			// entries.
			TeamManagement tm = (TeamManagement)this.GetComponent<PlayerLineUpManager>().tournament1.listPlayers[i+5];
			
			UILabel[] lables = subPlayers[i].GetComponentsInChildren<UILabel>();
			subPlayers[i].GetComponentInChildren<UISprite>().transform.GetChild(0).GetComponent<UISprite>().spriteName=GameConstants.mySelectedTeam;
			// The rating is the mean of four skills, scaled to 0–1 for the bar: skills of 80, 70,
			// 60 and 90 give 75, a fill of 0.75 and the label "75%".
			subPlayers[i].transform.GetChild(7).GetComponent<UISprite>().fillAmount=((tm.Aggression+tm.BallControl+tm.Dribling+tm.Physical)/4)/100;
			lables[0].text = tm.ShirtNumber.ToString();
			lables[1].text = tm.PlayerName.ToString();
			lables[2].text = ((tm.Aggression+tm.BallControl+tm.Dribling+tm.Physical)/4).ToString("f0")+"%";
			lables[3].text = GameConstants.mySelectedTeam;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void selectedSubPlayer(GameObject playerSlot){
		// The slot's name must be an integer string, or int.Parse throws; the index is stored
		// before SetupValues runs.
		subPlayerClicked = (int.Parse(playerSlot.name));
		this.GetComponent<PlayerLineUpManager>().lineUpManager.SetActive(false);
		this.GetComponent<PlayerLineUpManager>().PlayerSwapManager.SetActive(false);
		this.GetComponent<PlayerLineUpManager>().PlayerSkillManager.SetActive(true);
		this.GetComponent<PlayerSkillsManager>().SetupValues();
		
	}
	
	
	
}


[System.Serializable]
public class TeamManagement{
	
	public string PlayerName;
	public string ShirtNumber;
	public float Aggression;
	public float Dribling;
	public float Physical;
	public float BallControl;
	
	public TeamManagement(string shirtNumber,string name,float aggression,float dribling,float physical,float ballControl){
		PlayerName= name;
		ShirtNumber=shirtNumber;
		Aggression= aggression;
		Dribling = dribling;
		Physical = physical;
		BallControl = ballControl;
		
	}
	
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
