namespace UI_struct
{
    /// <summary>
    /// An attribute entry; the files name it only through a using alias and read nothing of it.
    /// </summary>
    public struct Attr
    {
    }
}
