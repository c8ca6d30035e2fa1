using UnityEngine;

namespace MimeVex
{
    /// <summary>
    /// A simple script to genrate random traffics and feed them to the game.
    /// Primary Requirements: Car Prefabs, Lane information
    /// </summary>
    public class TrafficManager: MonoBehaviour
    {
        // timespan in minutes for changing the level of game. Corresponds to level of difficulty.
        public float levelTimeSpan      = 1;
        // difficulty level
        private int defficultyLevel     = 1;
        // the starting time in seconds
        private float LevelStartTime;
        
        // minimum time in seconds until the next traffic
        public float MinTimeSpan        = 2;
        // max time in seconds until the next traffic
        public float MaxTimeSpan        = 14;
        // time of the last spawn
        private float LastNotedTime;
        // the random interval in seconds until the next spawn, drawn at each spawn
        private float NextTimeSpan;
        // pause the enemies
        public bool pause;
        
        // a reference to the camera for dynamic positioning
        public Camera mainCamera;
        // y Axis for all enemies
        public float yAxis              = 1.2f;
        // a reference to the player the traffic is spawned ahead of.
        public Transform Player;
        // the x-coordinates for the lane information
        public float[] xAxisLanes;
        // all the cars that we are going to feed to the object.
        public GameObject[] cars;

        void Start()
        {
            // Both timers start from scene start, so the first spawn and the first level-up are
            // measured from here.
            LevelStartTime      = Time.time;
            LastNotedTime       = Time.time;
            NextTimeSpan        = Random.Range(MinTimeSpan, MaxTimeSpan);
        }

        void Update()
        {
            // levelTimeSpan is in minutes, so the default 1 raises difficulty every 60 seconds of
            // game time.
            if (Time.time - LevelStartTime >= (levelTimeSpan * 60))
            {
                // Difficulty only ever grows, so spawn intervals keep shrinking for the life of
                // this component.
                defficultyLevel++;
                LevelStartTime  = Time.time;
            }

            // spawn one traffic once the random interval has passed
            if (!pause && Time.time - LastNotedTime >= NextTimeSpan/defficultyLevel)
            {
                // The interval drawn at the last spawn is divided by difficulty. At level 2 the
                // defaults give 1 to 7 seconds between cars.
                Vector3 position    = new Vector3( xAxisLanes[ Random.Range(0, xAxisLanes.Length) ], yAxis, Player.position.z + mainCamera.farClipPlane);
                // Cars appear at the camera's far clip distance ahead of the player, in a random
                // lane. xAxisLanes and cars must both be non-empty, or the index is out of range.
                int index           = Random.Range(0, cars.Length);

                // instantiate the car prefab at the new calculated position
                GameObject newCar   = Instantiate( cars[index], position, Quaternion.identity ) as GameObject;

                // Resetting the time here keeps at most one car spawned per frame.
                LastNotedTime = Time.time;
                NextTimeSpan  = Random.Range(MinTimeSpan, MaxTimeSpan);
            }
        }
    }
}
