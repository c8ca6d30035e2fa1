/*
 * Prints a debug message every frame while the static DebugPaused flag is true.
 */
using UnityEngine;

public class pausecontroller : MonoBehaviour
{
        public static bool DebugPaused;
        void Start ()
        {
		
        }
        void Update ()
        {
                if (pausecontroller.DebugPaused) {
                        print ("mmmm");
                }
        }
}
