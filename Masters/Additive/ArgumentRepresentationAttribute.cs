/*
 * Attaches a command-line label, such as "--Meshing:Eps=", to the property it marks.
 */
using System;

namespace Masters.Additive
{
    public class ArgumentRepresentationAttribute : Attribute
    {
        public string AttributeLabel { get; }
        public ArgumentRepresentationAttribute(string label)
        {
            AttributeLabel = label;
        }
    }

}
