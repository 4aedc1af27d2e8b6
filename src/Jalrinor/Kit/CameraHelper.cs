/*
 * A lazily created singleton that tells whether a screen position lies over a UI element, by
 * raycasting through NGUI's UICamera.
 */
using UnityEngine;

namespace Jalrinor.Kit
{
    public class CameraHelper
    {
        private static CameraHelper sInstance;

        public static CameraHelper GetInstance()
        {
            if (sInstance == null)
            {
                sInstance = new CameraHelper();
            }
            return sInstance;
        }

        // 屏幕坐标处是否有UI
        public bool HitUi(Vector2 position)
        {
            RaycastHit hit = new RaycastHit();
            return UICamera.Raycast(position, ref hit);
        }
    }
}
