/*
 * Declares a script type that has no fields or methods.
 */
using UnityEngine;

public class Scorline : MonoBehaviour {
}
