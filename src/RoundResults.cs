/*
 * RoundResults holds one round's arrays, each sized to the player count and indexed by player
 * slot. ArenaBattleResults is static storage for the results screens.
 */
using UnityEngine;
using System.Collections.Generic;

public class RoundResults{
	public int[] ThisRoundPoints;
	public int[] TotalRoundPoints;
	public BattleClasses[] ClassSelected;
	public bool[] Randomed;
	public float RoundTime;
	public RoundResults(int size){
		ThisRoundPoints = new int[size];
		TotalRoundPoints = new int[size];
		ClassSelected = new BattleClasses[size];
		Randomed = new bool[size];
	}
}

public static class ArenaBattleResults
{
	public static List<RoundResults> LastRoundResults;
	public static Players TheWinnarIs = Players.Nern;
}
