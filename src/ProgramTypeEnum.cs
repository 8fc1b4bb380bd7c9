/// <summary>
/// Program kinds; the scene builds its programs as Application or Service.
/// </summary>
public enum ProgramTypeEnum
{
    Application,
    Service,
    Malware
}
