/*
 * Plain description of one level: number, type, environment, enemy counts, time limit, target text
 * and which optional controls it offers.
 */
using UnityEngine;

public class Level
{
	public int LevelNumber{ get; set; }
	public LevelType LevelType{ get; set; }
	public LevelEnvironment EnvironmentType{ get; set; }
	public int MaxNumberOfEnemiesAtATime{ get; set; }
	public string TargetText{ get; set; }
	public int NumberOfEnemies{ get; set; }
	public int LevelTime{ get; set; }
	public float bonus{ get; set; }
	public bool IsCompleted{ get; set; }
	public bool HasMultipleGuns{ get; set; }
	public bool HasZoomSlider{ get; set; }
}
