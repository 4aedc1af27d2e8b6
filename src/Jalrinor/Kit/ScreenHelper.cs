/*
 * True when x is below half the screen width, e.g. under 540 of 1080.
 */
using UnityEngine;

namespace Jalrinor.Kit
{
    public class ScreenHelper
    {
        public static bool IsLeft(Vector2 position)
        {
            return position.x < Screen.width / 2f;
        }
    }
}
