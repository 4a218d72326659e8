/// <summary>
/// A page that click logs name: its page name and an extra string for the log.
/// </summary>
public interface ILogPage
{
    string getCurPage();

    string getExtralString();
}
