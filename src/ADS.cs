/*
 * Defines the ADS enum; its five values take ordinals zero through four.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public enum ADS  {CALTAVO, UNITY, ADMOB, VUNGLE , IRONSOURCE }
