// Stand-in of the NaughtyAttributes inspector attributes (not the package): only what the game uses.
using System;

namespace NaughtyAttributes
{
    /// <summary>Inspector picker of an animator parameter name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class AnimatorParamAttribute : Attribute
    {
        public AnimatorParamAttribute(string animatorName)
        {
        }
    }

    /// <summary>Inspector picker of a scene name.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class SceneAttribute : Attribute
    {
    }
}
