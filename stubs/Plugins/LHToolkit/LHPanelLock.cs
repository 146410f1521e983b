// Stand-in for the wire-panel lock of the LHToolkit lock kit, which can't be had here. The puzzle
// itself is not rebuilt: while the panel's object is shown, a tap solves it and the next door opens.
using UnityEngine;

namespace LHToolkit
{
    public class LHPanelLock : MonoBehaviour
    {
        public static bool WarnText;
        public static int movesLeft;
        public static bool isdooropen;

        void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Debug.Log("Lock panel solved: " + gameObject.name);
                isdooropen = true;
                MoveLocker.OpenDoor++;
                gameObject.SetActive(false);
            }
        }
    }
}
