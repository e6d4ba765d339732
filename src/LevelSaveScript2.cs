/*
 * Stores a high score and high cup for each of ten levels, plus unlock flags for levels two to
 * ten, as plain serializable fields with no methods.
 */
using System;
using UnityEngine;
[System.Serializable]

public class LevelSaveScript2
{
    /// <summary>
    /// Level one has no unlock flag, and a fresh instance has every flag false and every score
    /// zero, so levels two to ten all read as locked until something sets them.
    /// </summary>
    public int Level1HighScore;
    public int Level1HighCup;

    public bool isLeve2Unlocked;
    public int Level2HighScore;
    public int Level2HighCup;


    public bool isLeve3Unlocked;
    public int Level3HighScore;
    public int Level3HighCup;


    public bool isLeve4Unlocked;
    public int Level4HighScore;
    public int Level4HighCup;


    public bool isLeve5Unlocked;
    public int Level5HighScore;
    public int Level5HighCup;

    public bool isLeve6Unlocked;
    public int Level6HighScore;
    public int Level6HighCup;


    public bool isLeve7Unlocked;
    public int Level7HighScore;
    public int Level7HighCup;


    public bool isLeve8Unlocked;
    public int Level8HighScore;
    public int Level8HighCup;

    public bool isLeve9Unlocked;
    public int Level9HighScore;
    public int Level9HighCup;

    public bool isLeve10Unlocked;
    public int Level10HighScore;
    public int Level10HighCup;
}
