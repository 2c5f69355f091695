using UnityEngine;

/// <summary>
/// Lives on "levelManager"; pause holds the lava beneath the player.
/// </summary>
public class TouchingGround : MonoBehaviour {
    public bool pause;
}
