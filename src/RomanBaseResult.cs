/*
 * Roman result type: a ColossalBaseResult whose Prefix returns "roman", the prefix of this
 * machine's symbol names.
 */
using System.Collections;

public class RomanBaseResult : ColossalBaseResult
{
    public RomanBaseResult(Hashtable data, MachineSpec spec)
        : base(data, spec)
    {

    }

    public override string Prefix
    {
        get
        {
            return "roman";
        }
    }
}
