/*
 * Opens a fixed store web page when its click handler runs.
 */
using UnityEngine;

namespace Seltenex {
    public class MoreGames : MonoBehaviour {
        public void onMoreGamesClick()
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
        }
    }
}
