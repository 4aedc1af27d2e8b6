/*
 * Itterate inserts a TronTrailSection for the current position at index 0, so sections run newest
 * first, and UpdateTrail prunes them by age.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 武器拖尾：保留最近time秒内的采样点
/// </summary>
public class WeaponTrail : MonoBehaviour
{
    public float time = 0.5f;
    internal List<TronTrailSection> sections = new List<TronTrailSection>();

    public int sectionCount
    {
        get { return sections.Count; }
    }

    public void Itterate(float itterateTime)
    {
        sections.Insert(0, new TronTrailSection(transform.position, itterateTime));
    }

    public void UpdateTrail(float currentTime, float deltaTime)
    {
        // With time 0.5 and currentTime 2.0, a section at 1.4 (age 0.6) is removed, while one at
        // 1.5 (age exactly 0.5) stays.
        sections.RemoveAll(section => currentTime - section.time > time);
    }

    public void ClearTrail()
    {
        sections.Clear();
    }
}
