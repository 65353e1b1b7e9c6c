/*
 * Static game state shared by every script and kept across scene loads, since static fields
 * outlive scenes. The counters hold frames counted by the spawner scripts, and restartScene puts
 * several fields back to their starting values.
 */
namespace Assets.Scripts
{
    class Attributes
    {
        public static float MarioSpeed = 0.2f;
        public static int Counter = 0;
        public static int Points = 0;
        public static int BlockCounter = 0;
        public static int GumbaCounter = 0;
        public static float GumbaSpeed = 2.0f;
        public static int life = 3;
        public static float timeLeft = 100.0f;

        public static float timeLeftS2 = 40.0f;

        public static bool isBlockHitted = false;
        public static bool isMatchTouched = false;
        /// <summary>
        /// Set on death, timeout or a fatal touch; of the shown code only restartScene sets it back
        /// to false.
        /// </summary>
        public static bool Isfreeze = false;

        public static float rocketCounter = 0.0f;

        public static bool IsArrowShown = false;

        public static int MarioLeftpositionX;

        public static int MarioRightpositionX;

        public static int ReqPoints = 10;

        public static bool IsLevelUp = false;

        public static bool IsGumbaTouched = false;

        
    }
}
