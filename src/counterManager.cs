/*
 * Displays the static enemy-defeat counter in a UI text once, when the scene starts.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random=UnityEngine.Random;

public class counterManager : MonoBehaviour 
{
    /// <summary>
    /// Static, so it survives scene loads; fightNow adds one per enemy death.
    /// </summary>
    public static int ENEMY_COUNT = 0;
    public Text howManyDown;
    private GameManager mGameManager;
    public bool death;
	// Use this for initialization
	void Start () 
    {
        mGameManager = GameObject.FindObjectOfType<GameManager>();
        howManyDown.text = ENEMY_COUNT.ToString();
	}
	
	void FixedUpdate () 
    {
	}
}
