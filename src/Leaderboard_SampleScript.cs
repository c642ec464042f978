/*
 * Declares a component with no fields or behaviour of its own.
 */
using System;
using UnityEngine;
using System.Net.Security;
using Random = System.Random;

public class Leaderboard_SampleScript : MonoBehaviour 
{

}
