/// <summary>
/// An internal class with no fields, properties or methods.
/// </summary>
internal class dd
{
}
