using System.Collections;
using System.Xml.Linq;
using Games.Role;
using UnityEngine;

/// <summary>
/// The game's configuration tables, read from Resources.
/// </summary>
public class sdConfDataMgr
{
    private static sdConfDataMgr instance;

    /// <summary>
    /// Pet skills by int skill id, each row with its "icon".
    /// </summary>
    public Hashtable m_MonsterSkillInfo = new Hashtable();
    private Hashtable m_ItemInfo = LoadTable("item");
    private Hashtable m_FormulaInfo = LoadTable("formula");

    public static sdConfDataMgr Instance()
    {
        if (instance == null)
        {
            instance = new sdConfDataMgr();
        }
        return instance;
    }

    private sdConfDataMgr()
    {
        foreach (DictionaryEntry de in LoadTable("monsterskill"))
        {
            m_MonsterSkillInfo[int.Parse((string)de.Key)] = de.Value;
        }
    }

    /// <summary>
    /// The rows of a table under Resources keyed by their "ID", each row a Hashtable of its
    /// attributes as strings.
    /// </summary>
    public static Hashtable LoadTable(string tableName)
    {
        Hashtable table = new Hashtable();
        foreach (XElement row in XDocument.Parse(Resources.Load<TextAsset>(tableName).text).Root.Elements())
        {
            Hashtable data = new Hashtable();
            foreach (XAttribute a in row.Attributes())
            {
                data[a.Name.LocalName] = a.Value;
            }
            table[data["ID"]] = data;
        }
        return table;
    }

    /// <summary>
    /// The awaken formula of an item ("AwakeLv", "P1.ItemID" its product), or null when it has none.
    /// </summary>
    public Hashtable GetFormula(string tid)
    {
        return m_FormulaInfo[tid] as Hashtable;
    }

    public Hashtable GetItemById(string tid)
    {
        return m_ItemInfo[tid] as Hashtable;
    }

    /// <summary>
    /// Combat power from the role's attributes, which include the weapon's attack.
    /// </summary>
    public int NewPlayerScore()
    {
        LTRoleAttrMgr attr = LTRoleAttrMgr.Instance;
        return (attr.GetRoleAttr(PropertyIndex.AtkDmgMin.ToString()) + attr.GetRoleAttr(PropertyIndex.AtkDmgMax.ToString())) / 2
            + attr.GetRoleAttr(PropertyIndex.Def.ToString()) * 2
            + attr.GetRoleAttr(PropertyIndex.MaxHP.ToString()) / 10
            + attr.GetRoleAttr(PropertyIndex.Cri.ToString()) * 5;
    }
}
