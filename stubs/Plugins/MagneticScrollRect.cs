// Stand-in for the MagneticScrollView plug-in: the scroll view component with its viewport.
using UnityEngine;

namespace MagneticScrollView
{
    public class MagneticScrollRect : MonoBehaviour
    {
        public RectTransform viewport;
    }
}
