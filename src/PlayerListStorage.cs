/*
 * Stores and restores the team's player list in a binary file under
 * Application.persistentDataPath. plistSave writes the whole ArrayList. plistLoad replaces
 * GameConstants.teamPlayerList only when the file exists, and its binder limits which types can be
 * read back.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

using System.IO;



public class PlayerListStorage : MonoBehaviour {
	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// File.Create truncates an existing file, so each save replaces the whole stored list.
	/// </summary>
	public static void plistSave(ArrayList playerList){
		BinaryFormatter formatter = new BinaryFormatter ();
		using FileStream plist = File.Create (Application.persistentDataPath + "/PlayerListInfo.dat");

		formatter.Serialize (plist, playerList);

		plist.Close ();

	}
	
	public static void plistLoad(){
		if (File.Exists (Application.persistentDataPath + "/PlayerListInfo.dat")) {
			BinaryFormatter formatter = new BinaryFormatter ();
			formatter.Binder = new PlayerListBinder ();
			using FileStream plist = File.Open (Application.persistentDataPath + "/PlayerListInfo.dat", FileMode.Open);
			// If the binder throws, the exception leaves plistLoad and the current list stays
			// unchanged.
			GameConstants.teamPlayerList = (ArrayList)formatter.Deserialize(plist);

			plist.Close ();

		}

	}

	/// <summary>
	/// Accepts ArrayList by full name and any type found in the assembly holding TeamManagement,
	/// matched by simple assembly name; every other type throws SerializationException.
	/// </summary>
	sealed class PlayerListBinder : SerializationBinder {
		public override Type BindToType (string assemblyName, string typeName) {
			Type listType = typeof(ArrayList);
			if (typeName == listType.FullName) {
				return listType;
			}
			Assembly gameAssembly = typeof(TeamManagement).Assembly;
			if (new AssemblyName (assemblyName).Name == gameAssembly.GetName ().Name) {
				Type gameType = gameAssembly.GetType (typeName);
				if (gameType != null) {
					return gameType;
				}
			}
			throw new SerializationException ("Unexpected type in player list: " + typeName);
		}
	}

}
