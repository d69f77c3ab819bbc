using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;

public class GameStorage : MonoBehaviour {
	public static GameStorage storage;
	public float health, experience;
	
		
	public void Awake(){
	}
	
	public static void Save(ArrayList tournamentTeams){
		//Creates the Formatter that will turn our file into binary
		BinaryFormatter bf = new BinaryFormatter();
		//Creates path to the file we will be saving
		FileStream file = File.Create (Application.persistentDataPath + "/playerInfo.dat");
		
		for(int j = 0; j<GameConstants.tournamentPlayingTeams.Count;j++){
			tournamentTeam tournamentteam = (tournamentTeam)GameConstants.tournamentPlayingTeams[j];	
		}


		
		//Pass in our path and our data that we want to serialize 
		bf.Serialize(file, tournamentTeams);
		//Close the file with the path
		file.Close();
	}
	
	public static void Load(){
		//checks to see if you have saved the data or not
		if(File.Exists(Application.persistentDataPath + "/playerInfo.dat")){
			//Creates the Formatter that will turn our file into binary
			BinaryFormatter bf = new BinaryFormatter();
			//Create a path to the file that we want to open with read only access
			FileStream file = File.Open (Application.persistentDataPath + "/playerInfo.dat", FileMode.Open);
			GameConstants.tournamentPlayingTeams = (ArrayList)bf.Deserialize (file);
			for(int j = 0; j<GameConstants.tournamentPlayingTeams.Count;j++){
				
				tournamentTeam tournamentItem = (tournamentTeam)GameConstants.tournamentPlayingTeams[j];
				
				Debug.Log("tornament load function : "+tournamentItem);
				Debug.Log("load function . "+tournamentItem.name);
			}
			//close the file
			file.Close();
			Debug.Log(" playings team values dsaved file closed ");
		}
	}
	
	
	public static void wcSave(ArrayList wcTeams){
		//Creates the Formatter that will turn our file into binary
		BinaryFormatter bf = new BinaryFormatter();
		//Creates path to the file we will be saving
		FileStream file = File.Create (Application.persistentDataPath + "/wcTeamInfo.dat");
		
		for(int j = 0; j<wcGameConstants.wcPlayingTeams.Count;j++){
			tournamentTeam tournamentteam = (tournamentTeam)wcGameConstants.wcPlayingTeams[j];	
		}

		
		//Pass in our path and our data that we want to serialize 
		bf.Serialize(file, wcTeams);
		//Close the file with the path
		file.Close();
	}
	
	
	public static void wcLoad(){
				//checks to see if you have saved the data or not
		if(File.Exists(Application.persistentDataPath + "/wcTeamInfo.dat")){
			//Creates the Formatter that will turn our file into binary
			BinaryFormatter bf = new BinaryFormatter();
			//Create a path to the file that we want to open with read only access
			FileStream file = File.Open (Application.persistentDataPath + "/wcTeamInfo.dat", FileMode.Open);
			wcGameConstants.wcPlayingTeams = (ArrayList)bf.Deserialize (file);
			for(int j = 0; j<wcGameConstants.wcPlayingTeams.Count;j++){
				
				tournamentTeam tournamentItem = (tournamentTeam)wcGameConstants.wcPlayingTeams[j];
				
			}

			//close the file
			file.Close();
		}
	}
	
	
	public static void wcS8Save(ArrayList wcSuper8Teams){
		//Creates the Formatter that will turn our file into binary
		BinaryFormatter bf = new BinaryFormatter();
		//Creates path to the file we will be saving
		FileStream file = File.Create (Application.persistentDataPath + "/wcSuper8TeamInfo.dat");
		
		for(int j = 0; j<wcGameConstants.wcKOTeams.Count;j++){
			tournamentTeam tournamentteam = (tournamentTeam)wcGameConstants.wcKOTeams[j];	
		}	
		
		
		//Pass in our path and our data that we want to serialize 
		bf.Serialize(file, wcSuper8Teams);
		//Close the file with the path
		file.Close();
	}
	
	
	public static void wcS8Load(){
		//checks to see if you have saved the data or not
		if(File.Exists(Application.persistentDataPath + "/wcSuper8TeamInfo.dat")){
			//Creates the Formatter that will turn our file into binary
			BinaryFormatter bf = new BinaryFormatter();
			//Create a path to the file that we want to open with read only access
			FileStream file = File.Open (Application.persistentDataPath + "/wcSuper8TeamInfo.dat", FileMode.Open);
			wcGameConstants.wcKOTeams = (ArrayList)bf.Deserialize (file);
			for(int j = 0; j<wcGameConstants.wcKOTeams.Count;j++){
				
				tournamentTeam tournamentItem = (tournamentTeam)wcGameConstants.wcKOTeams[j];
				
			}
			file.Close();
		}
	}
	
	
	
