using UnityEngine;

/// <summary>
/// The play scene's ball caller.
/// </summary>
public class BallMovementManager : MonoBehaviour
{
    /// <summary>
    /// Seconds between ball calls, set by CardSelection from the card count.
    /// </summary>
    public static float durationPerBallCall;
    public static AudioClip[] numberSound;
    public static int onIndex;

    public bool autoDubbing;
}
