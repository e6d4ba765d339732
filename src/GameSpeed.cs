using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System;
/// <summary>
/// Serializable so Unity shows and saves these settings in the Inspector; nothing here changes
/// them, so other code must keep CurrentValue within Max.
/// </summary>
[System.Serializable]
public class GameSpeed
{


    //speed of the game
    public float Default;
    //can speed change while game is active
    public bool Changeable;
    //change the current value with the default
    public bool Change;
    //the maximum value that the speed can  be 
    public float Max;
    //change the speed every?
    public int ChangeEvery;

    /// <summary>
    /// Has no comment and no logic here; its meaning rests on the code that reads it.
    /// </summary>
    public float CountDown;
    //the speed value
    public float CurrentValue;
    //the value to increase when CurrentValue changes
    public float ChangeValue;



}
