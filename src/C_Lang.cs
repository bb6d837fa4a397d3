using UnityEngine;

// One language's sound set; the splash level holds one for each language.
public class C_Lang : MonoBehaviour {
}
