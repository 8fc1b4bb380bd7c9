/*
 * Asset, made from the editor's create menu, holding one program's name, resource usage figures,
 * type and active, harmful and autorun flags.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "Program", menuName = "GameAssets/Program Object")]
public class ProgramsObject : ScriptableObject {
    public string Name;
    public float CPUUsage, MemoryUsage, DiskUsage, NetworkUsage;
    public bool IsActive;
    public ProgramTypeEnum ProgramType;
    public bool IsHarmful;
    public bool AutoRun;
}
