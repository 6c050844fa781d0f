/*
 * Keeps a running count in the plain PlayerPrefs key "playTime". Awake creates the key at 0 when
 * it is missing. Each AddCounter reads the value, adds one, saves it and keeps the new value in
 * Count.
 */
using Tan;
using UnityEngine;

namespace Tan
{
    public class PlayTimeCounter : MonoBehaviour
    {
        public int Count
        {
            get
            {
                return count;
            }
        }

        private int count;

        private void Awake()
        {
            Init();
        }

        private void Init()
        {
            if (PlayerPrefs.HasKey("playTime") == false)
            {
                PlayerPrefs.SetInt("playTime", 0);
            }
        }

        public void AddCounter()
        {
            count = PlayerPrefs.GetInt("playTime");
            PlayerPrefs.SetInt("playTime", ++count);
        }
    }
}
