using UnityEngine;

// Type of CharUnit.Console, set in the inspector; nothing calls it in this commit.
public class ConsoleController : MonoBehaviour {
}
