/*
 * Empty serializable class; it holds no data and has no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class MakeUpgradeObject
{
}
