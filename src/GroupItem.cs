/*
 * Holds a value string and the group it belongs to, both set once by the constructor and exposed
 * through read-only properties.
 */
using UnityEngine;

public class GroupItem
{
    private string value;
    private string group;

    public GroupItem(string value, string group)
    {
        this.value = value;
        this.group = group;
    }

    public string Value
    {
        get
        {
            return value;
        }
    }

    public string Group
    {
        get
        {
            return group;
        }
    }
}
