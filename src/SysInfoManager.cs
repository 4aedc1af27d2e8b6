/*
 * The value is computed once from SystemInfo, when the class is first used.
 */
using UnityEngine;

public class SysInfoManager
{
    // 内存不少于1G且至少双核为高端设备
    public static bool SysLevelHigh = SystemInfo.systemMemorySize >= 1024 && SystemInfo.processorCount >= 2;
}
