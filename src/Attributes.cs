/*
 * Two class-level marker attributes, each storing one constructor argument in a readonly field and
 * exposing it through a read-only property: a string code and a boolean framework flag.
 */
using System;

namespace Iron.WebScraper.Extensions
{
    [AttributeUsage(AttributeTargets.Class)]
    internal class IronApiClassAttribute : Attribute
    {
        readonly string CodeId;

        public string Code { get { return CodeId; } }

        public IronApiClassAttribute(string _CodeId)
        {
            CodeId = _CodeId;
        }
    }
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class IronApiClassWrapperAttribute : Attribute
    {
        readonly bool FrameworkId;

        public bool Framework { get { return FrameworkId; } }

        public IronApiClassWrapperAttribute(bool _FrameworkId)
        {
            FrameworkId = _FrameworkId;
        }
    }
}
