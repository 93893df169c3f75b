using System;
using UnityEngine;

namespace YusamCommon
{
    /// <summary>
    /// Inspector hint: show the referenced ScriptableObject's fields inline. No runtime effect.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class YuCoInlineScriptableObjectAttribute : PropertyAttribute
    {
    }
}
