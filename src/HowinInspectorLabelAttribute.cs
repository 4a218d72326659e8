using System;

/// <summary>
/// The label, and tool tip, that the inspector shows for a field.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class HowinInspectorLabelAttribute : Attribute
{
    public string label;
    public string toolTip;

    public HowinInspectorLabelAttribute(string label)
    {
        this.label = label;
    }
}
