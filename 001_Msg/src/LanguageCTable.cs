/*
 * An empty MonoBehaviour, plus a language row type keyed by id.
 */
using UnityEngine;

public class LanguageCTable : MonoBehaviour
{
    public LanguageCTable()
    {
    }
}

public class LanguageCVO : IRow
{
    public int id;

    public LanguageCVO()
    {
    }
    public override int getKey()
    {
        return id;
    }
}
