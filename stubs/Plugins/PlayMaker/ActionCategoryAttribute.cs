// Replacement for PlayMaker's ActionCategoryAttribute (HutongGames.PlayMaker): the editor category
// of a custom action; nothing reads it at run time.
using System;

namespace HutongGames.PlayMaker
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionCategoryAttribute : Attribute
    {
        public ActionCategoryAttribute(string category)
        {
        }
    }
}
