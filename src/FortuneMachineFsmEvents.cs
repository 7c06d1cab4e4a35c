/// <summary>
/// Wild-result event names; the strings carry a RESULT_ prefix that the constant names lack.
/// </summary>
public class FortuneMachineFsmEvents
{
    public const string EXIST_WILD = "RESULT_EXIST_WILD";
    public const string NOT_EXIST_WILD = "RESULT_NOT_EXIST_WILD";
}
