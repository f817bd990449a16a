using UnityEngine;

public abstract class Controller : MonoBehaviour {
    /// <summary>
    /// The character this controller steers; Game sets it when the round starts.
    /// </summary>
    public Me me;
}
