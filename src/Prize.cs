/*
 * Plain data for one prize stair: id, score cost, name, path and count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using LangZone;

[Serializable]
public class Prize {
	public int id;
	public int cost_scores;
	public string name;
	public string path;
	public int count;
}
