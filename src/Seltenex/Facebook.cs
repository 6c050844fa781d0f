/*
 * Opens the address in CheckList.facebookUrl when its click handler runs.
 */
using UnityEngine;

namespace Seltenex {
    public class Facebook : MonoBehaviour {
        public void onGoFacebookClick()
        {
            Application.OpenURL(CheckList.facebookUrl);
        }
    }
}
