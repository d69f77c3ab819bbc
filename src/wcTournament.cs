/*
 * Serializable pair of ArrayLists for a tournament's teams and players, each filled by copying a
 * range from a source list.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using System;
[System.Serializable]
public class wcTournament
{

    public ArrayList wcTeams = new ArrayList();
    public ArrayList listPlayers = new ArrayList();

    void Start()
    {

    }

    void Update()
    {

    }

    public void addTeams(ArrayList arr, int start, int end)
    {
        // end is inclusive: start 0 and end 3 copy four items.
        for (int i = start; i <= end; i++)
        {
            wcTeams.Add(arr[i]);
        }
    }

    public void addPlayers(ArrayList arr, int start, int end)
    {
        for (int i = start; i <= end; i++)
        {
            listPlayers.Add(arr[i]);
        }
    }
}
