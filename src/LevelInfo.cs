/*
 * Serializable per-level settings that can be edited in the Unity inspector. It holds the start
 * and destination objects, timing, the objects to enable or disable, the objective text, optional
 * start and end animations, a material set and a vehicle index.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelInfo
{
	public GameObject CarStartPostion;
	public GameObject LevelDestinationPosition;
	public int levelNo;
	public int levelEndTime;
	public GameObject[] levelEnableObjects;
	public GameObject[] levelDisAbleObjects;
	public string LevelObjectiveText;
	public bool havestartAnimation;
	public GameObject LevelStartAnimation;
	public float waitForStartAnimation;
	public bool haveEndAnimation;
	public GameObject LevelEndAnimation;
	public GameObject cutScene;
	public bool attachCarriage;

	public bool isSetMaterail;
	public Material[] MaterailArray;

	public int vehicleIndex;
}
