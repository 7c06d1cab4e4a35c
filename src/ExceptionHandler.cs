/// <summary>
/// Made once by Game; the engine itself logs the exceptions of scripts, so nothing else is done
/// here.
/// </summary>
public class ExceptionHandler
{
}
