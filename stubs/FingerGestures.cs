// Stand-in for FingerGestures (not the library): the gesture and finger events that reach the
// player's boxer by SendMessage (OnTap, OnSwipe, OnDrag, OnFingerDown, OnFingerUp, OnLongPress).
using System;
using UnityEngine;

public class FingerGestures
{
    [Flags]
    public enum SwipeDirection
    {
        Right = 1,
        Left = 2,
        Up = 4,
        Down = 8,
        UpperLeftDiagonal = 16,
        UpperRightDiagonal = 32,
        UpperDiagonals = UpperLeftDiagonal | UpperRightDiagonal,
    }

    public class Finger
    {
        public int Index;
    }
}

public class Gesture
{
    public Vector2 Position;
    public Vector2 StartPosition;
    public RaycastHit Hit;
}

public class TapGesture : Gesture
{
    public float ElapsedTime;
}

public class SwipeGesture : Gesture
{
    public FingerGestures.SwipeDirection Direction;
}

public class DragGesture : Gesture
{
    public Vector2 DeltaMove;
}

public class LongPressGesture : Gesture
{
}

public class FingerDownEvent : Gesture
{
    public FingerGestures.Finger Finger = new FingerGestures.Finger();
}

public class FingerUpEvent : Gesture
{
}
