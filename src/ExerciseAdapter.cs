/*
 * Component that holds a gym exercise's Enable flag.
 */
using UnityEngine;

public class ExerciseAdapter : MonoBehaviour
{
    public class GymExercise
    {
        public bool Enable;
    }

    public GymExercise gymExercise = new GymExercise();
}
