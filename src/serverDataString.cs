/// <summary>
/// Positions of the fields in the server's GeneralControl value ("1_1_1").
/// </summary>
public enum serverDataString
{
    Control0,
    Control1,
    Control2
}