	public static void wcS4Save(ArrayList wcSFTeams){
		
		BinaryFormatter bf = new BinaryFormatter();
		//Creates path to the file we will be saving
		FileStream file = File.Create (Application.persistentDataPath + "/wcSFTeamInfo.dat");
		
		
		for(int j = 0; j<wcGameConstants.wcSFTeams.Count;j++){
			tournamentTeam tournamentteam = (tournamentTeam)wcGameConstants.wcSFTeams[j];	
		}
		
		
		//Pass in our path and our data that we want to serialize 
		bf.Serialize(file, wcSFTeams);
		//Close the file with the path
		file.Close();
	}
	
	
	public static void wcSFLoad(){
		//checks to see if you have saved the data or not
		if(File.Exists(Application.persistentDataPath + "/wcSFTeamInfo.dat")){
			//Creates the Formatter that will turn our file into binary
			BinaryFormatter bf = new BinaryFormatter();
			//Create a path to the file that we want to open with read only access
			FileStream file = File.Open (Application.persistentDataPath + "/wcSFTeamInfo.dat", FileMode.Open);
			wcGameConstants.wcSFTeams = (ArrayList)bf.Deserialize (file);
			for(int j = 0; j<wcGameConstants.wcSFTeams.Count;j++){
				
				tournamentTeam tournamentItem = (tournamentTeam)wcGameConstants.wcSFTeams[j];
				
			}
			//close the file
			file.Close();
		}
	}
	
	public static void wcFinalSave(ArrayList wcFinalTeams){
		
		BinaryFormatter bf = new BinaryFormatter();
		//Creates path to the file we will be saving
		FileStream file = File.Create (Application.persistentDataPath + "/wcfinalTeamInfo.dat");
		
		for(int j = 0; j<wcGameConstants.wcFinalTeams.Count;j++){
			tournamentTeam tournamentteam = (tournamentTeam)wcGameConstants.wcFinalTeams[j];	
		}
		
		
		//Pass in our path and our data that we want to serialize 
		bf.Serialize(file, wcFinalTeams);
		//Close the file with the path
		file.Close();
		
	}
	
	public static void wcFinalLoad(){
		//checks to see if you have saved the data or not
		if(File.Exists(Application.persistentDataPath + "/wcfinalTeamInfo.dat")){
			//Creates the Formatter that will turn our file into binary
			BinaryFormatter bf = new BinaryFormatter();
			//Create a path to the file that we want to open with read only access
			FileStream file = File.Open (Application.persistentDataPath + "/wcfinalTeamInfo.dat", FileMode.Open);
			wcGameConstants.wcFinalTeams = (ArrayList)bf.Deserialize (file);
			for(int j = 0; j<wcGameConstants.wcFinalTeams.Count;j++){
				
				tournamentTeam tournamentItem = (tournamentTeam)wcGameConstants.wcFinalTeams[j];
				
			}
			//close the file
			file.Close();
		}
	}
	
	
}
