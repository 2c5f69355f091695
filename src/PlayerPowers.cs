using UnityEngine;

/// <summary>
/// The player's state, on the object named "Player". Three lives fill the lives bar.
/// </summary>
public class PlayerPowers : MonoBehaviour {
    public float lives = 3f;
    public int tapcounter;
    public bool ischange;
    public int points;
    public bool explode;
}
