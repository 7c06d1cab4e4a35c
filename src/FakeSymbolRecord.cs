/// <summary>
/// The run of one fake symbol: its name, how many times it has come and how many it may.
/// </summary>
public struct FakeSymbolRecord
{
    public string Current;
    public int Cursor;
    public int Length;
}
