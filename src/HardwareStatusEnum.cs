/// <summary>
/// Two hardware states, Working and Malfuntioning, with values 0 and 1.
/// </summary>
public enum HardwareStatusEnum
{
    Working,
    Malfuntioning
}
