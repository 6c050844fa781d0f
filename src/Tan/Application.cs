namespace Tan
{
    /// <summary>
    /// The app-level object that holds the counters kept across scenes.
    /// </summary>
    public class Application : Singleton<Application>
    {
        public PlayTimeCounter playTimeCounter;

        void Awake()
        {
            // One created by Singleton has no counter set, so it adds its own.
            if (playTimeCounter == null)
            {
                playTimeCounter = gameObject.AddComponent<PlayTimeCounter>();
            }
        }
    }
}
