namespace Games.Role
{
    /// <summary>
    /// The role's attributes, named as the role level table's columns.
    /// </summary>
    public enum PropertyIndex
    {
        AtkDmgMin,
        AtkDmgMax,
        Def,
        MaxHP,
        Cri
    }
}
