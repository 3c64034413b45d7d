// Stand-in for the Odin Inspector attributes; they only shape the editor's inspector.
using System;

namespace Sirenix.OdinInspector
{
    public class MinMaxSliderAttribute : Attribute
    {
        public MinMaxSliderAttribute(float minValue, float maxValue, bool showFields = false)
        {
        }
    }

    public class PreviewFieldAttribute : Attribute
    {
    }
}
