using System;

/// <summary>
/// Keeps a field out of the inspector.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class HowinInspectorHideAttribute : Attribute
{
}
