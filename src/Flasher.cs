/*
 * Turns the renderer's material white for 0.1 seconds, then restores the colour it had when the
 * flash began.
 */
using System.Collections;
using UnityEngine;

public class Flasher : MonoBehaviour
{
    public void Flash()
    {
        StartCoroutine(FlashC(GetComponent<Renderer>().material));
    }

    private IEnumerator FlashC(Material material)
    {
        Color color = material.color;
        material.SetColor("_Color", Color.white);
        yield return new WaitForSeconds(0.1f);
        material.SetColor("_Color", color);
    }
}
