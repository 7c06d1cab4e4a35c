// Stand-in for the Facebook SDK's FBResult: the answer of a sign-in or posting call.
public class FBResult
{
    public string Text;
    public string Error;
}
